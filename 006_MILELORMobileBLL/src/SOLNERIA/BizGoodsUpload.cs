/*
 * Manages item master data for the mobile back end against a SQL Server database. It issues new
 * item sub-numbers and barcodes through the get_freeno stored procedure, inserts and updates item
 * records, stores uploaded pictures and files under the application's Temp folder, finds or
 * creates colour groups, and checks whether a barcode is already known. Every public method that
 * does work first rejects any softid other than -31 and reports back through a Result object,
 * using bResult, errMsg and, in some methods, sErrCode, approveErr or oResult. Settings are read
 * from sys_t_system rows keyed by sys_var_id. Lookups use DbHelperSQL single-value, count and
 * exists helpers, while writes are collected as CommandInfo lists and passed in one call to
 * ExecuteSqlTran or ExecuteSqlTranByUp.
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
using System.Text;

namespace MILELOR.Mobile.BLL.SOLNERIA
{
    /// <summary>
    /// 下载数据
    /// </summary> 
    public class BizGoodsUpload : IGoodsUpload
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal built by
            // string concatenation; for example a'b becomes a''b. Null is returned as null, and
            // string.Format then writes it as an empty string, so the literal becomes ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 判断文件路径是否位于指定目录之内
        /// </summary>
        private static bool IsPathInFolder(string folder, string filePath)
        {
            // Both paths go through Path.GetFullPath, so relative segments such as .. are resolved
            // before the prefix comparison. A name like ..\x.jpg therefore resolves to a path
            // outside the folder and fails the test.
            string root = Path.GetFullPath(folder);
            // A trailing separator is added to the root so that a sibling folder whose name merely
            // starts with the same text, such as pic2 next to pic, does not pass the StartsWith
            // test.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(filePath);
            // The length test rejects a path equal to the folder itself, which is what an empty
            // file name would produce. The prefix comparison ignores case.
            return full.Length > root.Length && full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 取得商品的子编码
        /// </summary>
        /// <param name="softid">企业id</param>
        /// <param name="itemClsNo">商品款式编码</param>
        /// <param name="supNo">供应商</param>
        /// <param name="item_flag">0或空 普通商家,1-鲜果,2-社区生鲜</param>
        /// <returns></returns>
        public override Result GetItemSubNo(int softid, string itemClsNo, string supNo, string item_flag)
        {
            // The result starts out as a failure. It only becomes a success once the procedure
            // call has been made, so every early return carries the failure values set here.
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "获取失败";
            string no = string.Empty;

            // Any softid other than -31 returns at once with the enterprise-ID message, and the
            // database is never touched.
            if (softid != -31)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            string is_first = string.Empty;
            // This is the serial length sent to get_freeno as @ai_len. It stays at 5 for item_flag
            // "1" and "2", and it is replaced by the item_subno_flow setting for all other flags,
            // null and empty included.
            int flow = 5;
            if (item_flag != "1"&& item_flag != "2" )
            {
                //调用存储过程 获取新编码
                string rule = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_subno_rule' "));

                //  商品子编码流水位
                flow = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_subno_flow' "));

                // These hold the lookup results for the chosen rule. Each one falls back to "00"
                // when its lookup comes back blank, so a prefix part is never empty under rules 1,
                // 2, 4 and 5.
                string store_prefix = string.Empty;
                string sup_no_prifix = string.Empty;
                string area_no_prifix = string.Empty;

                // The item_subno_rule setting picks the prefix. Rule 3 gives no prefix, rule 2 the
                // supplier, rule 1 the class data, rule 4 supplier then class then region, and
                // rule 5 supplier then class. Any other value, an empty setting included, leaves
                // the prefix empty.
                switch (rule)
                {
                    case "3":
                        is_first = "";
                        break;
                    case "2":

                        // The query returns the supplier number itself, and only when that number
                        // exists as a supplier row flagged 'S'. An unknown supNo therefore gives
                        // the prefix "00" instead of the raw input.
                        store_prefix = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlText(supNo))));
                        if (string.IsNullOrWhiteSpace(store_prefix))
                        {
                            store_prefix = "00";
                        }
                        is_first = store_prefix;

                        break;
                    case "1":

                        // Reads cls_data for the class code, limited to rows with item_flag '0'. A
                        // class with no such row, or with blank cls_data, gives the prefix "00".
                        store_prefix = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlText(itemClsNo))));
                        //如果没有取到类别前缀  设置为00
                        if (string.IsNullOrWhiteSpace(store_prefix))
                        {
                            store_prefix = "00";
                        }
                        is_first = store_prefix;

                        break;
                    case "4":

                        store_prefix = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlText(itemClsNo))));
                        //如果没有取到类别前缀  设置为00
                        if (string.IsNullOrWhiteSpace(store_prefix))
                        {
                            store_prefix = "00";
                        }

                        // Same supplier check as rule 2. The supplier part is kept in its own
                        // variable because rule 4 joins three separate parts.
                        sup_no_prifix = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlText(supNo))));
                        if (string.IsNullOrWhiteSpace(sup_no_prifix))
                        {
                            sup_no_prifix = "00";
                        }

                        // Region comes from the same supplier row. An unknown supplier therefore
                        // gets "00" for both the supplier part and the region part.
                        area_no_prifix = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT region_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlText(supNo))));
                        if (string.IsNullOrWhiteSpace(area_no_prifix))
                        {
                            area_no_prifix = "00";
                        }

                        // The order is supplier, class, region. For example, supplier S01, class
                        // data 12 and region 03 give the prefix S011203.
                        is_first = sup_no_prifix + store_prefix + area_no_prifix;
                        break;

                    case "5":

                        store_prefix = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlText(itemClsNo))));
                        //如果没有取到类别前缀  设置为00
                        if (string.IsNullOrWhiteSpace(store_prefix))
                        {
                            store_prefix = "00";
                        }

                        sup_no_prifix = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlText(supNo))));
                        if (string.IsNullOrWhiteSpace(sup_no_prifix))
                        {
                            sup_no_prifix = "00";
                        }

                        // Same as rule 4 without the region part. For example, supplier S01 and
                        // class data 12 give S0112.
                        is_first = sup_no_prifix + store_prefix;
                        break;

                    default:

                        break;
                }

                //对前缀的左右空格进行去除
                is_first = is_first.Trim();
            }
            else
            {
                // For flags 1 and 2 the system rule is not consulted at all. These items get no
                // prefix and a fixed five-digit serial.
                is_first = "";
                flow = 5;
            }



            // Parameters must stay in this order, because values are assigned by index just below.
            SqlParameter[] parameters = {
					new SqlParameter("@ai_type", SqlDbType.Int),
					new SqlParameter("@ai_len", SqlDbType.Int),
					new SqlParameter("@as_in_no", SqlDbType.VarChar,20),
					new SqlParameter("@as_parm", SqlDbType.VarChar,20)
	};
            // Type code 100 is sent with the serial length in @ai_len and the prefix in @as_parm.
            // The @as_in_no input is left empty here.
            parameters[0].Value = 100;
            parameters[1].Value = flow;
            parameters[2].Value = "";
            parameters[3].Value = is_first;


            // The procedure's result set is loaded into a table named table1, and only the first
            // cell of the first table is read.
            DataSet ds = DbHelperSQL.RunProcedure("get_freeno", parameters, "table1");


            MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), string.Concat(new object[] { "4 参数 is_first: ", is_first, ",flow: ", flow }));

            // When no table comes back, no stays empty and the method still reports success with
            // an empty sub-number. If a table comes back with no rows, Rows[0] throws, and since
            // this method has no try/catch the exception reaches the caller.
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                no = UtilityHandler.ToStringEx(dt.Rows[0][0]);
            }


            // The prefix is only prepended when the returned number is exactly the serial length.
            // For example, flow 5, prefix 12 and returned 00017 give 1200017. A value of any other
            // length is returned unchanged.
            if (no.Length == UtilityHandler.ToIntEx(flow))
            {
                no = is_first + no;
            }

            MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "5 参数 sub_no " + no);
            // The sub-number goes back in oResult with sErrCode "1000".
            res.oResult = no;
            res.bResult = true;
            res.errMsg = "成功！";
            res.sErrCode = UtilityHandler.ToStringEx(1000);

            return res;
        }

        /// <summary>
        ///  下载商品条码
        /// 3.0.7.17 如果判断P开头的条码 则生成(p + item_subno) p+  的方法
        /// </summary>
        /// <param name="softid">软件id</param>
        /// <returns></returns>
        public override Result GetItemBarcode(int softid, string itemSubNo, string item_flag)
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "获取失败";
            string itemBar = string.Empty;

            // Any exception in the lookups or the procedure call is logged and turned into error
            // code 2002 with a generic message, so this method never throws to its caller.
            try
            {
                // Same softid gate as the other methods. Because it sits inside the try, failures
                // here use the plain early return and not the 2002 path.
                if (softid != -31)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                // Flag 1 uses the pos_fresh_prefix setting and flag 2 the pos_num_frefix setting,
                // followed by the given sub-number. No database numbering is used for these flags.
                if (item_flag == "1" || item_flag == "2")//如果判断P开头的条码 则生成(p + item_subno) p+  的方法
                {
                    string preFresh = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='pos_fresh_prefix' "));

                    string preNum = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='pos_num_frefix' "));

                    itemBar = item_flag == "1" ? preFresh + itemSubNo : preNum + itemSubNo;
                    // PadRight fills with '0' up to 13 characters and never cuts a longer value.
                    // For example, prefix 2 and sub-number 00017 give 2000170000000.
                    itemBar = itemBar.PadRight(13, '0');
                }
                else
                {

                    //读取  商品条码长度
                    int item_ean = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_ean' ")) - 1;
                    //读取  是否自动生成商品编码
                    string auto_barcode = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='auto_barcode' "));

                    string check_barcode = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='check_barcode' "));

                    //  商品品条码使用模块子编码
                    string barcode_from_subno = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='barcode_from_subno' "));

                    //是否自动生成条码 自定义前缀
                    string barcode_fore = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='barcode_fore' "));

                    // item_ean holds the configured item_ean length minus one. Only settings of 13
                    // or 8 survive as 12 or 7; any other value, a missing one included, falls back
                    // to 7.
                    if (item_ean != 12 && item_ean != 7)
                    {
                        item_ean = 7;
                    }

                    //生成条码
                    string is_first = "";

                    string no = string.Empty;

                    // Thirteen zeros are appended so that the Substring calls below always have at
                    // least item_ean characters to take, even with an empty prefix.
                    string zero = "0000000000000";

                    bool is_subno = false;

                    // With barcode_from_subno set to 1 and a sub-number that IsNumberString
                    // accepts, the barcode is seeded from prefix plus sub-number and no serial
                    // step is applied. Otherwise the seed is the prefix followed by zeros.
                    if (barcode_from_subno == "1")// 商品品条码使用模块子编码
                    {
                        // Trim is called on the sub-number directly, so a null itemSubNo throws
                        // here and ends up in the catch with code 2002.
                        no = itemSubNo.Trim();

                        if (UtilityHandler.IsNumberString(no))
                        {
                            //判断商品条码  预设只有6位则反到支持的长度
                            if (no.Length > 6)
                                item_ean = 12;

                            no = barcode_fore + no + zero;
                            is_subno = true;
                        }
                        else
                            no = barcode_fore + zero;
                    }
                    else
                    {
                        no = barcode_fore + zero;
                    }
                    Log.WriteDebug(typeof(BizGoodsUpload), "subNo:" + no);
                    // Keeps the first item_ean characters of the seed. For example, prefix 2, no
                    // sub-number and length 7 give 2000000.
                    is_first = no.Substring(0, item_ean);
                    Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次:" + is_first);
                    //流水开始
                    if (!is_subno)
                    {
                        //3.0.7.16 bug[163637]
                        if (is_first.Substring(0, 1) == barcode_fore)
                        {
                            // When the seed starts with the prefix, the whole seed is incremented
                            // as a number and cut back to length. For example, 2000000 becomes
                            // 2000001, then 20000010000000 after the zeros, then 2000001.
                            is_first = UtilityHandler.ToStringEx(UtilityHandler.ToInt64Ex(is_first) + 1) + zero;
                            is_first = is_first.Substring(0, item_ean);
                            Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次前缀:" + is_first);
                        }
                        else
                        {
                            // Otherwise the seed is incremented, left-padded with zeros, and its
                            // last item_ean minus one digits are put after the prefix. With an
                            // empty prefix and length 7, 0000000 becomes 1, then 000001, giving
                            // 000001.
                            string temp = zero + UtilityHandler.ToStringEx(UtilityHandler.ToInt64Ex(is_first) + 1);
                            is_first = barcode_fore + temp.Substring(temp.Length - (item_ean - 1), item_ean - 1);
                            Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次非前缀:" + is_first);
                        }
                    }

                    SqlParameter[] parameters = {
					new SqlParameter("@ai_type", SqlDbType.Int),
					new SqlParameter("@ai_len", SqlDbType.Int),
					new SqlParameter("@as_in_no", SqlDbType.VarChar,20),
					new SqlParameter("@as_parm", SqlDbType.VarChar,20)
	};
                    // Type code 101 is sent with the barcode length and the starting value in
                    // @as_in_no. @as_parm stays empty here, unlike the sub-number call.
                    parameters[0].Value = 101;
                    parameters[1].Value = item_ean;
                    parameters[2].Value = is_first;
                    parameters[3].Value = "";


                    DataSet ds = DbHelperSQL.RunProcedure("get_freeno", parameters, "table1");

                    MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), string.Concat(new object[] { "4 参数 is_first: ", is_first, ",item_ean: ", item_ean }));

                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        Log.WriteDebug(typeof(BizGoodsUpload), string.Concat("4.5 参数 dt.Rows[0][0]: ", dt.Rows[0][0]));
                        // The procedure's first cell is taken as the barcode without further
                        // checks. With no table returned, itemBar stays empty and the method still
                        // reports success.
                        itemBar = UtilityHandler.ToStringEx(dt.Rows[0][0]);

                    }
                }

                MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "5 参数 item_no " + itemBar);
                // The barcode goes back in oResult with sErrCode "1000", whichever branch produced
                // it.
                res.oResult = itemBar;
                res.bResult = true;
                res.errMsg = "成功！";
                res.sErrCode = UtilityHandler.ToStringEx(1000);
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizGoodsUpload), ex);
                res.errMsg = "数据访问层未知异常错误";
                res.sErrCode = UtilityHandler.ToStringEx(2002);
            }
            return res;
        }

        /// <summary>
        /// 新增商品资料
        /// </summary>
        /// <returns></returns>
        public override Result NewBiItemInfo(bi_t_item_info param)
        {
            Result res = new Result();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            res.bResult = false;
            res.errMsg = "新增档案失败";
            // The softid check runs before any barcode check or number allocation, so a rejected
            // call leaves no trace in the database.
            if (param.softid != -31)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }


            // A null or empty display_flag is written back onto param as "2". The insert and the
            // operator-log description built later both see that value.
            param.display_flag = string.IsNullOrEmpty(param.display_flag) ? "2" : param.display_flag;


            StringBuilder strSql = new StringBuilder();

            //3.0.7.16 bug[163637]
            if (param.item_barcode_list != null && param.item_barcode_list.Count > 0)
            {
                // Every non-blank auxiliary barcode is checked against bi_t_item_info and then
                // bi_t_item_barcode before an item number is drawn. The first clash returns
                // approveErr "3" with the offending barcode in the message.
                foreach (bi_t_item_smbarcode barInfo in param.item_barcode_list)
                {
                    bi_t_item_smbarcode model = barInfo;
                    if (!string.IsNullOrWhiteSpace(model.barcode))
                    {
                        if (DbHelperSQL.GetCount("bi_t_item_info", " barcode ='" + SqlText(model.barcode) + "' AND item_no <> ''") > 0)
                        {
                            res.errMsg = "色码辅助条码[" + model.barcode + "]重复，请重新填写";
                            res.approveErr = "3";//用来判断为条码重复
                            return res;
                        }
                        else if (DbHelperSQL.GetCount("bi_t_item_barcode", " barcode ='" + SqlText(model.barcode) + "' AND item_no <> ''") > 0)
                        {
                            res.errMsg = "色码辅助条码[" + model.barcode + "]与主条码重复，请重新填写";
                            res.approveErr = "3";//用来判断为条码重复
                            return res;
                        }
                    }
                }


            }



            // pr_autoitem is called with an empty argument to obtain a new item_no, and a blank
            // result gets exactly one retry.
            string item_no = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("execute pr_autoitem ''"));
            if (string.IsNullOrWhiteSpace(item_no))
            {
                item_no = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("execute pr_autoitem ''"));
            }

            // If both attempts come back blank, the method returns the failure message and nothing
            // is inserted.
            if (string.IsNullOrWhiteSpace(item_no))
            {
                res.errMsg = "商品编号为空 不能直接新增或修改!";
                return res;
            }
            // The generated number replaces whatever item_no the caller sent. Every later check
            // and insert uses it, and the success result hands it back.
            param.item_no = item_no;
            //判断只有资料部 2 返回
            if (DbHelperSQL.GetCount("bi_t_item_unit", string.Format(" item_no='{0}' and unit ='{1}'", SqlText(param.item_no), SqlText(param.unit_no))) > 0)
            {
                // approveErr "1" is returned when the new item number already has a unit row for
                // this unit_no or already exists in bi_t_item_info. Nothing is written in either
                // case.
                res.approveErr = "1";//用来判断为资料部
                return res;

            }
            else if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_no='{0}'", SqlText(param.item_no))) > 0)
            {
                res.approveErr = "1";//用来判断为资料部
                return res;
            }
            else if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_subno='{0}' and Left(item_no,2) <> 'PK'", SqlText(param.item_subno))) > 0)
            {
                res.approveErr = "2";//用来判断为重复编码
                return res;
            }
            //2015-8-24增加判断备注!='PK' 主要是对组合单重复编码不用做限制
            else if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_subno='{0}' and Left(item_no,2) <> 'PK' ", SqlText(param.item_subno))) > 0)
            {
                res.approveErr = "2";//用来判断为重复编码
                return res;
            }
            else
            {


                // Several columns are filled with fixed values instead of parameters: the item_num
                // and extra price columns with 0, sn_flag, display_col and preferred with '0', and
                // cost_type with 'A'. Both dates are set to getdate(), and modify_man is filled
                // from @create_man.
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO bi_t_item_info(");
                strSql.Append("item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,product_area,price,");
                strSql.Append("base_price,sale_price,display_flag,item_other1,sup_no,have_stock,allow_discount,change_price,item_flag,vip_price,");
                strSql.Append("item_num1,item_num2,item_num3,integral_rate,barcode,base_price2,base_price3,base_price4,base_price5,vip_price2,vip_price3,");
                strSql.Append("valid_day,abc,sn_flag,sale_no,ly_kl,cost_type,create_date,create_man,modify_date,modify_man,item_in_tax,item_out_tax,");
                strSql.Append("colorgrp_no,display_col,weight,isfreedelivery,preferred,item_mianliao,item_deliao,item_season,combine_sta,data_lock,");
                strSql.Append("tip_day1,tip_day2,bottom_sale_price,item_useday,bottom_order_qty,counter_code,cmgrp_no,colorcm_bar,item_other2,item_other3");
                strSql.Append(")VALUES(");
                strSql.Append("@item_no,@item_subno,@item_name,@item_subname,@item_clsno,@item_brand,@item_brandname,@unit_no,@item_size,@product_area,@price,");
                strSql.Append("@base_price,@sale_price,@display_flag,@item_other1,@sup_no,@have_stock,@allow_discount,@change_price,@item_flag,@vip_price,");
                strSql.Append("0,0,0,@integral_rate,@barcode,0,0,0,0,0,0,");
                strSql.Append("@valid_day,@abc,'0',@sale_no,@ly_kl,'A',getdate(),@create_man,getdate(),@create_man,@item_in_tax,@item_out_tax,");
                strSql.Append("@colorgrp_no,'0',@weight,@isfreedelivery,'0',@item_mianliao,@item_deliao,@item_season,@combine_sta,@data_lock,");
                strSql.Append("@tip_day1,@tip_day2,@bottom_sale_price,@item_useday,@bottom_order_qty,@counter_code,@cmgrp_no,@colorcm_bar,@item_other2,@item_other3);");
                // Each parameter's position must match the index used in the assignments below.
                // Adding a column means touching the column list, the VALUES list, this array and
                // the assignments.
                SqlParameter[] parameters = {
					   	new SqlParameter("@item_no", SqlDbType.VarChar,13),
						new SqlParameter("@item_subno", SqlDbType.VarChar,25),
						new SqlParameter("@item_name", SqlDbType.VarChar,120),
						new SqlParameter("@item_subname", SqlDbType.VarChar,30),
						new SqlParameter("@item_clsno", SqlDbType.VarChar,12),
						new SqlParameter("@item_brand", SqlDbType.VarChar,12),
						new SqlParameter("@item_brandname", SqlDbType.VarChar,6),
						new SqlParameter("@unit_no", SqlDbType.VarChar,10),
						new SqlParameter("@item_size", SqlDbType.VarChar,254),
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
                        new SqlParameter("@sale_no",SqlDbType.VarChar,1),
						new SqlParameter("@ly_kl", SqlDbType.Decimal,5),
						new SqlParameter("@create_man", SqlDbType.VarChar,4),
						new SqlParameter("@modify_man", SqlDbType.VarChar,4),
						new SqlParameter("@item_in_tax", SqlDbType.Decimal,9),
						new SqlParameter("@item_out_tax", SqlDbType.Decimal,9),
						new SqlParameter("@colorgrp_no", SqlDbType.VarChar,3),
						new SqlParameter("@integral_type", SqlDbType.VarChar,1),
						new SqlParameter("@weight", SqlDbType.Decimal,9),
						new SqlParameter("@isfreedelivery", SqlDbType.VarChar,1),
						new SqlParameter("@item_mianliao", SqlDbType.VarChar,20),
						new SqlParameter("@item_deliao", SqlDbType.VarChar,20),
						new SqlParameter("@item_season", SqlDbType.VarChar, 20),
                        new SqlParameter("@combine_sta", SqlDbType.VarChar,1),
						new SqlParameter("@data_lock", SqlDbType.VarChar,4),
                        new SqlParameter("@tip_day1",SqlDbType.Decimal,14),
                        new SqlParameter("@tip_day2",SqlDbType.Decimal,14),
                        new SqlParameter("@bottom_sale_price",SqlDbType.Decimal,14),
                        new SqlParameter("@item_useday",SqlDbType.Decimal,18),
                        new SqlParameter("@bottom_order_qty",SqlDbType.Decimal,14),
                        new SqlParameter("@counter_code",SqlDbType.VarChar,10),
                        new SqlParameter("@cmgrp_no",SqlDbType.VarChar,3),
                        new SqlParameter("@colorcm_bar",SqlDbType.VarChar,1),
                        new SqlParameter("@item_other2",SqlDbType.VarChar,60),
                        new SqlParameter("@item_other3",SqlDbType.VarChar,60)
                                        };
                parameters[0].Value = param.item_no;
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
                parameters[31].Value = param.colorgrp_no;
                parameters[32].Value = param.integral_type;
                parameters[33].Value = param.weight;
                parameters[34].Value = param.isfreedelivery;
                parameters[35].Value = param.item_mianliao;
                parameters[36].Value = param.item_deliao;
                parameters[37].Value = param.item_season;
                parameters[38].Value = param.combine_sta;
                parameters[39].Value = param.data_lock;
                parameters[40].Value = param.tip_day1;
                parameters[41].Value = param.tip_day2;
                parameters[42].Value = param.bottom_sale_price;
                parameters[43].Value = param.item_useday;
                parameters[44].Value = param.bottom_order_qty;
                parameters[45].Value = param.counter_code;
                parameters[46].Value = param.cmgrp_no;
                parameters[47].Value = param.colorcm_bar;
                parameters[48].Value = param.item_other2;
                parameters[49].Value = param.item_other3;

                // Nothing runs yet. The item insert is only queued, so it runs in the same
                // ExecuteSqlTran call as the barcode rows and the log row.
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                //添加辅助条码
                if (param.item_barcode_list != null && param.item_barcode_list.Count > 0)
                {
                    // One bi_t_item_barcode row is queued per list entry under the new item
                    // number. Blank barcodes are included, because the blank filter above only
                    // guards the duplicate checks.
                    foreach (bi_t_item_smbarcode barInfo in param.item_barcode_list)
                    {
                        bi_t_item_smbarcode model = barInfo;
                        strSql = new StringBuilder();
                        strSql.Append("INSERT INTO bi_t_item_barcode (item_no, barcode,update_time, color_no, cm_no ");
                        strSql.Append(" ) VALUES (  ");
                        strSql.Append("@item_no,@barcode,getdate(),@color_no,@cm_no)");
                        parameters = new SqlParameter[] { 
					new SqlParameter("@item_no", SqlDbType.VarChar,13),
						new SqlParameter("@barcode", SqlDbType.VarChar,25),
						new SqlParameter("@color_no", SqlDbType.VarChar,50),
						new SqlParameter("@cm_no", SqlDbType.VarChar,50)     };
                        parameters[0].Value = param.item_no;
                        parameters[1].Value = model.barcode;
                        parameters[2].Value = model.color_no;
                        parameters[3].Value = model.cm_no;

                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    }
                }


                //插入同步表操作员日志 bi_t_item_info
                string hostName = string.Empty;
                // A failed host-name lookup is logged and replaced by an empty name, so it never
                // stops the save.
                try
                {
                    hostName = System.Net.Dns.GetHostName();
                }
                catch (System.Exception hostNameExp)
                {
                    hostName = "";
                    Log.WriteLog(typeof(BizGoodsUpload), hostNameExp);
                }
                strSql = new StringBuilder();
                strSql.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,module_name,[description],memo) ");
                strSql.Append("values(getdate(),@oper_id,@computer_name,'商品档案',@description,@memo) ");
                parameters = new SqlParameter[]{
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@computer_name", SqlDbType.VarChar,20),
					new SqlParameter("@description", SqlDbType.Text),
					new SqlParameter("@memo", SqlDbType.VarChar,60),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6)};
                parameters[0].Value = param.oper_id;
                parameters[1].Value = hostName;
                // The log description is built by DbHelperSQL.InsertToDB from param after item_no
                // and display_flag were set, so it reflects the values actually inserted.
                parameters[2].Value = DbHelperSQL.InsertToDB<bi_t_item_info>(param, "bi_t_item_info");
                parameters[3].Value = "新增";
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), string.Format("[sys_t_operator_log表]新增 {0}{1}", "param参数param.item_no： ", param.item_no));

                // All queued commands go to ExecuteSqlTran in one call. A count above zero means
                // success, and approveErr then carries the new item_no, not one of the rejection
                // codes 1, 2 or 3 used above.
                int rows = DbHelperSQL.ExecuteSqlTran(sqllist);
                if (rows > 0)
                {
                    res.bResult = true;
                    res.approveErr = param.item_no;
                    res.errMsg = "新增成功";
                }
                else
                {
                    res.errMsg = "新增失败";
                }
                return res;
            }

        }

        /// <summary>
        /// 修改商品资料
        /// </summary>
        /// <returns></returns>
        public override Result UpdateBiItemInfo(bi_t_item_info param)
        {
            Result res = new Result();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            res.bResult = false;
            res.errMsg = "修改档案失败";
            // Same softid gate. An invalid softid returns before any SQL is built.
            if (param.softid != -31)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            //不修改颜色码
            //不修改尺码
            StringBuilder strSql = new StringBuilder();
            // Only the listed columns change; update_time and modify_date are stamped with
            // getdate().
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
            strSql.Append("counter_code=@counter_code,");
            strSql.Append("update_time=getdate(),");
            strSql.Append("valid_day=@valid_day,");
            strSql.Append("sale_no=@sale_no,");
            strSql.Append("ly_kl=@ly_kl,");
            strSql.Append("modify_date=getdate(),");
            strSql.Append("modify_man=@modify_man,");
            strSql.Append("integral_type=@integral_type,");
            strSql.Append("weight=@weight, ");
            strSql.Append("item_name=@item_name, ");
            strSql.Append("item_subname=@item_subname,fb_quit_branch=@fb_quit_branch, ");
            strSql.Append("cmgrp_no=@cmgrp_no,");
            strSql.Append("colorcm_bar=@colorcm_bar,");
            strSql.Append("colorcm_type=@colorcm_type  ");
            // The row is found by item_no, item_subno and barcode together. A caller must send all
            // three exactly as stored, or no row matches.
            strSql.Append(" where item_no=@item_no  and item_subno=@item_subno and barcode=@barcode ");
            // The parameter order must line up with the index assignments that follow. The three
            // key parameters come last.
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
					new SqlParameter("@counter_code", SqlDbType.VarChar,10),
						new SqlParameter("@valid_day", SqlDbType.Decimal,9),
                        new SqlParameter("@sale_no",SqlDbType.VarChar,1),
						new SqlParameter("@ly_kl", SqlDbType.Decimal,5),
						new SqlParameter("@modify_man", SqlDbType.VarChar,4),
						new SqlParameter("@integral_type", SqlDbType.VarChar,1),
						new SqlParameter("@weight", SqlDbType.Decimal,9),
						new SqlParameter("@item_name", SqlDbType.VarChar,150),
						new SqlParameter("@item_subname", SqlDbType.VarChar,30),
						new SqlParameter("@fb_quit_branch", SqlDbType.VarChar,1),
                        new SqlParameter("@cmgrp_no",SqlDbType.VarChar,3),
                        new SqlParameter("@colorcm_bar",SqlDbType.VarChar,3),
						new SqlParameter("@colorcm_type", SqlDbType.Char,1),
						new SqlParameter("@item_no", SqlDbType.VarChar,13),
						new SqlParameter("@item_subno", SqlDbType.VarChar,25),
						new SqlParameter("@barcode",SqlDbType.VarChar,25)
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
            parameters[11].Value = param.counter_code;
            parameters[12].Value = param.valid_day;
            parameters[13].Value = param.sale_no;
            parameters[14].Value = param.ly_kl;
            parameters[15].Value = param.modify_man;
            parameters[16].Value = param.integral_type;
            parameters[17].Value = param.weight;
            parameters[18].Value = param.item_name;
            parameters[19].Value = param.item_subname;
            parameters[20].Value = param.fb_quit_branch;
            parameters[21].Value = param.cmgrp_no;
            parameters[22].Value = param.colorcm_bar;
            parameters[23].Value = param.colorcm_type;
            parameters[24].Value = param.item_no;
            parameters[25].Value = param.item_subno;
            parameters[26].Value = param.barcode;
            //修改同步表同日表
            sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

            MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), string.Format("{0}{1}", "[bi_t_item_info表]修改 参数：item_no ", param.item_no));


            // The single update still goes through ExecuteSqlTran. Any count above zero is treated
            // as success, and anything else gives the failure message.
            int rows = DbHelperSQL.ExecuteSqlTran(sqllist);

            if (rows > 0)
            {
                res.bResult = true;

                res.errMsg = "修改成功";
            }
            else
            {
                res.errMsg = "修改失败";
            }
            return res;
        }
        /// <summary>
        /// 删除商品颜色信息接口
        /// </summary>
        /// <param name="softid">企业id</param>
        /// <param name="itemNo">商品编码</param>
        /// <param name="colorNo">商品颜色编码</param>
        /// <returns></returns>
        public override Result DeleteItemColor(int softid, string itemNo, string colorNo)
        {
            throw new System.NotImplementedException("不存在此接口");
        }
        /// <summary>
        /// 删除商品色码接口
        /// </summary>
        /// <param name="softid">企业id</param>
        /// <param name="itemNo">商品编码</param>
        /// <param name="cmNo">商品尺码编码</param>
        /// <returns></returns>
        public override Result DeleteItemCm(int softid, string itemNo, string cmNo, string grp_no_old, string grp_no_new)
        {
            throw new System.NotImplementedException("不存在此接口");
        }

        /// <summary>
        /// 外购商品查询
        /// </summary>
        /// <param name="itemBarcode"></param>
        /// <param name="cityNo"></param>
        /// <returns></returns>
        public override Result SelectGoodInfo(int softid, string itemBarcode, string cityNo)
        {
            Result resultModel = new Result();

            // Same softid gate. A rejected call returns a fresh Result with only errMsg set.
            if (softid != -31)
            {
                resultModel.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resultModel;
            }
            var post_json = "";
            string goods_path = "http://goods.cloud.example/netgoods/GoodsCitySrv.ashx";
            string securityCode = DEncrypt.Encrypt("SECURITY_CODE_PLACEHOLDER");
            // This JSON, with the security code masked, is only written to the debug log; the
            // request itself is made by Post.UpDataGoods below.
            post_json = "{\"securityCode\":\"***\",\"barcode\":\"" + itemBarcode + "\"}";
            Log.WriteDebug(typeof(BizGoodsUpload), "获取云端字典库信息GoodsCitySrv:" + post_json);
            // The barcode, the encrypted code and the city go to the remote goods service, and the
            // reply text is logged.
            var itemInfo = Post.UpDataGoods(goods_path, itemBarcode, securityCode, cityNo);
            Log.WriteDebug(typeof(BizGoodsUpload), "获取云端字典库信息:" + itemInfo);
            // The reply is deserialised straight into the returned Result, so the remote service's
            // own bResult and errMsg reach the caller unchanged. There is no try/catch here.
            resultModel = JsonHelp.ToObject<Result>(itemInfo);
            return resultModel;
        }
        /// <summary>
        /// 上传商品图片
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UploadPic(upImageParam param)
        {
            Result res = new Result();

            // A null param is rejected together with a wrong softid, before itemList is touched.
            if (param == null || param.softid != -31)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }


            List<CommandInfo> sqllist = new List<CommandInfo>();

            byte[] binary_data = new byte[0];
            //暂且不考虑大小的情况做线程来上传
            foreach (sys_t_imageResult imageRes in param.itemList)
            {
                // The existence query matches on flow_id, image_id and model_id, with a blank
                // model_id treated as I. The same default is applied to the inserted row further
                // down.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from sys_t_image");
                if (string.IsNullOrWhiteSpace(imageRes.model_id))
                    strSql.AppendFormat(" where flow_id={0} and model_id='I' and image_id='{1}' ", imageRes.flow_id, SqlText(imageRes.image_id));
                else
                    strSql.AppendFormat(" where flow_id={0} and model_id='{1}' and image_id='{2}' ", imageRes.flow_id, SqlText(imageRes.model_id), SqlText(imageRes.image_id));

                MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql:" + strSql.ToString());
                MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "上传图片信息:" + imageRes.pic_name);

                //已有相应的图片文件 不需要再进行上传
                if (DbHelperSQL.Exists(strSql.ToString()))
                {

                }
                else
                {
                    string pic_md5 = string.Empty;
                    // Encoded plus signs (%2B) left by URL encoding are turned back into + before
                    // decoding. FromBase64String throws on invalid input, and nothing here catches
                    // it.
                    string pic_base64 = imageRes.picture.Replace("%2B", "+");
                    binary_data = Convert.FromBase64String(pic_base64);



                    string dst_path = string.Empty;

                    // model_id picks the target folder: A goes to vip, S to orderPic, and I, blank
                    // or any other value to pic.
                    switch (imageRes.model_id)
                    {
                        case "I":
                            dst_path = "Temp//pic//";
                            break;
                        case "A":
                            dst_path = "Temp//vip//";
                            break;
                        case "S"://客户单据交易单上传  在自定义图片处添加
                            dst_path = "Temp//orderPic//";
                            break;
                        default:
                            dst_path = "Temp//pic//";
                            break;
                    }



                    // The folder lives under the application's base directory and is created on
                    // first use.
                    string strCurDir = AppDomain.CurrentDomain.BaseDirectory;
                    if (!Directory.Exists(strCurDir + dst_path))
                    {
                        Directory.CreateDirectory(strCurDir + dst_path);
                    }
                    string temp_save_path = strCurDir + dst_path + imageRes.pic_name;
                    // A name that escapes the folder or that BLFile.IsServerScript flags ends the
                    // whole call with a failure. Rows already queued for earlier pictures are then
                    // never executed, while files already written stay on disk.
                    if (!IsPathInFolder(strCurDir + dst_path, temp_save_path) || Command.BLFile.IsServerScript(temp_save_path))
                    {
                        res.bResult = false;
                        res.errMsg = "上传失败！";
                        return res;
                    }
                    // Any existing file with the same name is deleted before writing, so a
                    // re-upload replaces the old file.
                    if (File.Exists(temp_save_path))
                    {
                        FileHandler.FileDel(temp_save_path);
                    }

                    MemoryStream tempStream = new MemoryStream(binary_data);
                    FileStream destream = new FileStream(temp_save_path, FileMode.Create, FileAccess.ReadWrite);
                    tempStream.WriteTo(destream);
                    tempStream.Close();
                    destream.Close();

                    // The MD5 is computed from the file as written to disk, after both streams are
                    // closed.
                    pic_md5 = FileHandler.GetFileMD5(temp_save_path);

                    strSql = new StringBuilder();
                    strSql.Append("insert into sys_t_image(");
                    strSql.Append("model_id,image_id,other,flow_id,update_time,pic_md5)");
                    strSql.Append(" values (");
                    strSql.Append("@model_id,@image_id,@other,@flow_id,getdate(),@pic_md5)");
                    SqlParameter[] parameters = {
					new SqlParameter("@model_id", SqlDbType.VarChar,2),
					new SqlParameter("@image_id", SqlDbType.VarChar,50),
					new SqlParameter("@other", SqlDbType.VarChar,255),
					new SqlParameter("@flow_id", SqlDbType.Decimal,9),
                    new SqlParameter("@pic_md5",SqlDbType.VarChar,200)
                                        };
                    if (string.IsNullOrWhiteSpace(imageRes.model_id))
                        parameters[0].Value = "I";
                    else
                        parameters[0].Value = imageRes.model_id;
                    parameters[1].Value = imageRes.image_id;
                    // The other column stores the full disk path of the saved file.
                    parameters[2].Value = temp_save_path;
                    parameters[3].Value = imageRes.flow_id;
                    parameters[4].Value = pic_md5;

                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql2:" + strSql.ToString());
                }
            }

            // An empty queue, because every picture already existed or the list was empty, still
            // counts as success with the already-exists message.
            if (sqllist.Count > 0)
            {
                // Queued inserts run in one ExecuteSqlTranByUp call. Its result is converted with
                // ToIntEx, and anything above zero counts as success.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
                {
                    res.errMsg = "上传成功！";
                    res.bResult = true;
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "上传失败！";
                }
                return res;
            }
            else
            {
                res.bResult = true;
                res.errMsg = "已存在商品图片！";
                return res;
            }
        }
        /// <summary>
        /// 上传客户单据交易单据图片
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UploadOrderPic(upImageParam param)
        {
            Result res = new Result();

            if (param == null || param.softid != -31)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }


            List<CommandInfo> sqllist = new List<CommandInfo>();

            byte[] binary_data = new byte[0];
            //暂且不考虑大小的情况做线程来上传
            foreach (sys_t_imageResult imageRes in param.itemList)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from sys_t_image");
                // The model is fixed to S here. The query is built now but only executed after the
                // file has been written.
                strSql.AppendFormat(" where flow_id={0} and model_id='S' and image_id='{1}' ", imageRes.flow_id, SqlText(imageRes.image_id));
                MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传strSql:" + strSql.ToString());
                MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传:" + imageRes.pic_name);
                string pic_md5 = string.Empty;
                string pic_base64 = imageRes.picture.Replace("%2B", "+");
                // Unlike UploadPic, every picture is decoded and written to disk, whether or not a
                // row already exists for it.
                binary_data = Convert.FromBase64String(pic_base64);

                string dst_path = "Temp//orderPic//";


                string strCurDir = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(strCurDir + dst_path))
                {
                    Directory.CreateDirectory(strCurDir + dst_path);
                }
                string temp_save_path = strCurDir + dst_path + imageRes.pic_name;
                // Same folder and script-name check as in UploadPic. It ends the call before any
                // queued inserts run.
                if (!IsPathInFolder(strCurDir + dst_path, temp_save_path) || Command.BLFile.IsServerScript(temp_save_path))
                {
                    res.bResult = false;
                    res.errMsg = "上传失败！";
                    return res;
                }
                if (File.Exists(temp_save_path))
                {
                    FileHandler.FileDel(temp_save_path);
                }

                MemoryStream tempStream = new MemoryStream(binary_data);
                FileStream destream = new FileStream(temp_save_path, FileMode.Create, FileAccess.ReadWrite);
                tempStream.WriteTo(destream);
                tempStream.Close();
                destream.Close();


                //此种金蝶仓店单据模式 已经传了也把文件路径以及MD5更新在图片中
                if (DbHelperSQL.Exists(strSql.ToString()))
                {
                    strSql = new StringBuilder();
                    strSql.AppendFormat("update sys_t_image set other='{0}'  ", SqlText(temp_save_path));
                    strSql.AppendFormat(" where flow_id={0}  and model_id='S' and image_id='{1}' ", imageRes.flow_id, SqlText(imageRes.image_id));
                    MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传strSql2:" + strSql.ToString());
                    DbHelperSQL.ExecuteSql(UtilityHandler.ToStringEx(strSql));
                }
                else
                {
                    // A new row gets the MD5 of the file just written, and its insert is queued
                    // for the batch below.
                    pic_md5 = FileHandler.GetFileMD5(temp_save_path);
                    strSql = new StringBuilder();
                    strSql.Append("insert into sys_t_image(");
                    strSql.Append("model_id,image_id,other,flow_id,update_time,pic_md5)");
                    strSql.Append(" values (");
                    strSql.Append("@model_id,@image_id,@other,@flow_id,getdate(),@pic_md5)");
                    SqlParameter[] parameters = {
					new SqlParameter("@model_id", SqlDbType.VarChar,2),
					new SqlParameter("@image_id", SqlDbType.VarChar,50),
					new SqlParameter("@other", SqlDbType.VarChar,255),
					new SqlParameter("@flow_id", SqlDbType.Decimal,9),
                    new SqlParameter("@pic_md5",SqlDbType.VarChar,200)
                                        };
                    parameters[0].Value = "S";
                    parameters[1].Value = imageRes.image_id;
                    parameters[2].Value = temp_save_path;
                    parameters[3].Value = imageRes.flow_id;
                    parameters[4].Value = pic_md5;


                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传strSql2:" + strSql.ToString());
                }



            }
            // If every picture already had a row, nothing is queued and the call reports success
            // with the already-exists message, even though the files and paths were refreshed.
            if (sqllist.Count > 0)
            {
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
                {
                    res.errMsg = "上传成功！";
                    res.bResult = true;
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "上传失败！";
                }
                return res;
            }
            else
            {
                res.bResult = true;
                res.errMsg = "已存在单据图片！";
                res.bResult = true;
                return res;
            }

        }


        /// <summary>
        /// 新增颜色组
        /// </summary>
        /// <param name="softid">企业id</param>
        /// <param name="bi_item_colorList">颜色编码List</param>
        /// <returns>颜色组编码</returns>
        public override Result InsColorGrp(int softid, List<string> bi_item_colorList)
        {

            Result resultModel = new Result();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            resultModel.bResult = false;
            resultModel.errMsg = "新增档案失败";
            // Same softid gate. The list is not checked for null, so a null list throws at the
            // loop below.
            if (softid != -31)
            {
                resultModel.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resultModel;
            }


            StringBuilder strSql = null;
            string color_no = string.Empty;
            foreach (var item in bi_item_colorList)
            {
                // The codes are joined with a comma after each one, so ["01","02"] becomes
                // "01,02,". This string and the count go to pr_get_color_grp.
                color_no += item + ",";

            }
            Log.WriteDebug(typeof(BizGoodsUpload), "颜色：" + color_no + "， 数量：" + bi_item_colorList.Count);
            // The count is passed through a VarChar parameter. pr_get_color_grp returns an
            // existing group number, or a blank result when none is found.
            SqlParameter[] parameters = {
					new SqlParameter("@color_no", SqlDbType.VarChar),
					new SqlParameter("@cnt", SqlDbType.VarChar,13)             };
            parameters[0].Value = color_no;
            parameters[1].Value = bi_item_colorList.Count;
            DataSet ds = DbHelperSQL.RunProcedure("pr_get_color_grp", parameters, "table1");

            string colorGrp = string.Empty;
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                // Only the first cell of the first table is read; an empty table makes Rows[0]
                // throw, and there is no catch in this method.
                colorGrp = UtilityHandler.ToStringEx(dt.Rows[0][0]);

            }
            Log.WriteDebug(typeof(BizPosOrderInfo), "5 参数 colorGrp " + colorGrp);
            // A blank group number means no matching group was found, so a new number is made from
            // the current maximum in bi_t_color_grp.
            if (string.IsNullOrWhiteSpace(colorGrp))
            {
                strSql = new StringBuilder();
                strSql.Append("select max(grp_no) from  bi_t_color_grp");
                string temp_grp_no = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(strSql.ToString()));
                if (string.IsNullOrWhiteSpace(temp_grp_no))
                {
                    // An empty table counts as maximum 000, so the first group created is 001.
                    temp_grp_no = "000";
                }
                // The maximum is incremented as an integer and put back into the width of the old
                // value. For example, 007 gives 8, which is placed over the last digit as 008,
                // while 099 gives 100, which is three digits and used as is.
                string gprNo = UtilityHandler.ToStringEx(UtilityHandler.ToIntEx(temp_grp_no) + 1);
                if (gprNo.Length == 3)
                    colorGrp = gprNo;
                else
                    colorGrp = temp_grp_no.Remove(temp_grp_no.Length - gprNo.Length, gprNo.Length) + gprNo;
                Log.WriteDebug(typeof(BizHuiYuan), " 颜色组最大值 strSql 2：" + colorGrp);



                // One row per colour is queued under the same group number, with grp_name set to
                // the label plus the number and other3 set to x.
                foreach (var item in bi_item_colorList)
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into bi_t_color_grp(grp_no,color_no,grp_name,other1,other3)");
                    strSql.Append(" values (");
                    strSql.Append("@grp_no,@color_no,@grp_name,@other1,@other3)");
                    parameters = new SqlParameter[]{
					new SqlParameter("@grp_no", SqlDbType.VarChar,3),
					new SqlParameter("@color_no", SqlDbType.VarChar,6),
					new SqlParameter("@grp_name", SqlDbType.VarChar,60),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@other3", SqlDbType.VarChar,60)};
                    parameters[0].Value = colorGrp;
                    parameters[1].Value = item;
                    parameters[2].Value = "颜色组:" + colorGrp;
                    parameters[3].Value = "";
                    parameters[4].Value = "x";

                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                }


                // The new group number is returned in oResult only when the batch reports more
                // than zero rows.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
                {
                    resultModel.errMsg = "新增颜色组成功！";
                    resultModel.bResult = true;
                    resultModel.oResult = colorGrp;
                }
                else
                {
                    resultModel.errMsg = "新增颜色组失败！";
                }
            }
            else
            {
                // An existing group is returned as a success without inserting anything.
                resultModel.errMsg = "获取颜色组成功！";
                resultModel.bResult = true;
                resultModel.oResult = colorGrp;
            }

            return resultModel;
        }
        /// <summary>
        /// 上传文件  Zip压缩包 暂未支持文件夹上传
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UploadFile(UploadParam param)
        {
            Result res = new Result();

            // A null param is rejected together with a wrong softid.
            if (param == null || param.softid != -31)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            byte[] binary_data = new byte[0];

            // The payload gets the same %2B repair and base64 decoding as the picture uploads.
            // Invalid base64 throws here, and nothing catches it.
            string pic_base64 = param.file_base64.Replace("%2B", "+");
            binary_data = Convert.FromBase64String(pic_base64);

            string dst_path = "Temp//file//";

            string strCurDir = AppDomain.CurrentDomain.BaseDirectory;

            if (!Directory.Exists(strCurDir + dst_path))
            {
                Directory.CreateDirectory(strCurDir + dst_path);
            }

            // The file keeps the caller's name under Temp/file, and the folder and script-name
            // check below guards that name.
            string temp_save_path = strCurDir + dst_path + param.file_name;
            if (!IsPathInFolder(strCurDir + dst_path, temp_save_path) || Command.BLFile.IsServerScript(temp_save_path))
            {
                res.bResult = false;
                res.errMsg = "上传失败！";
                return res;
            }
            // A file with the same name is deleted first, so uploads with the same name replace
            // each other.
            if (File.Exists(temp_save_path))
            {
                FileHandler.FileDel(temp_save_path);
            }

            // The bytes are written by BLFile.InWriteFile, and its boolean result alone decides
            // the reply. No database row is written for these files.
            bool isSuc = BLFile.InWriteFile(binary_data, temp_save_path);

            if (isSuc)
            {
                res.errMsg = "上传成功！";
                res.bResult = true;
            }
            else
            {
                res.bResult = false;
                res.errMsg = "上传失败！";
            }
            return res;
        }

        /// <summary>
        /// 扫描条码操作
        /// </summary>
        /// <param name="barcode">商品编码</param>
        /// <param name="softid">企业id</param>
        /// <returns></returns>
        public override Result ExistItemInfo(string barcode, int softid)
        {
            Result resultModel = new Result();
            resultModel.bResult = false;

            // Failures inside the try, including the database calls, are logged and returned as
            // code 2002.
            try
            {
                if (softid != -31)
                {
                    resultModel.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return resultModel;
                }
                // The same escaped barcode fills both placeholders, so an item matches when its
                // row in view_item_subno has this value as item_barcode or as barcode.
                string sWhere = string.Format(" item_no in(select item_no from view_item_subno WHERE  item_barcode ='{0}'  or barcode = '{0}' ) ", SqlText(barcode));
                Log.WriteDebug(typeof(BizGoods), "查询商品是否存在：" + sWhere);
                // bResult only says whether a matching item exists. A missing item is a normal
                // reply with bResult false and code 7002, so callers must read sErrCode to tell it
                // from an error.
                resultModel.bResult = DbHelperSQL.GetCount("bi_t_item_info", sWhere) > 0;
                if (resultModel.bResult)
                {
                    string sql = "select top 1 item_no from bi_t_item_info where  " + sWhere;
                    Log.WriteDebug(typeof(BizGoods), "查询商品是否存在：" + sql);
                    // oResult holds the raw scalar from the top 1 query, with no conversion. The
                    // code 7003 marks that the item was found.
                    resultModel.oResult = DbHelperSQL.GetSingle(sql);
                    //返回存在
                    resultModel.sErrCode = UtilityHandler.ToStringEx(7003);
                }
                else
                {
                    //返回不存在
                    resultModel.sErrCode = UtilityHandler.ToStringEx(7002);

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizGoods), ex);
                resultModel.bResult = false;
                resultModel.sErrCode = UtilityHandler.ToStringEx(2002);
                resultModel.errMsg = "数据库操作错误";
            }

            return resultModel;
        }



        /// <summary>
        /// 获取自定义设置项
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetCustomSetup(UploadParam param)
        {
            throw new System.NotImplementedException("不存在此接口");
        }
        /// <summary>
        /// 删除辅助条码
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DelBiItemBarcode(DelItemBarParam param)
        {
            throw new System.NotImplementedException("不存在此接口");
        }
    }
}
