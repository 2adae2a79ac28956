/*
 * Serves mobile requests for item lookups and for a batch of documents whose master rows have
 * price_type 'P' (upload, approval and querying). GetItemInfo searches bi_t_item_info and, for
 * exact matches or a single fuzzy hit, calls GetGoodsOthers to attach branch prices, units,
 * colour/size barcodes and colours to each item. TiAdd queues master, detail, operator-log and
 * sheet-branch inserts for every new sheet and runs them in one DbHelperSQL.ExecuteSqlTranByUp
 * call. Only after that call succeeds does it pass sheets flagged is_approve "1" to ApproveTi,
 * which hands them to BizQianTaiShangChuan.CheckAllOrder. SelectTiMaster and SelectTiDetail read
 * the data back through DataRowToTiModel and ToTiDetalModel. Every SQL statement built from text
 * inputs runs those values through EscapeSql first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data;
using System.Data.SqlClient;
using System.Net;
namespace MILELOR.Mobile.BLL.ELNELIX
{
    public class BizGoodsOthers : IGoodsOthers
    {
        /// <summary>
        /// Instance field that GetItemInfo, SelectTiMaster and SelectTiDetail each overwrite before
        /// casting it to int for sErrCode, so it only holds the code of the most recent call on
        /// this instance.
        /// </summary>
        private ErrorCode errorEr;
        /// <summary>
        /// Approval helper; ApproveTi hands it the final document check once its own three checks
        /// pass.
        /// </summary>
        BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();
        #region  BizRetailSales 获取商品信息 获取商品信息
        /// <summary>
        /// 获取商品信息 获取商品信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result GetItemInfo(MILELOR.Mobile.Model.GoodsOthersParam param)
        {
            // The result starts as a failure with code 1026, and it is returned unchanged when the
            // query succeeds but no path below overwrites the message.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取商品信息失败";
            result.sErrCode = UtilityHandler.ToStringEx(1026);

            // Only a softid of exactly -5 passes, and any other value returns at once without
            // touching the database.
            if (param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append("item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,product_area,price,");
            strSql.Append("base_price,sale_price,display_flag,sup_no,have_stock,allow_discount,change_price,item_flag,vip_price,integral_rate,");
            strSql.Append("barcode,valid_day,sale_no,ly_kl,cost_type,item_in_tax,item_out_tax,fb_quit_branch,display_col,weight,isfreedelivery,");
            strSql.Append("preferred,ps_dominate,ps_dominate_qty,combine_sta,data_lock,tip_day1,tip_day2,bottom_sale_price,item_useday,");
            strSql.Append("bottom_order_qty,item_rate,counter_code,cmgrp_no,colorcm_bar,colorcm_type,item_season,item_mianliao,item_deliao,item_stuff  ");
            strSql.Append(" from bi_t_item_info ");

            // query "1" selects substring matching with LIKE '%key%'. Any other value, including
            // null, selects exact equality on item_subno, barcode, item_name or item_subname. A
            // null sech_key stays null after EscapeSql and is formatted as an empty string, so the
            // fuzzy form becomes LIKE '%%' and matches every row.
            if (param.query == "1")
            {
                strSql.AppendFormat(" where  (item_subno like '%{0}%' or barcode like '%{0}%' or item_name like '%{0}%' or item_name like '%{0}%' or item_subname  like '%{0}%') ", EscapeSql(param.sech_key));
            }
            else
            {
                strSql.AppendFormat(" where  (item_subno = '{0}' or barcode='{0}' or item_name = '{0}' or item_subname = '{0}') ", EscapeSql(param.sech_key));

            }
            Log.WriteDebug(GetType(), "获取商品信息:" + strSql.ToString());
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<itemInfoResult> listIr = JsonHelp.DataTableChangeList<itemInfoResult>(dt);
                if (listIr != null && listIr.Count > 0)
                {
                    // Enrichment costs up to four extra queries per item, so it runs for every row
                    // of an exact search but only for a fuzzy search that returned one row. For
                    // example, a fuzzy search with 20 hits returns just the base columns.
                    if (param.query != "1" || listIr.Count == 1)
                    {
                        List<itemInfoResult> listIrNew = new List<itemInfoResult>();
                        foreach (itemInfoResult item in listIr)
                        {
                            // GetGoodsOthers writes into the item object it is given and returns
                            // that same object, so the elements of listIr are filled in place and
                            // serializing listIr includes the extra data.
                            itemInfoResult ir = GetGoodsOthers(param.type, param.branch_no, item.item_no, item);
                            listIrNew.Add(ir);
                        }
                        result.oResult = JsonHelp.ToString(listIr);
                    }
                    else
                    {
                        result.oResult = JsonHelp.ToString(listIr);
                    }

                }
                // Any non-empty table reports OK with bResult true, even if the row-to-model
                // conversion gave an empty list and oResult was never set.
                errorEr = ErrorCode.OK;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常";
                result.bResult = true;
            }
            else
            {
                // An empty or null table is still reported as a successful call (bResult true);
                // only sErrCode GoodsInfoNo tells the caller that nothing matched.
                errorEr = ErrorCode.GoodsInfoNo;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
                result.bResult = true;
            }
            return result;
        }

        /// <summary>
        /// 返回商品其他数据集合
        /// </summary>
        /// <param name="type"></param>
        /// <param name="branch_no"></param>
        /// <param name="item_no"></param>
        /// <param name="ret"></param>
        /// <returns></returns>
        public itemInfoResult GetGoodsOthers(string type, string branch_no, string item_no, itemInfoResult ret)
        {
            StringBuilder strSql = new StringBuilder();
            #region 查询分店机构
            // Branch prices are loaded only for a real branch: "00", blank or null branch_no, or a
            // blank item_no, skips this query and leaves bi_item_priceList as it was.
            if (branch_no != "00" && !string.IsNullOrWhiteSpace(branch_no) && !string.IsNullOrWhiteSpace(item_no))
            {
                strSql = new StringBuilder();
                strSql.Append("select  branch_no,item_no,price_type,item_price ");
                strSql.AppendFormat(" from bi_t_item_price where branch_no ='{0}' and item_no='{1}' ", EscapeSql(branch_no), EscapeSql(item_no));
                Log.WriteDebug(GetType(), "查询分店机构:" + strSql.ToString());
                DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<bi_t_item_price> listAdv = JsonHelp.DataTableChangeList<bi_t_item_price>(dt);
                    ret.bi_item_priceList = listAdv;
                }

            }
            #endregion
            // A blank item_no skips the unit, barcode and colour lookups, and ret is returned with
            // only what the branch price step may have added.
            if (!string.IsNullOrWhiteSpace(item_no))
            {
                #region 查询单位
                strSql = new StringBuilder();
                strSql.Append("select  item_no,unit,unit_factor,memo,is_defa_unit");
                // Item numbers starting with "PK" are looked up by memo equal to the item number
                // itself. All others take the row for that item whose memo is '基本单位'. Input
                // shorter than two characters always takes the second branch.
                if (item_no.Length >= 2 && item_no.Substring(0, 2) == "PK")
                {
                    strSql.AppendFormat(" from bi_t_item_unit where memo='{0}' ", EscapeSql(item_no));
                }
                else
                {
                    strSql.AppendFormat(" from bi_t_item_unit where item_no='{0}'and memo='基本单位' ", EscapeSql(item_no));
                }
                Log.WriteDebug(GetType(), "查询单位:" + strSql.ToString());
                DataTable dt1 = DbHelperSQL.QueryTable(strSql.ToString());
                if (dt1 != null && dt1.Rows != null && dt1.Rows.Count > 0)
                {
                    List<bi_t_item_unit> listAdv = JsonHelp.DataTableChangeList<bi_t_item_unit>(dt1);
                    // Only the first returned row is used, so if several unit rows match,
                    // whichever the database returns first supplies unit_factor and unit_no. With
                    // no rows, the values from bi_t_item_info stay in place.
                    ret.unit_factor = listAdv[0].unit_factor;
                    ret.unit_no = listAdv[0].unit;
                }
                #endregion
                #region 查询色码
                strSql = new StringBuilder();
                strSql.Append("select  item_no,item_subno,color_no,cm_no,barcode,color_sort,cm_sort ");
                strSql.Append(" from bi_t_item_smbarcode ");
                strSql.AppendFormat(" where  item_no='{0}' ", EscapeSql(item_no));
                Log.WriteDebug(GetType(), "查询色码:" + strSql.ToString());
                DataTable dt2 = DbHelperSQL.QueryTable(strSql.ToString());
                // Each lookup below assigns its list only when rows exist, so an item with no
                // barcode or colour rows keeps whatever the list field already held.
                if (dt2 != null && dt2.Rows != null && dt2.Rows.Count > 0)
                {
                    List<bi_t_item_smbarcode> listAdv = JsonHelp.DataTableChangeList<bi_t_item_smbarcode>(dt2);
                    ret.item_barcode_list = listAdv;
                }
                #endregion

                #region 获取商品颜色
                strSql = new StringBuilder();
                strSql.Append("SELECT  item_no,color_no,sort_id,display_flag,remote_flag,cm_branch ");
                strSql.Append(" from bi_t_item_color ");
                strSql.AppendFormat(" where  item_no='{0}' ", EscapeSql(item_no));
                Log.WriteDebug(GetType(), "查询商品颜色集合:" + strSql.ToString());
                DataTable dt4 = DbHelperSQL.QueryTable(strSql.ToString());
                if (dt4 != null && dt4.Rows != null && dt4.Rows.Count > 0)
                {
                    List<bi_t_item_color> listAdv = JsonHelp.DataTableChangeList<bi_t_item_color>(dt4);
                    ret.bi_item_colorList = listAdv;
                }
                #endregion

            }
            return ret;
        }



        #endregion


        #region 商品品态调整单 新增TiAdd

        /// <summary>
        /// Builds every insert for the whole batch into sqllist before writing anything, so a
        /// validation failure on any model returns before any row is stored.
        /// </summary>
        public override MILELOR.Mobile.Model.Result TiAdd(List<pmUpdata> models)
        {
            Result result = new Result();

            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            // A null or empty list fails immediately with bResult false.
            if (models == null || models.Count <= 0)
            {

                result.errMsg = "商品品态调整单 上传数据为0";
                return result;
            }

            foreach (pmUpdata model in models)
            {
                // A single model with a null master or a softid other than -5 aborts the whole
                // batch, including models already queued earlier in the loop.
                if (model.master == null || model.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);

                // A sheet number already present in pm_t_flow_main is skipped entirely, so no
                // master, detail, log or branch rows are queued for it, and the batch carries on
                // with the next model.
                if (DbHelperSQL.GetCount("pm_t_flow_main", "  sheet_no='" + EscapeSql(model.master.sheet_no) + "'") > 0)
                { continue; }
                string branch_no = model.master.branch_no;

                strSql = new StringBuilder();
                strSql.Append("INSERT INTO pm_t_flow_main(sheet_no,price_type,oper_date,oper_id,approve_flag,memo,deal_man,branch_no,approve_man,num1,num2,num3,valid_flag,valid_date,create_branch");
                strSql.Append(",start_date,end_date,other_no,other1,other2,other3,object_type  ");
                // num1, num2 and num3 are written as literal zeros instead of parameters.
                strSql.Append(")VALUES(@sheet_no,@price_type,@oper_date,@oper_id,@approve_flag,@memo,@deal_man,@branch_no,@approve_man,0,0,0,@valid_flag,@valid_date,@create_branch ");
                strSql.Append(",@start_date,@end_date,@other_no,@other1,@other2,@other3,@object_type)");

                parameters = new SqlParameter[] 
                { 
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
                     new SqlParameter("@create_branch",SqlDbType.VarChar,6),
                     new SqlParameter("@start_date",SqlDbType.DateTime), 
                     new SqlParameter("@end_date",SqlDbType.DateTime), 
                     new SqlParameter("@other_no",SqlDbType.VarChar,60), 
                     new SqlParameter("@other1",SqlDbType.VarChar,60), 
                     new SqlParameter("@other2",SqlDbType.VarChar,60),
                     new SqlParameter("@other3",SqlDbType.VarChar,60),
                      new SqlParameter("@object_type",SqlDbType.VarChar,1)

                                    
                };
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.price_type;
                parameters[2].Value = model.master.oper_date;
                parameters[3].Value = model.master.oper_id;
                // New sheets are always stored unapproved ("0"), whatever the client sent;
                // ApproveTi later checks this flag.
                parameters[4].Value = "0";
                parameters[5].Value = model.master.memo;
                parameters[6].Value = model.master.deal_man;
                parameters[7].Value = branch_no;
                // Blank approve_man, valid_flag and object_type are replaced by "0" instead of
                // being stored as empty or null.
                parameters[8].Value = string.IsNullOrWhiteSpace(model.master.approve_man) ? "0" : model.master.approve_man;
                parameters[9].Value = string.IsNullOrWhiteSpace(model.master.valid_flag) ? "0" : model.master.valid_flag;
                parameters[10].Value = model.master.valid_date;
                // The create_branch column is filled from the master's cm_branch, not from
                // branch_no.
                parameters[11].Value = model.master.cm_branch;
                parameters[12].Value = model.master.start_date;
                parameters[13].Value = model.master.end_date;
                parameters[14].Value = model.master.other_no;
                parameters[15].Value = model.master.other1;
                parameters[16].Value = model.master.other2;
                parameters[17].Value = model.master.other3;
                parameters[18].Value = string.IsNullOrWhiteSpace(model.master.object_type) ? "0" : model.master.object_type;
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + branch_no + " ；SQL语句：" + strSql.ToString());
                // Each detail row takes its own sheet_no and branch_no from the detail object, not
                // from the master. zk_prc, buy_qnty, discount and limit_type are fixed at zero in
                // the SQL text.
                foreach (pm_t_price_flow_detial detal in model.detail)
                {
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO pm_t_price_flow_detial(sheet_no,item_no,price_type,old_price,new_price,other1,num1,num2,num3,");
                    strSql.Append("zk_prc,buy_qnty,discount,branch_no,limit_type,object_type");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@price_type,@old_price,@new_price,@other1,0,0,0,");
                    strSql.Append("'0',0,0,@branch_no,'0',@object_type)");
                    parameters = new SqlParameter[] 
                    { 
                         new SqlParameter("@sheet_no",SqlDbType.VarChar,14), 
                         new SqlParameter("@item_no",SqlDbType.VarChar,13), 
                         new SqlParameter("@price_type",SqlDbType.VarChar,1),
                         new SqlParameter("@old_price",SqlDbType.Decimal,9), 
                         new SqlParameter("@new_price",SqlDbType.Decimal,9), 
                         new SqlParameter("@other1",SqlDbType.VarChar,60), 
                         new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                         new SqlParameter("@object_type",SqlDbType.VarChar,1)
                    };
                    parameters[0].Value = detal.sheet_no;
                    parameters[1].Value = detal.item_no;
                    parameters[2].Value = detal.price_type;
                    parameters[3].Value = detal.old_price;
                    parameters[4].Value = detal.new_price;
                    parameters[5].Value = detal.other1;

                    parameters[6].Value = detal.branch_no;
                    parameters[7].Value = detal.object_type;

                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizStockUpload), "[pm_t_price_flow_detial表]新增 参数：sheet_no " + detal.sheet_no + ",item_id " + detal.item_no + " ；SQL语句：" + strSql.ToString());
                }
                strSql = new StringBuilder();
                strSql.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,module_name,[description],memo,branch_no) ");
                strSql.Append("values(getdate(),@oper_id,@computer_name,'',@description,@memo,@branch_no) ");
                parameters = new SqlParameter[] 
                { 
                     new SqlParameter("@oper_id",SqlDbType.VarChar,4), 
                     new SqlParameter("@computer_name",SqlDbType.VarChar,20), 
                     new SqlParameter("@description",SqlDbType.Text),
                     new SqlParameter("@memo",SqlDbType.VarChar,60), 
                     new SqlParameter("@branch_no",SqlDbType.VarChar,6)                                  
                };
                parameters[0].Value = model.master.oper_id;
                // Dns.GetHostName returns the name of the machine running this code, not the
                // client's.
                parameters[1].Value = Dns.GetHostName();

                // The log description names the master table and sheet number, and memo records
                // the action as an insert ("新增").
                parameters[2].Value = "pm_t_flow_main sheet_no " + model.master.sheet_no;
                parameters[3].Value = "新增";
                parameters[4].Value = model.master.branch_no;
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "[sys_t_operator_log表]新增 参数 " + model.master.sheet_no);
                // A branch_no of "f" in any letter case means the sheet applies to several
                // branches, and one pm_t_sheet_branch row is queued for each entry in branch_nos.
                // Any other value queues a single row for branch_no itself. branch_no must be
                // non-null here because ToLower is called on it.
                if (model.master.branch_no.ToLower() == "f")
                {
                    foreach (string item in model.master.branch_nos)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pm_t_sheet_branch(sheet_no,branch_no)");
                        strSql.Append(" values (@sheet_no,@branch_no)");
                        parameters = new SqlParameter[] 
                                {
                                    new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                                    new SqlParameter("@branch_no",SqlDbType.VarChar,6)
                                };
                        parameters[0].Value = model.master.sheet_no;
                        parameters[1].Value = item;
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                        Log.WriteDebug(typeof(BizStockUpload), "[pm_t_sheet_branch表]新增  ；SQL语句：" + strSql.ToString());
                    }
                }
                else
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into pm_t_sheet_branch(sheet_no,branch_no)");
                    strSql.Append(" values (@sheet_no,@branch_no)");
                    parameters = new SqlParameter[] 
                                {
                                    new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                                    new SqlParameter("@branch_no",SqlDbType.VarChar,6)
                                };
                    parameters[0].Value = model.master.sheet_no;
                    parameters[1].Value = model.master.branch_no;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizStockUpload), "[pm_t_sheet_branch表]新增  ；SQL语句：" + strSql.ToString());
                }

            }

            // All queued commands go to ExecuteSqlTranByUp in one call, and its return value
            // converted to int must be greater than zero to count as success.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                // Approval runs only after the batch is stored and loops over every input model,
                // including ones skipped above because their sheet already existed.
                foreach (pmUpdata model in models)
                {
                    if (model.is_approve == "1")
                    {
                        SaveReturnResult ap = ApproveTi(model.master.branch_no, model.master.sheet_no, model.master.oper_id);
                        // A failed approval does not change bResult. approveErr is overwritten on
                        // each failure, so only the message of the last failing sheet is returned.
                        if (!ap.boolReturn)
                            result.approveErr = ap.errmessage;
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
        /// 审核商品品态调整单
        /// </summary>
        /// <param name="branchNo">分店编码</param>
        /// <param name="sheetNo">单号</param>
        /// <param name="operId">操作人ID</param>
        /// <returns>返回执行信息</returns>
        public SaveReturnResult ApproveTi(string branchNo, string sheetNo, string operId)
        {
            // Starts as a failure, so every early return below only needs to set its own message.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核商品品态调整单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The checks run in order: the sheet exists, it is not yet approved (a null
                // approve_flag counts as unapproved through IsNull), and it has at least one
                // detail row. The first check that fails ends the method.
                if (!(DbHelperSQL.GetCount("pm_t_flow_main", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                if (!(DbHelperSQL.GetCount("pm_t_flow_main", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                if (!(DbHelperSQL.GetCount("pm_t_price_flow_detial", string.Format(" sheet_no='{0}' ", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                // The result from CheckAllOrder replaces the default, so its boolReturn and
                // message decide the outcome. It is called with type code "TI", the master table
                // name and a null final argument.
                result = qtup.CheckAllOrder("TI", sheetNo, "pm_t_flow_main", branchNo, operId, "商品品态调整单", null);

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizStockUpload), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }
        #endregion


        #region 商品品态调整单 查询 comphrehensive_flag_TI
        /// <summary>
        /// 商品品态调整单 查询  comphrehensive_flag_TI
        /// </summary>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectTiMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            // A null param or a softid other than -5 returns bResult false with the enterprise-ID
            // message.
            if (param != null && param.softid == -5)
            {

                StringBuilder strSql = new StringBuilder();

                strSql.Append(" SELECT sheet_no,branch_no,price_type,oper_date,oper_id,approve_flag,memo,deal_man,approve_man, ");
                strSql.Append(" approve_date,valid_flag,valid_date,start_date,end_date,other_no,other1,other2,other3,object_type ");
                strSql.Append("  FROM pm_t_flow_main  T1 ");
                // Only master rows whose price_type is 'P' are returned, and each optional filter
                // below is added only when its value is not blank.
                strSql.Append(" WHERE   T1.price_type = 'P' ");
                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                    // A null approve_flag in the table counts as '0', so filtering on "0" also
                    // returns rows whose flag was never set.
                    strSql.AppendFormat("  AND  ISNULL(T1.approve_flag,'0')='{0}'  ", EscapeSql(param.approve_flag));
                }
                if (!string.IsNullOrWhiteSpace(param.deal_man))
                {
                    strSql.AppendFormat(" and T1.deal_man='{0}'", EscapeSql(param.deal_man));
                }
                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    strSql.AppendFormat(" and T1.oper_id='{0}'", EscapeSql(param.oper_id));
                }
                if (!string.IsNullOrWhiteSpace(param.sheetNo))
                {
                    strSql.AppendFormat(" and T1.sheet_no='{0}'", EscapeSql(param.sheetNo));
                }
                if (!string.IsNullOrEmpty(param.beginDate))
                {
                    // The dates are passed as text for SQL Server to convert, and endDate is
                    // ignored unless beginDate is also given. For example, beginDate "2020-01-01"
                    // with endDate "2020-01-31" limits oper_date to that range, but endDate alone
                    // filters nothing.
                    strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", EscapeSql(param.beginDate));

                    if (!string.IsNullOrEmpty(param.endDate))
                    {
                        strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", EscapeSql(param.endDate));
                    }
                }
                Log.WriteDebug(typeof(BizStock), "综合调价单查询主表 参数sql： " + strSql.ToString());
                dt = DbHelperSQL.QueryTable(strSql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<pm_t_flow_mainResult> mr = DataRowToTiModel(dt);
                    foreach (pm_t_flow_mainResult m in mr)
                    {
                        // Runs one extra query per sheet to collect its pm_t_sheet_branch rows
                        // into branch_nos, so the cost grows with the number of matching sheets.
                        StringBuilder strSqlBranch = new StringBuilder();
                        strSqlBranch.AppendFormat(" select * from pm_t_sheet_branch where sheet_no='{0}'", EscapeSql(m.sheet_no));
                        DataTable dtBranch = DbHelperSQL.QueryTable(strSqlBranch.ToString());
                        List<string> branchList = new List<string>();
                        foreach (DataRow drBranch in dtBranch.Rows)
                        {
                            string bh = UtilityHandler.ToStringEx(drBranch["branch_no"]);
                            branchList.Add(bh);
                        }
                        m.branch_nos = branchList;
                    }
                    result.oResult = JsonHelp.ToString(mr);  //转为json字符串返回	
                    result.errMsg = "查询成功！";
                }
                else
                {
                    // No match still ends with bResult true; only sErrCode OrderInfoNo and the
                    // missing oResult show that nothing was found.
                    errorEr = ErrorCode.OrderInfoNo;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                }
                result.bResult = true;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }
        /// <summary>
        /// Converts each master row by hand, sets softid to -5 on every model, and parses a date
        /// only when its text is non-empty, so a null date column leaves that property at its
        /// default.
        /// </summary>
        public List<pm_t_flow_mainResult> DataRowToTiModel(DataTable dts)
        {
            List<pm_t_flow_mainResult> modelList = new List<pm_t_flow_mainResult>();
            pm_t_flow_mainResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new pm_t_flow_mainResult();
                model.softid = -5;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                model.deal_man = UtilityHandler.ToStringEx(dr["deal_man"]);
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                {
                    // The date goes through ToStringEx and back through DateTime.Parse, so the
                    // text form produced for the column must be readable under the current
                    // culture.
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                }
                if (dr["approve_date"] != null && UtilityHandler.ToStringEx(dr["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                }
                model.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                model.price_type = UtilityHandler.ToStringEx(dr["price_type"]);
                model.memo = UtilityHandler.ToStringEx(dr["memo"]);
                model.approve_man = UtilityHandler.ToStringEx(dr["approve_man"]);
                if (dr["valid_date"] != null && UtilityHandler.ToStringEx(dr["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));
                }
                model.valid_flag = UtilityHandler.ToStringEx(dr["valid_flag"]);
                if (dr["end_date"] != null && UtilityHandler.ToStringEx(dr["end_date"]) != "")
                {
                    model.end_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["end_date"]));
                }
                if (dr["start_date"] != null && UtilityHandler.ToStringEx(dr["start_date"]) != "")
                {
                    model.start_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["start_date"]));
                }
                model.other_no = UtilityHandler.ToStringEx(dr["other_no"]);
                model.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                model.other2 = UtilityHandler.ToStringEx(dr["other2"]);
                model.other3 = UtilityHandler.ToStringEx(dr["other3"]);
                model.object_type = UtilityHandler.ToStringEx(dr["object_type"]);
                modelList.Add(model);
            }
            return modelList;
        }
        /// <summary>
        /// 商品品态调整单 查询  comphrehensive_flag_TI
        /// </summary>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectTiDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param != null && param.softid == -5)
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append(" select a.flow_id,a.sheet_no,a.item_no,a.price_type,a.old_price,a.new_price,a.zk_prc,a.buy_qnty,");
                strSql.Append(" a.num1,a.num2,a.num3,a.other1,a.discount,a.branch_no,a.limit_type,a.object_type,b.item_subno,b.item_name,");
                strSql.Append(" b.item_subname,b.item_unit_no,b.item_size,b.item_barcode ");
                // The comma join is an inner join, so a detail line whose item_no has no row in
                // view_item_info is left out of the result.
                strSql.Append(" FROM pm_t_price_flow_detial a,view_item_info b ");
                strSql.AppendFormat(" WHERE a.item_no=b.item_no and a.sheet_no='{0}' ", EscapeSql(param.sheetNo));
                Log.WriteDebug(typeof(BizStock), "综合调价单查询明细表 参数sql： " + strSql.ToString());
                dt = DbHelperSQL.QueryTable(strSql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    result.oResult = JsonHelp.ToString(ToTiDetalModel(dt));
                    result.errMsg = "查询成功！";
                }
                else
                {
                    errorEr = ErrorCode.OrderInfoNo;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                }
                result.bResult = true;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }
        /// <summary>
        /// Maps each joined detail row into a result model with softid -5, reading prices and
        /// quantities through ToDecimalEx and text fields through ToStringEx.
        /// </summary>
        public List<pm_t_price_flow_detialResult> ToTiDetalModel(DataTable dts)
        {
            List<pm_t_price_flow_detialResult> modelList = new List<pm_t_price_flow_detialResult>();
            pm_t_price_flow_detialResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new pm_t_price_flow_detialResult();
                model.softid = -5;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.item_unit_no = UtilityHandler.ToStringEx(dr["item_unit_no"]);

                model.flow_id = UtilityHandler.ToDecimalEx(dr["flow_id"]);
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.item_no = UtilityHandler.ToStringEx(dr["item_no"]);
                model.price_type = UtilityHandler.ToStringEx(dr["price_type"]);
                model.old_price = UtilityHandler.ToDecimalEx(dr["old_price"]);
                model.new_price = UtilityHandler.ToDecimalEx(dr["new_price"]);
                model.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                model.discount = UtilityHandler.ToDecimalEx(dr["discount"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                model.num1 = UtilityHandler.ToDecimalEx(dr["num1"]);
                model.num2 = UtilityHandler.ToDecimalEx(dr["num2"]);
                model.num3 = UtilityHandler.ToDecimalEx(dr["num3"]);
                model.buy_qnty = UtilityHandler.ToDecimalEx(dr["buy_qnty"]);
                model.item_subname = UtilityHandler.ToStringEx(dr["item_subname"]);
                model.object_type = UtilityHandler.ToStringEx(dr["object_type"]);
                model.item_name = UtilityHandler.ToStringEx(dr["item_name"]);
                model.item_size = UtilityHandler.ToStringEx(dr["item_size"]);
                model.item_subno = UtilityHandler.ToStringEx(dr["item_subno"]);
                model.item_barcode = UtilityHandler.ToStringEx(dr["item_barcode"]);
                modelList.Add(model);
            }
            return modelList;
        }

        #endregion

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. Null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
