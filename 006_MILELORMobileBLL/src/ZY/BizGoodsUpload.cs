/*
 * Creates and edits item records, generates item numbers, article numbers and barcodes, stores
 * uploaded pictures and files, and answers item and custom-field lookups. New and changed items
 * come with their auxiliary barcodes and custom values. Numbers and codes come from sys_t_system
 * settings and stored procedures, and uploads are kept under the application's Temp folder with
 * matching sys_t_image rows for pictures. Each public method first rejects any softid other than
 * enSoftIdMF.ItemPos and reports through a Result whose bResult, errMsg, sErrCode, approveErr and
 * oResult carry the outcome. NewBiItemInfo and UpdateBiItemInfo gather their writes as CommandInfo
 * objects and hand them to DbHelperSQL in one call after every validation read, so a rejected
 * request queues nothing. NewBiItemInfo depends on GetItemNo for a fresh, checked item_no, and the
 * SQL text and upload paths lean on SqlEscape and IsFileInFolder.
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
using System.IO;

namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// Keeps no fields of its own, so nothing carries over between calls: every method reads its
    /// settings from sys_t_system and its data from the tables each time it runs, and concurrent
    /// calls meet only in the database.
    /// </summary>
    public class BizGoodsUpload : IGoodsUpload
    {
        /// <summary>
        /// 商品档案上传
        /// </summary>
        /// <returns></returns>
        public override Result NewBiItemInfo(bi_t_item_info param)
        {
            // Builds a new item in stages. It rejects a foreign softid, optionally rejects a
            // duplicate main barcode, gets a fresh item_no from GetItemNo and rejects any
            // auxiliary barcode already in use. It then queues the item insert, the custom values,
            // the auxiliary barcode rows and one operator-log row, and runs the whole list in one
            // ExecuteSqlTran call. Before that call only reads and the item-number procedure touch
            // the database, so any rejection returns before an item row is written.
            Result Result = new Result();
            List<CommandInfo> list = new List<CommandInfo>();
            Result.bResult = false;
            Result.errMsg = "新增档案失败";
            // Every early return below carries this FAILURE code and, unless replaced, this
            // generic message; only the success branch at the end sets bResult to true.
            Result.sErrCode = Utility.UtilityHandler.ToStringEx((int)enErrCode.FAILURE);
            // Any softid other than enSoftIdMF.ItemPos ends the call here with nothing read or
            // written; every public method in the class starts with the same test.
            if (param.softid != enSoftIdMF.ItemPos)
            {
                Result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return Result;
            }
            string item_no = string.Empty;
            // The setting is read on each call. Only the value "3" (after trimming) turns on the
            // unique-barcode rule; any other value, an empty one or a missing row leaves duplicate
            // main barcodes allowed.
            string gb_barcodemustonly = Utility.UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='gb_barcodemustonly' "));
            if (gb_barcodemustonly.Trim().Equals("3"))
            {
                // Counts existing items with the same main barcode; SqlEscape doubles quotes so a
                // barcode such as 69'01 is compared as literal text instead of closing the string.
                if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" barcode='{0}'", SqlEscape(param.barcode))) > 0)
                {
                    Result.errMsg = "商品[" + param.item_name + "]条码[" + param.barcode + "]不允许重复!请重新获取";
                    // On failure approveErr holds a short category for the caller. "3" marks a
                    // barcode clash here and in the auxiliary checks, while GetItemNo uses "1" for
                    // an item_no clash and "2" for an article-number clash. On success the same
                    // field carries the new item_no.
                    Result.approveErr = "3";
                    return Result;
                }
            }
            // GetItemNo's Result replaces the one built above, so its errMsg and approveErr reach
            // the caller unchanged when it fails; item_no is only usable when bResult is true.
            Result = GetItemNo(param.item_subno, param.barcode, out item_no);
            if (!Result.bResult)
            {
                return Result;
            }
            // GetItemNo returns bResult true on success, so the flag and code are set back to
            // failure here; without this, any later early return would report success.
            Result.bResult = false;
            Result.sErrCode = Utility.UtilityHandler.ToStringEx((int)enErrCode.FAILURE);
            // The caller's item_no is kept in param when it is given. The bi_t_item_info insert
            // and the auxiliary barcode rows below use the generated item_no.
            param.item_no = string.IsNullOrWhiteSpace(param.item_no) ? item_no : param.item_no;
            // An empty or null display_flag is stored as "2"; a whitespace-only value is not empty
            // and is kept as sent.
            param.display_flag = string.IsNullOrEmpty(param.display_flag) ? "2" : param.display_flag;
            // All auxiliary barcodes are checked before any command is queued, so one clash
            // rejects the whole request. Blank barcodes skip the checks here but are still
            // inserted further down.
            if (param.item_barcode_list != null && param.item_barcode_list.Count > 0)
            {
                //辅助条码
                foreach (var obj in param.item_barcode_list)
                {
                    bi_t_item_smbarcode distInfo = obj;
                    if (!string.IsNullOrWhiteSpace(distInfo.barcode))
                    {
                        // The item_no <> '' condition limits the match to rows with a non-empty
                        // item_no, so an auxiliary barcode equal to any such item's main barcode
                        // is refused.
                        if (DbHelperSQL.GetCount("bi_t_item_info", " barcode ='" + SqlEscape(distInfo.barcode) + "' AND item_no <> ''") > 0)
                        {
                            Result.errMsg = "辅助条码[" + distInfo.barcode + "]重复，请重新填写";
                            Result.approveErr = "3";
                            return Result;
                        }
                        // The second check runs against the auxiliary barcode table itself, so the
                        // same code cannot be attached to two items.
                        if (DbHelperSQL.GetCount("bi_t_item_barcode", " barcode ='" + SqlEscape(distInfo.barcode) + "' AND item_no <> ''") > 0)
                        {
                            Result.errMsg = "辅助条码[" + distInfo.barcode + "]与主条码重复，请重新填写";
                            Result.approveErr = "3";
                            return Result;
                        }
                    }
                }
            }
            // The column list and the VALUES list are positional: each column pairs with the value
            // at the same place. A column added or removed here needs the matching change in the
            // VALUES text and, for @ parameters, in the array below.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO bi_t_item_info(");
            strSql.Append("item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,product_area,price,");
            strSql.Append("base_price,sale_price,display_flag,item_other1,sup_no,have_stock,allow_discount,change_price,item_flag,vip_price,");
            strSql.Append("integral_rate,barcode,base_price2,base_price3,base_price4,base_price5,vip_price2,vip_price3,");
            strSql.Append("valid_day,abc,sn_flag,sale_no,ly_kl,cost_type,create_date,create_man,modify_date,modify_man,item_in_tax,item_out_tax,");
            strSql.Append("fb_quit_branch,display_col,weight,isfreedelivery,preferred,ps_dominate,ps_dominate_qty,counter_code,combine_sta,");
            strSql.Append("data_lock,item_num1,item_num2,item_num3, tip_day1, tip_day2,bottom_sale_price,item_useday,bottom_order_qty,item_rate,item_other2,item_other3");
            strSql.Append(")VALUES(");
            strSql.Append("@item_no,@item_subno,@item_name,@item_subname,@item_clsno,@item_brand,@item_brandname,@unit_no,@item_size,@product_area,@price,");
            strSql.Append("@base_price,@sale_price,@display_flag,@item_other1,@sup_no,@have_stock,@allow_discount,@change_price,@item_flag,@vip_price,");
            // base_price2 to base_price5, vip_price2 and vip_price3 are written as 0 instead of
            // being taken from param.
            strSql.Append("@integral_rate,@barcode,0,0,0,0,0,0,");
            // sn_flag is fixed to '0' and cost_type to 'A', and both dates come from the server
            // clock through getdate(). modify_man is filled from @create_man, so a new row shows
            // the same person and time for creation and last change.
            strSql.Append("@valid_day,@abc,'0',@sale_no,@ly_kl,'A',getdate(),@create_man,getdate(),@create_man,@item_in_tax,@item_out_tax,");
            // display_col, preferred and counter_code are fixed to '0' here; item_num1 to
            // item_num3 on the next line are fixed to 0.
            strSql.Append("@fb_quit_branch,'0',@weight,@isfreedelivery,'0',@ps_dominate,@ps_dominate_qty,'0',@combine_sta,");
            strSql.Append("@data_lock,0,0,0,@tip_day1,@tip_day2,@bottom_sale_price,@item_useday,@bottom_order_qty,@item_rate,@item_other2,@item_other3);");
            // Values are assigned below by index, so this array's order is the contract: inserting
            // a parameter in the middle shifts every later index. SqlClient matches parameters to
            // the command text by name, so the array order need not follow the column list.
            SqlParameter[] parameters ={
										new SqlParameter("@item_no", SqlDbType.VarChar,13),
										new SqlParameter("@item_subno", SqlDbType.VarChar,25),
										new SqlParameter("@item_name", SqlDbType.VarChar,150),
										new SqlParameter("@item_subname", SqlDbType.VarChar,150),
										new SqlParameter("@item_clsno", SqlDbType.VarChar,12),
										new SqlParameter("@item_brand", SqlDbType.VarChar,12),
										new SqlParameter("@item_brandname", SqlDbType.VarChar,12),
										new SqlParameter("@unit_no", SqlDbType.VarChar,10),
										new SqlParameter("@item_size", SqlDbType.VarChar,60),
										new SqlParameter("@product_area", SqlDbType.VarChar,30),
										new SqlParameter("@price", SqlDbType.Decimal,9),
										new SqlParameter("@base_price", SqlDbType.Decimal,9),
										new SqlParameter("@sale_price", SqlDbType.Decimal,9),
										new SqlParameter("@display_flag", SqlDbType.VarChar,1),
										new SqlParameter("@item_other1", SqlDbType.VarChar,60),
										new SqlParameter("@sup_no", SqlDbType.VarChar,8),
										new SqlParameter("@have_stock", SqlDbType.VarChar,1),
										new SqlParameter("@allow_discount", SqlDbType.VarChar,1),
										new SqlParameter("@change_price", SqlDbType.VarChar,1),
										new SqlParameter("@item_flag", SqlDbType.VarChar,1),
										new SqlParameter("@vip_price", SqlDbType.Decimal,9),
										new SqlParameter("@integral_rate", SqlDbType.Decimal,9),
										new SqlParameter("@barcode", SqlDbType.VarChar,25),
										new SqlParameter("@valid_day", SqlDbType.Decimal,9),
										new SqlParameter("@abc", SqlDbType.VarChar,1),
										new SqlParameter("@sale_no", SqlDbType.VarChar,1),
										new SqlParameter("@ly_kl", SqlDbType.Decimal,5),
										new SqlParameter("@create_man", SqlDbType.VarChar,4),
										new SqlParameter("@modify_man", SqlDbType.VarChar,4),
										new SqlParameter("@item_in_tax", SqlDbType.Decimal,9),
										new SqlParameter("@item_out_tax", SqlDbType.Decimal,9),
										new SqlParameter("@fb_quit_branch", SqlDbType.VarChar,1),
										new SqlParameter("@integral_type", SqlDbType.VarChar,1),
										new SqlParameter("@weight", SqlDbType.Decimal,9),
										new SqlParameter("@isfreedelivery", SqlDbType.VarChar,1),
										new SqlParameter("@ps_dominate", SqlDbType.VarChar,1),
										new SqlParameter("@ps_dominate_qty", SqlDbType.Decimal,14),
										new SqlParameter("@combine_sta", SqlDbType.VarChar,1),
										new SqlParameter("@data_lock", SqlDbType.VarChar,4),
                                        new SqlParameter("@tip_day1", SqlDbType.Decimal,14),
                                        new SqlParameter("@tip_day2", SqlDbType.Decimal,14),
                                        new SqlParameter("@bottom_sale_price", SqlDbType.Decimal,14),
                                        new SqlParameter("@item_useday", SqlDbType.Decimal,18),
                                        new SqlParameter("@bottom_order_qty", SqlDbType.Decimal,14),
                                        new SqlParameter("@item_rate", SqlDbType.Decimal,14),
										new SqlParameter("@item_other2", SqlDbType.VarChar,60),
										new SqlParameter("@item_other3", SqlDbType.VarChar,60)};
            // Uses the generated item_no even when param.item_no was given, so the stored key is
            // always the one GetItemNo produced.
            parameters[0].Value = item_no;//item_no
            parameters[1].Value = param.item_subno;//商品货号
            parameters[2].Value = param.item_name;//商品名称
            parameters[3].Value = param.item_subname;//供应商商品货号
            parameters[4].Value = param.item_clsno;//商品分类
            parameters[5].Value = param.item_brand;//品牌编码
            parameters[6].Value = param.item_brandname;//品牌名称
            parameters[7].Value = param.unit_no;//计量单位编码
            parameters[8].Value = param.item_size;//商品规格
            parameters[9].Value = param.product_area;//产地
            parameters[10].Value = param.price;//进货价
            parameters[11].Value = param.base_price;//基本进价
            parameters[12].Value = param.sale_price;//基本售价
            parameters[13].Value = param.display_flag;

            parameters[14].Value = param.item_other1;//商品描述
            parameters[15].Value = param.sup_no;//供应商编码
            parameters[16].Value = param.have_stock;//库存控制标志
            parameters[17].Value = param.allow_discount;//是否参加促销
            parameters[18].Value = param.change_price;//变价联动
            parameters[19].Value = param.item_flag;//商品类型标记 
            parameters[20].Value = param.vip_price;//会员价 
            parameters[21].Value = param.integral_rate;//积分换购额 
            // The main barcode is stored as sent; it is checked for duplicates only when
            // gb_barcodemustonly is "3".
            parameters[22].Value = param.barcode;
            parameters[23].Value = param.valid_day;//保质期天数
            parameters[24].Value = param.abc;//ABC类别 
            parameters[25].Value = param.sale_no;//性质类别
            parameters[26].Value = param.ly_kl;//零售折扣
            parameters[27].Value = param.create_man;//操作人(新增)
            parameters[28].Value = param.modify_man;//操作人(修改)
            parameters[29].Value = param.item_in_tax;//进销项税率
            parameters[30].Value = param.item_out_tax;//销售附加费
            parameters[31].Value = param.fb_quit_branch;//门店退货标志
            parameters[32].Value = param.integral_type;//积分规则码
            parameters[33].Value = param.weight;//标准重量
            parameters[34].Value = param.isfreedelivery;//免配送费
            parameters[35].Value = param.ps_dominate; //配货指令
            parameters[36].Value = param.ps_dominate_qty;//配货指令数
            parameters[37].Value = param.combine_sta;//商品组合标记
            parameters[38].Value = param.data_lock;//门店控制字段
            parameters[39].Value = param.tip_day1;
            parameters[40].Value = param.tip_day2;
            parameters[41].Value = param.bottom_sale_price;//商品最低售价
            parameters[42].Value = param.item_useday;//货架天数
            parameters[43].Value = param.bottom_order_qty;//最低订货量
            parameters[44].Value = param.item_rate;
            parameters[45].Value = param.item_other2;
            parameters[46].Value = param.item_other3;
            // This only queues the command; nothing reaches the database until ExecuteSqlTran runs
            // with the whole list.
            list.Add(new CommandInfo(strSql.ToString(), parameters));
            // Logs param.item_no, which is the caller's value when one was sent and can therefore
            // differ from the key actually inserted.
            Log.WriteDebug(typeof(BizGoodsUpload), "[bi_t_item_info表]新增 参数：item_no " + param.item_no);

            string pcName = string.Empty;
            // The host name of the machine running this code goes into the log row. If the lookup
            // fails, the error is logged and the name is left empty; the insert goes on.
            try { pcName = System.Net.Dns.GetHostName(); }
            catch (Exception ex) { pcName = "";
                Log.WriteLog(typeof(BizGoodsUpload), ex);
            }
           // Each custom value becomes one insert. Unlike UpdateBiItemInfo, no lookup for an
           // existing key_no and custom_no pair is made before inserting.
           if(param.custom_data_list!=null &&param.custom_data_list.Count >0)
           {
               foreach (t_custom_data custom in param.custom_data_list )
               {
                   strSql = new StringBuilder();
                   strSql.Append("insert into t_custom_data(key_no,custom_no,custom_value)");
                   strSql.Append(" values ( @key_no,@custom_no,@custom_value)");
                   parameters = new SqlParameter[]{
										new SqlParameter("@key_no", SqlDbType.VarChar,20),
										new SqlParameter("@custom_no", SqlDbType.VarChar,50),
										new SqlParameter("@custom_value", SqlDbType.VarChar,255)};
                   // A blank key_no is replaced by the generated item_no, which ties the value to
                   // the new item; a non-blank key_no is stored as sent.
                   parameters[0].Value = string.IsNullOrWhiteSpace(custom.key_no) ? item_no : custom.key_no;
                   parameters[1].Value = custom.custom_no;
                   parameters[2].Value = custom.custom_value;
                   list.Add(new CommandInfo(strSql.ToString(), parameters));
               }
           }
           // Walks the same list that passed the checks above, now queuing one bi_t_item_barcode
           // row per entry with update_time from getdate().
           if (param.item_barcode_list != null && param.item_barcode_list.Count > 0)
           {
               //辅助条码
               foreach (var obj in param.item_barcode_list)
               {
                   bi_t_item_smbarcode distInfo = obj;
                   strSql = new StringBuilder();
                   strSql.Append("INSERT INTO bi_t_item_barcode (item_no, barcode,update_time, color_no, cm_no ");
                   strSql.Append(" ) VALUES (  ");
                   strSql.Append("@item_no,@barcode,getdate(),@color_no,@cm_no)");
                   parameters = new SqlParameter[]{
										new SqlParameter("@item_no", SqlDbType.VarChar,13),
										new SqlParameter("@barcode", SqlDbType.VarChar,25),
										new SqlParameter("@color_no", SqlDbType.VarChar,50),
										new SqlParameter("@cm_no", SqlDbType.VarChar,50)};
                   // Each auxiliary row is keyed to the generated item_no, the same key as the
                   // item row queued earlier.
                   parameters[0].Value = item_no;
                   parameters[1].Value = distInfo.barcode;
                   parameters[2].Value = distInfo.color_no;
                   parameters[3].Value = distInfo.cm_no;
                   list.Add(new CommandInfo(strSql.ToString(), parameters));
               }
           }
            //门店操作日志
            strSql = new StringBuilder();
            // Queues one operator-log row per new item, with module_name fixed to the item-records
            // label and the memo to the add label. It goes into the same list passed to
            // ExecuteSqlTran as the item it describes.
            strSql.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,module_name,[description],memo,branch_no) ");
            strSql.Append("values(getdate(),@oper_id,@computer_name,'商品档案',@description,@memo,@branch_no) ");
            parameters = new SqlParameter[]{
                                        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                                        new SqlParameter("@computer_name", SqlDbType.VarChar,20),
                                        new SqlParameter("@description", SqlDbType.Text),
                                        new SqlParameter("@memo", SqlDbType.VarChar,60),
                                        new SqlParameter("@branch_no", SqlDbType.VarChar,6)};
            parameters[0].Value =param.oper_id;
            parameters[1].Value = pcName;
            // The description text is whatever DbHelperSQL.InsertToDB returns for param against
            // bi_t_item_info. The parameter is SqlDbType.Text, so no length is set on this side.
            parameters[2].Value = DbHelperSQL.InsertToDB(param,"bi_t_item_info");//日志详情
            parameters[3].Value = "新增";
            parameters[4].Value = param.branch_no;
            list.Add(new CommandInfo(strSql.ToString(), parameters));
            Log.WriteDebug(typeof(BizGoodsUpload), "[sys_t_operator_log表]新增 param参数param.item_no： " + param.item_no);


            // Success is judged only by a positive return from ExecuteSqlTran; zero or less gives
            // the failure message and bResult stays false.
            int rows = DbHelperSQL.ExecuteSqlTran(list);
            if (rows > 0)
            {
                // The procedure runs only if an object of that name exists in sysobjects, so
                // databases without it still accept new items. It runs after the batch and apart
                // from it, and its outcome does not change the result reported.
                if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_version_update_commit'") > 0)
                {
                    DbHelperSQL.ExecuteSql(" exec pr_version_update_commit");
                }
                Result.bResult = true;
                // On success approveErr carries the new item_no, not an error category, so callers
                // must read it according to bResult.
                Result.approveErr = item_no;
                Result.errMsg = "新增成功";
            }
            else
            {
                Result.errMsg = "新增失败";
            }
            return Result;
        }
        public Result GetItemNo(string item_subno, string barcode, out string item_no)
        {
            // Asks pr_auto_itemno for a new internal number and refuses it in three cases: it is
            // still empty after two tries, it already exists in bi_t_item_info, or the given
            // item_subno is already held by an item whose item_no does not start with PK.
            Result r = new Result();
            r.bResult = false;
            item_no = string.Empty;
            // The parameter is InputOutput and starts as an empty string; after RunProcedure its
            // Value holds the procedure's output, and that is where item_no is read.
            SqlParameter[] par ={ new SqlParameter("@item_no",SqlDbType.VarChar,30)   };
            par[0].Value = "";
            par[0].Direction = ParameterDirection.InputOutput;
            DataSet ds = DbHelperSQL.RunProcedure("pr_auto_itemno", par, "table1");
            item_no = par[0].Value.ToStringEx();
            // A blank first answer gets exactly one retry with a fresh parameter array. A second
            // blank answer ends in the no-internal-code error, with approveErr left unset.
            if (string.IsNullOrWhiteSpace(item_no))
            {
                par = new SqlParameter[]{
					new SqlParameter("@item_no",SqlDbType.VarChar,30)   };
                par[0].Value = "";
                par[0].Direction = ParameterDirection.InputOutput;
                ds = DbHelperSQL.RunProcedure("pr_auto_itemno", par, "table1");
                item_no = par[0].Value.ToStringEx();
            }

            if (string.IsNullOrWhiteSpace(item_no))
            {
                r.errMsg = "未获取商品内部码";
                return r;
            }
            // A generated number already present in bi_t_item_info gives approveErr "1" and asks
            // the caller to submit again, which draws a new number.
            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_no='{0}'", SqlEscape(item_no))) > 0)
            {
                r.errMsg = "内部码[" + item_no + "]已存在!请再提交一次！";
                r.approveErr = "1";
                return r;
            }
            // Rows whose item_no begins with PK are ignored, so an article number held only by
            // such rows may be reused. A null item_subno is escaped to null, which string.Format
            // writes as nothing, so the test then looks for item_subno=''.
            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_subno='{0}' and Left(item_no,2) <> 'PK'", SqlEscape(item_subno))) > 0)
            {
                r.errMsg = "商品货号[" + item_subno + "]已存在!请再提交一次!";
                r.approveErr = "2";
                return r;
            }
            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_subno='{0}' and Left(item_no,2) <> 'PK'", SqlEscape(item_subno))) > 0)
            {
                r.errMsg = "商品货号[" + item_subno + "]已存在!请再提交一次!";
                r.approveErr = "2";
                return r;
            }
            // On success errMsg and approveErr are left unset; NewBiItemInfo resets the failure
            // fields itself afterwards.
            r.bResult = true;
            return r;
        }
        /// <summary>
        /// 商品档案上传
        /// </summary>
        /// <returns></returns>
        public override Result UpdateBiItemInfo(bi_t_item_info param)
        {
            // Builds one UPDATE for the item row, plus upserts of custom values and inserts or
            // updates of auxiliary barcodes, all collected into one list and run by ExecuteSqlTran
            // at the end. The barcode checks inside the loop return before that call, so a clash
            // anywhere leaves every change in the request unapplied. The main barcode is written
            // here without a duplicate check.
            Result Result = new Result();
            List<CommandInfo> list = new List<CommandInfo>();
            Result.bResult = false;
            Result.errMsg = "修改档案失败";
            if (param.softid != enSoftIdMF.ItemPos)
            {
                Result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return Result;
            }
            // Only the columns listed here change; others such as sup_no, item_brandname, the tax
            // fields and create_man keep their stored values. update_time and modify_date both
            // take the server time.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_t_item_info set ");
            strSql.Append("unit_no=@unit_no,");
            strSql.Append("product_area=@product_area,");
            strSql.Append("price=@price,");
            strSql.Append("base_price=@base_price,");
            strSql.Append("sale_price=@sale_price,");
            strSql.Append("display_flag=@display_flag,");
            strSql.Append("have_stock=@have_stock,");
            strSql.Append("allow_discount=@allow_discount,");
            strSql.Append("change_price=@change_price,");
            strSql.Append("integral_rate=@integral_rate,");
            strSql.Append("vip_price=@vip_price,");
            strSql.Append("update_time=getdate(),");
            strSql.Append("valid_day=@valid_day,");
            strSql.Append("sale_no=@sale_no,");
            strSql.Append("ly_kl=@ly_kl,");
            strSql.Append("modify_date=getdate(),");
            strSql.Append("modify_man=@modify_man,");
            strSql.Append("fb_quit_branch=@fb_quit_branch,");
            strSql.Append("integral_type=@integral_type,");
            strSql.Append("weight=@weight, ");
            strSql.Append("item_name=@item_name, ");
            strSql.Append("item_subname=@item_subname,item_subno=@item_subno, barcode=@barcode ");
            strSql.Append(",item_size=@item_size,item_other1=@item_other1,item_other2=@item_other2,item_other3=@item_other3 ");
            strSql.Append(",item_clsno=@item_clsno,item_brand=@item_brand,item_flag=@item_flag ");
            // The row is found by param.item_no alone; nothing here confirms that such an item
            // exists before the other commands are queued.
            strSql.Append(" where item_no=@item_no     ");
            SqlParameter[] parameters ={
                                        new SqlParameter("@unit_no", SqlDbType.VarChar,10),
                                        new SqlParameter("@product_area", SqlDbType.VarChar,30),
                                        new SqlParameter("@price", SqlDbType.Decimal,9),
                                        new SqlParameter("@base_price", SqlDbType.Decimal,9),
                                        new SqlParameter("@sale_price", SqlDbType.Decimal,9),
                                        new SqlParameter("@display_flag", SqlDbType.VarChar,1),
                                        new SqlParameter("@have_stock", SqlDbType.VarChar,1),
                                        new SqlParameter("@allow_discount", SqlDbType.VarChar,1),
                                        new SqlParameter("@change_price", SqlDbType.VarChar,1),
                                        new SqlParameter("@integral_rate", SqlDbType.Decimal,9),
                                        new SqlParameter("@vip_price", SqlDbType.Decimal,9),
										new SqlParameter("@valid_day", SqlDbType.Decimal,9),
										new SqlParameter("@sale_no", SqlDbType.VarChar,1),
										new SqlParameter("@ly_kl", SqlDbType.Decimal,5),
										new SqlParameter("@modify_man", SqlDbType.VarChar,4),
										new SqlParameter("@fb_quit_branch", SqlDbType.VarChar,1),
										new SqlParameter("@integral_type", SqlDbType.VarChar,1),
										new SqlParameter("@weight", SqlDbType.Decimal,9),
                                        new SqlParameter("@item_name", SqlDbType.VarChar,150),
                                        new SqlParameter("@item_subname", SqlDbType.VarChar,150),
                                        new SqlParameter("@item_subno", SqlDbType.VarChar,25),
                                        new SqlParameter("@barcode", SqlDbType.VarChar,25),
                                        new SqlParameter("@item_size", SqlDbType.VarChar,60),
                                        new SqlParameter("@item_other1", SqlDbType.VarChar,60),
                                        new SqlParameter("@item_other2", SqlDbType.VarChar,60),
                                        new SqlParameter("@item_other3", SqlDbType.VarChar,60),
                                        new SqlParameter("@item_clsno", SqlDbType.VarChar,12),
                                        new SqlParameter("@item_brand", SqlDbType.VarChar,12),
                                        new SqlParameter("@item_flag", SqlDbType.VarChar,1),
                                        new SqlParameter("@item_no", SqlDbType.VarChar,13)};
            // The indexes follow the array above one for one; index 29 is @item_no, used in the
            // WHERE clause.
            parameters[0].Value = param.unit_no;
            parameters[1].Value = param.product_area;
            parameters[2].Value = param.price;
            parameters[3].Value = param.base_price;
            parameters[4].Value = param.sale_price;
            parameters[5].Value = param.display_flag;
            parameters[6].Value = param.have_stock;
            parameters[7].Value = param.allow_discount;
            parameters[8].Value = param.change_price;
            parameters[9].Value = param.integral_rate;
            parameters[10].Value = param.vip_price;
            parameters[11].Value = param.valid_day;
            parameters[12].Value = param.sale_no;
            parameters[13].Value = param.ly_kl;
            parameters[14].Value = param.modify_man;
            parameters[15].Value = param.fb_quit_branch;
            parameters[16].Value = param.integral_type;
            parameters[17].Value = param.weight;
            parameters[18].Value = param.item_name;
            parameters[19].Value = param.item_subname;
            parameters[20].Value = param.item_subno;
            parameters[21].Value = param.barcode;
            parameters[22].Value = param.item_size;
            parameters[23].Value = param.item_other1;
            parameters[24].Value = param.item_other2;
            parameters[25].Value = param.item_other3;
            parameters[26].Value = param.item_clsno;
            parameters[27].Value = param.item_brand;
            parameters[28].Value = param.item_flag;
            parameters[29].Value = param.item_no;

            list.Add(new CommandInfo(strSql.ToString(), parameters));
            Log.WriteDebug(typeof(BizGoodsUpload), "[bi_t_item_info表]修改 参数：item_no " + param.item_no);
            // For each custom value the existing row is looked up now, while the list is being
            // built, to choose between UPDATE and INSERT; the choice is fixed before any queued
            // command runs.
            if (param.custom_data_list != null && param.custom_data_list.Count > 0)
            {
                foreach (t_custom_data custom in param.custom_data_list)
                {
                    strSql = new StringBuilder();
                    // Unlike the insert path, key_no is not defaulted to the item number here, so
                    // it must be sent filled in; a null key_no is escaped to null and searched as
                    // key_no=''.
                    strSql.AppendFormat("   key_no='{0}' and custom_no='{1}' ", SqlEscape(custom.key_no), SqlEscape(custom.custom_no));
                    Log.WriteDebug(typeof(BizGoodsUpload), "[t_custom_data表]修改   " + strSql);
                    int count = DbHelperSQL.GetCount("t_custom_data", strSql.ToString());
                    // An existing key_no and custom_no pair gets only custom_value rewritten.
                    if (count > 0)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("update t_custom_data set ");
                        strSql.Append("custom_value=@custom_value");
                        strSql.Append(" where key_no=@key_no and custom_no=@custom_no ");
                        parameters = new SqlParameter[]{
                                                        new SqlParameter("@custom_value", SqlDbType.VarChar,255),
										                new SqlParameter("@key_no", SqlDbType.VarChar,20),
										                new SqlParameter("@custom_no", SqlDbType.VarChar,50)};
                        parameters[0].Value =custom.custom_value;
                        parameters[1].Value =custom.key_no;
                        parameters[2].Value =custom.custom_no;
                        list.Add(new CommandInfo(strSql.ToString(), parameters));
                    }
                    else
                    {
                        // A missing pair is inserted with the values as sent. Two entries with the
                        // same pair in one request both see a count of 0, so both are queued as
                        // inserts.
                        strSql = new StringBuilder();
                        strSql.Append("insert into t_custom_data(key_no,custom_no,custom_value)");
                        strSql.Append(" values ( @key_no,@custom_no,@custom_value)");
                        parameters = new SqlParameter[]{
										new SqlParameter("@key_no", SqlDbType.VarChar,20),
										new SqlParameter("@custom_no", SqlDbType.VarChar,50),
										new SqlParameter("@custom_value", SqlDbType.VarChar,255)};
                        parameters[0].Value = custom.key_no;
                        parameters[1].Value = custom.custom_no;
                        parameters[2].Value = custom.custom_value;

                        list.Add(new CommandInfo(strSql.ToString(), parameters));
                    }
                }
            }
            // old_barcode decides what happens to each entry: blank means a new auxiliary barcode
            // to insert, and non-blank names the stored barcode to replace.
            if (param.item_barcode_list != null && param.item_barcode_list.Count > 0)
            {
                //辅助条码
                foreach (var obj in param.item_barcode_list)
                {
                    bi_t_item_smbarcode distInfo = obj;
                    if (string.IsNullOrWhiteSpace(obj.old_barcode))
                    {

                        // New entries get the same two checks as in NewBiItemInfo: the barcode
                        // must not be any item's main barcode, nor any auxiliary barcode already
                        // stored, including this item's own.
                        if (!string.IsNullOrWhiteSpace(distInfo.barcode))
                        {
                            if (DbHelperSQL.GetCount("bi_t_item_info", " barcode ='" + SqlEscape(distInfo.barcode) + "' AND item_no <> ''") > 0)
                            {
                                Result.errMsg = "辅助条码[" + distInfo.barcode + "]重复，请重新填写";
                                Result.approveErr = "3";
                                return Result;
                            }
                            if (DbHelperSQL.GetCount("bi_t_item_barcode", " barcode ='" + SqlEscape(distInfo.barcode) + "' AND item_no <> ''") > 0)
                            {
                                Result.errMsg = "辅助条码[" + distInfo.barcode + "]与主条码重复，请重新填写";
                                Result.approveErr = "3";
                                return Result;
                            }
                        }
                        // The new row is attached to param.item_no, the item being updated.
                        strSql = new StringBuilder();
                        strSql.Append("INSERT INTO bi_t_item_barcode (item_no, barcode,update_time, color_no, cm_no ");
                        strSql.Append(" ) VALUES (  ");
                        strSql.Append("@item_no,@barcode,getdate(),@color_no,@cm_no)");
                        parameters = new SqlParameter[]{
										new SqlParameter("@item_no", SqlDbType.VarChar,13),
										new SqlParameter("@barcode", SqlDbType.VarChar,25),
										new SqlParameter("@color_no", SqlDbType.VarChar,50),
										new SqlParameter("@cm_no", SqlDbType.VarChar,50)};
                        parameters[0].Value = param.item_no;
                        parameters[1].Value = distInfo.barcode;
                        parameters[2].Value = distInfo.color_no;
                        parameters[3].Value = distInfo.cm_no;
                        list.Add(new CommandInfo(strSql.ToString(), parameters));
                    }
                    else
                    {
                        // For a replacement the checks skip rows whose item_no equals the entry's
                        // own item_no, so a barcode already on that item may be kept or reused.
                        // The exclusion uses distInfo.item_no, not param.item_no, so each entry
                        // must carry the item number.
                        if(!string.IsNullOrWhiteSpace(distInfo.barcode))
                        {
                            if (DbHelperSQL.GetCount("bi_t_item_info", " barcode ='" + SqlEscape(distInfo.barcode) + "' AND item_no <> '" + SqlEscape(distInfo.item_no) + "'") > 0)
                            {
                                Result.errMsg = "辅助条码[" + distInfo.barcode + "]重复，请重新填写";
                                Result.approveErr = "3";
                                return Result;
                            }
                            if (DbHelperSQL.GetCount("bi_t_item_barcode", " barcode ='" + SqlEscape(distInfo.barcode) + "' AND item_no <> '" + SqlEscape(distInfo.item_no) + "'") > 0)
                            {
                                Result.errMsg = "辅助条码[" + distInfo.barcode + "]与主条码重复，请重新填写";
                                Result.approveErr = "3";
                                return Result;
                            }
                        }
                        // Rewrites the row found by param.item_no and old_barcode with the new
                        // barcode, color_no and cm_no. If no row matches, nothing changes and no
                        // new row is added.
                        strSql = new StringBuilder();
                        strSql.Append("update bi_t_item_barcode set item_no=@item_no, barcode=@barcode,update_time=getdate(),  ");
                        strSql.Append(" color_no=@color_no, cm_no=@cm_no  ");
                        // @item_no1 and @barcode2 hold the old key, apart from the new values in
                        // @item_no and @barcode, so the row can still be found when its barcode
                        // changes.
                        strSql.Append(" where item_no=@item_no1 and barcode=@barcode2 ");
                        parameters = new SqlParameter[]{
										new SqlParameter("@item_no", SqlDbType.VarChar,13),
										new SqlParameter("@barcode", SqlDbType.VarChar,25),
										new SqlParameter("@color_no", SqlDbType.VarChar,50),
										new SqlParameter("@cm_no", SqlDbType.VarChar,50),
                                         new SqlParameter("@item_no1", SqlDbType.VarChar,13),
										new SqlParameter("@barcode2", SqlDbType.VarChar,25)};
                        parameters[0].Value = param.item_no;
                        parameters[1].Value = distInfo.barcode;
                        parameters[2].Value = distInfo.color_no;
                        parameters[3].Value = distInfo.cm_no;
                        parameters[4].Value = param.item_no;
                        parameters[5].Value = distInfo.old_barcode;
                        list.Add(new CommandInfo(strSql.ToString(), parameters));
                    }
                }
            }
            // Same rule as for new items: success only on a positive return from ExecuteSqlTran,
            // followed by pr_version_update_commit when that procedure exists.
            int rows = DbHelperSQL.ExecuteSqlTran(list);
            if (rows > 0)
            {
                if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_version_update_commit'") > 0)
                {
                    DbHelperSQL.ExecuteSql(" exec pr_version_update_commit");
                }
                Result.bResult = true;
                Result.errMsg = "修改成功";
            }
            else
            {
                Result.errMsg = "修改失败";
            }
            return Result;
        }
        /// <summary>
        /// 获得商品货号
        /// </summary>
        /// <returns></returns>
        public override Result GetItemSubNo(int softid,string itemClsNo, string supNo,string item_flag)
        {
            // Produces an article number in two steps. A prefix is chosen by the item_subno_rule
            // setting, then pr_auto_item_subno completes it using the length from item_subno_flow.
            // item_flag "1" and "2" skip the settings and use an empty prefix with length 5.
            Result r = new Result();
            r.bResult = false;
            r.errMsg = "获取失败";
            string itemNo = string.Empty;
            if(softid != enSoftIdMF.ItemPos)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            string is_first = string.Empty;
            // 5 is the length used when item_flag is "1" or "2"; in the other branch it is
            // replaced by the stored setting as converted by ToIntEx.
            int flow = 5;
            // Any item_flag other than exactly "1" or "2", including null, takes the rule-based
            // branch.
            if ((item_flag != "1" && item_flag != "2"))
            {
                //检索出商品系统参数
                string item_subno_rule = Utility.UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_subno_rule' "));
                flow = Utility.UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_subno_flow' "));
                string itemCls = string.Empty, supName = string.Empty, regionNo = string.Empty;
                // Each rule builds is_first from lookups and uses "00" for any part that finds
                // nothing. An unknown rule, or no rule at all, leaves is_first empty, so the
                // procedure gets no prefix.
                switch (item_subno_rule)
                { 
                    //系列(商品分类)+流水码
                    case "1":
                        // cls_data is read from the class row of itemClsNo with item_flag '0'; no
                        // match gives "00".
                        itemCls = Utility.UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlEscape(itemClsNo))));
                        if (string.IsNullOrWhiteSpace(itemCls))
                        {
                            itemCls = "00";
                        }
                        is_first = itemCls;
                        break;
                    //供应商款号+流水码
                    case "2":
                        // The supplier row is matched with spaces trimmed from the stored
                        // supcust_no and is limited to supcust_flag 'S'. The value returned is the
                        // stored supcust_no as it is, untrimmed.
                        supName = Utility.UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE LTrim(RTrim(supcust_no)) ='{0}'  AND supcust_flag = 'S' ", SqlEscape(supNo))));
                        if (string.IsNullOrWhiteSpace(supName))
                        {
                            supName = "00";
                        }
                        is_first = supName;
                        break;
                    //地区码+系列+款号
                    case "3":
                        itemCls = Utility.UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlEscape(itemClsNo))));
                        if (string.IsNullOrWhiteSpace(itemCls))
                        {
                            itemCls = "00";
                        }
                        supName = Utility.UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE LTrim(RTrim(supcust_no)) ='{0}'  AND supcust_flag = 'S' ", SqlEscape(supNo))));
                        if (string.IsNullOrWhiteSpace(supName))
                        {
                            supName = "00";
                        }
                        // region_no comes from the same supplier row; a supplier without one, or
                        // no supplier at all, gives "00".
                        regionNo = Utility.UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT region_no FROM bi_t_supcust_info WHERE LTrim(RTrim(supcust_no)) ='{0}'  AND supcust_flag = 'S' ", SqlEscape(supNo))));
                        if (string.IsNullOrWhiteSpace(regionNo))
                        {
                            regionNo = "00";
                        }
                        // The order is supplier, class, region. Example: supcust_no S01, cls_data
                        // 12 and no region give S01 + 12 + 00 = S011200.
                        is_first = supName + itemCls + regionNo ;
                        break;
                    //款号+系列
                    case "4":
                        itemCls = Utility.UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlEscape(itemClsNo))));
                        if (string.IsNullOrWhiteSpace(itemCls))
                        {
                            itemCls = "00";
                        }
                        supName = Utility.UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE LTrim(RTrim(supcust_no)) ='{0}'  AND supcust_flag = 'S' ", SqlEscape(supNo))));
                        if (string.IsNullOrWhiteSpace(supName))
                        {
                            supName = "00";
                        }
                        // Rule 4 is rule 3 without the region: S01 with cls_data 12 gives S0112.
                        is_first = supName + itemCls ;
                        break;
                    default:
                        break;
                }
                 // Only outer spaces are trimmed; spaces inside a joined prefix stay.
                 is_first = is_first.Trim();
            }
            else
            {
                is_first = string.Empty;
                flow = 5;
            }
            Log.WriteDebug(typeof(BizGoodsUpload), "4 参数 is_first: " + is_first );
            
            // @as_first is declared as VarChar 10, and SqlClient sends at most that many
            // characters of an input string, so a longer joined prefix, which rule 3 can produce,
            // is not passed whole.
            SqlParameter[] parameters ={ 
                                        new SqlParameter("@as_first",SqlDbType.VarChar,10) ,
                                        new SqlParameter("@ai_len", SqlDbType.Int),
                                        new SqlParameter("@item_subno", SqlDbType.VarChar,25)  
                                        };
            parameters[0].Value = is_first;
            parameters[1].Value =flow;
            parameters[2].Direction = ParameterDirection.Output;
            string returnErr = "";
            // The @item_subno output comes back in returnErr, which becomes oResult; the int
            // return value is not consulted.
            int returnMsg = DbHelperSQL.RunProcedureValue("pr_auto_item_subno", parameters,"@item_subno", ref returnErr); 
            Log.WriteDebug(typeof(BizGoodsUpload), "4 参数 is_first: " + is_first + ",flow: " + flow + " ,returnErr: " + returnErr);
            r.oResult = returnErr;
            // Success is reported whenever the call returns, even with an empty output; an
            // exception from the lookups or the procedure is not caught in this method.
            r.bResult = true;
            r.errMsg = "成功！";
            r.sErrCode = Utility.UtilityHandler.ToStringEx((int)enErrCode.SUCCESS);
            return r;
        }

        /// <summary>
        /// 获得商品条码
        /// </summary>
        /// <returns></returns>
        public override Result GetItemBarcode(int softid ,string itemSubNo, string item_flag)
        {
            // Produces a barcode in one of two ways. Items with item_flag "1" or "2" get a
            // configured prefix plus the article number, padded to 13 characters. All others get a
            // start value built from the EAN settings, which get_freeno_old turns into a code. Any
            // exception, including a null itemSubNo on the numeric path, ends in the catch with
            // the EXCEPTION code.
            Result r = new Result();
            r.bResult = false;
            r.errMsg = "获取失败";
            string itemNo = string.Empty;
            try
            {
                if (softid != enSoftIdMF.ItemPos)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
                if (item_flag == "1" || item_flag == "2")
                {
                    string pos_fresh_prefix = Utility.UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='pos_fresh_prefix' "));
                    string pos_num_frefix = Utility.UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='pos_num_frefix' "));
                    // "1" uses pos_fresh_prefix and "2" uses pos_num_frefix. Example: prefix 2 and
                    // itemSubNo 12345 give 212345, padded to 2123450000000. A value already 13
                    // characters or longer is returned unchanged, and no check digit is added.
                    itemNo = item_flag == "1" ? (pos_fresh_prefix + itemSubNo) : (pos_num_frefix + itemSubNo);
                    itemNo = itemNo.PadRight(13, '0');
                }
                else
                {
                    //检索出商品系统参数
                    int item_ean = 0;
                    // The setting is taken as a total length and one is subtracted, so 13 becomes
                    // 12 and 8 becomes 7; the result is the length of the start value passed to
                    // get_freeno_old.
                    item_ean = Utility.UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_ean' ")) - 1;
                    //条码是否序列码(自动产生)

                    string auto_barcode = Utility.UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='auto_barcode' "));
                    string check_barcode = Utility.UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='check_barcode' "));
                    string barcode_from_subno = Utility.UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='barcode_from_subno' "));
                    string barcode_fore = Utility.UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='barcode_fore' "));
                    //部分系统运行时设置了这些系统参数的值不正确。
                    if (item_ean != 12 && item_ean != 7)
                    {
                        // Any length other than 12 or 7 falls back to 7.
                        item_ean = 7;
                    }
                    string is_first = string.Empty;
                    string subNo = string.Empty;
                    string long_s = "0000000000000";
                    bool barcodetype = false;
                    // With barcode_from_subno "1" and an all-digit article number, the code starts
                    // with barcode_fore followed by that number; otherwise it starts with
                    // barcode_fore followed by zeros. long_s supplies thirteen zeros so the
                    // Substring below always has enough characters for a length of 12.
                    if (barcode_from_subno == "1")
                    {
                        subNo = itemSubNo.Trim();
                        if (Utility.UtilityHandler.IsNumberString(subNo))
                        {
                            // An article number of more than six digits forces the 12-character
                            // start even when the setting says 7. Example: barcode_fore 6 and
                            // 12345678 give 612345678 followed by zeros, cut to 612345678000.
                            if (subNo.Length > 6) item_ean = 12;
                            subNo = barcode_fore + subNo + long_s;
                            barcodetype = true;
                        }
                        else subNo = barcode_fore + long_s;
                    }
                    else
                    {
                        subNo = barcode_fore + long_s;
                    }
                    Log.WriteDebug(typeof(BizGoodsUpload), "subNo:" + subNo);
                    // Takes the first item_ean characters. Example: barcode_fore 2 with no numeric
                    // article number gives 20000000000000, cut to 2000000 at length 7.
                    is_first = subNo.Substring(0, item_ean);
                    Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次:" + is_first);
                    // Only the zero-filled start is stepped up by one; a start built from the
                    // article number is passed on as it is.
                    if (!barcodetype)
                    {
                        // With a one-character barcode_fore the first character matches, so
                        // 2000000 becomes 2000001: zeros are appended, then the text is cut back
                        // to 7.
                        if (is_first.Substring(0, 1) == barcode_fore)
                        {
                            is_first = (Utility.UtilityHandler.ToInt64Ex(is_first) + 1) + long_s;
                            is_first = is_first.Substring(0, item_ean);
                            Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次前缀:" + is_first);
                        }
                        else
                        {
                            // Reached when barcode_fore differs from the first character, for
                            // instance when it is empty. Then 0000000 plus one is 1, left-padded
                            // with zeros and cut to its last 6 characters, 000001, then prefixed
                            // with the empty barcode_fore.
                            string aaa = long_s + (Utility.UtilityHandler.ToIntEx(is_first) + 1);
                            is_first = barcode_fore + aaa.Substring(aaa.Length - (item_ean - 1), item_ean - 1);
                            Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次非前缀:" + is_first);
                        }
                    }



                    SqlParameter[] parameters ={
                                        new SqlParameter("@ai_type", SqlDbType.Int),
                                        new SqlParameter("@ai_len", SqlDbType.Int),
                                        new SqlParameter("@as_in_no", SqlDbType.VarChar,20),
                                        new SqlParameter("@as_parm", SqlDbType.VarChar,20),
                                        new SqlParameter("@autobm", SqlDbType.VarChar,20) ,                                    
                                    };
                    // @ai_type is fixed at 101 and @as_parm is empty; @as_in_no carries the start
                    // value and @ai_len its length.
                    parameters[0].Value = 101;
                    parameters[1].Value = item_ean;
                    parameters[2].Value = is_first;
                    parameters[3].Value = "";
                    parameters[4].Direction = ParameterDirection.Output;
                    // The @autobm output lands in itemNo, which becomes oResult; the int return
                    // value is not consulted, and an empty output is still reported as success.
                    int returnMsg = DbHelperSQL.RunProcedureValue("get_freeno_old", parameters, "@autobm", ref itemNo);
                    Log.WriteDebug(typeof(BizGoodsUpload), "4 参数 is_first: " + is_first + ",item_ean: " + item_ean + " ,item_no: " + itemNo);
                }
                r.oResult = itemNo;
                r.bResult = true;
                r.errMsg = "成功！";
                r.sErrCode = Utility.UtilityHandler.ToStringEx((int)enErrCode.SUCCESS);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and turned into the EXCEPTION code with a generic message;
                // bResult stays false.
                Log.WriteLog(typeof(BizGoodsUpload), ex);
                r.errMsg = "数据访问层未知异常错误";
                r.sErrCode = Utility.UtilityHandler.ToStringEx((int)enErrCode.EXCEPTION);
            }
            return r;
        }
        /// <summary>
        /// 删除商品辅助条码
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DelBiItemBarcode(DelItemBarParam param)
        {
            // Deletes the auxiliary barcode rows that match both the item number and the barcode.
            Result r = new Result();
            List<CommandInfo> list = new List<CommandInfo>();
            r.bResult = false;
            r.errMsg = "删除商品辅助条码";
            if (param.softid != enSoftIdMF.ItemPos)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            //删除辅助条码
            StringBuilder sb = new StringBuilder();
            sb.Append("delete from bi_t_item_barcode   ");
            // Both values are quote-escaped into the text; a null value becomes an empty literal,
            // so a missing item_no matches only rows whose item_no is ''.
            sb.AppendFormat("where item_no='{0}' ", SqlEscape(param.item_no));
            sb.AppendFormat(" and barcode='{0}' ", SqlEscape(param.barcode));
            Log.WriteDebug(typeof(BizGoodsUpload), "删除商品颜色 SQL语句：" + sb.ToString());
            // The reported result does not depend on how many rows were deleted: a pair that does
            // not exist still returns success.
            bool res = DbHelperSQL.ExecuteSql(sb.ToString()) > 0;
            r.bResult = true;
            r.errMsg = "成功！";
            r.sErrCode = Utility.UtilityHandler.ToStringEx((int)enErrCode.SUCCESS);
            return r;
        }

        public override Result SelectGoodInfo(int softid, string itemBarcode, string cityNo)
        {
            // Looks a barcode up on a remote goods service and returns that service's reply as the
            // Result, replacing the local one entirely, so bResult, errMsg and oResult are
            // whatever the reply holds.
            Result r = new Result();
            if (softid != enSoftIdMF.ItemPos)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            String url = "http://goods.example/netgoods/GoodsCitySrv.ashx";
            string sec_key = DEncrypt.Encrypt("YOUR_SECURITY_CODE");
            // This JSON text is only written to the debug log; the request itself is built by
            // Post.UpDataGoods from the barcode, the encrypted key and cityNo.
            string data = "{\"securityCode\":\"***\",\"barcode\":\"" + itemBarcode + "\"}";
            Log.WriteDebug(typeof(BizGoodsUpload), "获取云端字典库信息GoodsCitySrv:" + data);
            String str = Post.UpDataGoods(url, itemBarcode, sec_key, cityNo);      //请求的链接
            Log.WriteDebug(typeof(BizGoodsUpload), "获取云端字典库信息:" + str);
            // No try block surrounds the request or the parse, so a failure in either passes to
            // the caller.
            r = JsonHelp.ToObject<Result>(str);
            return r;
        }

        public override Result UploadPic(upImageParam param)
        {
            // Stores each picture of param.itemList twice, as a file under Temp and as a row in
            // sys_t_image. Existing rows are updated on the spot, one statement at a time; new
            // rows are queued and inserted together by ExecuteSqlTranByUp at the end. A bad file
            // name returns at once, after earlier items' files and updates are done but before any
            // queued insert runs. itemList must not be null.
            Result Result = new Result();
            if (param == null || param.softid != enSoftIdMF.ItemPos)
            {
                Result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return Result;
            }

            List<CommandInfo> cmdList = new List<CommandInfo>();
            byte[] img0 = new byte[0];
            foreach (sys_t_imageResult item in param.itemList)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from sys_t_image");
                if (string.IsNullOrWhiteSpace(item.model_id))
                    strSql.AppendFormat(" where flow_id={0} and model_id='I' and image_id='{1}' ", item.flow_id, SqlEscape(item.image_id));
                else
                    strSql.AppendFormat(" where flow_id={0} and model_id='{1}' and image_id='{2}' ", item.flow_id, SqlEscape(item.model_id), SqlEscape(item.image_id));
                Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql:" + strSql.ToString());
                Log.WriteDebug(typeof(BizGoodsUpload), "上传图片信息:" + item.pic_name);
                string md5 = string.Empty;
                // A plus sign sent as %2B is restored before decoding; no other URL escape is
                // undone, and text that is not valid Base64 makes Convert throw, which nothing
                // here catches.
                string img_base64 = item.picture.Replace("%2B", "+");
                img0 = Convert.FromBase64String(img_base64);

                string fileTempDir = string.Empty;
                // model_id chooses the subfolder: I, null and any unknown value go to Temp/pic, A
                // to Temp/vip and S to Temp/orderPic. The doubled slashes are resolved when
                // IsFileInFolder takes the full path.
                switch (item.model_id)
                {
                    case "I":
                        fileTempDir = @"Temp//pic//";
                        break;
                    case "A":
                        fileTempDir = @"Temp//vip//";
                        break;
                    case "S":
                        fileTempDir = @"Temp//orderPic//";
                        break;
                    default:
                        fileTempDir = @"Temp//pic//";
                        break;
                }

                // The folder is created under the application base directory on first use.
                string path = AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(path + fileTempDir))
                {
                    System.IO.Directory.CreateDirectory(path + fileTempDir);
                }
                // The name must resolve to a file inside the chosen folder and must not be one
                // that Command.BLFile.IsServerScript flags; either failure rejects the request,
                // and no later item is processed.
                if (!IsFileInFolder(path + fileTempDir, item.pic_name) || Command.BLFile.IsServerScript(item.pic_name))
                {
                    Result.bResult = false;
                    Result.errMsg = "图片名称不合法！";
                    return Result;
                }
                string pic_file_name = path + fileTempDir + item.pic_name;
                // An existing file with the same name is deleted and replaced, so a later upload
                // under that name overwrites the earlier one.
                if (System.IO.File.Exists(pic_file_name))
                {
                    FileHandler.FileDel(pic_file_name);
                }
                // The decoded bytes are copied to the new file, and both streams are closed before
                // the MD5 is computed from the file, so the hash covers the complete content.
                MemoryStream fileMemoryStream = new MemoryStream(img0);
                FileStream fileFileStream = new FileStream(pic_file_name, FileMode.Create, FileAccess.ReadWrite);
                fileMemoryStream.WriteTo(fileFileStream);
                fileMemoryStream.Close();
                fileFileStream.Close();

                // The existence query runs after the file is written, so the file is on disk
                // whether the row is then updated or inserted.
                if (DbHelperSQL.Exists(strSql.ToString()))
                {
                    strSql = new StringBuilder();
                    md5 = FileHandler.GetFileMD5(pic_file_name);
                    // Only the path in other and pic_md5 change; the picture column keeps its old
                    // bytes. This statement runs at once, apart from cmdList.
                    strSql.AppendFormat("update sys_t_image set other='{0}', pic_md5=@pic_md5  ", SqlEscape(pic_file_name));
                    if (string.IsNullOrWhiteSpace(item.model_id))
                        strSql.AppendFormat(" where flow_id={0} and model_id='I' and image_id='{1}' ", item.flow_id, SqlEscape(item.image_id));
                    else
                        strSql.AppendFormat(" where flow_id={0} and model_id='{1}' and image_id='{2}' ", item.flow_id, SqlEscape(item.model_id), SqlEscape(item.image_id));
                    Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql2:" + strSql.ToString());
                    DbHelperSQL.ExecuteSql(strSql.ToString().ToStringEx(), new SqlParameter("@pic_md5", md5));

                }
                else
                {
                    // A new row keeps the bytes in picture and the full server path in other; the
                    // insert waits in cmdList.
                    md5 = FileHandler.GetFileMD5(pic_file_name);
                    strSql = new StringBuilder();
                    strSql.Append("insert into sys_t_image(");
                    strSql.Append("model_id,image_id,picture,other,flow_id,pic_name,pic_md5,local_change,local_date)");
                    strSql.Append(" values (");
                    strSql.Append("@model_id,@image_id,@picture,@other,@flow_id,@pic_name,@pic_md5,@local_change,@local_date)");
                    SqlParameter[] parameters ={
					new SqlParameter("@model_id", SqlDbType.VarChar,2),
					new SqlParameter("@image_id", SqlDbType.VarChar,50),
					new SqlParameter("@picture", SqlDbType.Image),
					new SqlParameter("@other", SqlDbType.VarChar,255),
					new SqlParameter("@flow_id", SqlDbType.Decimal,9),
					new SqlParameter("@pic_name", SqlDbType.VarChar,60),
					new SqlParameter("@pic_md5", SqlDbType.VarChar,50),
					new SqlParameter("@local_change", SqlDbType.Decimal,13),
					new SqlParameter("@local_date", SqlDbType.DateTime)};
                    if (string.IsNullOrWhiteSpace(item.model_id))
                        parameters[0].Value = "I";
                    else
                        parameters[0].Value = item.model_id;
                    parameters[1].Value = item.image_id;
                    parameters[2].Value = img0;
                    parameters[3].Value =pic_file_name;
                    parameters[4].Value = item.flow_id;
                    parameters[5].Value = item.pic_name;
                    parameters[6].Value = md5;
                    // local_change starts at 0, and local_date is the local time as text in
                    // yyyy-MM-dd HH:mm:ss, converted for the DateTime parameter when the command
                    // runs.
                    parameters[7].Value = 0;
                    parameters[8].Value =DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql2:" + strSql.ToString());
                }
            }

            // Only queued inserts decide the outcome: a positive return from ExecuteSqlTranByUp
            // means success.
            if (cmdList.Count > 0)
            {
                if (DbHelperSQL.ExecuteSqlTranByUp(cmdList).ToIntEx() > 0)
                {
                    Result.errMsg = "上传成功！";
                    Result.bResult = true;
                }
                else
                {
                    Result.bResult = false;
                    Result.errMsg = "上传失败！";
                }
                return Result;
            }
            else
            {
                // With nothing to insert, because every picture already had a row or itemList was
                // empty, the call reports success with the already-exists message, even though
                // updates may have run above.
                Result.bResult = true;
                Result.errMsg = "已存在对应图片！";
                Result.bResult = true;
                return Result;
            }

        }


        public override Result UploadOrderPic(upImageParam param)
        {
            // Works like UploadPic but for order pictures only: model_id is always S and files go
            // to Temp/orderPic. An existing row gets only its path updated, with no new MD5.
            Result Result = new Result();
            if (param == null || param.softid != enSoftIdMF.ItemPos)
            {
                Result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return Result;
            }

            List<CommandInfo> cmdList = new List<CommandInfo>();
            byte[] img0 = new byte[0];
            foreach (sys_t_imageResult item in param.itemList)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from sys_t_image");
                // flow_id and image_id together with model_id S identify the order picture.
                strSql.AppendFormat(" where flow_id={0} and model_id='S' and image_id='{1}' ", item.flow_id, SqlEscape(item.image_id));

                Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传strSql:" + strSql.ToString());
                Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传:" + item.pic_name);
                string md5 = string.Empty;
                string img_base64 = item.picture.Replace("%2B", "+");
                img0 = Convert.FromBase64String(img_base64);

                string fileTempDir = @"Temp//orderPic//";
                string path = AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(path + fileTempDir))
                {
                    System.IO.Directory.CreateDirectory(path + fileTempDir);
                }
                if (!IsFileInFolder(path + fileTempDir, item.pic_name) || Command.BLFile.IsServerScript(item.pic_name))
                {
                    Result.bResult = false;
                    Result.errMsg = "图片名称不合法！";
                    return Result;
                }
                string pic_file_name = path + fileTempDir + item.pic_name;
                if (System.IO.File.Exists(pic_file_name))
                {
                    FileHandler.FileDel(pic_file_name);
                }
                MemoryStream fileMemoryStream = new MemoryStream(img0);//申请新的储存空间。
                FileStream fileFileStream = new FileStream(pic_file_name, FileMode.Create, FileAccess.ReadWrite);
                fileMemoryStream.WriteTo(fileFileStream);//直接写入快
                fileMemoryStream.Close();
                fileFileStream.Close();

                if (DbHelperSQL.Exists(strSql.ToString()))
                {
                    strSql = new StringBuilder();
                    // pic_md5 and picture stay as they were; only other is rewritten, at once and
                    // apart from cmdList.
                    strSql.AppendFormat("update sys_t_image set other='{0}'  ", SqlEscape(pic_file_name));
                    strSql.AppendFormat(" where flow_id={0}  and model_id='S' and image_id='{1}' ", item.flow_id, SqlEscape(item.image_id));
                    Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传strSql2:" + strSql.ToString());
                    DbHelperSQL.ExecuteSql(strSql.ToString().ToStringEx());

                }
                else
                {
                    // The MD5 is computed only for rows that are inserted.
                    md5 = FileHandler.GetFileMD5(pic_file_name);
                    strSql = new StringBuilder();
                    strSql.Append("insert into sys_t_image(");
                    strSql.Append("model_id,image_id,picture,other,flow_id,pic_name,pic_md5,local_change,local_date)");
                    strSql.Append(" values (");
                    strSql.Append("@model_id,@image_id,@picture,@other,@flow_id,@pic_name,@pic_md5,@local_change,@local_date)");
                    SqlParameter[] parameters ={
					new SqlParameter("@model_id", SqlDbType.VarChar,2),//“S”（销售单)
					new SqlParameter("@image_id", SqlDbType.VarChar,50),//订单号
					new SqlParameter("@picture", SqlDbType.Image),//图片内容
					new SqlParameter("@other", SqlDbType.VarChar,255),//图片路径
					new SqlParameter("@flow_id", SqlDbType.Decimal,9),//流程序号
					new SqlParameter("@pic_name", SqlDbType.VarChar,60),//图片名称
					new SqlParameter("@pic_md5", SqlDbType.VarChar,50),//MD5
					new SqlParameter("@local_change", SqlDbType.Decimal,13),//临时本地版本号
					new SqlParameter("@local_date", SqlDbType.DateTime)};//临时本地时
                    parameters[0].Value = "S";
                    parameters[1].Value = item.image_id;
                    parameters[2].Value = img0;
                    parameters[3].Value = pic_file_name;
                    parameters[4].Value = item.flow_id;
                    parameters[5].Value = item.pic_name;
                    parameters[6].Value = md5;
                    parameters[7].Value = 0;
                    parameters[8].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传strSql2:" + strSql.ToString());
                }
            }

            // As in UploadPic, only the queued inserts decide success or failure here.
            if (cmdList.Count > 0)
            {
                if (DbHelperSQL.ExecuteSqlTranByUp(cmdList).ToIntEx() > 0)
                {
                    Result.errMsg = "上传成功！";
                    Result.bResult = true;
                }
                else
                {
                    Result.bResult = false;
                    Result.errMsg = "上传失败！";
                }
                return Result;
            }
            else
            {
                // As in UploadPic, no queued insert means success with the already-exists message.
                Result.bResult = true;
                Result.errMsg = "已存在单据图片！";
                Result.bResult = true;
                return Result;
            }

        }

        public override Result UploadFile(UploadParam param)
        {
            // Writes one Base64 file to Temp/file under the given name, replacing any file of that
            // name; nothing is recorded in the database.
            Result r = new Result();
            if (param == null || param.softid != enSoftIdMF.ItemPos)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            byte[] img0 = new byte[0];
            // Only %2B is restored to a plus sign. Invalid Base64 throws from Convert and a null
            // file_base64 throws at Replace, and neither is caught here.
            string img_base64 = param.file_base64.Replace("%2B", "+");
            img0 = Convert.FromBase64String(img_base64);

            string fileTempDir = @"Temp//file//";//文件统一路径
            string path = AppDomain.CurrentDomain.BaseDirectory;
            if (!System.IO.Directory.Exists(path + fileTempDir))
            {
                System.IO.Directory.CreateDirectory(path + fileTempDir);
            }
            // The same checks as for pictures: the name must stay inside Temp/file and name no page the site runs.
            if (!IsFileInFolder(path + fileTempDir, param.file_name) || Command.BLFile.IsServerScript(param.file_name))
            {
                r.bResult = false;
                r.errMsg = "文件名称不合法！";
                return r;
            }
            string pic_file_name = path + fileTempDir + param.file_name;
            // A file of the same name is deleted first, so the new content fully replaces the old.
            if (System.IO.File.Exists(pic_file_name))
            {
                FileHandler.FileDel(pic_file_name);
            }
            //写入文件
            bool res = MILELOR.Mobile.BLL.Command.BLFile.InWriteFile(img0, pic_file_name);
            // The outcome follows the bool returned by BLFile.InWriteFile alone.
            if (res)
            {

                r.errMsg = "上传成功！";
                r.bResult = true;
            }
            else
            {
                r.bResult = false;
                r.errMsg = "上传失败！";
            }
            return r;

        }

        public override Result ExistItemInfo(string barcode, int softid)
        {
            // Reports whether some item has the given code as a main or auxiliary barcode. A match
            // gives bResult true, SUBNO_EXIST and one item_no in oResult; no match gives false and
            // SUBNO_NOT_EXIST. Database errors give EXCEPTION instead.
            Result res = new Result();
            res.bResult = false;
            try
            {
                if (softid != enSoftIdMF.ItemPos)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                // The subquery matches either item_barcode or barcode in view_item_subno; the
                // escaped value fills both {0} places.
                string whereStr = string.Format(" item_no in(select item_no from view_item_subno WHERE  item_barcode ='{0}'  or barcode = '{0}' ) ", SqlEscape(barcode));
                Log.WriteDebug(typeof(BizGoods), "查询商品是否存在：" + whereStr);
                res.bResult = DbHelperSQL.GetCount("bi_t_item_info", whereStr) > 0;
                if (res.bResult)
                {
                    // top 1 has no ORDER BY, so when several items match, the server decides which
                    // item_no is returned.
                    string sqlStr = "select top 1 item_no from bi_t_item_info where  " + whereStr;
                    Log.WriteDebug(typeof(BizGoods), "查询商品是否存在：" + sqlStr);
                    res.oResult = DbHelperSQL.GetSingle(sqlStr);
                    res.sErrCode = Utility.UtilityHandler.ToStringEx((int)enErrCode.SUBNO_EXIST);
                }
                else
                {
                    res.sErrCode = Utility.UtilityHandler.ToStringEx((int)enErrCode.SUBNO_NOT_EXIST);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizGoods), ex);
                res.bResult = false;
                res.sErrCode = Utility.UtilityHandler.ToStringEx((int)enErrCode.EXCEPTION);
                res.errMsg = "数据库操作错误";
            }

            return res;
        }
        /// <summary>
        /// 自定义选项档案
        /// </summary>
        /// <returns></returns>
        public override Result GetCustomSetup(UploadParam param)
        {
            // Returns all custom-field groups, each carrying the custom fields whose group_no
            // matches, serialized to JSON text in oResult. Both tables are read whole with no
            // filter and no ORDER BY; sort_id is passed along but not applied here.
            Result res = new Result();
            res.bResult = false;
            try
            {
                if (param == null || param.softid != enSoftIdMF.ItemPos)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                List<customSetupGroupResult> resultObj = new List<customSetupGroupResult>();
                string sqlStr = string.Format(" SELECT  custom_type,group_no,group_name,column_num,sort_id  FROM t_custom_setup_group ");
                Log.WriteDebug(typeof(BizGoods), "查询自定义属性：" + sqlStr);
                DataTable dt = DbHelperSQL.QueryTable(sqlStr);
                // With no group rows, resultObj stays an empty list, so the fields read next have
                // nowhere to attach.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                   List<customSetupGroupResult> customSetupGroupList= JsonHelp.DataTableChangeList<customSetupGroupResult>(dt);
                   resultObj = customSetupGroupList;
                }

                sqlStr = string.Format(" SELECT group_no,custom_no,custom_name,display_type,sort_id  FROM t_custom_setup ");
                Log.WriteDebug(typeof(BizGoods), "查询自定义属性2：" + sqlStr);
                DataTable setupdt = DbHelperSQL.QueryTable(sqlStr);
                if (setupdt != null && setupdt.Rows != null && setupdt.Rows.Count > 0)
                {
                    List<t_custom_setup> setupList = JsonHelp.DataTableChangeList<t_custom_setup>(setupdt);

                    if (resultObj != null && resultObj.Count > 0)
                    {
                        foreach (var cust in resultObj)
                        {
                            // A group with no fields gets an empty list, and a field whose
                            // group_no matches no group is dropped; the match is exact string
                            // equality.
                            cust.customSetup = setupList.Where(a => a.group_no == cust.group_no).ToList();
                        }
                    }
                }

                res.bResult = true;
                res.oResult = JsonHelp.ToString(resultObj);
                res.sErrCode = Utility.UtilityHandler.ToStringEx((int)enErrCode.SUCCESS);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizGoods), ex);
                res.bResult = false;
                res.sErrCode = Utility.UtilityHandler.ToStringEx((int)enErrCode.EXCEPTION);
                res.errMsg = "数据库操作错误";
            }

            return res;
        }

        /// <summary>
        /// SQL字符串值转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            // Doubles each single quote so the value can sit between quotes in SQL text: it's
            // becomes it''s. Null stays null, which string.Format and concatenation render as
            // nothing.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 判断文件名是否位于指定目录之内
        /// </summary>
        private static bool IsFileInFolder(string folder, string fileName)
        {
            // A null or empty name never counts as inside the folder.
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            string fullFolder = Path.GetFullPath(folder);
            // The trailing separator stops a sibling such as Temp/pic2 from passing as inside
            // Temp/pic on the prefix test alone.
            if (!fullFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                fullFolder += Path.DirectorySeparatorChar;
            }
            // GetFullPath resolves .. segments, and Path.Combine returns a rooted fileName
            // unchanged, so both cases end up outside the folder. Example: folder C:\app\Temp\pic\
            // and name ..\a.jpg give C:\app\Temp\a.jpg, which fails the prefix test.
            string fullPath = Path.GetFullPath(Path.Combine(fullFolder, fileName));
            // The comparison ignores case, and the length test rejects a name that resolves to the
            // folder itself, such as a single dot.
            return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase) && fullPath.Length > fullFolder.Length;
        }
    }
     
}
