/*
 * Generates item sub-numbers and barcodes, saves and updates item master rows, fetches goods data
 * from a remote service, stores uploaded images and files, and checks whether a barcode already
 * belongs to an item. Sub-numbers and barcodes are built from settings read out of sys_t_system, a
 * prefix computed from those settings, and the get_freeno stored procedure, which supplies the
 * next free number. Every public method first rejects any softid other than -3 and returns the
 * same error text. SqlText escapes values that are spliced into SQL text, and IsInFolder checks an
 * uploaded name before anything is written under the Temp folders. Each method reports status and
 * payload through the bResult, errMsg, sErrCode, oResult and approveErr fields of a Result.
 */
namespace MILELOR.Mobile.BLL.BRATERA
{
    using MILELOR.DBUtility;
    using MILELOR.Mobile.BLL.Command;
    using MILELOR.Mobile.Model;
    using MILELOR.Utility;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;
    using System.Text;

    /// <summary>
    ///商品
    /// </summary>
    public class BizGoodsUpload : IGoodsUpload
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubling every apostrophe keeps the value inside a single-quoted SQL literal, so
            // "O'Neil" becomes "O''Neil". Null is returned unchanged, and string.Format then
            // writes it as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 判断文件名拼接后的路径是否仍在指定目录内
        /// </summary>
        private static bool IsInFolder(string folder, string fileName)
        {
            // A null or empty name is refused at once; otherwise folder + "" would resolve to the
            // folder itself.
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            // GetFullPath resolves relative segments such as ".." so that the comparison below
            // works on the real target location.
            string baseFull = System.IO.Path.GetFullPath(folder);
            // The trailing separator stops a sibling folder whose name merely starts the same way,
            // such as "pic2" next to "pic", from passing the prefix test.
            if (!baseFull.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += System.IO.Path.DirectorySeparatorChar;
            }
            // The name is appended with no separator because callers pass folders that already end
            // in "//". A name such as "../x.txt" resolves one level above the folder, does not
            // start with baseFull, and is rejected.
            string full = System.IO.Path.GetFullPath(folder + fileName);
            // The length test rejects a name that resolves to the folder itself, such as "."; the
            // comparison ignores case.
            return full.Length > baseFull.Length && full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        #region 获取货号
        /// <summary>
        /// 获取货号
        /// </summary>
        /// <param name="softid">企业ID</param>
        /// <param name="itemClsNo">类别</param>
        /// <param name="supNo">供应商</param>
        /// <returns></returns>
        public override Result GetItemSubNo(int softid, string itemClsNo, string supNo, string item_flag)
        {
            // The result starts out as a failure, so the early return below sends back "获取失败" plus
            // its own message with bResult false.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            string strItemSubNo = string.Empty;

            if (softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string is_first = string.Empty;
            // Five sequence digits is the default and stays in force for item_flag "1" and "2",
            // which get no prefix.
            int v_flow = 5;
            if (item_flag != "1" && item_flag != "2")
            {
                // Both values are escaped here because every lookup in the switch below splices
                // them into quoted SQL text.
                itemClsNo = SqlText(itemClsNo);
                supNo = SqlText(supNo);
                // The rule setting decides how the prefix is composed; the flow setting gives the
                // number of sequence digits that get_freeno must return.
                string rule = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(@"select sys_var_value from sys_t_system where sys_var_id='item_subno_rule' ")); //货号规则
                v_flow = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(@"select sys_var_value from sys_t_system where sys_var_id='item_subno_flow' ")); //流水位数
                string strCls = string.Empty;
                string strSupNo = string.Empty;
                string strCity = string.Empty;
                // Rule "1" uses the class's cls_data, "2" the supplier number, "4" supplier +
                // class + region, and "5" supplier + class. Rule "3", and any value not listed,
                // leaves is_first empty, so the sub-number is the bare sequence.
                switch (rule)
                {
                    case "1":
                        // Only class rows with item_flag '0' are read, and "00" stands in when the
                        // class has no cls_data.
                        strCls = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format(@"select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", itemClsNo)));
                        if (string.IsNullOrWhiteSpace(strCls))
                        {
                            strCls = "00";
                        }
                        is_first = strCls;
                        break;
                    case "2":
                        // The stored supplier number is trimmed before comparison so that padded
                        // values still match, but the untrimmed stored value is what goes into the
                        // prefix.
                        strSupNo = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format(@"SELECT supcust_no FROM bi_t_supcust_info WHERE LTrim(RTrim(supcust_no)) ='{0}'  AND supcust_flag = 'S' ", supNo)));
                        if (string.IsNullOrWhiteSpace(strSupNo))
                        {
                            strSupNo = "00";
                        }
                        is_first = strSupNo;
                        break;
                    case "3":
                        break;
                    case "4":
                        strCls = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format(@"select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", itemClsNo)));
                        if (string.IsNullOrWhiteSpace(strCls))
                        {
                            strCls = "00";
                        }
                        strSupNo = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format(@"SELECT supcust_no FROM bi_t_supcust_info WHERE LTrim(RTrim(supcust_no)) ='{0}'  AND supcust_flag = 'S' ", supNo)));
                        if (string.IsNullOrWhiteSpace(strSupNo))
                        {
                            strSupNo = "00";
                        }
                        // Region comes from the same supplier row and also falls back to "00".
                        strCity = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format(@"SELECT region_no FROM bi_t_supcust_info WHERE LTrim(RTrim(supcust_no)) ='{0}'  AND supcust_flag = 'S' ", supNo)));
                        if (string.IsNullOrWhiteSpace(strCity))
                        {
                            strCity = "00";
                        }
                        // Example: supplier "1001", cls_data "05" and region "21" give the prefix
                        // "10010521".
                        is_first = strSupNo + strCls + strCity;
                        break;
                    case "5":
                        strCls = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format(@"select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", itemClsNo)));
                        if (string.IsNullOrWhiteSpace(strCls))
                        {
                            strCls = "00";
                        }
                        strSupNo = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format(@"SELECT supcust_no FROM bi_t_supcust_info WHERE LTrim(RTrim(supcust_no)) ='{0}'  AND supcust_flag = 'S' ", supNo)));
                        if (string.IsNullOrWhiteSpace(strSupNo))
                        {
                            strSupNo = "00";
                        }
                        is_first = strSupNo + strCls;
                        break;
                }
                // Only outer whitespace is trimmed; padding between the concatenated parts stays
                // in the prefix.
                is_first = is_first.Trim();
            }
            else
            {
                is_first = "";
                v_flow = 5;
            }

            // get_freeno is called with type 100 for sub-numbers: @ai_len gives the digit count
            // and @as_parm the prefix, while @as_in_no is left empty.
            SqlParameter[] parameters = { 
                                           new SqlParameter("@ai_type",SqlDbType.Int),
                                           new SqlParameter("@ai_len",SqlDbType.Int),
                                           new SqlParameter("@as_in_no",SqlDbType.VarChar,20),
                                           new SqlParameter("@as_parm",SqlDbType.VarChar,20)
                                       };
            parameters[0].Value = 100;
            parameters[1].Value = v_flow;
            parameters[2].Value = "";
            parameters[3].Value = is_first;

            // The procedure's output is read as a DataSet named "table1", and only its first
            // column of the first row is used.
            DataSet ds = DbHelperSQL.RunProcedure("get_freeno", parameters, "table1");

            #region 测试日志
            Log.WriteDebug(typeof(BizGoodsUpload), "4 参数 is_first: " + is_first + ",flow: " + v_flow);
            #endregion

            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                // The cell is converted with ToStringEx, so the code treats a null cell as an
                // empty string.
                strItemSubNo = UtilityHandler.ToStringEx(dt.Rows[0][0]);
            }

            // The prefix is prepended only when the returned value has exactly v_flow characters.
            // With v_flow 5, "00012" and prefix "05" become "0500012"; a value of any other length
            // is returned without the prefix.
            if (strItemSubNo.Length == UtilityHandler.ToIntEx(v_flow))
            {
                strItemSubNo = is_first + strItemSubNo;
            }

            #region 测试日志
            Log.WriteDebug(typeof(BizGoodsUpload), "5 参数 sub_no " + strItemSubNo);
            #endregion

            // Success is reported even when the procedure returned no table, and in that case
            // oResult is an empty string.
            result.oResult = strItemSubNo;
            result.bResult = true;
            result.errMsg = "成功！";
            // The code 1000 marks success for callers reading sErrCode.
            result.sErrCode = UtilityHandler.ToStringEx(1000);
            return result;
        }
        #endregion

        /// <summary>
        /// 获取条码
        /// </summary>
        /// <param name="softid">企业ID</param>
        /// <param name="itemSubNo">商品货号</param>
        /// <returns></returns>
        public override Result GetItemBarcode(int softid, string itemSubNo, string item_flag)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            string strBarcode = string.Empty;
            try
            {
                if (softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // Flags "1" and "2" skip the procedure entirely. The barcode is a configured
                // prefix plus the sub-number, padded with zeros to 13 characters; for example,
                // prefix "22" and sub-number "12345" give "2212345000000".
                if (item_flag == "1" || item_flag == "2")
                {
                    // Flag "1" takes the pos_fresh_prefix setting and flag "2" takes
                    // pos_num_frefix.
                    string strEvalPrefix = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(@"select sys_var_value from sys_t_system where sys_var_id='pos_fresh_prefix' "));
                    string strPosPrefix = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(@"select sys_var_value from sys_t_system where sys_var_id='pos_num_frefix' "));
                    strBarcode = item_flag == "1" ? strEvalPrefix + itemSubNo : strPosPrefix + itemSubNo;
                    // PadRight never truncates, so a prefix plus sub-number longer than 13
                    // characters is returned as it is.
                    strBarcode = strBarcode.PadRight(13, '0');
                }
                else
                {
                    // One is subtracted from the configured barcode length, so a setting of 13
                    // becomes 12 and a setting of 8 becomes 7.
                    int item_ean = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(@"select sys_var_value from sys_t_system where sys_var_id='item_ean' ")) - 1; //条码长度
                    string auto_barcode = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(@"select sys_var_value from sys_t_system where sys_var_id='auto_barcode' ")); //自动条码
                    string check_barcode = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(@"select sys_var_value from sys_t_system where sys_var_id='check_barcode' ")); //条码校验
                    string barcode_subno_sta = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(@"select sys_var_value from sys_t_system where sys_var_id='barcode_from_subno' ")); //生成条码格式, 0|前缀+自动，1|批发货号+11位自动
                    string barcode_fore = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(@"select sys_var_value from sys_t_system where sys_var_id='barcode_fore' ")); //条形码前缀
                    // Any other outcome, including an unreadable setting, falls back to 7.
                    if (item_ean != 12 && item_ean != 7) //12,7位走的是原来的逻辑
                    {
                        item_ean = 7;
                    }
                    string is_first = string.Empty;
                    string strSubNo = string.Empty; //货号
                    // Thirteen zeros are appended to every seed, so each Substring(0, item_ean)
                    // below, with item_ean at most 12, always has enough characters.
                    string zero = "0000000000000";
                    bool have_subno = false;

                    // When barcode_from_subno is "1" and the trimmed sub-number is all digits, the
                    // barcode is seeded from barcode_fore plus the sub-number, and the increment
                    // step below is skipped.
                    if (barcode_subno_sta == "1")
                    {
                        strSubNo = itemSubNo.Trim();
                        if (UtilityHandler.IsNumberString(strSubNo))//是数字
                        {
                            // A numeric sub-number longer than 6 digits switches to the
                            // 12-character length. For example, fore "2" and sub-number "1234567"
                            // give the seed "212345670000".
                            if (strSubNo.Length > 6) item_ean = 12;
                            strSubNo = barcode_fore + strSubNo + zero;
                            have_subno = true;
                        }
                        else
                            strSubNo = barcode_fore + zero;
                    }
                    else
                    {
                        strSubNo = barcode_fore + zero;
                    }
                    Log.WriteDebug(typeof(BizGoodsUpload), "subNo:" + strSubNo);
                    // The seed is cut to item_ean characters and then used as the starting value
                    // that get_freeno works from.
                    is_first = strSubNo.Substring(0, item_ean);
                    Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次:" + is_first);
                    if (!have_subno)
                    {
                        // This branch is taken when the first character equals the whole of
                        // barcode_fore, that is, for a one-character prefix. The seed is
                        // incremented as a number and re-cut: with fore "2" and item_ean 7,
                        // "2000000" becomes "2000001".
                        if (is_first.Substring(0, 1) == barcode_fore)
                        {
                            //以0开始，跳过0
                            is_first = (UtilityHandler.ToStringEx(UtilityHandler.ToInt64Ex(is_first) + 1) + zero).Substring(0, item_ean);
                            Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次前缀:" + is_first);
                        }
                        else
                        {
                            //不以0开始，自动补足
                            string tmpZero = zero + UtilityHandler.ToStringEx(UtilityHandler.ToInt64Ex(is_first) + 1);
                            // Otherwise the seed plus one is left-padded with zeros, and its last
                            // item_ean - 1 digits are put after barcode_fore. The result is
                            // therefore the prefix length plus item_ean - 1 characters long.
                            is_first = barcode_fore + tmpZero.Substring(tmpZero.Length - (item_ean - 1), item_ean - 1);
                            Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次非前缀:" + is_first);
                        }
                    }
                    // get_freeno is called with type 101 for barcodes: it gets the length and the
                    // seed in @as_in_no, and @as_parm is empty, which is the reverse of the
                    // sub-number call.
                    SqlParameter[] parameters = { 
                                           new SqlParameter("@ai_type",SqlDbType.Int),
                                           new SqlParameter("@ai_len",SqlDbType.Int),
                                           new SqlParameter("@as_in_no",SqlDbType.VarChar,20),
                                           new SqlParameter("@as_parm",SqlDbType.VarChar,20)
                                       };
                    parameters[0].Value = 101;
                    parameters[1].Value = item_ean;
                    parameters[2].Value = is_first;
                    parameters[3].Value = "";

                    DataSet ds = DbHelperSQL.RunProcedure("get_freeno", parameters, "table1");

                    #region 测试日志
                    Log.WriteDebug(typeof(BizGoodsUpload), "4 参数 is_first: " + is_first + ",item_ean: " + item_ean);
                    #endregion

                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        Log.WriteDebug(typeof(BizGoodsUpload), "4.5 参数 dt.Rows[0][0]: " + dt.Rows[0][0]);
                        // The barcode is the first cell of the first table; if no table comes
                        // back, an empty string is returned with success.
                        strBarcode = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                    }

                    #region 测试日志
                    Log.WriteDebug(typeof(BizGoodsUpload), "5 参数 item_no " + strBarcode);
                    #endregion

                }
                // Both branches reach this point, so flag "1" and "2" barcodes are returned
                // without any procedure call.
                result.oResult = strBarcode;
                result.bResult = true;
                result.errMsg = "成功！";
                result.sErrCode = UtilityHandler.ToStringEx(1000);

            }
            catch (Exception ex)
            {
                // Any exception, including a failed settings lookup or a procedure error, is
                // logged and returned as code 2002 with bResult still false.
                Log.WriteLog(typeof(BizGoodsUpload), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx(2002);
            }

            return result;
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result NewBiItemInfo(bi_t_item_info param)
        {
            Result result = new Result();
            System.Collections.Generic.List<CommandInfo> execCmdList = new System.Collections.Generic.List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "新增档案失败";

            // The rejection happens before any database work, so nothing is inserted.
            if (param.softid != -3 || param.softid == null)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // 处理默认值
            param.display_flag = string.IsNullOrEmpty(param.display_flag) ? "2" : param.display_flag;//上下架标志默认下架
            // The item number always comes from pr_autoitem and overwrites any item_no the caller
            // sent.
            string item_no = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("execute pr_autoitem")); // 自动获取
            if (string.IsNullOrWhiteSpace(item_no))
            {
                result.errMsg = "商品编号为空 不能直接新增或修改!";
                return result;
            }
            else
            {
                param.item_no = item_no;
            }

            // approveErr "1" means the new item number already has a row for this unit in
            // bi_t_item_unit, or an item row, and approveErr "2" means the sub-number is taken by
            // an item whose number does not start with "PK". In each case bResult stays false.
            if (DbHelperSQL.GetCount("bi_t_item_unit", string.Format(" item_no='{0}' and unit ='{1}'", SqlText(param.item_no), SqlText(param.unit_no))) > 0)
            {
                result.approveErr = "1";
                return result;
            }

            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_no='{0}'", SqlText(param.item_no))) > 0)
            {
                result.approveErr = "1";
                return result;
            }

            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_subno='{0}' and Left(item_no,2) <> 'PK'", SqlText(param.item_subno))) > 0)
            {
                result.approveErr = "2";
                return result;
            }
            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_subno='{0}' and Left(item_no,2) <> 'PK'", SqlText(param.item_subno))) > 0)
            {
                result.approveErr = "2";
                return result;
            }

            #region 保存

            // Several columns get fixed values rather than parameters: item_num1-3, base_price2-5
            // and vip_price2-3 are 0, sn_flag, display_col, preferred and infrom_flag are '0',
            // cost_type is 'A', both dates use getdate(), and modify_man repeats @create_man.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO bi_t_item_info(");
            strSql.Append("item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,product_area,price,");
            strSql.Append("base_price,sale_price,display_flag,item_other1,sup_no,have_stock,allow_discount,change_price,item_flag,vip_price,");
            strSql.Append("item_num1,item_num2,item_num3,integral_rate,barcode,base_price2,base_price3,base_price4,base_price5,vip_price2,vip_price3,");
            strSql.Append("valid_day,abc,sn_flag,sale_no,ly_kl,cost_type,create_date,create_man,modify_date,modify_man,item_in_tax,item_out_tax,");
            strSql.Append("fb_quit_branch,display_col,weight,isfreedelivery,preferred,infrom_flag,item_flag_jf,ps_dominate,ps_dominate_qty,");
            strSql.Append("combine_sta,data_lock,tip_day1,tip_day2,bottom_sale_price,item_useday,bottom_order_qty,item_rate,counter_code,item_other2,item_other3");
            strSql.Append(")VALUES(");
            strSql.Append("@item_no,@item_subno,@item_name,@item_subname,@item_clsno,@item_brand,@item_brandname,@unit_no,@item_size,@product_area,@price,");
            strSql.Append("@base_price,@sale_price,@display_flag,@item_other1,@sup_no,@have_stock,@allow_discount,@change_price,@item_flag,@vip_price,");
            strSql.Append("0,0,0,@integral_rate,@barcode,0,0,0,0,0,0,");
            strSql.Append("@valid_day,@abc,'0',@sale_no,@ly_kl,'A',getdate(),@create_man,getdate(),@create_man,@item_in_tax,@item_out_tax,");
            strSql.Append("@fb_quit_branch,'0',@weight,@isfreedelivery,'0','0',@item_flag_jf,@ps_dominate,@ps_dominate_qty,");
            strSql.Append("@combine_sta,@data_lock,@tip_day1,@tip_day2,@bottom_sale_price,@item_useday,@bottom_order_qty,@item_rate,@counter_code,@item_other2,@item_other3);");
            // Values are assigned by array position below, so adding or reordering a parameter
            // here means shifting every index that follows.
            SqlParameter[] parameters ={
					        new SqlParameter("@item_no", SqlDbType.VarChar,13),
                        new SqlParameter("@item_subno", SqlDbType.VarChar,25),
                        new SqlParameter("@item_name", SqlDbType.VarChar,1024),
					        new SqlParameter("@item_subname", SqlDbType.VarChar,1024),
					        new SqlParameter("@item_clsno", SqlDbType.VarChar,12),
					        new SqlParameter("@item_brand", SqlDbType.VarChar,12),
					        new SqlParameter("@item_brandname", SqlDbType.VarChar,6),
					        new SqlParameter("@unit_no", SqlDbType.VarChar,10),
					        new SqlParameter("@item_size", SqlDbType.VarChar,1024),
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
					        new SqlParameter("@barcode", SqlDbType.VarChar,512),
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
					        new SqlParameter("@item_flag_jf", SqlDbType.VarChar,1),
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
					        new SqlParameter("@counter_code", SqlDbType.VarChar,10),
                            new SqlParameter("@item_other2", SqlDbType.VarChar,60),
                            new SqlParameter("@item_other3", SqlDbType.VarChar,60)};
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
            parameters[31].Value = param.fb_quit_branch;
            parameters[32].Value = param.integral_type;
            parameters[33].Value = param.weight;
            parameters[34].Value = param.isfreedelivery;
            parameters[35].Value = param.item_flag_jf;
            parameters[36].Value = param.ps_dominate;
            parameters[37].Value = param.ps_dominate_qty;
            parameters[38].Value = param.combine_sta;
            parameters[39].Value = param.data_lock;
            parameters[40].Value = param.tip_day1;
            parameters[41].Value = param.tip_day2;
            parameters[42].Value = param.bottom_sale_price;
            parameters[43].Value = param.item_useday;
            parameters[44].Value = param.bottom_order_qty;
            parameters[45].Value = param.item_rate;
            parameters[46].Value = param.counter_code;
            parameters[47].Value = param.item_other2;
            parameters[48].Value = param.item_other3;
            // The insert is only queued here; it runs together with the log insert in the single
            // ExecuteSqlTran call further down.
            execCmdList.Add(new CommandInfo(strSql.ToString(), parameters));
            #endregion

            #region 保存操作日志
            string strhostName = string.Empty;
            // A failure to read the host name is logged and leaves computer_name empty instead of
            // aborting the save.
            try { strhostName = System.Net.Dns.GetHostName(); }
            catch (Exception ex) { strhostName = ""; Log.WriteLog(typeof(BizGoodsUpload), ex); }

            strSql = new StringBuilder();
            // The operator log row records the module name as fixed text and takes its description
            // from the item object.
            strSql.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,module_name,[description],memo) ");
            strSql.Append("values(getdate(),@oper_id,@computer_name,'商品档案',@description,@memo) ");
            parameters = new SqlParameter[5];
            parameters[0] = new SqlParameter("@oper_id", SqlDbType.VarChar, 4);
            parameters[1] = new SqlParameter("@computer_name", SqlDbType.VarChar, 20);
            parameters[2] = new SqlParameter("@description", SqlDbType.Text);
            parameters[3] = new SqlParameter("@memo", SqlDbType.VarChar, 60);
            parameters[4] = new SqlParameter("@branch_no", SqlDbType.VarChar, 6);

            parameters[0].Value = param.oper_id;
            parameters[1].Value = strhostName;
            // The description text is whatever DbHelperSQL.InsertToDB produces from the item and
            // the table name.
            parameters[2].Value = DbHelperSQL.InsertToDB<bi_t_item_info>(param, "bi_t_item_info");
            parameters[3].Value = "新增";

            execCmdList.Add(new CommandInfo(strSql.ToString(), parameters));

            Log.WriteDebug(typeof(BizGoodsUpload), "[sys_t_operator_log表]新增 param参数param.item_no： " + param.item_no);

            #endregion

            // Both commands go to the helper as one list, and a return value above zero is treated
            // as success.
            int iret = DbHelperSQL.ExecuteSqlTran(execCmdList);

            if (iret > 0)
            {

                result.bResult = true;
                // On success approveErr carries the new item number, so callers must read
                // approveErr together with bResult: it holds "1" or "2" on a conflict.
                result.approveErr = param.item_no;
                result.errMsg = "新增成功";
            }
            else
            {
                result.errMsg = "新增失败";
            }
            return result;


        }


        /// <summary>
        /// The row is matched on item_no, item_subno and barcode together, so those three values
        /// cannot be changed here. A mismatch in any of them leaves nothing to update, and the
        /// method reports "修改失败".
        /// </summary>
        public override Result UpdateBiItemInfo(bi_t_item_info param)
        {
            Result result = new Result();
            System.Collections.Generic.List<CommandInfo> execCmdList = new System.Collections.Generic.List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "修改档案失败";

            if (param.softid != -3 || param.softid == null)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // update_time and modify_date use the server clock; item_clsno, sup_no and the price
            // tiers beyond vip_price are not touched by this statement.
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
            strSql.Append("item_subname=@item_subname,fb_quit_branch=@fb_quit_branch ");
            strSql.Append(" where item_no=@item_no  and item_subno=@item_subno and barcode=@barcode ");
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
					        new SqlParameter("@counter_code", SqlDbType.VarChar,10),
					        new SqlParameter("@valid_day", SqlDbType.Decimal,9),
					        new SqlParameter("@sale_no", SqlDbType.VarChar,1),
					        new SqlParameter("@ly_kl", SqlDbType.Decimal,5),
					        new SqlParameter("@modify_man", SqlDbType.VarChar,4),
					        new SqlParameter("@integral_type", SqlDbType.VarChar,1),
					        new SqlParameter("@weight", SqlDbType.Decimal,9),
                            new SqlParameter("@item_name", SqlDbType.VarChar,150),
                            new SqlParameter("@item_subname", SqlDbType.VarChar,1024),
                            new SqlParameter("@fb_quit_branch", SqlDbType.VarChar,1),
					        new SqlParameter("@item_no", SqlDbType.VarChar,13),
					        new SqlParameter("@item_subno", SqlDbType.VarChar,25),
					        new SqlParameter("@barcode", SqlDbType.VarChar,25)};
            // Assignments follow the array order above, with the three key columns in the last
            // three slots.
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
            parameters[21].Value = param.item_no;
            parameters[22].Value = param.item_subno;
            parameters[23].Value = param.barcode;
            // A single command still goes through the transaction helper, whose return value above
            // zero decides success.
            execCmdList.Add(new CommandInfo(strSql.ToString(), parameters));
            Log.WriteDebug(typeof(BizGoodsUpload), "[bi_t_item_info表]修改 参数：item_no " + param.item_no);
            int iret = DbHelperSQL.ExecuteSqlTran(execCmdList);

            if (iret > 0)
            {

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
        /// 调用云端获取商品(没有存储到本地的情况下读取)
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="itemBarcode">商品条码</param>
        /// <returns></returns>
        public override Result SelectGoodInfo(int softid, string itemBarcode, string cityNo)
        {
            Result result = new Result();
            // Only errMsg is set on rejection, so bResult keeps its default value.
            if (softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            string strUrl = "http://goods.example/netgoods/GoodsCitySrv.ashx";


            // The encrypted code is passed to Post.UpDataGoods together with the barcode and the
            // city number.
            string secCode = DEncrypt.Encrypt("YOUR_SECURITY_CODE");//生成安全码
            // This JSON string is only written to the debug log, with the security code masked;
            // the request itself is built inside Post.UpDataGoods.
            string Jsonstr = "{\"securityCode\":\"***\",\"barcode\":\"" + itemBarcode + "\"}";
            Log.WriteDebug(typeof(BizGoodsUpload), "获取云端字典库信息GoodsCitySrv:" + Jsonstr);
            string re = Post.UpDataGoods(strUrl, itemBarcode, secCode, cityNo);
            Log.WriteDebug(typeof(BizGoodsUpload), "获取云端字典库信息:" + re);
            // The remote reply is deserialized into a Result and returned in place of the local
            // object, so its status and message come entirely from the service.
            Result myInfo = JsonHelp.ToObject<Result>(re);
            result = myInfo;
            return result;
        }

        /// <summary>
        /// 商品图片上传
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UploadPic(upImageParam param)
        {
            Result result = new Result();
            // A null parameter object is caught here before itemList is read.
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            System.Collections.Generic.List<CommandInfo> execCmdList = new System.Collections.Generic.List<CommandInfo>();
            byte[] buffer = new byte[] { };
            #region 图片处理,存储到路径Temp
            // For each image the code builds an existence query, decodes the picture, and writes
            // the file. It then either updates sys_t_image at once or queues an insert.
            foreach (sys_t_imageResult image in param.itemList)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from sys_t_image");
                // An empty model_id is treated as "I" in every query and in the insert.
                if (string.IsNullOrWhiteSpace(image.model_id))
                    strSql.AppendFormat(" where flow_id={0} and model_id='I' and image_id='{1}' ", image.flow_id, SqlText(image.image_id));
                else
                    strSql.AppendFormat(" where flow_id={0} and model_id='{1}' and image_id='{2}' ", image.flow_id, SqlText(image.model_id), SqlText(image.image_id));
                Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql:" + strSql.ToString());
                Log.WriteDebug(typeof(BizGoodsUpload), "上传图片信息:" + image.pic_name);
                string Md5 = string.Empty;
                // "%2B" is turned back into "+" before decoding, to restore plus signs that arrive
                // URL-encoded. Input that is still not valid base64 makes FromBase64String throw
                // out of the method.
                string strResult = image.picture.Replace("%2B", "+");

                buffer = Convert.FromBase64String(strResult);
                #region DefPath
                string DefPath = string.Empty;
                // Model "A" goes to the vip folder and "S" to orderPic; "I", an empty value and
                // anything else go to pic.
                switch (image.model_id)
                {
                    case "I":
                        DefPath = "Temp//pic//";
                        break;
                    case "A":
                        DefPath = "Temp//vip//";//存储到路径
                        break;
                    case "S":
                        DefPath = "Temp//orderPic//";//存储到路径
                        break;
                    default:
                        DefPath = "Temp//pic//";//存储到路径
                        break;
                }
                #endregion

                string path = AppDomain.CurrentDomain.BaseDirectory;

                // The first bad name ends the whole call. Files written and updates already run
                // for earlier images stay in place, and queued inserts are discarded.
                if (!IsInFolder(path + DefPath, image.pic_name) || Command.BLFile.IsServerScript(image.pic_name))
                {
                    result.bResult = false;
                    result.errMsg = "上传失败！";
                    return result;
                }

                if (!Directory.Exists(path + DefPath))
                {
                    Directory.CreateDirectory(path + DefPath);
                }
                string Path = path + DefPath + image.pic_name;
                // Any existing file of the same name is deleted and then rewritten with the new
                // bytes.
                if (File.Exists(Path))
                {
                    FileHandler.FileDel(Path);
                }
                // The decoded bytes are copied through a MemoryStream into the file, and both
                // streams are closed before the MD5 is read.
                MemoryStream ms = new MemoryStream(buffer);
                System.IO.FileStream file = new System.IO.FileStream(Path, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                ms.WriteTo(file);
                ms.Close();
                file.Close();
                // The count query built at the top of the loop is run here, after the file is on
                // disk, and only then is strSql replaced.
                if (DbHelperSQL.Exists(strSql.ToString()))
                {
                    //修改
                    strSql = new StringBuilder();
                    Md5 = FileHandler.GetFileMD5(Path);
                    // The stored path is escaped and spliced into the text, while the MD5 goes in
                    // as a parameter. This update runs immediately, outside the later transaction.
                    strSql.AppendFormat("update sys_t_image set other='{0}', pic_md5=@pic_md5, update_time=getdate()  ", SqlText(Path));
                    if (string.IsNullOrWhiteSpace(image.model_id))
                        strSql.AppendFormat(" where flow_id={0} and model_id='I' and image_id='{1}' ", image.flow_id, SqlText(image.image_id));
                    else
                        strSql.AppendFormat(" where flow_id={0} and model_id='{1}' and image_id='{2}' ", image.flow_id, SqlText(image.model_id), SqlText(image.image_id));
                    Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql2:" + strSql.ToString());
                    DbHelperSQL.ExecuteSql(UtilityHandler.ToStringEx(strSql), new SqlParameter("@pic_md5", Md5));
                }
                else
                {
                    //新增
                    Md5 = FileHandler.GetFileMD5(Path);
                    // New rows are only queued; they are inserted together after the loop.
                    strSql = new StringBuilder();
                    strSql.Append("insert into sys_t_image(");
                    strSql.Append("model_id,image_id,other,flow_id,update_time,pic_md5)");
                    strSql.Append(" values (");
                    strSql.Append("@model_id,@image_id,@other,@flow_id,getdate(),@pic_md5)");
                    SqlParameter[] parameters ={
					        new SqlParameter("@model_id", SqlDbType.VarChar,2),
                            new SqlParameter("@image_id", SqlDbType.VarChar,50),
					        new SqlParameter("@other", SqlDbType.VarChar,255),
                            new SqlParameter("@flow_id", SqlDbType.Decimal,9),
                            new SqlParameter("@pic_md5",SqlDbType.VarChar,200)};

                    if (string.IsNullOrWhiteSpace(image.model_id)) parameters[0].Value = "I";
                    else parameters[0].Value = image.model_id;
                    parameters[1].Value = image.image_id;
                    parameters[2].Value = Path;
                    parameters[3].Value = image.flow_id;
                    parameters[4].Value = Md5;

                    execCmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql2:" + strSql.ToString());

                }
            }
            #endregion
            // Only inserts reach the transaction. If every image already had a row, the list is
            // empty and the call reports success with "已存在商品图片！".
            if (execCmdList.Count > 0)
            {
                // The helper's return value is converted with ToIntEx, and only a value above zero
                // counts as success.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(execCmdList)) > 0)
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
                result.errMsg = "已存在商品图片！";
                return result;
            }
        }

        /// <summary>
        /// 客户交易单图片同步
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UploadOrderPic(upImageParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            System.Collections.Generic.List<CommandInfo> execCmdList = new System.Collections.Generic.List<CommandInfo>();
            byte[] buffer = new byte[] { };
            #region 图片处理,存储到路径Temp
            // The flow matches UploadPic, except that model_id is always "S" and the folder is
            // always Temp//orderPic//.
            foreach (sys_t_imageResult image in param.itemList)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from sys_t_image");
                strSql.AppendFormat(" where flow_id={0} and model_id='S' and image_id='{1}' ", image.flow_id, SqlText(image.image_id));
                Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传strSql:" + strSql.ToString());
                Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传:" + image.pic_name);
                string Md5 = string.Empty;
                // Plus signs are restored before decoding; invalid base64 throws out of the
                // method.
                string strResult = image.picture.Replace("%2B", "+");

                buffer = Convert.FromBase64String(strResult);

                string DefPath = "Temp//orderPic//";

                string path = AppDomain.CurrentDomain.BaseDirectory;

                // A rejected name stops the loop, and images handled before it stay written.
                if (!IsInFolder(path + DefPath, image.pic_name) || Command.BLFile.IsServerScript(image.pic_name))
                {
                    result.bResult = false;
                    result.errMsg = "上传失败！";
                    return result;
                }

                if (!Directory.Exists(path + DefPath))
                {
                    Directory.CreateDirectory(path + DefPath);
                }
                string Path = path + DefPath + image.pic_name;
                if (File.Exists(Path))
                {
                    FileHandler.FileDel(Path);
                }
                MemoryStream ms = new MemoryStream(buffer);
                System.IO.FileStream file = new System.IO.FileStream(Path, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                ms.WriteTo(file);
                ms.Close();
                file.Close();
                if (DbHelperSQL.Exists(strSql.ToString()))
                {
                    //修改
                    strSql = new StringBuilder();
                    // An existing row has its stored path changed right away, outside the
                    // transaction; pic_md5 and update_time are left as they were.
                    strSql.AppendFormat("update sys_t_image set other='{0}'  ", SqlText(Path));
                    strSql.AppendFormat(" where flow_id={0}  and model_id='S' and image_id='{1}' ", image.flow_id, SqlText(image.image_id));
                    Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传strSql2:" + strSql.ToString());
                    DbHelperSQL.ExecuteSql(UtilityHandler.ToStringEx(strSql));
                }
                else
                {
                    //新增
                    Md5 = FileHandler.GetFileMD5(Path);
                    strSql = new StringBuilder();
                    strSql.Append("insert into sys_t_image(");
                    strSql.Append("model_id,image_id,other,flow_id,update_time,pic_md5)");
                    strSql.Append(" values (");
                    strSql.Append("@model_id,@image_id,@other,@flow_id,getdate(),@pic_md5)");
                    SqlParameter[] parameters ={
					        new SqlParameter("@model_id", SqlDbType.VarChar,2),
                            new SqlParameter("@image_id", SqlDbType.VarChar,50),
					        new SqlParameter("@other", SqlDbType.VarChar,255),
                            new SqlParameter("@flow_id", SqlDbType.Decimal,9),
                            new SqlParameter("@pic_md5",SqlDbType.VarChar,200)};
                    parameters[0].Value = "S";
                    parameters[1].Value = image.image_id;
                    parameters[2].Value = Path;
                    parameters[3].Value = image.flow_id;
                    parameters[4].Value = Md5;

                    execCmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传strSql2:" + strSql.ToString());

                }
            }
            #endregion


            // As in UploadPic, an empty insert list means every image already had a row, and the
            // call reports success.
            if (execCmdList.Count > 0)
            {
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(execCmdList)) > 0)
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
                result.errMsg = "已存在单据图片！";
                result.bResult = true;
                return result;
            }
        }

        /// <summary>
        /// 文件上传,如云视通备份P2P.ini文件
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UploadFile(UploadParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            byte[] buffer = new byte[] { };

            // The same "%2B" repair is applied; invalid base64 throws out of the method.
            string strResult = param.file_base64.Replace("%2B", "+");

            buffer = Convert.FromBase64String(strResult);

            string DefPath = "Temp//file//";

            string path = AppDomain.CurrentDomain.BaseDirectory;

            // The name must resolve inside Temp//file// and must not be rejected by
            // BLFile.IsServerScript.
            if (!IsInFolder(path + DefPath, param.file_name) || Command.BLFile.IsServerScript(param.file_name))
            {
                result.bResult = false;
                result.errMsg = "上传失败！";
                return result;
            }

            if (!Directory.Exists(path + DefPath))
            {
                Directory.CreateDirectory(path + DefPath);
            }
            string Path = path + DefPath + param.file_name;
            if (File.Exists(Path))
            {
                FileHandler.FileDel(Path);
            }
            // The file is written by BLFile.InWriteFile, and its boolean result alone decides the
            // outcome; no database row is recorded.
            bool flag = BLFile.InWriteFile(buffer, Path);
            if (flag)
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
            Result result = new Result();
            result.bResult = false;
            try
            {
                // Inside the try, so a rejection still goes through the normal return with bResult
                // false.
                if (softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // The escaped barcode is used twice through {0}, matching items whose item_barcode
                // or barcode in view_item_subno equals it.
                string strWhere = string.Format(" item_no in(select item_no from view_item_subno WHERE  item_barcode ='{0}'  or barcode = '{0}' ) ", SqlText(barcode));
                Log.WriteDebug(typeof(BizGoods), "查询商品是否存在：" + strWhere);
                // The count only decides found or not found; the item number is fetched by a
                // second query.
                result.bResult = DbHelperSQL.GetCount("bi_t_item_info", strWhere) > 0 ? true : false;
                if (result.bResult)
                {
                    // TOP 1 without ORDER BY returns one matching item_no when several share the
                    // barcode, and SQL Server does not promise which one.
                    string sql = @"select top 1 item_no from bi_t_item_info where  " + strWhere;  //多条取首条记录
                    Log.WriteDebug(typeof(BizGoods), "查询商品是否存在：" + sql);
                    result.oResult = DbHelperSQL.GetSingle(sql);
                    // 7003 means a matching item exists, with its number in oResult; 7002 means
                    // none was found.
                    result.sErrCode = UtilityHandler.ToStringEx(7003);//已存在相同的商品
                }
                else
                {
                    result.sErrCode = UtilityHandler.ToStringEx(7002);//不存在该商品
                }
            }
            catch (Exception ex)
            {
                // A database error is logged and returned as code 2002 with bResult false.
                Log.WriteLog(typeof(BizGoods), ex);
                result.bResult = false;
                result.sErrCode = UtilityHandler.ToStringEx(2002);
                result.errMsg = "数据库操作错误";
            }

            return result;
        }
    }
}
