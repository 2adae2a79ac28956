/*
 * Implements the goods-record service behind IGoodsUpload. It creates and edits item records
 * together with their auxiliary barcodes, and generates item sub-numbers and barcodes from
 * sys_t_system settings and stored procedures. It also deletes auxiliary barcodes, looks items up
 * by barcode locally or through a remote goods service, and writes uploaded images and files under
 * the application's Temp folder. Every override first rejects any softid other than -8. Writes
 * that belong together are collected as a CommandInfo list and handed to a single DbHelperSQL
 * transaction call. NewBiItemInfo relies on GetItemNo for the new item number and its uniqueness
 * checks, and outcomes travel back in Result fields rather than return values.
 */
using MILELOR.DBUtility;
using MILELOR.Mobile.BLL.Command;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    /// 档案-商品业务类
    /// </summary>
    public class BizGoodsUpload : IGoodsUpload
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlValue(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal built by
            // string concatenation, e.g. O'Neil becomes O''Neil. A null input stays null, and
            // interpolating null into the filters below produces an empty literal such as
            // barcode=''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 判断文件路径是否位于指定目录内
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        private static bool IsInFolder(string folder, string filename)
        {
            // Both paths are normalised with Path.GetFullPath before comparing, so relative
            // segments are resolved first. For example, with folder C:\site\Temp\pic\, the name
            // a.jpg gives C:\site\Temp\pic\a.jpg and passes, while ..\web.config resolves to
            // C:\site\Temp\web.config, which no longer starts with the root and is rejected.
            string root = Path.GetFullPath(folder);
            // Without the trailing separator, a root of C:\site\Temp\pic would also prefix-match a
            // sibling such as C:\site\Temp\pic2\x.jpg.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(filename);
            // The length test rejects a path that resolves to the folder itself, e.g. when the
            // file name is blank. The prefix match ignores case, as Windows paths do.
            return full.Length > root.Length && full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 新增商品档案
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result NewBiItemInfo(bi_t_item_info param)
        {
            // Validates the request, obtains a fresh item number through GetItemNo, and checks
            // auxiliary barcodes for clashes. It then queues the item INSERT, one INSERT per
            // auxiliary barcode and an operation-log row, and commits them in one ExecuteSqlTran
            // call. Any validation failure returns before anything is written.
            Result result = new Result();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "新增档案失败";
            // Code 1026 is reported only by the early returns before GetItemNo, because the call
            // to GetItemNo below replaces this Result object entirely.
            result.sErrCode = UtilityHandler.ToStringEx(1026);

            // Any softid other than -8 is rejected before any database access.
            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            string item_no = string.Empty;
            // The setting is trimmed before comparing, so a stored value of "3 " still enables the
            // duplicate-barcode block. Any other value, including a missing setting, skips the
            // main-barcode uniqueness check.
            string gb_barcodemustonly = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='gb_barcodemustonly' "));
            if (gb_barcodemustonly.Trim().Equals("3")) //不允许重复
            {
                // Counts existing items with the same main barcode. A hit returns approveErr "3",
                // which is the same code used for the auxiliary-barcode clashes further down.
                int chkDBCount = DbHelperSQL.GetCount("bi_t_item_info", $" barcode='{SqlValue(param.barcode)}'");
                if (chkDBCount > 0)
                {
                    result.errMsg = "商品[" + param.item_name + "]条码[" + param.barcode + "]不允许重复!请重新获取";
                    result.approveErr = "3";
                    return result;
                }
            }

            // The Result from GetItemNo becomes this method's result. Its errMsg and approveErr
            // ("1" for an existing item number, "2" for an existing sub-number) reach the caller
            // unchanged when it fails.
            result = GetItemNo(param.item_subno, param.barcode, out item_no);
            if (!result.bResult)
            {
                return result;
            }
            // GetItemNo left bResult true; it is reset so every later exit counts as a failure
            // until the transaction succeeds.
            result.bResult = false;

            // An empty display_flag defaults to "2". This value is also what the operation-log
            // description is built from.
            param.display_flag = string.IsNullOrEmpty(param.display_flag) ? "2" : param.display_flag;
            // A caller-supplied item_no is kept on param, but the INSERT statements below use the
            // generated item_no. param.item_no therefore only feeds the debug logs and the
            // InsertToDB description.
            param.item_no = string.IsNullOrWhiteSpace(param.item_no) ? item_no : param.item_no; ;
            // All auxiliary barcodes are validated before any command is queued, so one clash
            // rejects the whole request with nothing written.
            if (param.item_barcode_list != null && param.item_barcode_list.Count > 0)
            {
                foreach (bi_t_item_smbarcode itemNew in param.item_barcode_list)
                {
                    var item = itemNew;
                    if (!string.IsNullOrWhiteSpace(item.barcode))
                    {
                        // The filter item_no <> '' matches any item with a non-empty number, so
                        // the barcode must be absent as a main barcode in bi_t_item_info and as an
                        // auxiliary barcode in bi_t_item_barcode. Blank barcodes skip both checks.
                        if (DbHelperSQL.GetCount("bi_t_item_info", " barcode ='" + SqlValue(item.barcode) + "' AND item_no <> ''") > 0)
                        {
                            result.errMsg = "辅助条码[" + item.barcode + "]重复，请重新填写";
                            result.approveErr = "3";
                            return result;
                        }
                        if (DbHelperSQL.GetCount("bi_t_item_barcode", " barcode ='" + SqlValue(item.barcode) + "' AND item_no <> ''") > 0)
                        {
                            result.errMsg = "辅助条码[" + item.barcode + "]与主条码重复，请重新填写";
                            result.approveErr = "3";
                            return result;
                        }
                    }
                }
            }


            #region 档案

            // Column and value lists must stay in the same order. Several columns get literals
            // rather than parameters: the extra price tiers and item_num columns are 0, cost_type
            // is 'A', and create_date and modify_date use getdate(). create_man fills both the
            // creator and modifier columns.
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
            strSql.Append("@integral_rate,@barcode,0,0,0,0,0,0,");
            strSql.Append("@valid_day,@abc,'0',@sale_no,@ly_kl,'A',getdate(),@create_man,getdate(),@create_man,@item_in_tax,@item_out_tax,");
            strSql.Append("@fb_quit_branch,'0',@weight,@isfreedelivery,'0',@ps_dominate,@ps_dominate_qty,'0',@combine_sta,");
            strSql.Append("@data_lock,0,0,0,@tip_day1,@tip_day2,@bottom_sale_price,@item_useday,@bottom_order_qty,@item_rate,@item_other2,@item_other3);");

            // Values are assigned by array index below, so a parameter added or moved here needs
            // its Value line moved to the same index. Names must also match the placeholders in
            // the SQL text.
            SqlParameter[] parameters = {
                    new SqlParameter("@item_no", SqlDbType.VarChar, 13),
                    new SqlParameter("@item_subno", SqlDbType.VarChar, 25),
                    new SqlParameter("@item_name", SqlDbType.VarChar, 150),
                    new SqlParameter("@item_subname", SqlDbType.VarChar, 30),
                    new SqlParameter("@item_clsno", SqlDbType.VarChar, 12),
                    new SqlParameter("@item_brand", SqlDbType.VarChar, 12),
                    new SqlParameter("@item_brandname", SqlDbType.VarChar, 12),
                    new SqlParameter("@unit_no", SqlDbType.VarChar, 10),
                    new SqlParameter("@item_size", SqlDbType.VarChar, 60),
                    new SqlParameter("@product_area", SqlDbType.VarChar, 200),
                    new SqlParameter("@price", SqlDbType.Decimal, 9),
                    new SqlParameter("@base_price", SqlDbType.Decimal, 9),
                    new SqlParameter("@sale_price", SqlDbType.Decimal, 9),
                    new SqlParameter("@display_flag", SqlDbType.VarChar, 1),
                    new SqlParameter("@item_other1", SqlDbType.VarChar, 60),
                    new SqlParameter("@sup_no", SqlDbType.VarChar, 8),
                    new SqlParameter("@have_stock", SqlDbType.VarChar, 1),
                    new SqlParameter("@allow_discount", SqlDbType.VarChar, 1),
                    new SqlParameter("@change_price", SqlDbType.VarChar, 1),
                    new SqlParameter("@item_flag", SqlDbType.VarChar, 1),
                    new SqlParameter("@vip_price", SqlDbType.Decimal, 9),
                    new SqlParameter("@integral_rate", SqlDbType.Decimal, 9),
                    new SqlParameter("@barcode", SqlDbType.VarChar, 25),
                    new SqlParameter("@valid_day", SqlDbType.Decimal, 9),
                    new SqlParameter("@abc", SqlDbType.VarChar, 1),
                    new SqlParameter("@sale_no", SqlDbType.VarChar, 1),
                    new SqlParameter("@ly_kl", SqlDbType.Decimal, 5),
                    new SqlParameter("@create_man", SqlDbType.VarChar, 4),
                    new SqlParameter("@modify_man", SqlDbType.VarChar, 4),
                    new SqlParameter("@item_in_tax", SqlDbType.Decimal, 9), // 进项税率
                    new SqlParameter("@item_out_tax", SqlDbType.Decimal, 9), // 销项税率
                    new SqlParameter("@fb_quit_branch", SqlDbType.VarChar, 1), // 配送中心退货
                    new SqlParameter("@integral_type", SqlDbType.VarChar, 1), // 0 为积分比例、1为积分值
                    new SqlParameter("@weight", SqlDbType.Decimal,9), // 重
                    new SqlParameter("@isfreedelivery", SqlDbType.VarChar,1), // 是否免运费
                    new SqlParameter("@ps_dominate", SqlDbType.VarChar,1), 
                    new SqlParameter("@ps_dominate_qty", SqlDbType.Decimal,14), 
                    new SqlParameter("@combine_sta", SqlDbType.VarChar, 1), 
                    new SqlParameter("@data_lock", SqlDbType.VarChar, 4), 
                    new SqlParameter("@tip_day1", SqlDbType.Decimal, 14), 
                    new SqlParameter("@tip_day2", SqlDbType.Decimal, 14), 
                    new SqlParameter("@bottom_sale_price", SqlDbType.Decimal, 14),
                    new SqlParameter("@item_useday", SqlDbType.Decimal, 18),
                    new SqlParameter("@bottom_order_qty", SqlDbType.Decimal, 14), 
                    new SqlParameter("@item_rate", SqlDbType.Decimal, 14),
                    new SqlParameter("@item_other2", SqlDbType.VarChar, 60),
                    new SqlParameter("@item_other3", SqlDbType.VarChar, 60),
                };
            // Index 0 is the number generated by pr_auto_itemno, not param.item_no.
            parameters[0].Value = item_no;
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
            // The command is only queued here; nothing reaches the database until ExecuteSqlTran.
            sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
            Log.WriteDebug(typeof(BizGoodsUpload), "[bi_t_item_info表]新增 参数：item_no " + param.item_no);
            #endregion

            string pcname = string.Empty;
            // The host name goes into the operation log's computer_name. If it cannot be read, the
            // exception is logged and an empty name is used, so the insert still proceeds.
            try
            {
                pcname = Dns.GetHostName();
            }
            catch (Exception e)
            {
                pcname = "";
                Log.WriteLog(typeof(BizGoodsUpload), e);
            }

            #region 辅助条码表bi_t_item_barcode

            // Every list entry is queued for insertion, including entries whose barcode is blank.
            // Each row is tied to the generated item_no and stamped with getdate().
            if (param.item_barcode_list != null && param.item_barcode_list.Count > 0)
            {
                foreach (bi_t_item_smbarcode itemNew in param.item_barcode_list)
                {
                    var item = itemNew;
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO bi_t_item_barcode (item_no, barcode,update_time, color_no, cm_no ");
                    strSql.Append(" ) VALUES (  ");
                    strSql.Append("@item_no,@barcode,getdate(),@color_no,@cm_no)");

                    parameters = new[]
                    {
                        new SqlParameter("@item_no", SqlDbType.VarChar, 13),
                        new SqlParameter("@barcode", SqlDbType.VarChar, 25),
                        new SqlParameter("@color_no", SqlDbType.VarChar, 50),
                        new SqlParameter("@cm_no", SqlDbType.VarChar, 50)
                    };
                    parameters[0].Value = item_no;
                    parameters[1].Value = item.barcode;
                    parameters[2].Value = item.color_no;
                    parameters[3].Value = item.cm_no;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                }
            }

            #endregion

            #region sys_t_operator_log操作记录表

            // The log row is part of the same command list, so it is committed or rejected
            // together with the item record. The module name is a fixed literal and the memo is a
            // fixed literal for creation.
            strSql = new StringBuilder();
            strSql.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,module_name,[description],memo,branch_no) ");
            strSql.Append("values(getdate(),@oper_id,@computer_name,'商品档案',@description,@memo,@branch_no) ");
            parameters = new[]
            {
                new SqlParameter("@oper_id", SqlDbType.VarChar, 4),
                new SqlParameter("@computer_name", SqlDbType.VarChar, 20),
                new SqlParameter("@description", SqlDbType.Text),
                new SqlParameter("@memo", SqlDbType.VarChar, 60),
                new SqlParameter("@branch_no", SqlDbType.VarChar, 6)
            };
            parameters[0].Value = param.oper_id;
            parameters[1].Value = pcname;
            // The description column receives whatever DbHelperSQL.InsertToDB builds from param
            // for table bi_t_item_info. That is why param's display_flag and item_no are settled
            // before this point.
            parameters[2].Value = DbHelperSQL.InsertToDB(param, "bi_t_item_info");
            parameters[3].Value = "新增";
            parameters[4].Value = param.branch_no;
            sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
            Log.WriteDebug(typeof(BizGoodsUpload), "[sys_t_operator_log表]新增 param参数param.item_no： " + param.item_no);
            #endregion

            // Success is judged only by a positive return from ExecuteSqlTran. Zero or a negative
            // value yields the failure message, with bResult still false.
            int iResult = DbHelperSQL.ExecuteSqlTran(sqllist);
            if (iResult > 0)
            {
                // Runs pr_version_update_commit only when a procedure of that name exists in
                // sysobjects. It runs as a separate statement after the commit, so its outcome
                // does not affect the Result.
                if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_version_update_commit'") > 0)
                {
                    DbHelperSQL.ExecuteSql(" exec pr_version_update_commit");
                }
                result.bResult = true;
                // On success, approveErr carries the new item number back to the caller instead of
                // an error code.
                result.approveErr = item_no; //回传商品内码
                result.errMsg = "新增成功";
            }
            else
            {
                result.errMsg = "新增失败";
            }

            return result;
        }

        /// <summary>
        /// 获取商品内码,同时判断内码是否存在
        /// </summary>
        /// <param name="item_subno"></param>
        /// <param name="barcode"></param>
        /// <param name="item_no"></param>
        /// <returns>true 允许，false 不允许</returns>
        public Result GetItemNo(string item_subno, string barcode, out string item_no)
        {
            // Asks pr_auto_itemno for the next item number through an InputOutput parameter,
            // retrying once if the value comes back blank. It then verifies the number and the
            // sub-number are not already used. bResult is true only when every check passes, and
            // item_no is set even on failure.
            Result result = new Result();
            result.bResult = false;
            item_no = string.Empty;

            SqlParameter[] parameters = {
                    new SqlParameter("@item_no", SqlDbType.VarChar,30),
             };
            parameters[0].Value = "";
            // The procedure writes its result back into this parameter, so it is read from
            // parameters[0].Value after the call. The returned DataSet is not used.
            parameters[0].Direction = ParameterDirection.InputOutput;
            DataSet ds = DbHelperSQL.RunProcedure("pr_auto_itemno", parameters, "table1");
            item_no = UtilityHandler.ToStringEx(parameters[0].Value);
            // A fresh parameter array is built for the single retry. A second blank result ends
            // the method with an error and no approveErr.
            if (string.IsNullOrWhiteSpace(item_no))
            {
                parameters = new[]{
                    new SqlParameter("@item_no", SqlDbType.VarChar,30), };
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

            #region 档案检测

            // item_no is embedded without SqlValue, as it comes from the procedure rather than the
            // caller. approveErr "1" tells the caller the number is taken and a resubmit will draw
            // a new one.
            int chkDBCount = DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_no='{0}'", item_no));
            if (chkDBCount > 0)
            {
                result.errMsg = "内部码[" + item_no + "]已存在!请再提交一次！";
                result.approveErr = "1";
                return result;
            }

            // Sub-numbers only count as duplicates against items whose item_no does not begin with
            // "PK". A clash returns approveErr "2".
            chkDBCount = DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_subno='{0}' and Left(item_no,2) <> 'PK'", SqlValue(item_subno)));
            if (chkDBCount > 0)
            {
                result.errMsg = "商品货号[" + item_subno + "]已存在!请再提交一次!";
                result.approveErr = "2";
                return result;
            }
            chkDBCount = DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_subno='{0}' and Left(item_no,2) <> 'PK'", SqlValue(item_subno)));
            if (chkDBCount > 0)
            {
                result.errMsg = "商品货号[" + item_subno + "]已存在!请再提交一次!";
                result.approveErr = "2";
                return result;
            }
            #endregion

            // Only reached when the number was generated and no existing row uses it or the
            // sub-number.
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
            // Updates the main record keyed by param.item_no and inserts or rewrites auxiliary
            // barcodes, all committed in one transaction. Unlike NewBiItemInfo, it queues no
            // operation-log row and runs no uniqueness check on the main barcode or sub-number.
            Result result = new Result();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "修改档案失败";

            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            #region 档案sql
            // Only the listed columns change. Others, such as sup_no, item_brandname, the tax
            // rates and the extra price tiers, keep their stored values. update_time and
            // modify_date are both set from the server clock.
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
            strSql.Append("item_subname=@item_subname, item_subno=@item_subno, barcode=@barcode ");
            strSql.Append(",item_size=@item_size,item_other1=@item_other1,item_other2=@item_other2,item_other3=@item_other3 ");
            strSql.Append(",item_clsno=@item_clsno,item_brand=@item_brand,item_flag=@item_flag ");
            // The row is matched by item_no alone. param.item_no must therefore hold the existing
            // number; it is not regenerated here.
            strSql.Append(" where item_no=@item_no  ");
            SqlParameter[] parameters = {
                    new SqlParameter("@unit_no", SqlDbType.VarChar, 10),
                    new SqlParameter("@product_area", SqlDbType.VarChar, 30),
                    new SqlParameter("@price", SqlDbType.Decimal, 9),
                    new SqlParameter("@base_price", SqlDbType.Decimal, 9),
                    new SqlParameter("@sale_price", SqlDbType.Decimal, 9),
                    new SqlParameter("@display_flag", SqlDbType.VarChar, 1),
                    new SqlParameter("@have_stock", SqlDbType.VarChar, 1),
                    new SqlParameter("@allow_discount", SqlDbType.VarChar, 1),
                    new SqlParameter("@change_price", SqlDbType.VarChar, 1),
                    new SqlParameter("@integral_rate", SqlDbType.Decimal, 9),
                    new SqlParameter("@vip_price", SqlDbType.Decimal, 9),
                    new SqlParameter("@valid_day", SqlDbType.Decimal, 9),
                    new SqlParameter("@sale_no", SqlDbType.VarChar,1),
                    new SqlParameter("@ly_kl", SqlDbType.Decimal, 5),
                    new SqlParameter("@modify_man", SqlDbType.VarChar, 4),
                    new SqlParameter("@fb_quit_branch", SqlDbType.VarChar, 1),
                    new SqlParameter("@integral_type", SqlDbType.VarChar, 1),
                    new SqlParameter("@weight", SqlDbType.Decimal,9), // 重
                    new SqlParameter("@item_name", SqlDbType.VarChar, 150),
                    new SqlParameter("@item_subname", SqlDbType.VarChar, 30),
                    new SqlParameter("@item_subno", SqlDbType.VarChar, 25),
                    new SqlParameter("@barcode", SqlDbType.VarChar, 25),
                    new SqlParameter("@item_size", SqlDbType.VarChar,60),
                    new SqlParameter("@item_other1", SqlDbType.VarChar,60),
                    new SqlParameter("@item_other2", SqlDbType.VarChar,60),
                    new SqlParameter("@item_other3", SqlDbType.VarChar,60),
                    new SqlParameter("@item_clsno", SqlDbType.VarChar, 12),
                    new SqlParameter("@item_brand", SqlDbType.VarChar, 12),
                    new SqlParameter("@item_flag", SqlDbType.VarChar, 1),
                    new SqlParameter("@item_no", SqlDbType.VarChar,13)
            };
            // Values are assigned by position, with @item_no last at index 29. Any new column
            // needs its parameter and value added at the same index.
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

            #region 辅助条码表

            // Each auxiliary barcode entry is either new (no old_barcode) and inserted, or an edit
            // of an existing barcode and updated in place. Duplicate checks run as the list is
            // built, so a clash returns before the transaction and nothing is written.
            if (param.item_barcode_list != null && param.item_barcode_list.Count > 0)
            {
                foreach (bi_t_item_smbarcode itemNew in param.item_barcode_list)
                {
                    var item = itemNew;
                    // A blank old_barcode is the signal that the entry did not exist before.
                    if (string.IsNullOrWhiteSpace(item.old_barcode))
                    {
                        if (!string.IsNullOrWhiteSpace(item.barcode))
                        {
                            // These checks match any non-empty item_no, so for a new entry the
                            // barcode is rejected even when it already belongs to this same item.
                            if (DbHelperSQL.GetCount("bi_t_item_info", " barcode ='" + SqlValue(item.barcode) + "' AND item_no <> ''") > 0)
                            {
                                result.errMsg = "辅助条码[" + item.barcode + "]重复，请重新填写";
                                result.approveErr = "3";
                                return result;
                            }
                            if (DbHelperSQL.GetCount("bi_t_item_barcode", " barcode ='" + SqlValue(item.barcode) + "' AND item_no <> ''") > 0)
                            {
                                result.errMsg = "辅助条码[" + item.barcode + "]与主条码重复，请重新填写";
                                result.approveErr = "3";
                                return result;
                            }
                        }

                        strSql = new StringBuilder();
                        strSql.Append("INSERT INTO bi_t_item_barcode (item_no, barcode,update_time, color_no, cm_no ");
                        strSql.Append(" ) VALUES (  ");
                        strSql.Append("@item_no,@barcode,getdate(),@color_no,@cm_no)");

                        parameters = new[]
                        {
                            new SqlParameter("@item_no", SqlDbType.VarChar, 13),
                            new SqlParameter("@barcode", SqlDbType.VarChar, 25),
                            new SqlParameter("@color_no", SqlDbType.VarChar, 50),
                            new SqlParameter("@cm_no", SqlDbType.VarChar, 50)
                        };
                        // New rows are attached to the item being updated (param.item_no), not to
                        // the entry's own item_no field.
                        parameters[0].Value = param.item_no;
                        parameters[1].Value = item.barcode;
                        parameters[2].Value = item.color_no;
                        parameters[3].Value = item.cm_no;
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(item.barcode))
                        {
                            // For edited entries, rows belonging to the entry's own item_no are
                            // excluded, so keeping or reusing the item's existing barcode passes
                            // the check.
                            if (DbHelperSQL.GetCount("bi_t_item_info", " barcode ='" + SqlValue(item.barcode) + "' AND item_no <> '" + SqlValue(item.item_no) + "'") > 0)
                            {
                                result.errMsg = "辅助条码[" + item.barcode + "]重复，请重新填写";
                                result.approveErr = "3";
                                return result;
                            }
                            if (DbHelperSQL.GetCount("bi_t_item_barcode", " barcode ='" + SqlValue(item.barcode) + "' AND item_no <> '" + SqlValue(item.item_no) + "'") > 0)
                            {
                                result.errMsg = "辅助条码[" + item.barcode + "]与主条码重复，请重新填写";
                                result.approveErr = "3";
                                return result;
                            }
                        }

                        // The row is located by the item number and the barcode it had before
                        // (old_barcode), and is then given the new barcode, colour and size
                        // values. If no row matches, the statement changes nothing.
                        strSql = new StringBuilder();
                        strSql.Append("update bi_t_item_barcode set item_no=@item_no, barcode=@barcode,update_time=getdate(),  ");
                        strSql.Append(" color_no=@color_no, cm_no=@cm_no  ");
                        strSql.Append(" where item_no=@item_no1 and barcode=@barcode2 ");
                        parameters = new[]
                        {
                            new SqlParameter("@item_no", SqlDbType.VarChar, 13),
                            new SqlParameter("@barcode", SqlDbType.VarChar, 25),
                            new SqlParameter("@color_no", SqlDbType.VarChar, 50),
                            new SqlParameter("@cm_no", SqlDbType.VarChar, 50),
                            new SqlParameter("@item_no1", SqlDbType.VarChar, 13),
                            new SqlParameter("@barcode2", SqlDbType.VarChar, 25)
                        };
                        parameters[0].Value = param.item_no;
                        parameters[1].Value = item.barcode;
                        parameters[2].Value = item.color_no;
                        parameters[3].Value = item.cm_no;
                        parameters[4].Value = param.item_no;
                        parameters[5].Value = item.old_barcode;
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    }
                }
            }

            #endregion

            // As in NewBiItemInfo, a positive return from ExecuteSqlTran is success, and
            // pr_version_update_commit runs afterwards only if it exists.
            int iResult = DbHelperSQL.ExecuteSqlTran(sqllist);
            if (iResult > 0)
            {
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

            return result;
        }

        /// <summary>
        /// 按条件获取商品货号
        /// PS：按返回参数取表达式,旧类库取消
        /// </summary>
        /// <param name="supNo">供应商代码</param>
        /// <param name="itemClsNo">商品类别</param>
        /// <returns>返回商品货号</returns>
        public override Result GetItemSubNo(int softid, string itemClsNo, string supNo, string item_flag)
        {
            // Builds a prefix from the sub-number rule in sys_t_system and passes it with a length
            // to pr_auto_item_subno. The procedure's output is returned in oResult. Any exception
            // is logged and reported with code 2002.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            string item_subno = string.Empty;
            try
            {
                if (softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                #region 存储过程分析

                string first = string.Empty;
                // Length 5 is used when item_flag is "1" or "2". Otherwise the item_subno_flow
                // setting replaces it.
                int flow = 5;

                // For item_flag "1" or "2" the prefix is empty and the length is 5, without
                // reading any rule.
                if (item_flag != "1" && item_flag != "2")
                {
                    string subno_rule = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_subno_rule' "));
                    flow = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_subno_flow' "));

                    string item_cls_data = string.Empty;
                    string supc_code = string.Empty;
                    string region_code = string.Empty;

                    // Rule "1" uses the class's cls_data, "2" the supplier number, "3" supplier +
                    // class + region, and "4" supplier + class. Each missing part becomes "00".
                    // Any other rule value leaves the prefix empty.
                    switch (subno_rule)
                    {
                        case "1":
                            item_cls_data = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle($"select cls_data  from bi_t_item_cls where item_clsno ='{SqlValue(itemClsNo)}'  AND item_flag = '0' "));
                            if (string.IsNullOrWhiteSpace(item_cls_data))
                                item_cls_data = "00";
                            first = item_cls_data;
                            break;
                        case "2":
                            supc_code = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle($"SELECT supcust_no FROM bi_t_supcust_info WHERE LTrim(RTrim(supcust_no)) ='{SqlValue(supNo)}'  AND supcust_flag = 'S' "));
                            if (string.IsNullOrWhiteSpace(supc_code))
                                supc_code = "00";
                            first = supc_code;
                            break;
                        case "3":
                            item_cls_data = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle($"select cls_data  from bi_t_item_cls where item_clsno ='{SqlValue(itemClsNo)}'  AND item_flag = '0' "));
                            if (string.IsNullOrWhiteSpace(item_cls_data))
                                item_cls_data = "00";
                            supc_code = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle($"SELECT supcust_no FROM bi_t_supcust_info WHERE LTrim(RTrim(supcust_no)) ='{SqlValue(supNo)}'  AND supcust_flag = 'S' "));
                            if (string.IsNullOrWhiteSpace(supc_code))
                                supc_code = "00";
                            region_code = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle($"SELECT region_no FROM bi_t_supcust_info WHERE LTrim(RTrim(supcust_no)) ='{SqlValue(supNo)}'  AND supcust_flag = 'S' "));
                            if (string.IsNullOrWhiteSpace(region_code))
                                region_code = "00";
                            // Example: with supplier S01, cls_data 10 and no region, the prefix is
                            // "S01" + "10" + "00" = "S011000".
                            first = supc_code + item_cls_data + region_code;
                            break;
                        case "4":
                            item_cls_data = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle($"select cls_data  from bi_t_item_cls where item_clsno ='{SqlValue(itemClsNo)}'  AND item_flag = '0' "));
                            if (string.IsNullOrWhiteSpace(item_cls_data))
                                item_cls_data = "00";
                            supc_code = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle($"SELECT supcust_no FROM bi_t_supcust_info WHERE LTrim(RTrim(supcust_no)) ='{SqlValue(supNo)}'  AND supcust_flag = 'S' "));
                            if (string.IsNullOrWhiteSpace(supc_code))
                                supc_code = "00";
                            first = supc_code + item_cls_data;
                            break;
                    }
                    // Trimming removes padding that may come back from the looked-up columns
                    // before the prefix is sent to the procedure.
                    first = first.Trim();
                }
                else
                {
                    first = "";
                    flow = 5;
                }
                #region 存储过程

                // @as_first carries the prefix and @ai_len the length; @item_subno is the output
                // the procedure fills.
                SqlParameter[] parameters = {
                            new SqlParameter("@as_first", SqlDbType.VarChar, 10),
                            new SqlParameter("@ai_len", SqlDbType.Int),
                            new SqlParameter("@item_subno", SqlDbType.VarChar, 25)
                    };

                parameters[0].Value = first;
                parameters[1].Value = flow;
                parameters[2].Direction = ParameterDirection.Output;

                string returnErr = "";
                // RunProcedureValue is asked for "@item_subno" and writes that value into
                // returnErr through the ref argument. Despite its name, returnErr holds the
                // generated sub-number.
                int iCount = DbHelperSQL.RunProcedureValue("pr_auto_item_subno", parameters, "@item_subno", ref returnErr);
                Log.WriteDebug(typeof(BizGoodsUpload), "4 参数 is_first: " + first + ",flow: " + flow + " ,returnErr: " + returnErr);
                #endregion
                #endregion

                // The sub-number goes back in oResult, and success is reported with code 1000.
                result.oResult = returnErr;
                result.bResult = true;
                result.errMsg = "成功！";
                result.sErrCode = UtilityHandler.ToStringEx(1000);
                return result;
            }
            catch (Exception e)
            {
                // Any exception in the lookups or the procedure call ends up here with code 2002
                // and bResult still false.
                Log.WriteLog(typeof(BizGoodsUpload), e);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx(2002);
            }

            return result;
        }

        /// <summary>
        /// 按条件获取条码
        /// PS：按返回参数取表达式,旧类库取消
        /// </summary>
        /// <param name="softid">企业ID</param>
        /// <param name="itemSubNo">商品货号</param>
        /// <param name="item_flag">商品类型</param>
        /// <returns>返回商品条码</returns>
        public override Result GetItemBarcode(int softid, string itemSubNo, string item_flag)
        {
            // Produces a barcode for a sub-number. Item types "1" and "2" use a configured prefix
            // padded to 13 digits. Other items use a start value built from sys_t_system settings,
            // which is passed to get_freeno_old with the result taken from its @autobm output.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            string item_barcode = string.Empty;
            try
            {
                if (softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                #region 存储过程分析
                // The two POS prefixes are read from settings. Item type "1" uses pos_fresh_prefix
                // and type "2" uses pos_num_frefix, and no stored procedure is called for either.
                if (item_flag == "1" || item_flag == "2")
                {
                    string pos_fresh_prefix = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='pos_fresh_prefix' "));
                    string pos_num_frefix = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='pos_num_frefix' "));
                    item_barcode = item_flag == "1" ? pos_fresh_prefix + itemSubNo : pos_num_frefix + itemSubNo;
                    // Right-pads with zeros to 13 characters. For example, prefix "2" and
                    // sub-number "12345" give "212345", which becomes "2123450000000". Longer
                    // input is not cut.
                    item_barcode = item_barcode.PadRight(13, '0');
                }
                else
                {
                    // The item_ean setting minus one leaves room for a check digit. A setting of
                    // 13 gives 12 and 8 gives 7; any result other than 12 or 7 falls back to 7 on
                    // the next line.
                    int ai_len = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_ean' ")) - 1;//校验位

                    string auto_bm = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='auto_barcode' "));
                    string checkBm = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='check_barcode' "));//校验位
                    string allow = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='barcode_from_subno' "));//取个性条码
                    string barH = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='barcode_fore' "));//个性条码头

                    if (ai_len != 12 && ai_len != 7) ai_len = 7;

                    string is_first = string.Empty;
                    string subNo = string.Empty;
                    string appendZero = "0000000000000";
                    bool isbarnocode = false;

                    // With barcode_from_subno set to "1" and an all-digit sub-number, the
                    // sub-number is embedded after the barcode_fore prefix. A sub-number with
                    // non-digits, or the setting off, uses the prefix followed by zeros only.
                    if (allow == "1")
                    {
                        subNo = itemSubNo.Trim();
                        if (UtilityHandler.IsNumberString(subNo))
                        {
                            // Sub-numbers longer than 6 digits force the 12-digit length even when
                            // item_ean asked for 7.
                            if (subNo.Length > 6) ai_len = 12;
                            // Thirteen zeros are appended so the string is long enough for the
                            // Substring below. For example, prefix "6", sub-number "1234567" and
                            // length 12 give "612345670000".
                            subNo = barH + subNo + appendZero;
                            isbarnocode = true;
                        }
                        else
                            subNo = barH + appendZero;
                    }
                    else
                    {
                        subNo = barH + appendZero;
                    }

                    Log.WriteDebug(typeof(BizGoodsUpload), "subNo:" + subNo);

                    // is_first is the first ai_len characters of the padded string. When the
                    // sub-number was embedded (isbarnocode), this is the value passed on
                    // unchanged.
                    is_first = subNo.Substring(0, ai_len);
                    Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次:" + is_first);

                    if (!isbarnocode)
                    {
                        // When is_first starts with the prefix, the whole number is incremented
                        // and re-cut to ai_len. Prefix "2" with length 7 gives "2000000", then
                        // 2000001, then "2000001".
                        if (is_first.Substring(0, 1) == barH)
                        {
                            is_first = (UtilityHandler.ToStringEx(UtilityHandler.ToInt64Ex(is_first) + 1) + appendZero).Substring(0, ai_len);
                            Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次前缀:" + is_first);
                        }
                        else
                        {
                            // Otherwise the value plus one is left-padded with zeros and only its
                            // last ai_len-1 digits are kept after the prefix.
                            string tmp = appendZero + UtilityHandler.ToStringEx(UtilityHandler.ToIntEx(is_first) + 1);
                            is_first = barH + tmp.Substring(tmp.Length - (ai_len - 1), ai_len - 1);//自动编码 
                            Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次非前缀:" + is_first);
                        }
                    }

                    #region 存储过程
                    // @ai_type is fixed at 101 and @as_parm is empty. @as_in_no carries the start
                    // value, and @autobm is the output that becomes the barcode.
                    SqlParameter[] parameters = {
                            new SqlParameter("@ai_type", SqlDbType.Int),
                            new SqlParameter("@ai_len", SqlDbType.Int),
                            new SqlParameter("@as_in_no", SqlDbType.VarChar, 20), //条码截取参数 , , barcode_fore
                            new SqlParameter("@as_parm", SqlDbType.VarChar, 20),
                            new SqlParameter("@autobm", SqlDbType.VarChar, 20)
                    };

                    parameters[0].Value = 101;
                    parameters[1].Value = ai_len;
                    parameters[2].Value = is_first;
                    parameters[3].Value = "";
                    parameters[4].Direction = ParameterDirection.Output;

                    // The @autobm output is written into item_barcode through the ref argument.
                    // The count returned by the call is not used.
                    int iCount = DbHelperSQL.RunProcedureValue("get_freeno_old", parameters, "@autobm", ref item_barcode);
                    Log.WriteDebug(typeof(BizGoodsUpload), "4 参数 is_first: " + is_first + ",item_ean: " + ai_len + " ,item_no: " + item_barcode);
                    #endregion
                }

                #endregion
                // Both branches put their barcode into oResult with code 1000.
                result.oResult = item_barcode;
                result.bResult = true;
                result.errMsg = "成功！";
                result.sErrCode = UtilityHandler.ToStringEx(1000);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizGoodsUpload), e);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx(2002);
            }
            return result;
        }

        /// <summary>
        /// 删除商品辅助条码
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DelBiItemBarcode(DelItemBarParam param)
        {
            // Deletes the auxiliary barcode row matching the item number and barcode. Both values
            // are embedded as quoted literals after SqlValue.
            Result result = new Result();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "删除商品辅助条码";

            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_t_item_barcode   ");
            strSql.AppendFormat("where item_no='{0}' ", SqlValue(param.item_no));
            strSql.AppendFormat(" and barcode='{0}' ", SqlValue(param.barcode));

            Log.WriteDebug(typeof(BizGoodsUpload), "删除商品颜色 SQL语句：" + strSql.ToString());
            // The affected-row count is computed but not used: bResult is set true with code 1000
            // whether or not a row matched.
            bool iResult = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
            result.bResult = true;
            result.errMsg = "成功！";
            result.sErrCode = UtilityHandler.ToStringEx(1000);

            return result;
        }

        /// <summary>
        /// 查询新增商品时优先查询云端库
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="itemBarcode">条码</param>
        /// <param name="cityNo">城市编码</param>
        /// <returns></returns>
        public override Result SelectGoodInfo(int softid, string itemBarcode, string cityNo)
        {
            // Asks the remote goods service for the dictionary record of a barcode and returns
            // that service's reply deserialised as a Result. Only the softid check happens
            // locally.
            Result result = new Result();
            if (softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";

                return result;
            }

            string url = "http://goods.example/netgoods/GoodsCitySrv.ashx";
            // The security code sent to the service is produced by DEncrypt.Encrypt at each call.
            string securityCode = DEncrypt.Encrypt("SECURITY_CODE_PLACEHOLDER");
            // This JSON string is only written to the debug log. The service call receives
            // itemBarcode and cityNo directly.
            string param = "{\"barcode\":\"" + itemBarcode + "\"}";
            Log.WriteDebug(typeof(BizGoodsUpload), "获取云端字典库信息GoodsCitySrv:" + param);
            string postResult = Post.UpDataGoods(url, itemBarcode, securityCode, cityNo);
            Log.WriteDebug(typeof(BizGoodsUpload), "获取云端字典库信息:" + postResult);

            // Whatever Result the service returns replaces the local one, including its bResult
            // and messages.
            result = JsonHelp.ToObject<Result>(postResult);

            return result;
        }

        /// <summary>
        /// 商品图片上传接口
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UploadPic(upImageParam param)
        {
            // Saves each uploaded image to a folder chosen by model_id and records it in
            // sys_t_image. Existing records are updated immediately, while new ones are queued and
            // inserted together at the end. An invalid file name stops the whole call, but files
            // and updates from earlier items have already been done by then.
            Result result = new Result();
            if (null == param || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            List<CommandInfo> sqllist = new List<CommandInfo>();
            byte[] b = new byte[] { };
            foreach (sys_t_imageResult itemNew in param.itemList)
            {
                var item = itemNew;
                //校验是否存在
                StringBuilder strSql = new StringBuilder();
                // Counts existing sys_t_image rows for the same flow_id, model and image_id. A
                // blank model_id is looked up as 'I', matching the value stored on insert.
                strSql.Append("select count(1) from sys_t_image");
                if (string.IsNullOrWhiteSpace(item.model_id))
                    strSql.AppendFormat(" where flow_id={0} and model_id='I' and image_id='{1}' ", item.flow_id, SqlValue(item.image_id));
                else
                    strSql.AppendFormat(" where flow_id={0} and model_id='{1}' and image_id='{2}' ", item.flow_id, SqlValue(item.model_id), SqlValue(item.image_id));

                Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql:" + strSql.ToString());
                Log.WriteDebug(typeof(BizGoodsUpload), "上传图片信息:" + item.pic_name);

                string md5 = string.Empty;
                // "%2B" is turned back into "+" before decoding, so a base64 string whose plus
                // signs arrived URL-encoded decodes correctly. Invalid base64 throws from
                // Convert.FromBase64String.
                string pic_base64 = item.picture.Replace("%2B", "+");
                b = Convert.FromBase64String(pic_base64);
                string path = string.Empty;

                // "I" goes to pic, "A" to vip and "S" to orderPic. Any other value, including
                // blank, also goes to pic, while the database still stores the given model_id.
                switch (item.model_id)
                {
                    case "I":
                        path = "Temp//pic//";
                        break;
                    case "A":
                        path = "Temp//vip//";
                        break;
                    case "S":
                        path = "Temp//orderPic//";
                        break;
                    default:
                        path = "Temp//pic//";
                        break;
                }

                string dic = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(dic + path))
                {
                    Directory.CreateDirectory(dic + path);
                }
                string filename = dic + path + item.pic_name;
                // The name must be non-empty, must resolve inside the target folder (checked with
                // IsInFolder) and must not be rejected by BLFile.IsServerScript. Otherwise the
                // call fails immediately with nothing more processed.
                if (string.IsNullOrEmpty(item.pic_name) || !IsInFolder(dic + path, filename) || Command.BLFile.IsServerScript(filename))
                {
                    result.bResult = false;
                    result.errMsg = "上传失败！";
                    return result;
                }
                // An existing file of the same name is deleted first, so the upload replaces it.
                // FileMode.Create would also truncate it.
                if (File.Exists(filename))
                {
                    FileHandler.FileDel(filename);
                }

                // The decoded bytes are copied from a memory stream into the new file, and both
                // streams are closed before the MD5 is taken.
                MemoryStream m = new MemoryStream(b);
                FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite);
                m.WriteTo(fs);
                m.Close();
                fs.Close();

                // The existence query built before the file write decides between updating the row
                // and inserting a new one.
                if (DbHelperSQL.Exists(strSql.ToString()))
                {
                    strSql = new StringBuilder();
                    md5 = FileHandler.GetFileMD5(filename);
                    // For an existing row, only the stored path (other) and the MD5 of the new
                    // file change; the picture bytes in the table are left as they were. The
                    // statement runs at once, outside the later transaction.
                    strSql.AppendFormat("update sys_t_image set other='{0}', pic_md5=@pic_md5  ", SqlValue(filename));
                    if (string.IsNullOrWhiteSpace(item.model_id))
                        strSql.AppendFormat(" where flow_id={0} and model_id='I' and image_id='{1}' ", item.flow_id, SqlValue(item.image_id));
                    else
                        strSql.AppendFormat(" where flow_id={0} and model_id='{1}' and image_id='{2}' ", item.flow_id, SqlValue(item.model_id), SqlValue(item.image_id));

                    Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql2:" + strSql.ToString());
                    DbHelperSQL.ExecuteSql(strSql.ToString(), new SqlParameter("@pic_md5", md5));


                }
                else
                {
                    // New rows carry the image bytes themselves, the saved path in other, the
                    // file's MD5, local_change 0 and the current time as local_date.
                    md5 = FileHandler.GetFileMD5(filename);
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
                    new SqlParameter("@pic_name", SqlDbType.VarChar,60),
                    new SqlParameter("@pic_md5", SqlDbType.VarChar,50),
                    new SqlParameter("@local_change", SqlDbType.Decimal,13),
                    new SqlParameter("@local_date", SqlDbType.DateTime)
               };
                    // A blank model_id is stored as 'I', matching the existence query.
                    if (string.IsNullOrWhiteSpace(item.model_id))
                        parameters[0].Value = "I";
                    else
                        parameters[0].Value = item.model_id;

                    parameters[1].Value = item.image_id;
                    parameters[2].Value = b;
                    parameters[3].Value = filename;
                    parameters[4].Value = item.flow_id;
                    parameters[5].Value = item.pic_name;
                    parameters[6].Value = md5;
                    parameters[7].Value = 0;
                    parameters[8].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql2:" + strSql.ToString());
                }
            }

            // Only inserts go through ExecuteSqlTranByUp, and its return is converted with ToIntEx
            // and must be positive to count as success.
            if (sqllist.Count > 0)
            {
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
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
                // With nothing to insert, every item matched an existing row and was updated in
                // place. The call reports success with the "already exists" message.
                result.bResult = true;
                result.errMsg = "已存在商品图片！";
                result.bResult = true;
                return result;
            }

        }

        /// <summary>
        /// 客户单据-交易单图片上传接口
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UploadOrderPic(upImageParam param)
        {
            // Works like UploadPic with model_id fixed to 'S' and files kept in Temp//orderPic//.
            // On an existing row, only the stored path is updated and no MD5 is recomputed.
            Result result = new Result();
            if (null == param || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            List<CommandInfo> sqllist = new List<CommandInfo>();
            byte[] b = new byte[] { };

            foreach (sys_t_imageResult item in param.itemList)
            {
                //校验是否存在
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from sys_t_image");
                // The lookup uses model 'S' regardless of the item's own model_id.
                strSql.AppendFormat(" where flow_id={0} and model_id='S' and image_id='{1}' ", item.flow_id, SqlValue(item.image_id));

                Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传strSql:" + strSql.ToString());
                Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传:" + item.pic_name);

                string md5 = string.Empty;
                string pic_base64 = item.picture.Replace("%2B", "+");
                b = Convert.FromBase64String(pic_base64);
                string path = "Temp//orderPic//";

                string dic = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(dic + path))
                {
                    Directory.CreateDirectory(dic + path);
                }
                string filename = dic + path + item.pic_name;
                if (string.IsNullOrEmpty(item.pic_name) || !IsInFolder(dic + path, filename) || Command.BLFile.IsServerScript(filename))
                {
                    result.bResult = false;
                    result.errMsg = "上传失败！";
                    return result;
                }
                if (File.Exists(filename))
                {
                    FileHandler.FileDel(filename);
                }

                MemoryStream m = new MemoryStream(b);
                FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite);
                m.WriteTo(fs);
                m.Close();
                fs.Close();

                if (DbHelperSQL.Exists(strSql.ToString()))
                {
                    strSql = new StringBuilder();
                    // Only other (the file path) is rewritten here; pic_md5 and the stored picture
                    // bytes keep their old values.
                    strSql.AppendFormat("update sys_t_image set other='{0}'  ", SqlValue(filename));
                    strSql.AppendFormat(" where flow_id={0} and model_id='S' and image_id='{1}' ", item.flow_id, SqlValue(item.image_id));
                    Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传strSql2:" + strSql.ToString());
                    DbHelperSQL.ExecuteSql(strSql.ToString());
                }
                else
                {
                    md5 = FileHandler.GetFileMD5(filename);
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
                    new SqlParameter("@pic_name", SqlDbType.VarChar,60),
                    new SqlParameter("@pic_md5", SqlDbType.VarChar,50),
                    new SqlParameter("@local_change", SqlDbType.Decimal,13),
                    new SqlParameter("@local_date", SqlDbType.DateTime)
               };
                    // New order images are stored with model 'S', the same model the lookup uses.
                    parameters[0].Value = "S";


                    parameters[1].Value = item.image_id;
                    parameters[2].Value = b;
                    parameters[3].Value = filename;
                    parameters[4].Value = item.flow_id;
                    parameters[5].Value = item.pic_name;
                    parameters[6].Value = md5;
                    parameters[7].Value = 0;
                    parameters[8].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传strSql2:" + strSql.ToString());
                }
            }

            if (sqllist.Count > 0)
            {
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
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
                // As in UploadPic, success without inserts means every image already had a row,
                // and those rows were updated above.
                result.bResult = true;
                result.errMsg = "已存在单据图片！";
                result.bResult = true;
                return result;
            }

        }

        /// <summary>
        /// 文件接口
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UploadFile(UploadParam param)
        {
            // Decodes one base64 file and writes it to Temp//file// under the given name. Success
            // depends only on BLFile.InWriteFile; no database row is recorded.
            Result result = new Result();
            if (null == param || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            byte[] b = new byte[] { };

            // "%2B" is restored to "+" before decoding, as in the image uploads.
            string pic_base64 = param.file_base64.Replace("%2B", "+");
            b = Convert.FromBase64String(pic_base64);
            string path = "Temp//file//";

            string dic = AppDomain.CurrentDomain.BaseDirectory;
            if (!Directory.Exists(dic + path))
            {
                Directory.CreateDirectory(dic + path);
            }
            string filename = dic + path + param.file_name;
            // The same name checks as the image uploads apply: non-empty, inside the folder, and
            // not rejected by IsServerScript.
            if (string.IsNullOrEmpty(param.file_name) || !IsInFolder(dic + path, filename) || Command.BLFile.IsServerScript(filename))
            {
                result.bResult = false;
                result.errMsg = "上传失败！";
                return result;
            }
            if (File.Exists(filename))
            {
                FileHandler.FileDel(filename);
            }

            // An existing file of the same name was deleted just above, so a failed write leaves
            // no file behind.
            bool ret = MILELOR.Mobile.BLL.Command.BLFile.InWriteFile(b, filename);

            if (ret)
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
        /// 查询商品是否存在
        /// </summary>
        /// <param name="barcode"></param>
        /// <param name="softid"></param>
        /// <returns></returns>
        public override Result ExistItemInfo(string barcode, int softid)
        {
            // Reports whether any item matches the barcode through view_item_subno, either as
            // item_barcode or barcode. When one does, oResult receives the first matching item_no.
            Result result = new Result();
            result.bResult = false;

            try
            {
                if (softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // The same filter serves both the count and the lookup, so both queries see the
                // same set of items.
                string sqlWhere = string.Format(" item_no in(select item_no from view_item_subno WHERE  item_barcode ='{0}'  or barcode = '{0}' ) ", SqlValue(barcode));

                Log.WriteDebug(typeof(BizGoods), "查询商品是否存在：" + sqlWhere);

                // bResult is the existence answer rather than a success flag; sErrCode
                // distinguishes the two outcomes.
                result.bResult = DbHelperSQL.GetCount("bi_t_item_info", sqlWhere) > 0;

                if (result.bResult)
                {
                    // With several matches, top 1 without an ORDER BY returns whichever row the
                    // server produces first.
                    string sql = "select top 1 item_no from bi_t_item_info where  " + sqlWhere;
                    Log.WriteDebug(typeof(BizGoods), "查询商品是否存在：" + sql);
                    result.oResult = DbHelperSQL.GetSingle(sql);
                    result.sErrCode = UtilityHandler.ToStringEx(7003);//已存在该商品
                }
                else
                {
                    result.sErrCode = UtilityHandler.ToStringEx(7002);//直接增加
                }
            }
            catch (Exception ex)
            {
                // Log entries in this method are written under the BizGoods type, not
                // BizGoodsUpload. A failure sets code 2002 and bResult false.
                Log.WriteLog(typeof(BizGoods), ex);
                result.bResult = false;
                result.sErrCode = UtilityHandler.ToStringEx(2002);
                result.errMsg = "数据库操作错误";
            }

            return result;
        }
    }
}
