/*
 * Handles the server side of a mobile client's goods maintenance: it creates and edits item master
 * records along with their auxiliary barcodes and custom attribute values, generates item numbers,
 * article numbers and barcodes from system settings and stored procedures, looks items up, and
 * saves uploaded images and files. Every public entry point except GetItemNo first rejects any
 * softid other than -4. The write methods validate input with immediate queries, then queue
 * parameterised commands in a list and run that list as one transaction through DbHelperSQL, so a
 * validation failure returns before anything is written. NewBiItemInfo gets its item number from
 * GetItemNo, and both the create and the update path call pr_version_update_commit after a
 * successful commit when that procedure exists. SqlEscape doubles quotes in string values written
 * straight into SQL text, and uploaded file names are kept inside their target folder by
 * IsInsideFolder.
 */
using MILELOR.Mobile.BLL.Command;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    ///    商品档案上传
    /// </summary>
    public class BizGoodsUpload : IGoodsUpload
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlEscape(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal built by
            // string.Format or concatenation; for example a'b becomes a''b. A null value stays
            // null, and string.Format then writes it as an empty string, so such a filter matches
            // rows holding an empty value.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 判断文件路径是否位于指定目录之内
        /// </summary>
        private static bool IsInsideFolder(string folder, string filePath)
        {
            // GetFullPath resolves relative segments such as .. and collapses the doubled
            // separators used in the Temp paths, so the folder and the file are compared in
            // absolute, normalised form.
            string root = System.IO.Path.GetFullPath(folder);
            // A trailing separator is forced onto the root so that a sibling folder sharing a name
            // prefix, such as pic2 beside pic, does not count as being inside pic.
            if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                root += System.IO.Path.DirectorySeparatorChar;
            string full = System.IO.Path.GetFullPath(filePath);
            // The length test rejects the folder itself: an empty file name resolves to exactly
            // the root and returns false. Case is ignored in the prefix test. A name such as
            // ..\x.jpg resolves above the folder and fails the prefix test.
            return full.Length > root.Length && full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 新增商品档案
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result NewBiItemInfo(bi_t_item_info param)
        {
            // Creates one item master row plus its custom attribute rows, auxiliary barcode rows
            // and an operator log entry. The result starts as a failure and becomes a success only
            // after the transaction reports affected rows. Every early return carries an errMsg,
            // and duplicate-data failures also carry an approveErr code.
            Result result = new Result();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "新增档案失败";
            // sErrCode 1026 is set up front, and no later branch of this method changes it.
            result.sErrCode = UtilityHandler.ToStringEx(1026);
            // Only softid -4 passes; any other value returns before any database access.
            if (param.softid != -4) 
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Filled through GetItemNo's out parameter and used as the item number of every row
            // inserted below.
            string newItemNo = string.Empty;

            //==========2017-04-28 添加 判断商品条码重复 START===========================
            string gb_barcodemustonly = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='gb_barcodemustonly' "));
            // The main barcode has to be unique only when the gb_barcodemustonly system setting is
            // 3. With any other setting, a duplicate main barcode is accepted here.
            if (gb_barcodemustonly.Trim().Equals("3"))
            {
                if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" barcode='{0}'", SqlEscape(param.barcode))) > 0)
                {
                    result.errMsg = "商品[" + param.item_name + "]条码[" + param.barcode + "]不允许重复!请重新获取";
                    // Code 3 is the same one returned for auxiliary barcode clashes below, so the
                    // caller cannot tell from approveErr alone which barcode clashed.
                    result.approveErr = "3";//3条码已存在！
                    return result;
                }
            }
            //==========2017-04-28 添加 判断商品条码重复 END===========================

            result = GetItemNo(param.item_subno, param.barcode, out newItemNo);
            if (result.bResult == false)
            {
                return result;
            }
            // GetItemNo sets bResult to true on success, so it is reset here; the method has to
            // stay marked as failed until the transaction succeeds.
            result.bResult = false;

            // Only a null or empty display_flag becomes 2; a value made of spaces is kept as
            // given.
            param.display_flag = string.IsNullOrEmpty(param.display_flag) ? "2" : param.display_flag;//上下架控制 1是，2否
            // A null, empty or whitespace-only item_no is replaced by the generated number.
            param.item_no = string.IsNullOrWhiteSpace(param.item_no) ? newItemNo : param.item_no;//内部码

            // Every auxiliary barcode is checked before any command is queued, so a clash returns
            // without writing anything. Blank barcodes skip these checks but are still inserted
            // further down.
            if (param.item_barcode_list != null && param.item_barcode_list.Count > 0)
            {
                foreach (var item in param.item_barcode_list)
                {
                    //辅助条码：验证辅助条码是否重复
                    bi_t_item_smbarcode itemBarcodeVal = item;
                    if (!string.IsNullOrWhiteSpace(itemBarcodeVal.barcode))
                    {
                        //验证这个条码是否已经存在项中
                        if (DbHelperSQL.GetCount("bi_t_item_info", " barcode ='" + SqlEscape(itemBarcodeVal.barcode) + "' AND item_no <> ''") > 0)
                        {
                            result.errMsg = "辅助条码[" + itemBarcodeVal.barcode + "]重复，请重新填写";
                            result.approveErr = "3";//3条码已存在
                            return result;
                        }
                        // Then it is looked for among stored auxiliary barcodes in
                        // bi_t_item_barcode, again ignoring rows with an empty item_no.
                        if (DbHelperSQL.GetCount("bi_t_item_barcode", " barcode ='" + SqlEscape(itemBarcodeVal.barcode) + "' AND item_no <> ''") > 0)
                        {
                            result.errMsg = "辅助条码[" + itemBarcodeVal.barcode + "]与主条码重复，请重新填写";
                            result.approveErr = "3";//3条码已存在
                            return result;
                        }
                    }
                }
            }

            // Several columns take fixed values in the VALUES list instead of parameters.
            // base_price2 to base_price5, vip_price2, vip_price3 and item_num1 to item_num3 are 0,
            // cost_type is 'A', create_date and modify_date are getdate(), and modify_man is
            // filled from @create_man.
            StringBuilder strSql = new StringBuilder();
            #region 档案信息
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
            strSql.Append("@integral_rate,@barcode,0,0,0,0,0,0,");
            strSql.Append("@valid_day,@abc,'0',@sale_no,@ly_kl,'A',getdate(),@create_man,getdate(),@create_man,@item_in_tax,@item_out_tax,");
            strSql.Append("@fb_quit_branch,'0',@weight,@isfreedelivery,'0',@ps_dominate,@ps_dominate_qty,'0',@combine_sta,");
            strSql.Append("@data_lock,0,0,0,@tip_day1,@tip_day2,@bottom_sale_price,@item_useday,@bottom_order_qty,@item_rate,@item_other2,@item_other3);");

            // SqlClient matches these parameters to the statement by name, so the array order
            // matters only for the index-based assignments that follow. Inserting an entry shifts
            // every later index, and each of those assignments would then have to move with it.
            SqlParameter[] parameters = {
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
                    new  SqlParameter("@item_other2", SqlDbType.VarChar,60),
                    new  SqlParameter("@item_other3", SqlDbType.VarChar,60)
                    };
            // The new row's item_no is the number produced by GetItemNo.
            parameters[0].Value = newItemNo;
            parameters[1].Value = param.item_subno;
            parameters[2].Value = param.item_name;
            parameters[3].Value = param.item_subname;
            parameters[4].Value = param.item_clsno;
            parameters[5].Value = param.item_brand;
            parameters[6].Value = param.item_brandname;
            parameters[7].Value = param.unit_no;
            parameters[8].Value = param.item_size;
            parameters[9].Value = param.product_area;
            parameters[10].Value = param.price;
            parameters[11].Value = param.base_price;
            parameters[12].Value = param.sale_price;
            parameters[13].Value = param.display_flag;
            parameters[14].Value = param.item_other1;
            parameters[15].Value = param.sup_no;
            parameters[16].Value = param.have_stock;
            parameters[17].Value = param.allow_discount;
            parameters[18].Value = param.change_price;
            parameters[19].Value = param.item_flag;
            parameters[20].Value = param.vip_price;
            parameters[21].Value = param.integral_rate;
            parameters[22].Value = param.barcode;
            parameters[23].Value = param.valid_day;
            parameters[24].Value = param.abc;
            parameters[25].Value = param.sale_no;
            parameters[26].Value = param.ly_kl;
            parameters[27].Value = param.create_man;
            parameters[28].Value = param.modify_man;
            parameters[29].Value = param.item_in_tax;
            parameters[30].Value = param.item_out_tax;
            parameters[31].Value = param.fb_quit_branch;
            parameters[32].Value = param.integral_type;
            parameters[33].Value = param.weight;
            parameters[34].Value = param.isfreedelivery;
            parameters[35].Value = param.ps_dominate;
            parameters[36].Value = param.ps_dominate_qty;
            parameters[37].Value = param.combine_sta;
            parameters[38].Value = param.data_lock;
            parameters[39].Value = param.tip_day1;
            parameters[40].Value = param.tip_day2;
            parameters[41].Value = param.bottom_sale_price;
            parameters[42].Value = param.item_useday;
            parameters[43].Value = param.bottom_order_qty;
            parameters[44].Value = param.item_rate;
            parameters[45].Value = param.item_other2;
            parameters[46].Value = param.item_other3;
            // The command is only queued here. Every insert in this method runs together in
            // ExecuteSqlTran at the end, so none of them exists in the database until then.
            sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
            Log.WriteDebug(typeof(BizGoodsUpload), "[bi_t_item_info表]新增 参数：item_no " + param.item_no);
            

            string computer_name = string.Empty;

            // If the host-name lookup fails, the error is logged and an empty string is used, so a
            // lookup failure never stops the save.
            try { computer_name = System.Net.Dns.GetHostName(); }
            catch (Exception ex) { computer_name = ""; Log.WriteLog(typeof(BizGoodsUpload),ex); }
            string oper_data = string.Empty;
            // oper_data is the value bound as computer_name in the operator log entry below.
            try { oper_data = System.Net.Dns.GetHostName(); }
            catch (Exception ex) { oper_data = ""; Log.WriteLog(typeof(BizGoodsUpload), ex); }

            #endregion

            #region 拓展信息（自定义属性）
            // One insert per custom attribute. An entry with a blank key_no is tied to the new
            // item number; otherwise its key_no is used as given.
            if (param.custom_data_list != null && param.custom_data_list.Count > 0)
            {
                foreach (t_custom_data item in param.custom_data_list)
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into t_custom_data(key_no,custom_no,custom_value)");
                    strSql.Append(" values ( @key_no,@custom_no,@custom_value)");
                    parameters = new SqlParameter[]{
                        new SqlParameter("@key_no", SqlDbType.VarChar,20),
					    new SqlParameter("@custom_no", SqlDbType.VarChar,50),
					    new SqlParameter("@custom_value", SqlDbType.VarChar,255)};
                    parameters[0].Value = string.IsNullOrWhiteSpace(item.key_no) ? newItemNo : item.key_no;
                    parameters[1].Value = item.custom_no;
                    parameters[2].Value = item.custom_value;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                }

            }
            #endregion

            #region 补充辅助商品条码信息
            // One bi_t_item_barcode row per entry, each tied to newItemNo whatever item_no the
            // entry carries. update_time comes from the database server clock.
            if (param.item_barcode_list != null && param.item_barcode_list.Count > 0)
            {
                foreach (var item in param.item_barcode_list)
                {
                    //辅助条码
                    bi_t_item_smbarcode itemBarcodeVal = item;
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO bi_t_item_barcode (item_no, barcode,update_time, color_no, cm_no ");
                    strSql.Append(" ) VALUES (  ");
                    strSql.Append("@item_no,@barcode,getdate(),@color_no,@cm_no)");
                    parameters = new SqlParameter[]{
					new SqlParameter("@item_no", SqlDbType.VarChar,13),
					new SqlParameter("@barcode", SqlDbType.VarChar,25),
					new SqlParameter("@color_no", SqlDbType.VarChar,50),
					new SqlParameter("@cm_no", SqlDbType.VarChar,50)};
                    parameters[0].Value = newItemNo;
                    parameters[1].Value = itemBarcodeVal.barcode;
                    parameters[2].Value = itemBarcodeVal.color_no;
                    parameters[3].Value = itemBarcodeVal.cm_no;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                }
            }
            #endregion

            #region 操作日志
            // The operator log row belongs to the same transaction, so it is written only if the
            // item rows are.
            strSql = new StringBuilder();
            strSql.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,module_name,[description],memo,branch_no) ");
            strSql.Append("values(getdate(),@oper_id,@computer_name,'商品档案',@description,@memo,@branch_no) ");
            parameters = new SqlParameter[]{
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@computer_name", SqlDbType.VarChar,20),
                    new SqlParameter("@description", SqlDbType.Text),
					new SqlParameter("@memo", SqlDbType.VarChar,60),
                    new SqlParameter("@branch_no", SqlDbType.VarChar,6)
                    };
            parameters[0].Value = param.oper_id;
            parameters[1].Value = oper_data;
            // The description is the text DbHelperSQL.InsertToDB builds from param and the table
            // name bi_t_item_info. It is computed now, before the transaction runs.
            parameters[2].Value = DbHelperSQL.InsertToDB(param, "bi_t_item_info");
            parameters[3].Value = "新增";
            parameters[4].Value = param.branch_no;
            sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
            Log.WriteDebug(typeof(BizGoodsUpload), "[sys_t_operator_log表]新增 param参数param.item_no： " + param.item_no);
            #endregion

            #region 保存
            // Runs every queued command in one transaction. A positive return counts as success;
            // anything else keeps bResult false with a generic message.
            int rows = DbHelperSQL.ExecuteSqlTran(sqllist);
            if (rows > 0)
            {
                //修改档案表的版本号
                if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_version_update_commit'") > 0)
                {
                    // The version procedure runs only when sysobjects has an entry with its name.
                    // It runs after the commit and separately from the transaction.
                    DbHelperSQL.ExecuteSql(" exec pr_version_update_commit");
                }

                result.bResult = true;
                // On success, approveErr carries the new item number instead of an error code, so
                // callers read the generated number from there.
                result.approveErr = newItemNo;
                result.errMsg = "新增成功";
            }
            else
            {
                result.errMsg = "新增失败";
            }
            #endregion
            return result;
        }

        /// <summary>
        /// 获取商品内部码
        /// </summary>
        /// <returns></returns>
        public Result GetItemNo(string item_subno, string barcode, out string item_no)
        {
            // Produces a fresh item number and checks that neither it nor the article number is
            // already used. On failure, approveErr is empty when no number could be obtained, 1
            // when the number already exists and 2 when the article number is taken. Any success
            // leaves bResult true, which callers reset themselves.
            Result result = new Result();
            result.bResult = false;
            item_no = string.Empty;

            //调用存储过程，获取ItemNo
            SqlParameter[] parameters ={
				new SqlParameter("@item_no", SqlDbType.VarChar,30)
			};
            parameters[0].Value = "";
            // @item_no goes in empty and comes back filled by pr_auto_itemno. The number is read
            // from the parameter after the call, not from the returned DataSet.
            parameters[0].Direction = ParameterDirection.InputOutput;
            DataSet ds = DbHelperSQL.RunProcedure("pr_auto_itemno", parameters, "table1");
            item_no = UtilityHandler.ToStringEx(parameters[0].Value);
            // A blank number triggers exactly one retry with a fresh parameter array before the
            // method gives up.
            if (string.IsNullOrWhiteSpace(item_no))
            {
                //调用存储过程，获取ItemNo
                parameters = new SqlParameter[]{
				new SqlParameter("@item_no", SqlDbType.VarChar,30)
			};
                parameters[0].Value = "";
                parameters[0].Direction = ParameterDirection.InputOutput;
                ds = DbHelperSQL.RunProcedure("pr_auto_itemno", parameters, "table1");
                item_no = UtilityHandler.ToStringEx(parameters[0].Value);
            }
            if (string.IsNullOrWhiteSpace(item_no))
            {
                result.errMsg = "未获取商品内部码";
                return result;
            }
            // Rejects a number that already exists in bi_t_item_info, and asks the caller to
            // submit again so that a new number is drawn.
            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_no='{0}'", SqlEscape(item_no))) > 0)
            {
                result.errMsg = "内部码[" + item_no + "]已存在!请再提交一次！";
                result.approveErr = "1";
                return result;
            }

            // Article number clash check. Items whose item_no starts with PK are left out of the
            // comparison. A null item_subno is formatted as an empty string, so it matches items
            // with an empty item_subno.
            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_subno='{0}' and Left(item_no,2) <> 'PK'", SqlEscape(item_subno))) > 0)
            {
                result.errMsg = "商品货号[" + item_subno + "]已存在!请再提交一次!";
                result.approveErr = "2";
                return result;
            }

            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_subno='{0}' and Left(item_no,2) <> 'PK'", SqlEscape(item_subno))) > 0)
            {
                result.errMsg = "商品货号[" + item_subno + "]已存在!请再提交一次!";
                result.approveErr = "2";
                return result;
            }
            // Reached only after every check has passed; item_no already holds the number that was
            // checked.
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 修改商品档案
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateBiItemInfo(bi_t_item_info param)
        {
            // Updates the item row identified by param.item_no and upserts its custom attributes
            // and auxiliary barcodes, all in one transaction. Unlike NewBiItemInfo, it does not
            // check the main barcode for uniqueness. Validation failures return before the
            // transaction, so nothing is written.
            Result result = new Result();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "修改档案失败";
            // Same softid gate as the other entry points: only -4 passes.
            if (param.softid != -4) 
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            #region 商品档案
            StringBuilder strSql = new StringBuilder();
            // Only the listed columns change. Columns left out, such as sup_no, item_brandname,
            // the tax rates and data_lock, keep their stored values. Both update_time and
            // modify_date take the database server time.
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
            strSql.Append("update_time=getdate(),");//2016-07-25 直接 为 - 获取数据中的时间
            strSql.Append("valid_day=@valid_day,");
            strSql.Append("sale_no=@sale_no,");
            strSql.Append("ly_kl=@ly_kl,");
            strSql.Append("modify_date=getdate(),");
            strSql.Append("modify_man=@modify_man,");
            strSql.Append("fb_quit_branch=@fb_quit_branch,");
            strSql.Append("integral_type=@integral_type,");
            strSql.Append("weight=@weight, ");
            strSql.Append("item_name=@item_name, ");
            strSql.Append("item_subname=@item_subname ,item_subno=@item_subno, barcode=@barcode ");
            strSql.Append(",item_size=@item_size,item_other1=@item_other1,item_other2=@item_other2,item_other3=@item_other3 ");
            strSql.Append(",item_clsno=@item_clsno,item_brand=@item_brand,item_flag=@item_flag ");
            // If no row has this item_no, the statement changes nothing. Whether the transaction
            // then reports rows depends on the other queued commands.
            strSql.Append(" where item_no=@item_no  ");
            // As in the insert, parameters bind by name, and the assignments below rely on this
            // array's index order.
            SqlParameter[] parameters = {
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
                    new  SqlParameter("@item_size", SqlDbType.VarChar, 60),
                    new  SqlParameter("@item_other1", SqlDbType.VarChar,60),
                    new  SqlParameter("@item_other2", SqlDbType.VarChar,60),
                    new  SqlParameter("@item_other3", SqlDbType.VarChar,60),
                    new SqlParameter("@item_clsno", SqlDbType.VarChar,12),
                    new SqlParameter("@item_brand", SqlDbType.VarChar,12),
                    new SqlParameter("@item_flag", SqlDbType.VarChar,1),
                    new SqlParameter("@item_no", SqlDbType.VarChar,13)
                    };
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
            sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
            Log.WriteDebug(typeof(BizGoodsUpload), "[bi_t_item_info表]修改 参数：item_no " + param.item_no);
           
            #endregion

            #region 拓展信息（自定义属性）
            if (param.custom_data_list != null && param.custom_data_list.Count > 0)
            {

                // Each attribute is looked up by key_no and custom_no while the list is being
                // built: an existing pair has its value updated, and a missing one is inserted.
                // The lookup runs before the transaction, so two entries with the same pair in one
                // call both become inserts.
                foreach (t_custom_data item in param.custom_data_list)
                {
                    strSql = new StringBuilder();
                    // This filter is plain SQL text, hence the escaping; the update and insert
                    // below use parameters.
                    strSql.AppendFormat("   key_no='{0}' and custom_no='{1}' ", SqlEscape(item.key_no), SqlEscape(item.custom_no));
                    Log.WriteDebug(typeof(BizGoodsUpload), "[t_custom_data表]修改   " + UtilityHandler.ToStringEx(strSql));
                    int rowsVal = DbHelperSQL.GetCount("t_custom_data", UtilityHandler.ToStringEx(strSql));
                    //修改
                    if (rowsVal > 0)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("update t_custom_data set ");
                        strSql.Append("custom_value=@custom_value");
                        strSql.Append(" where key_no=@key_no and custom_no=@custom_no ");
                        parameters = new SqlParameter[]{
					        new SqlParameter("@custom_value", SqlDbType.VarChar,255),
					        new SqlParameter("@key_no", SqlDbType.VarChar,20),
					        new SqlParameter("@custom_no", SqlDbType.VarChar,50)};

                        parameters[0].Value = item.custom_value;
                        parameters[1].Value = item.key_no;
                        parameters[2].Value = item.custom_no;
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    }
                    //新增
                    else
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into t_custom_data(key_no,custom_no,custom_value)");
                        strSql.Append(" values ( @key_no,@custom_no,@custom_value)");
                        parameters = new SqlParameter[]{
                        new SqlParameter("@key_no", SqlDbType.VarChar,20),
					    new SqlParameter("@custom_no", SqlDbType.VarChar,50),
					    new SqlParameter("@custom_value", SqlDbType.VarChar,255)};
                        // key_no is used exactly as given; unlike the create path, a blank key_no
                        // is not replaced by the item number here.
                        parameters[0].Value = item.key_no;
                        parameters[1].Value = item.custom_no;
                        parameters[2].Value = item.custom_value;
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    }

                }

            }
            #endregion

            #region 补充辅助商品条码信息
            if (param.item_barcode_list != null && param.item_barcode_list.Count > 0)
            {
                // An entry without old_barcode is a new auxiliary barcode for this item. An entry
                // with old_barcode replaces that barcode on this item.
                foreach (var itemBarcodeVal in param.item_barcode_list)
                {
                    if (string.IsNullOrWhiteSpace(itemBarcodeVal.old_barcode))
                    {
                        //新增
                        if (!string.IsNullOrWhiteSpace(itemBarcodeVal.barcode))
                        {
                            // The same two uniqueness checks as on creation, excluding only rows
                            // with an empty item_no. A blank barcode skips the checks but is still
                            // inserted.
                            if (DbHelperSQL.GetCount("bi_t_item_info", " barcode ='" + SqlEscape(itemBarcodeVal.barcode) + "' AND item_no <> ''") > 0)
                            {
                                result.errMsg = "辅助条码[" + itemBarcodeVal.barcode + "]重复，请重新填写";
                                result.approveErr = "3";//3条码已存在
                                return result;
                            }
                            if (DbHelperSQL.GetCount("bi_t_item_barcode", " barcode ='" + SqlEscape(itemBarcodeVal.barcode) + "' AND item_no <> ''") > 0)
                            {
                                result.errMsg = "辅助条码[" + itemBarcodeVal.barcode + "]与主条码重复，请重新填写";
                                result.approveErr = "3";//3条码已存在
                                return result;
                            }
                        }

                        strSql = new StringBuilder();
                        strSql.Append("INSERT INTO bi_t_item_barcode (item_no, barcode,update_time, color_no, cm_no ");
                        strSql.Append(" ) VALUES (  ");
                        strSql.Append("@item_no,@barcode,getdate(),@color_no,@cm_no)");
                        parameters = new SqlParameter[]{
					        new SqlParameter("@item_no", SqlDbType.VarChar,13),
					        new SqlParameter("@barcode", SqlDbType.VarChar,25),
					        new SqlParameter("@color_no", SqlDbType.VarChar,50),
					        new SqlParameter("@cm_no", SqlDbType.VarChar,50)};
                        // The new row is tied to param.item_no, the item being edited.
                        parameters[0].Value = param.item_no;
                        parameters[1].Value = itemBarcodeVal.barcode;
                        parameters[2].Value = itemBarcodeVal.color_no;
                        parameters[3].Value = itemBarcodeVal.cm_no;
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    }
                    else
                    {
                        //验证条码是否存在
                        if (!string.IsNullOrWhiteSpace(itemBarcodeVal.barcode))
                        {

                            // For a replacement, rows belonging to the entry's own item_no are
                            // excluded, so a barcode that already sits on this item does not count
                            // as a clash. The exclusion uses itemBarcodeVal.item_no.
                            if (DbHelperSQL.GetCount("bi_t_item_info", " barcode ='" + SqlEscape(itemBarcodeVal.barcode) + "' AND item_no <> '" + SqlEscape(itemBarcodeVal.item_no) + "'") > 0)
                            {
                                result.errMsg = "辅助条码[" + itemBarcodeVal.barcode + "]重复，请重新填写";
                                result.approveErr = "3";//3条码已存在
                                return result;
                            }
                            if (DbHelperSQL.GetCount("bi_t_item_barcode", " barcode ='" + SqlEscape(itemBarcodeVal.barcode) + "' AND item_no <> '" + SqlEscape(itemBarcodeVal.item_no) + "'") > 0)
                            {
                                result.errMsg = "辅助条码[" + itemBarcodeVal.barcode + "]与主条码重复，请重新填写";
                                result.approveErr = "3";//3条码已存在
                                return result;
                            }
                        }

                        //修改
                        strSql = new StringBuilder();
                        strSql.Append("update bi_t_item_barcode set item_no=@item_no, barcode=@barcode,update_time=getdate(),  ");
                        strSql.Append(" color_no=@color_no, cm_no=@cm_no  ");
                        // The row is found by the item and its old barcode, and item_no is written
                        // back with the same value. Only barcode, color_no, cm_no and update_time
                        // change. If old_barcode matches no row, nothing is updated.
                        strSql.Append(" where item_no=@item_no1 and barcode=@barcode2 ");
                        parameters = new SqlParameter[]{
					        new SqlParameter("@item_no", SqlDbType.VarChar,13),
					        new SqlParameter("@barcode", SqlDbType.VarChar,25),
					        new SqlParameter("@color_no", SqlDbType.VarChar,50),
					        new SqlParameter("@cm_no", SqlDbType.VarChar,50),
                            new SqlParameter("@item_no1", SqlDbType.VarChar,13),
					        new SqlParameter("@barcode2", SqlDbType.VarChar,25)};
                        parameters[0].Value = param.item_no;
                        parameters[1].Value = itemBarcodeVal.barcode;
                        parameters[2].Value = itemBarcodeVal.color_no;
                        parameters[3].Value = itemBarcodeVal.cm_no;
                        parameters[4].Value = param.item_no;
                        parameters[5].Value = itemBarcodeVal.old_barcode;
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    }

                }
            }
            #endregion

            #region 保存
            // All queued commands run in one transaction. As on creation, the version procedure is
            // called afterwards when it exists.
            int rows = DbHelperSQL.ExecuteSqlTran(sqllist);
            if (rows > 0)
            {
                //修改档案表的版本号
                if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_version_update_commit'") > 0)
                {
                    DbHelperSQL.ExecuteSql(" exec pr_version_update_commit");
                }
                result.bResult = true;
                result.errMsg = "修改成功";
            }
            else
            {
                result.errMsg = "修改失败";
            }
            #endregion

            return result;
        }

        /// <summary>
        /// 获取商品货号
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="itemClsNo"></param>
        /// <param name="supNo"></param>
        /// <param name="item_flag"></param>
        /// <returns></returns>
        public override Result GetItemSubNo(int softid, string itemClsNo, string supNo, string item_flag)
        {
            // Asks pr_auto_item_subno for the next article number. The prefix passed as @as_first
            // is built from system settings, class and supplier data, and @ai_len is the length
            // read from item_subno_flow. For item_flag 1 or 2, the prefix is empty and the length
            // is 5.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            string newItemSubNo = string.Empty;
            if (softid != -4) 
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            //=================新增根据参数用最后一个表示两个档案之间的流水号 ==============2017/2/28==========
            #region 判断货号是否需要加入流水
            string flowStr = string.Empty;
            int flow = 5;
            // Every other item_flag, including null, takes this branch, where the item_subno_rule
            // setting chooses the prefix layout.
            if (item_flag != "1" && item_flag != "2")//零售和特价不加
            {
                string item_subno_para = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_subno_rule' "));
                // In this branch the item_subno_flow setting replaces the default length of 5.
                flow = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_subno_flow' "));

                string val = string.Empty;
                string val1 = string.Empty;
                string val2 = string.Empty;
                switch (item_subno_para)
                {
                    case "1"://分类码+流水号
                        // The class's cls_data value, looked up only among classes with item_flag
                        // 0. A missing or blank value becomes 00.
                        val = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlEscape(itemClsNo))));
                        if (string.IsNullOrWhiteSpace(val))
                        {
                            val = "00";
                        }
                        flowStr = val;
                        break;
                    case "2"://供应商码+流水号
                        // Reads back the supplier number itself, which is found only if it exists
                        // with supcust_flag S. An unknown supplier yields 00.
                        val1 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlEscape(supNo))));
                        if (string.IsNullOrWhiteSpace(val1))
                        {
                            val1 = "00";
                        }
                        flowStr = val1;
                        break;
                    // Rule 3 adds no prefix, the same as an unrecognised rule, because flowStr
                    // keeps its initial empty value.
                    case "3":
                        break;
                    case "4"://供应商码（2）+分类码（3）+区域码（3）+流水号（5）
                        val = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlEscape(itemClsNo))));
                        if (string.IsNullOrWhiteSpace(val))
                        {
                            val = "00";
                        }
                        val1 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlEscape(supNo))));
                        if (string.IsNullOrWhiteSpace(val1))
                        {
                            val1 = "00";
                        }
                        // The supplier's region_no, looked up the same way; a missing value
                        // becomes 00.
                        val2 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT region_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlEscape(supNo))));
                        if (string.IsNullOrWhiteSpace(val2))
                        {
                            val2 = "00";
                        }
                        // The order is supplier, class, region. For example, supplier 01, class
                        // data 100 and region 200 give the prefix 01100200.
                        flowStr = val1 + val + val2;
                        break;
                    case "5"://供应商码（2）+分类码（3）+流水号（5）
                        val = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlEscape(itemClsNo))));
                        if (string.IsNullOrWhiteSpace(val))
                        {
                            val = "00";
                        }
                        val1 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlEscape(supNo))));
                        if (string.IsNullOrWhiteSpace(val1))
                        {
                            val1 = "00";
                        }
                        // Supplier then class; for example, 01 and 100 give 01100.
                        flowStr = val1 + val;
                        break;
                    default: flowStr = string.Empty;//不加
                        break;
                }
                // Surrounding spaces in the looked-up values are removed from the ends of the
                // combined prefix only, not from between its parts.
                flowStr = flowStr.Trim();
            }
            else
            {
                flowStr = "";
                flow = 5;
            }
            #endregion

            SqlParameter[] parameters = {
				new SqlParameter("@as_first", SqlDbType.VarChar,10),
				new SqlParameter("@ai_len", SqlDbType.Int),
                new SqlParameter("@item_subno", SqlDbType.VarChar,25)
			};
            parameters[0].Value = flowStr;
            parameters[1].Value = flow;

            // Only @item_subno is an output; the other two parameters carry the prefix and the
            // length.
            parameters[2].Direction = ParameterDirection.Output;
            string returnErr = "";
            // The value of @item_subno comes back through the ref argument returnErr and is
            // returned to the caller as oResult.
            int retval = DbHelperSQL.RunProcedureValue("pr_auto_item_subno", parameters, "@item_subno", ref returnErr);
            Log.WriteDebug(typeof(BizGoodsUpload), "4 参数 is_first: " + flowStr + ",flow: " + flow + " ,returnErr: " + returnErr);
            result.oResult = returnErr;
            result.bResult = true;
            result.errMsg = "成功！";
            result.sErrCode = UtilityHandler.ToStringEx(1000);

            return result;
        }

        /// <summary>
        /// 获取商品条码
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="itemSubNo"></param>
        /// <param name="item_flag"></param>
        /// <returns></returns>
        public override Result GetItemBarcode(int softid, string itemSubNo, string item_flag)
        {
            // Builds a barcode for an article number. For item_flag 1 or 2, it is a configured
            // prefix followed by the article number, padded to 13 characters. Otherwise a starting
            // value is derived from the barcode settings, and get_freeno_old returns the next free
            // number. Any exception is logged and returned as a failure with code NoView2002.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            string newItemNo = string.Empty;
            try
            {
                if (softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                if (item_flag == "1" || item_flag == "2")//加前缀
                {
                    string pos_fresh_prefix = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='pos_fresh_prefix' "));
                    string pos_num_frefix = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='pos_num_frefix' "));

                    // Flag 1 uses pos_fresh_prefix and flag 2 uses pos_num_frefix. PadRight only
                    // lengthens the value: prefix 2 with article 12345 gives 2123450000000, and a
                    // combined value of 13 or more characters is returned as it is.
                    newItemNo = item_flag == "1" ? pos_fresh_prefix + itemSubNo : pos_num_frefix + itemSubNo;
                    newItemNo = newItemNo.PadRight(13, '0');
                }
                else//不加前缀
                {
                    // item_ean is the configured length minus one. Only 12 and 7 are kept
                    // (settings 13 and 8); any other result is forced to 7 just below.
                    int item_ean = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_ean' ")) - 1;
                    string auto_barcode = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='auto_barcode' "));
                    string check_barcode = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='check_barcode' "));
                    string barcode_from_subno = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='barcode_from_subno' "));
                    string barcode_fore = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='barcode_fore' "));
                    if (item_ean != 12 && item_ean != 7)
                    {
                        item_ean = 7;
                    }
                    string is_first = string.Empty;
                    string subNo = string.Empty;
                    // Thirteen zeros used as filler, so that every Substring below has enough
                    // characters to take.
                    string temp1 = "0000000000000";
                    bool inFore13 = false;

                    // When barcode_from_subno is 1 and the article number is purely numeric, the
                    // start is barcode_fore followed by the article number. An article number
                    // longer than 6 digits forces the 12-digit length.
                    if (barcode_from_subno == "1")
                    {
                        subNo = itemSubNo.Trim();
                        if (UtilityHandler.IsNumberString(subNo))
                        {
                            if (subNo.Length > 6) { item_ean = 12; }
                            // For barcode_fore 2 and article 12345678, item_ean becomes 12 and
                            // is_first is 212345678000. A 4-digit article 1234 keeps length 7 and
                            // gives 2123400.
                            subNo = barcode_fore + subNo + temp1;
                            inFore13 = true;
                        }
                        else
                            subNo = barcode_fore + temp1;
                    }
                    else
                    {
                        // In every other case, the start is barcode_fore followed by zeros only.
                        subNo = barcode_fore + temp1;

                    }

                    Log.WriteDebug(typeof(BizGoodsUpload), "subNo:" + subNo);
                    // 1 第一次
                    is_first = subNo.Substring(0, item_ean);
                    Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次:" + is_first);
                    // A start taken from the article number is passed on as it is. A zero-filled
                    // start is first stepped one past the prefix-and-zeros value.
                    if (!inFore13)
                    {
                        if (is_first.Substring(0, 1) == barcode_fore)//前缀等于当前的前缀取下一位
                        {
                            // For example, with barcode_fore 2 and length 7, is_first 2000000
                            // becomes 2000001.
                            is_first = (UtilityHandler.ToStringEx(UtilityHandler.ToInt64Ex(is_first)+1) + temp1).Substring(0, item_ean);
                            Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次前缀:" + is_first);
                        }
                        else//否则替换第一位
                        {
                            // Reached when the first character differs from barcode_fore, for
                            // instance when barcode_fore has more than one character. The
                            // incremented number is left-padded with zeros, and its last
                            // item_ean-1 digits follow barcode_fore. With barcode_fore 20 and
                            // length 7, is_first 2000000 becomes 20000001.
                            string ai_first = temp1 + UtilityHandler.ToStringEx(UtilityHandler.ToInt64Ex(is_first) + 1);
                            is_first = barcode_fore + ai_first.Substring(ai_first.Length - (item_ean - 1), item_ean - 1);
                            Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次非前缀:" + is_first);
                        }
                    }
                    SqlParameter[] parameters ={
					new SqlParameter("@ai_type", SqlDbType.Int),
					new SqlParameter("@ai_len", SqlDbType.Int),
					new SqlParameter("@as_in_no", SqlDbType.VarChar,20),
					new SqlParameter("@as_parm", SqlDbType.VarChar,20),
					new SqlParameter("@autobm", SqlDbType.VarChar,20),
				};
                    // @ai_type is fixed at 101, @ai_len carries item_ean, @as_in_no carries the
                    // starting value and @as_parm is empty.
                    parameters[0].Value = 101;//老普加：101
                    parameters[1].Value = item_ean;
                    parameters[2].Value = is_first;
                    parameters[3].Value = "";
                    parameters[4].Direction = ParameterDirection.Output;
                    // RunProcedureValue copies the @autobm output into newItemNo through the ref
                    // argument, and that value is returned as oResult.
                    int rvalue = DbHelperSQL.RunProcedureValue("get_freeno_old", parameters, "@autobm", ref newItemNo);
                    Log.WriteDebug(typeof(BizGoodsUpload), "4 参数 is_first: " + is_first + ",item_ean: " + item_ean + " ,item_no: " + newItemNo);
                }
                result.oResult = newItemNo;
                result.bResult = true;
                result.errMsg = "成功！";
                result.sErrCode = UtilityHandler.ToStringEx(1000);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizGoodsUpload), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx(AppBusinessCode.NoView2002);
            }
            return result;
        }

        /// <summary>
        /// 删除商品辅助条码
        /// </summary>
        /// <returns></returns>
        public override Result DelBiItemBarcode(DelItemBarParam param)
        {
            // Deletes one auxiliary barcode row matched on both item_no and barcode. The statement
            // runs directly rather than through a transaction list, and the method reports success
            // once it has executed.
            Result result = new Result();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "删除商品辅助条码";
            if (param.softid != -4) 
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result; 
            }

            #region 删除商品辅助条码
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_t_item_barcode   ");
            // Both values are written into the SQL text and are therefore escaped. A null value
            // formats as an empty string and matches only empty values.
            strSql.AppendFormat("where item_no='{0}' ", SqlEscape(param.item_no));
            strSql.AppendFormat(" and barcode='{0}' ", SqlEscape(param.barcode));
            Log.WriteDebug(typeof(BizGoodsUpload), "删除商品颜色 SQL语句：" + strSql.ToString());
            bool bval = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;//执行
            #endregion

            result.bResult = true;
            result.errMsg = "成功！";
            result.sErrCode = UtilityHandler.ToStringEx(1000);
            return result;
        }

        /// <summary>
        /// 调用云端商品库
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="itemBarcode"></param>
        /// <returns></returns>
        public override Result SelectGoodInfo(int softid, string itemBarcode, string cityNo)
        {
            // Looks an item up by barcode in an external goods service and returns that service's
            // reply. Only the softid check is done locally.
            Result result = new Result();
            if (softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string d = "http://goods.example/goodsnet/GoodsCitySrv.ashx";
            // The access code sent with the request is produced by DEncrypt.Encrypt from a fixed
            // value.
            string d1 = DEncrypt.Encrypt("<security-code>");
            string str = "{\"barcode\":\"" + itemBarcode + "\"}";
            Log.WriteDebug(typeof(BizGoodsUpload), "获取云端字典库信息GoodsCitySrv:" + str);
            // Post.UpDataGoods sends the barcode, the encrypted code and cityNo to the service and
            // returns its reply as a string.
            string str1 = Post.UpDataGoods(d, itemBarcode, d1,cityNo);
            Log.WriteDebug(typeof(BizGoodsUpload), "获取云端字典库信息:" + str1);
            // The reply is deserialised straight into a new Result that replaces the local one, so
            // every field the caller sees comes from the service.
            result = JsonHelp.ToObject<Result>(str1);
            return result;
        }

        /// <summary>
        /// 上传商品图片
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UploadPic(upImageParam param)
        {
            // Saves each uploaded image to disk in a folder chosen by model_id and queues an
            // insert into sys_t_image holding the bytes, the file path and the MD5. Images whose
            // flow_id, model_id and image_id are already recorded are skipped. If every image is
            // skipped, the call still succeeds with a message that the images exist. All inserts
            // run in one transaction through ExecuteSqlTranByUp.
            Result result = new Result();
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            List<CommandInfo> sqlList = new List<CommandInfo>();
            byte[] imgByte = new byte[0];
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
                if (DbHelperSQL.Exists(strSql.ToString()))
                {
                    continue;
                }
                //生成MD5
                string hash = string.Empty;
                //处理后台编码流当中有加号时编码出错问题
                string picture = item.picture.Replace("%2B", "+");
                // A %2B left over from URL encoding is turned back into +, a valid Base64
                // character, before decoding. Input that is still not valid Base64 makes
                // FromBase64String throw, and this method does not catch it.
                imgByte = Convert.FromBase64String(picture);

                string path = string.Empty;
                // I, a blank value and any unlisted value go to Temp//pic//, A goes to Temp//vip//
                // and S goes to Temp//orderPic//.
                switch (item.model_id)
                {
                    case "I"://商品图片保存藏放路径
                        path = "Temp//pic//";
                        break;
                    case "A":
                        path = "Temp//vip//";
                        break;
                    case "S":
                        path = "Temp//orderPic//";//客户单据交易单图片保存藏放路径
                        break;
                    default:
                        path = "Temp//pic//";
                        break;
                }
                string baseDir = AppDomain.CurrentDomain.BaseDirectory;
                // The folder is created under the application's base directory the first time it
                // is needed.
                if (!System.IO.Directory.Exists(baseDir + path))
                {
                    System.IO.Directory.CreateDirectory(baseDir + path);
                }
                string img_url = baseDir + path + item.pic_name;
                // pic_name comes from the client. The resolved path must stay inside the chosen
                // folder and must not be flagged by BLFile.IsServerScript; otherwise the whole
                // call ends with an invalid-name error before the transaction runs.
                if (!IsInsideFolder(baseDir + path, img_url) || Command.BLFile.IsServerScript(img_url))
                {
                    result.bResult = false;
                    result.errMsg = "图片名称不合法！";
                    return result;
                }
                if (System.IO.File.Exists(img_url))
                {
                    // An existing file with the same name is replaced: it is deleted first and
                    // then created again with FileMode.Create.
                    FileHandler.FileDel(img_url);
                }
                System.IO.MemoryStream ms1 = new System.IO.MemoryStream(imgByte);
                System.IO.FileStream fs = new System.IO.FileStream(img_url, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                // WriteTo copies the whole decoded buffer to the file in a single call.
                ms1.WriteTo(fs);
                ms1.Close();
                fs.Close();

                // The MD5 is computed from the file just written, after its stream is closed, so
                // it reflects the bytes on disk.
                hash = FileHandler.GetFileMD5(img_url);
                strSql = new StringBuilder();
                strSql.Append("insert into sys_t_image(");
                strSql.Append("model_id,image_id,picture,other,flow_id,pic_name,pic_md5,local_change,local_date)");
                strSql.Append(" values (");
                strSql.Append("@model_id,@image_id,@picture,@other,@flow_id,@pic_name,@pic_md5,@local_change,@local_date)");
                SqlParameter[] parameters = {
					new SqlParameter("@model_id", SqlDbType.VarChar,2),
					new SqlParameter("@image_id", SqlDbType.VarChar,50),
					new SqlParameter("@picture", SqlDbType.Image),
					new SqlParameter("@other", SqlDbType.VarChar,255),
					new SqlParameter("@flow_id", SqlDbType.Decimal,9),
                    new SqlParameter("@pic_name", SqlDbType.VarChar, 60),
                    new SqlParameter("@pic_md5", SqlDbType.VarChar,50),
					new SqlParameter("@local_change", SqlDbType.Decimal,13),
					new SqlParameter("@local_date", SqlDbType.DateTime)};
                if (string.IsNullOrWhiteSpace(item.model_id))
                    parameters[0].Value = "I";//默认图片
                else
                    parameters[0].Value = item.model_id;
                parameters[1].Value = item.image_id;
                parameters[2].Value = imgByte;
                // The other column stores the absolute file path on this server.
                parameters[3].Value = img_url;
                parameters[4].Value = item.flow_id;
                parameters[5].Value = item.pic_name;
                parameters[6].Value = hash;
                // local_change starts at 0. local_date is the server's local time, passed as a
                // formatted string to a DateTime parameter.
                parameters[7].Value = 0;
                parameters[8].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                sqlList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql2:" + strSql.ToString());

            }
            if (sqlList.Count > 0)
            {
                // The result of ExecuteSqlTranByUp is converted with ToIntEx, and a positive count
                // means the inserts were committed.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqlList)) > 0)
                {
                    result.errMsg = "上传成功！";
                    result.bResult = true;
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "上传失败！";
                }
                return result;
            }
            else
            {
                // With nothing new to insert, the call is still reported as a success.
                result.bResult = true;
                result.errMsg = "已存在商品图片！";
                return result;
            }
        }

        /// <summary>
        /// 上传客户订单\交易单图片
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UploadOrderPic(upImageParam param)
        {
            // Follows the same steps as UploadPic but is fixed to model S. The duplicate check,
            // the folder Temp//orderPic// and the stored model_id all use S, whatever model_id the
            // items carry.
            Result result = new Result();
            if (param == null || param.softid != -4) 
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result; 
            }
            List<CommandInfo> sqlList = new List<CommandInfo>();
            byte[] imgByte = new byte[0];
            foreach (sys_t_imageResult item in param.itemList)
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from sys_t_image");
                strSql.AppendFormat(" where flow_id={0} and model_id='S' and image_id='{1}' ", item.flow_id, SqlEscape(item.image_id));

                Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传strSql:" + strSql.ToString());
                Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传:" + item.pic_name);
                if (DbHelperSQL.Exists(strSql.ToString()))
                {
                    continue;
                }
                //生成MD5
                string hash = string.Empty;
                //处理后台编码流当中有加号时编码出错问题
                string picture = item.picture.Replace("%2B", "+");
                imgByte = Convert.FromBase64String(picture);

                string path = "Temp//orderPic//";
                string baseDir = AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(baseDir + path))
                {
                    System.IO.Directory.CreateDirectory(baseDir + path);
                }
                // The file name is checked against the orderPic folder and the script check
                // exactly as for goods images.
                string img_url = baseDir + path + item.pic_name;
                if (!IsInsideFolder(baseDir + path, img_url) || Command.BLFile.IsServerScript(img_url))
                {
                    result.bResult = false;
                    result.errMsg = "图片名称不合法！";
                    return result;
                }
                if (System.IO.File.Exists(img_url))
                {
                    FileHandler.FileDel(img_url);
                }
                System.IO.MemoryStream ms1 = new System.IO.MemoryStream(imgByte);
                System.IO.FileStream fs = new System.IO.FileStream(img_url, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                ms1.WriteTo(fs);
                ms1.Close();
                fs.Close();

                hash = FileHandler.GetFileMD5(img_url);
                strSql = new StringBuilder();
                strSql.Append("insert into sys_t_image(");
                strSql.Append("model_id,image_id,picture,other,flow_id,pic_name,pic_md5,local_change,local_date)");
                strSql.Append(" values (");
                strSql.Append("@model_id,@image_id,@picture,@other,@flow_id,@pic_name,@pic_md5,@local_change,@local_date)");
                SqlParameter[] parameters = {
					new SqlParameter("@model_id", SqlDbType.VarChar,2),
					new SqlParameter("@image_id", SqlDbType.VarChar,50),
					new SqlParameter("@picture", SqlDbType.Image),
					new SqlParameter("@other", SqlDbType.VarChar,255),
					new SqlParameter("@flow_id", SqlDbType.Decimal,9),
                    new SqlParameter("@pic_name", SqlDbType.VarChar, 60),
                    new SqlParameter("@pic_md5", SqlDbType.VarChar,50),
					new SqlParameter("@local_change", SqlDbType.Decimal,13),
					new SqlParameter("@local_date", SqlDbType.DateTime)};
                // Always S here, so these rows are found by UploadPic's duplicate check for model
                // S as well.
                parameters[0].Value = "S";//客户单据交易单图片
                parameters[1].Value = item.image_id;
                parameters[2].Value = imgByte;
                parameters[3].Value = img_url;
                parameters[4].Value = item.flow_id;
                parameters[5].Value = item.pic_name;
                parameters[6].Value = hash;
                parameters[7].Value = 0;
                parameters[8].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                sqlList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传strSql2:" + strSql.ToString());
            }
            if (sqlList.Count > 0)
            {
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqlList)) > 0)
                {
                    result.errMsg = "上传成功！";
                    result.bResult = true;
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "上传失败！";
                }
                return result;
            }
            else
            {
                result.bResult = true;
                // When nothing new needs inserting, this reports success with the same message the
                // goods image upload uses.
                result.errMsg = "已存在商品图片！";
                return result;
            }
        }

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UploadFile(UploadParam param)
        {
            // Decodes one Base64 file and writes it as file_name under Temp//file//, replacing any
            // existing file. Nothing is recorded in the database.
            Result result = new Result();
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            byte[] imgByte = new byte[0];
            //处理后台编码流当中有加号时编码出错问题
            string picture = param.file_base64.Replace("%2B", "+");
            // As with images, %2B is turned back into + first; invalid Base64 throws and is not
            // caught here.
            imgByte = Convert.FromBase64String(picture);
            string path = "Temp//file//";//上传文件保存藏放路径
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            if (!System.IO.Directory.Exists(baseDir + path))
            {
                System.IO.Directory.CreateDirectory(baseDir + path);
            }
            string file_url = baseDir + path + param.file_name;
            // The same containment and script-name checks as for images. A rejected name returns
            // before any file is touched.
            if (!IsInsideFolder(baseDir + path, file_url) || Command.BLFile.IsServerScript(file_url))
            {
                result.bResult = false;
                result.errMsg = "文件名称不合法！";
                return result;
            }

            if (System.IO.File.Exists(file_url))
                FileHandler.FileDel(file_url);

            // BLFile.InWriteFile performs the write, and its boolean alone decides the result.
            bool isRead = BLFile.InWriteFile(imgByte, file_url);
            if (isRead)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
            }
            else
            {
                result.bResult = false;
                result.errMsg = "上传失败！";
            }
            return result;
        }

        /// <summary>
        /// 判断商品是否存在
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public override Result ExistItemInfo(string barcode, int softid)
        {
            // Reports whether any item matches the barcode, either as item_barcode or as barcode
            // in view_item_subno. If so, the first matching item_no is returned in oResult.
            // sErrCode is NotError7003 when found and NotError7002 when not, and a database
            // exception gives NoView2002.
            Result result = new Result();
            result.bResult = false;
            try
            {
                if (softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // The view maps both kinds of barcode to an item_no, so one filter covers main and
                // auxiliary barcodes alike.
                string wherebarcode = string.Format(" item_no in(select item_no from view_item_subno WHERE  item_barcode ='{0}'  or barcode = '{0}' ) ", SqlEscape(barcode));
                Log.WriteDebug(typeof(BizGoods), "查询商品是否存在：" + wherebarcode);
                result.bResult = DbHelperSQL.GetCount("bi_t_item_info", wherebarcode) > 0;
                if (result.bResult)
                {
                    string sql = "select top 1 item_no from bi_t_item_info where  " + wherebarcode;
                    Log.WriteDebug(typeof(BizGoods), "查询商品是否存在：" + sql);
                    // The count and this lookup use the same filter. Without ORDER BY, when
                    // several items match, the database server decides which item_no is returned.
                    result.oResult = DbHelperSQL.GetSingle(sql);
                    result.sErrCode = UtilityHandler.ToStringEx(AppBusinessCode.NotError7003);
                }
                else
                {
                    result.sErrCode = UtilityHandler.ToStringEx(AppBusinessCode.NotError7002);
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizGoods), ex);
                result.bResult = false;
                result.sErrCode = UtilityHandler.ToStringEx(AppBusinessCode.NoView2002);
                result.errMsg = "数据库操作错误";
            }
            return result;
        }

        /// <summary>
        /// 获取自定义属性
        /// </summary>
        public override Result GetCustomSetup(UploadParam param)
        {
            // Returns every custom attribute group as JSON in oResult, each with its attribute
            // definitions attached. param is used only for the softid check.
            Result result = new Result();
            result.bResult = false;
            try
            {
                if (param == null || param.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                List<customSetupGroupResult> resultVal = new List<customSetupGroupResult>();
                //自定义属性类型
                string sql = string.Format(" SELECT  [custom_type],[group_no],[group_name],[column_num],[sort_id]  FROM [t_custom_setup_group] ");
                Log.WriteDebug(typeof(BizGoods), "查询自定义属性：" + sql);
                var dataTableVal = DbHelperSQL.QueryTable(sql);
                if (dataTableVal != null && dataTableVal.Rows != null && dataTableVal.Rows.Count > 0)
                {
                    // Rows are turned into customSetupGroupResult objects by
                    // JsonHelp.DataTableChangeList.
                    List<customSetupGroupResult> list = JsonHelp.DataTableChangeList<customSetupGroupResult>(dataTableVal);
                    resultVal = list;
                }
                //自定义属性
                sql = string.Format(" SELECT [group_no],[custom_no],[custom_name],[display_type],[sort_id]  FROM [t_custom_setup] ");
                Log.WriteDebug(typeof(BizGoods), "查询自定义属性2：" + sql);
                var dataTableVal2 = DbHelperSQL.QueryTable(sql);
                if (dataTableVal2 != null && dataTableVal2.Rows != null && dataTableVal2.Rows.Count > 0)
                {
                    List<t_custom_setup> list2 = JsonHelp.DataTableChangeList<t_custom_setup>(dataTableVal2);
                    if (resultVal != null && resultVal.Count > 0)
                    {
                        foreach (var cust in resultVal)
                        {
                            // Attributes are matched to groups on group_no. A group with no
                            // matching attribute gets an empty list, and attributes whose group_no
                            // matches no group are dropped. When the attribute table is empty,
                            // customSetup is not assigned at all.
                            cust.customSetup = list2.Where(a => a.group_no == cust.group_no).ToList();
                        }
                    }
                }

                result.bResult = true;
                // When no groups exist, the list stays empty and that empty list is what gets
                // serialised.
                result.oResult = JsonHelp.ToString(resultVal);
                result.sErrCode = UtilityHandler.ToStringEx(1000);

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizGoods), ex);
                result.bResult = false;
                result.sErrCode = UtilityHandler.ToStringEx(AppBusinessCode.NoView2002);
                result.errMsg = "数据库操作错误";
            }
            return result;
        }
    }
}
