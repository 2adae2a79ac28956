/*
 * Manages goods master data in a SQL Server database through DbHelperSQL. It generates item
 * sub-numbers and barcodes with the get_freeno procedure, inserts and updates rows in
 * bi_t_item_info, and saves uploaded pictures and files under the application's Temp folder. It
 * also asks a remote goods service about a barcode and checks whether a barcode already belongs to
 * an item. Each working method first rejects any softid other than -32 and reports its outcome in
 * a Result. Numbering rules and prefixes are read from sys_t_system on every call, so calls share
 * no in-memory state; only the database and the files on disk carry over between them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data.SqlClient;
using System.Data;

namespace MILELOR.Mobile.BLL.V6YY
{
    /// <summary>
    /// 通用商品档案上传管理类
    /// </summary>
    public class BizGoodsUpload : IGoodsUpload
    {
        /// <summary>
        /// Doubles every single quote so the value can be placed inside a quoted SQL literal built
        /// with string.Format, as in item_clsno ='{0}'. A null input returns null, which
        /// String.Format renders as an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Tells whether filePath, once resolved, lies strictly inside folder. Every upload method
        /// calls it before writing, so a pic_name or file_name whose ".." segments or rooted form
        /// resolve elsewhere is refused.
        /// </summary>
        private static bool IsFileInFolder(string folder, string filePath)
        {
            // Resolving both paths with GetFullPath collapses the doubled separators in the
            // "Temp//pic//" style constants and any relative segments, so the prefix test below
            // compares canonical forms.
            string baseFull = System.IO.Path.GetFullPath(folder);
            // Adding the trailing separator stops a sibling folder with a longer name from passing
            // the prefix test: "...\Temp\pic2\a.jpg" must not count as inside "...\Temp\pic".
            if (!baseFull.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += System.IO.Path.DirectorySeparatorChar;
            }
            string full = System.IO.Path.GetFullPath(filePath);
            // The path must be strictly longer than the folder, so an empty or blank file name,
            // which resolves to the folder itself, returns false. The comparison ignores case, as
            // Windows paths do.
            return full.Length > baseFull.Length
                && full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        #region 获取商品货号

        /// <summary>
        /// Builds a new item sub-number. An optional prefix comes from the sys_t_system rule
        /// item_subno_rule, and get_freeno supplies a serial of the length set by item_subno_flow.
        /// Once softid passes, the Result reports success even if the procedure returns no table
        /// and the sub-number is empty.
        /// </summary>
        public override Result GetItemSubNo(int softid, string itemClsNo, string supNo, string item_flag)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            string itemSubno = string.Empty; //商品货号
            // Every public method in this class applies this gate: only softid -32 continues, and
            // any other value returns at once with bResult false.
            if (softid != -32)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            #region 获取商品自动货号

            // isFirstPar holds the prefix that is passed to get_freeno and later prepended to the
            // serial. flow is the serial length; it starts at 5 and is replaced from settings only
            // in the automatic-numbering branch.
            string isFirstPar = string.Empty;
            int flow=5;
            // item_flag "1" and "2" skip the prefix rules entirely. In that case the prefix is
            // empty and the length is fixed at 5, the same pair set in the else branch below.
            if (item_flag != "1" && item_flag != "2") //生成自动货号 开启
            {
                // The rule is compared as a string, so only the exact values "1" to "5" select a
                // prefix. Anything else, including a missing setting, takes the default branch and
                // leaves the prefix empty.
                string item_subno_rule = (UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_subno_rule' ")));
                flow = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_subno_flow' "));
                string clsNoStr = string.Empty;
                string supNoStr = string.Empty;
                string regionNoStr = string.Empty;
                switch (item_subno_rule)
                {
                    // Rule 1 uses the cls_data of the item's class, restricted to item_flag '0'
                    // classes. When no value is found, "00" is used so the prefix is never blank.
                    case "1":
                        //商品分类前缀
                        clsNoStr = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(String.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlText(itemClsNo))));
                        // Whitespace-only values count as missing here too, so a class with blank
                        // cls_data also gets "00".
                        if (string.IsNullOrWhiteSpace(clsNoStr))
                        {
                            clsNoStr = "00";
                        }
                        isFirstPar = clsNoStr; 
                        break;
                    // Rule 2 uses the supplier's own number as the prefix. The number is matched
                    // after trimming the stored value and restricted to supcust_flag 'S'; an
                    // unknown supplier falls back to "00".
                    case "2":
                        //供应商前缀
                        supNoStr = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(String.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE LTrim(RTrim(supcust_no)) ='{0}'  AND supcust_flag = 'S' ", SqlText(supNo))));
                        if (string.IsNullOrWhiteSpace(supNoStr))
                        {
                            supNoStr = "00";
                        }
                        isFirstPar = supNoStr;
                        break;
                    // Rule 3 adds no prefix, so the sub-number is just the serial from get_freeno.
                    case "3":
                        break;
                    // Rule 4 joins three parts in this order: supplier number, class cls_data, and
                    // the supplier's region_no. Each part falls back to "00" on its own.
                    case "4":
                        //区域前缀
                        clsNoStr = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(String.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlText(itemClsNo))));
                        if (string.IsNullOrWhiteSpace(clsNoStr)) 
                        {
                            clsNoStr = "00";
                        }
                        supNoStr = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(String.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE LTrim(RTrim(supcust_no)) ='{0}'  AND supcust_flag = 'S' ", SqlText(supNo))));
                        if (string.IsNullOrWhiteSpace(supNoStr))
                        {
                            supNoStr = "00";
                        }
                        regionNoStr = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(String.Format("SELECT region_no FROM bi_t_supcust_info WHERE LTrim(RTrim(supcust_no)) ='{0}'  AND supcust_flag = 'S' ", SqlText(supNo))));
                        if (string.IsNullOrWhiteSpace(regionNoStr))
                        {
                            regionNoStr = "00";
                        }
                        // Example for rule 4: supplier "S01", class data "12" and region "03" give
                        // the prefix "S011203".
                        isFirstPar = supNoStr + clsNoStr + regionNoStr;
                        break;
                    // Rule 5 is rule 4 without the region. With supplier "S01" and class data "12"
                    // the prefix is "S0112".
                    case "5":
                        //商品分类前缀+供应商前缀
                        clsNoStr = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(String.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlText(itemClsNo))));
                        if (string.IsNullOrWhiteSpace(clsNoStr)) 
                        {
                            clsNoStr = "00";
                        }
                        supNoStr = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(String.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE LTrim(RTrim(supcust_no)) ='{0}'  AND supcust_flag = 'S' ", SqlText(supNo))));
                        if (string.IsNullOrWhiteSpace(supNoStr))
                        {
                            supNoStr = "00";
                        }
                        isFirstPar = supNoStr + clsNoStr;
                        break;
                    default:

                        break;
                }
                // Trimming here removes padding that fixed-width columns can leave around stored
                // numbers, so the prefix has no embedded or trailing spaces.
                isFirstPar = isFirstPar.Trim();
            }
            else
            {
                isFirstPar = "";
                flow = 5;
            }

            // get_freeno is called with four parameters: a type code, a length, an input number
            // and a parameter string. This call passes type 100 with the prefix as @as_parm and an
            // empty @as_in_no. GetItemBarcode calls the same procedure with type 101 and the other
            // two swapped.
            SqlParameter[] parameters = { new SqlParameter("@ai_type",SqlDbType.Int), new SqlParameter("@ai_len",SqlDbType.Int), new SqlParameter("@as_in_no",SqlDbType.VarChar,20), new SqlParameter("@as_parm",SqlDbType.VarChar,20) };
            parameters[0].Value = 100;
            parameters[1].Value = flow;
            parameters[2].Value = "";
            parameters[3].Value = isFirstPar;

            DataSet ds = DbHelperSQL.RunProcedure("get_freeno", parameters, "table1");

            Log.WriteDebug(typeof(BizGoodsUpload), "4 参数 is_first: "+ isFirstPar + ",flow: "+ flow);

            // If the procedure returns no DataSet or no table, itemSubno stays empty, and the
            // method still ends with bResult true.
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                DataTable tb = ds.Tables[0];
                itemSubno = UtilityHandler.ToStringEx(tb.Rows[0][0]);
            }
            // The prefix is added only when the returned value has exactly flow characters. With
            // flow 5, prefix "S0112" and a returned "00007", the result is "S011200007". A value
            // of any other length is returned without the prefix.
            if (itemSubno.Length == UtilityHandler.ToIntEx(flow))
            {
                itemSubno = isFirstPar + itemSubno;
            }
            Log.WriteDebug(typeof(BizGoodsUpload), "5 参数 sub_no " + itemSubno);

            #endregion 获取商品自动货号
            // On success the sub-number is in oResult and sErrCode is "1000".
            result.oResult = itemSubno;
            result.bResult = true;
            result.errMsg = "成功！";
            result.sErrCode = UtilityHandler.ToStringEx(1000);

            return result;
        }

        #endregion

        #region 获取商品自动条码

        /// <summary>
        /// 获取商品自动条码
        /// </summary>
        /// <param name="itemSubNo">商品货号</param>
        /// <returns></returns>
        public override Result GetItemBarcode(int softid, string itemSubNo, string item_flag)
        {
            // Produces a barcode in one of two ways. For item_flag "1" or "2" it joins a POS
            // prefix, the sub-number and padding. Otherwise it derives a starting number from
            // settings and asks get_freeno (type 101) for the next free barcode of length
            // item_ean. Any exception is logged and reported with sErrCode "2002".
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            string itemNo = "";
            try
            {
                if (softid != -32)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // Flags "1" and "2" choose between two different sys_t_system prefixes. The
                // sub-number supplied by the caller follows the chosen prefix.
                if (item_flag == "1" || item_flag == "2") // 取叫号机条码
                {
                    string fresh_str = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='pos_fresh_prefix' "));
                    string number_str = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='pos_num_frefix' "));
                    itemNo = item_flag == "1" ? (fresh_str + itemSubNo) : (number_str + itemSubNo);
                    // PadRight only lengthens the value: prefix "2" plus sub-number "1234" becomes
                    // "2123400000000". A value already 13 or more characters long is returned
                    // unchanged.
                    itemNo = itemNo.PadRight(13,'0');
                }
                else //自动条码生成
                {
                    // item_ean is the configured barcode length minus one. A setting of 13 gives
                    // 12 and a setting of 8 gives 7; the check below turns every other value into
                    // 7.
                    int item_ean = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_ean' ")) - 1;
                    string auto_barcode_flag = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='auto_barcode' "));
                    string check_barcode_flag = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='check_barcode' "));
                    string barcode_from_subno = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='barcode_from_subno' "));
                    string barcode_fore = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='barcode_fore' "));
                    if (item_ean != 12 && item_ean != 7) 
                    {
                        item_ean = 7;
                    }

                    string is_first = string.Empty;
                    string subNo = string.Empty;
                    // These 13 zeros are appended to every candidate below. That makes each
                    // candidate at least 13 characters long, so Substring(0, item_ean) never runs
                    // past the end for either allowed length.
                    string Nnozero = "0000000000000";

                    // is_barcode_status marks that the candidate already came from a numeric
                    // sub-number. Such a candidate is sent to get_freeno as it is, without the
                    // increment step below.
                    bool is_barcode_status = false;
                    // When barcode_from_subno is "1" and the sub-number is all digits, the barcode
                    // starts with barcode_fore followed by the sub-number. A numeric sub-number
                    // longer than 6 characters forces the 12-character form.
                    if (barcode_from_subno == "1")
                    {//是否和商品货号一致
                        subNo = itemSubNo.Trim();
                        if (UtilityHandler.IsNumberString(subNo))
                        {
                            if (subNo.Length > 6)
                                item_ean = 12;
                            // Example: barcode_fore "2" and sub-number "1234567" give "21234567"
                            // plus the zeros. item_ean becomes 12, so is_first is "212345670000".
                            subNo = barcode_fore + subNo + Nnozero;
                            is_barcode_status = true;
                        }
                        else
                            subNo = barcode_fore + Nnozero;
                    }
                    else
                    {
                        // Without a usable sub-number the candidate is just barcode_fore followed
                        // by zeros; with barcode_fore "2" and item_ean 7, is_first becomes
                        // "2000000".
                        subNo = barcode_fore + Nnozero;
                    }
                    Log.WriteDebug(typeof(BizGoodsUpload), "subNo:" + subNo);
                    is_first = subNo.Substring(0, item_ean);
                    Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次:" + is_first);
                    if (!is_barcode_status)
                    {
                        // This branch applies when is_first starts with barcode_fore. It requires
                        // barcode_fore to be exactly one character, since a one-character
                        // substring is compared with it.
                        if (is_first.Substring(0, 1) == barcode_fore)
                        {
                            // The candidate is read as a 64-bit number, incremented, padded with
                            // zeros and cut back to item_ean characters. "2000000" becomes
                            // "2000001". A 12-digit candidate does not fit an Int32, which is why
                            // Int64 is used here.
                            is_first = (UtilityHandler.ToStringEx(UtilityHandler.ToInt64Ex(is_first) + 1) + Nnozero).Substring(0, item_ean);
                            Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次前缀:" + is_first);
                        }
                        else
                        {
                            // When barcode_fore is empty or longer than one character, the whole
                            // candidate is read as an Int32 and incremented. The last item_ean-1
                            // digits of the result are zero-padded and put after barcode_fore.
                            // With an empty barcode_fore and "0000000", the result is "000001",
                            // six characters long.
                            string iss = Nnozero + UtilityHandler.ToStringEx(UtilityHandler.ToIntEx(is_first) + 1);
                            is_first = barcode_fore + iss.Substring(iss.Length - (item_ean - 1), item_ean - 1);
                            Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次非前缀:" + is_first);
                        }
                    }

                    SqlParameter[] parameters ={ new SqlParameter("@ai_type",SqlDbType.Int), new SqlParameter("@ai_len",SqlDbType.Int), new SqlParameter("@as_in_no",SqlDbType.VarChar,20), new SqlParameter("@as_parm",SqlDbType.VarChar,20)};
                    // Type 101 makes get_freeno search for a barcode. is_first is the starting
                    // value (@as_in_no) and item_ean is the length; @as_parm is left empty.
                    parameters[0].Value = 101;
                    parameters[1].Value = item_ean;
                    parameters[2].Value = is_first;
                    parameters[3].Value = "";

                    DataSet ds = DbHelperSQL.RunProcedure("get_freeno", parameters, "table1");
                    Log.WriteDebug(typeof(BizGoodsUpload), "4 参数 is_first: " + is_first + ",item_ean: " + item_ean);
                    // When the procedure returns no table, itemNo stays "" and the call still
                    // reports success with code "1000".
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable tb = ds.Tables[0];
                        Log.WriteDebug(typeof(BizGoodsUpload), "4.5 参数 dt.Rows[0][0]: "+ tb.Rows[0][0]);
                        itemNo = UtilityHandler.ToStringEx(tb.Rows[0][0]);
                    }
                    Log.WriteDebug(typeof(BizGoodsUpload),"5 参数 item_no "+ itemNo);
                }

                result.oResult = itemNo;
                result.bResult = true;
                result.errMsg = "成功！";
                result.sErrCode = UtilityHandler.ToStringEx(1000);
                
            }
            catch (System.Exception ex)
            {
                // Failures in the settings queries, the procedure call or the string operations
                // all end here. bResult stays false and the generic data-access message is
                // returned with sErrCode "2002".
                Log.WriteLog(typeof(BizGoodsUpload), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx(2002);
            }

            return result;
        }

        #endregion

        #region 新增单商品档案

        /// <summary>
        /// 新增单个商品档案
        /// </summary>
        /// <returns></returns>
        public override Result NewBiItemInfo(bi_t_item_info param)
        {
            // Creates one item row and one operator-log row in a single ExecuteSqlTran call. The
            // item number comes from pr_autoitem, and uniqueness checks run first. approveErr
            // tells callers which check failed: "3" for a duplicate barcode, "1" for an item
            // number or unit clash, "2" for a duplicate sub-number. On success it carries the new
            // item number.
            Result result = new Result();
            List<CommandInfo> lci = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "新增档案失败";
            if (param.softid != -32)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // An empty or null display_flag is stored as "2". Note that this writes back into the
            // caller's model object.
            param.display_flag = string.IsNullOrEmpty(param.display_flag) ? "2" : param.display_flag;
            //校验条码
            string barcodemustonly = UtilityHandler.ToStringEx(DbHelperSQL
                                      .GetSingle("select sys_var_value from sys_t_system where sys_var_id='gb_barcodemustonly' "));  //条码可不可重
            // Barcode uniqueness is enforced only when gb_barcodemustonly is "1". Otherwise
            // identical barcodes may be inserted.
            if (barcodemustonly.Trim().Equals("1"))
            {
                if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" barcode='{0}'", SqlText(param.barcode))) > 0)
                {
                    result.errMsg = "商品[" + param.item_name + "]条码[" + param.barcode + "]不允许重复!请重新获取";
                    result.approveErr = "3";
                    return result;
                }
            }

            // pr_autoitem supplies the new item_no. The caller's item_no is always overwritten, so
            // it cannot choose its own.
            string itemno = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("execute pr_autoitem"));

            if (string.IsNullOrWhiteSpace(itemno))
            {
                result.errMsg = "商品编号为空 不能直接新增或修改!";
                return result;
            }
            param.item_no = itemno;

            // This check refuses the insert if bi_t_item_unit already has a row for the new item
            // number with the same unit. It returns approveErr "1" with the default failure
            // message.
            if (DbHelperSQL.GetCount("bi_t_item_unit", string.Format(" item_no='{0}' and unit ='{1}'"
                                                                    , param.item_no, SqlText(param.unit_no))) > 0)
            {
                result.approveErr = "1";
                return result;
            }

            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_no='{0}'", param.item_no)) > 0)
            {
                result.approveErr = "1";
                return result;
            }
            // Sub-number clashes count only against items whose number does not start with "PK".
            // Items numbered "PK..." may share a sub-number with a new item.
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


            // The column list and the VALUES list must stay aligned one to one. Several columns
            // get fixed values: zeros for item_num1-3, base_price2-5 and vip_price2/3, '0' for
            // sn_flag, preferred and sale_first, 'A' for cost_type, and server time for both
            // dates. modify_man reuses @create_man.
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("INSERT INTO bi_t_item_info(");
            strSql.Append("item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,product_area,price,");
            strSql.Append("base_price,sale_price,display_flag,item_other1,sup_no,have_stock,allow_discount,change_price,item_flag,vip_price,");
            strSql.Append("item_num1,item_num2,item_num3,integral_rate,barcode,base_price2,base_price3,base_price4,base_price5,vip_price2,vip_price3,");
            strSql.Append("valid_day,abc,sn_flag,sale_no,ly_kl,cost_type,create_date,create_man,modify_date,modify_man,item_in_tax,item_out_tax,");
            strSql.Append("fb_quit_branch,weight,isfreedelivery,preferred,item_chem_name,ps_dominate,ps_dominate_qty,combine_sta,data_lock,");
            strSql.Append("tip_day1,tip_day2,bottom_sale_price,item_useday,bottom_order_qty,store_condition,counter_code,item_other2,item_other3,");
            strSql.Append("sheet_type, safety, item_type , birth_com, birth_doc, sale_first, have_batch, mstore_cls ");
            strSql.Append(")VALUES(");
            strSql.Append("@item_no,@item_subno,@item_name,@item_subname,@item_clsno,@item_brand,@item_brandname,@unit_no,@item_size,@product_area,@price,");
            strSql.Append("@base_price,@sale_price,@display_flag,@item_other1,@sup_no,@have_stock,@allow_discount,@change_price,@item_flag,@vip_price,");
            strSql.Append("0,0,0,@integral_rate,@barcode,0,0,0,0,0,0,");
            strSql.Append("@valid_day,@abc,'0',@sale_no,@ly_kl,'A',getdate(),@create_man,getdate(),@create_man,@item_in_tax,@item_out_tax,");
            strSql.Append("@fb_quit_branch,@weight,@isfreedelivery,'0',@item_chem_name,@ps_dominate,@ps_dominate_qty,@combine_sta,@data_lock,");
            strSql.Append("@tip_day1,@tip_day2,@bottom_sale_price,@item_useday,@bottom_order_qty,@store_condition,@counter_code,@item_other2,@item_other3,");
            strSql.Append("@sheet_type, @safety, @item_type , @birth_com, @birth_doc, '0', @have_batch, @mstore_cls); ");

            // Values below are assigned by array index, so the positions in this array are what
            // tie each model field to its parameter. Inserting or removing an entry means
            // renumbering every assignment after it.
            SqlParameter[] parameters = {
                    new SqlParameter("@item_no", SqlDbType.VarChar,13),
                    new SqlParameter("@item_subno",SqlDbType.VarChar,25),
                    new SqlParameter("@item_name",SqlDbType.VarChar,1024),
                    new SqlParameter("@item_subname",SqlDbType.VarChar,1024),
                    new SqlParameter("@item_clsno",SqlDbType.VarChar,12),
                    new SqlParameter("@item_brand",SqlDbType.VarChar,12),
                    new SqlParameter("@item_brandname",SqlDbType.VarChar,6),
                    new SqlParameter("@unit_no",SqlDbType.VarChar,10),
                    new SqlParameter("@item_size",SqlDbType.VarChar,1024),
                    new SqlParameter("@product_area",SqlDbType.VarChar,30),
                    new SqlParameter("@price",SqlDbType.Decimal,9),
                    new SqlParameter("@base_price",SqlDbType.Decimal,9),
                    new SqlParameter("@sale_price",SqlDbType.Decimal,9),
                    new SqlParameter("@display_flag",SqlDbType.VarChar,1),
                    new SqlParameter("@item_other1",SqlDbType.VarChar,60),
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
                    new SqlParameter("@item_chem_name", SqlDbType.VarChar,60),
                    new SqlParameter("@ps_dominate", SqlDbType.VarChar,1),
                    new SqlParameter("@ps_dominate_qty", SqlDbType.Decimal,14),
                    new SqlParameter("@combine_sta", SqlDbType.VarChar,1),
                    new SqlParameter("@data_lock", SqlDbType.VarChar,4), //锁定时间段
                    new SqlParameter("@tip_day1", SqlDbType.Decimal,14),
                    new SqlParameter("@tip_day2", SqlDbType.Decimal,14),
                    new SqlParameter("@bottom_sale_price", SqlDbType.Decimal,14), //保底零售价 
                    new SqlParameter("@item_useday", SqlDbType.Decimal,18), //商品有效期
                    new SqlParameter("@bottom_order_qty", SqlDbType.Decimal,14), //保底起订量
                    new SqlParameter("@store_condition", SqlDbType.VarChar,30), //储藏条件
                    new SqlParameter("@counter_code", SqlDbType.VarChar,10), //专柜
                    new SqlParameter("@item_other2", SqlDbType.VarChar,60), //其他2
                    new SqlParameter("@item_other3", SqlDbType.VarChar,60), //其他3     
                    new SqlParameter("@sheet_type", SqlDbType.VarChar,4),  //单据收银效能
                    new SqlParameter("@safety", SqlDbType.VarChar,60),
                    new SqlParameter("@item_type", SqlDbType.VarChar,1),//0-商品    3-commonName    5-虚拟商品档案
				    new SqlParameter("@birth_com", SqlDbType.VarChar,60),
                    new SqlParameter("@birth_doc", SqlDbType.VarChar,60),
                    new SqlParameter("@have_batch", SqlDbType.VarChar,1),
                    new SqlParameter("@mstore_cls", SqlDbType.VarChar,1)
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
            parameters[31].Value = param.fb_quit_branch;
            parameters[32].Value = param.integral_type;
            parameters[33].Value = param.weight;
            parameters[34].Value = param.isfreedelivery;
            parameters[35].Value = param.item_chem_name;
            parameters[36].Value = param.ps_dominate;
            parameters[37].Value = param.ps_dominate_qty;
            parameters[38].Value = param.combine_sta;
            parameters[39].Value = param.data_lock;
            parameters[40].Value = param.tip_day1;
            parameters[41].Value = param.tip_day2;
            parameters[42].Value = param.bottom_sale_price;
            parameters[43].Value = param.item_useday;
            parameters[44].Value = param.bottom_order_qty;
            parameters[45].Value = param.store_condition;
            parameters[46].Value = param.counter_code;
            parameters[47].Value = param.item_other2;
            parameters[48].Value = param.item_other3;
            parameters[49].Value = param.sheet_type;
            parameters[50].Value = param.safety;
            parameters[51].Value = param.item_type;
            parameters[52].Value = param.birth_com;
            parameters[53].Value = param.birth_doc;
            parameters[54].Value = param.have_batch;
            parameters[55].Value = param.mstore_cls;
            // The insert is only queued here. Nothing reaches the database until ExecuteSqlTran
            // runs both commands together.
            lci.Add(new CommandInfo(strSql.ToString(), parameters));

            //增加sys_t_operator_log日志


            string hostName = string.Empty;

            // If the host name cannot be read, the error is logged and an empty computer_name is
            // used, so the insert still goes ahead.
            try
            {
                hostName = System.Net.Dns.GetHostName();
            }
            catch (System.Exception ex)
            {
                
                hostName = "";
                Log.WriteLog(typeof(BizGoodsUpload), ex);
            }
            strSql = new System.Text.StringBuilder();
            strSql.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,module_name,[description],memo) ");
            strSql.Append("values(getdate(),@oper_id,@computer_name,'商品档案',@description,@memo) ");

            SqlParameter[] parameters1 = {
                                                new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                                                new SqlParameter("@computer_name",SqlDbType.VarChar,20),
                                                new SqlParameter("@description",SqlDbType.Text),
                                                new SqlParameter("@memo",SqlDbType.VarChar,60)
                                                ,new SqlParameter("@branch_no",SqlDbType.VarChar,6)
                                           };
            parameters1[0].Value = param.oper_id;
            parameters1[1].Value = hostName;
            // The log row's description is the text that DbHelperSQL.InsertToDB builds from the
            // filled model, including the item_no assigned above, for the bi_t_item_info table.
            parameters1[2].Value = MILELOR.DBUtility.DbHelperSQL.InsertToDB(param, "bi_t_item_info");
            parameters1[3].Value = "新增";
            lci.Add(new CommandInfo(strSql.ToString(), parameters1));
            Log.WriteDebug(typeof(BizGoodsUpload), "[sys_t_operator_log表]新增 param参数param.item_no： " + param.item_no);

            // Both queued commands run in one transaction. Any positive row count is treated as
            // success, and the new item_no is returned in approveErr.
            int rows = DbHelperSQL.ExecuteSqlTran(lci);

            if (rows > 0)
            {
                result.bResult = true;
                result.approveErr = param.item_no;
                result.errMsg = "新增成功";
            }
            else
            {
                result.errMsg = "新增失败";
            }

            return result;
        }

        #endregion

        #region 修改商品档案信息

        /// <summary>
        /// Updates a fixed set of columns on an existing item. The row is found only when item_no,
        /// item_subno and barcode all match. If any of them differs, no row changes and the Result
        /// reports "修改失败".
        /// </summary>
        public override Result UpdateBiItemInfo(bi_t_item_info param)
        {
            Result result = new Result();
            List<CommandInfo> lci = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "修改档案失败";
            if (param.softid != -32)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }



            // Only the columns listed here change. Identity fields such as item_clsno, sup_no and
            // barcode stay as they are, and update_time and modify_date take the server's current
            // time.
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
            strSql.Append("update_time=getdate(),");//线上线下数据校验字段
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


            // The three key parameters come last, at indexes 21 to 23, after the 21 SET values. As
            // in the insert, values are bound by position.
            SqlParameter[] parameters ={ new SqlParameter("@unit_no", SqlDbType.VarChar, 10),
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
            new SqlParameter("@counter_code", SqlDbType.VarChar,10), //专柜
            new SqlParameter("@valid_day", SqlDbType.Decimal,9),
            new SqlParameter("@sale_no", SqlDbType.VarChar,1),
            new SqlParameter("@ly_kl", SqlDbType.Decimal,5),
            new SqlParameter("@modify_man", SqlDbType.VarChar,4),
            new SqlParameter("@integral_type", SqlDbType.VarChar,1),
            new SqlParameter("@weight", SqlDbType.Decimal,9),
            new SqlParameter("@item_name", SqlDbType.VarChar,150),
            new SqlParameter("@item_subname", SqlDbType.VarChar,30), 
            new SqlParameter("@fb_quit_branch", SqlDbType.VarChar,1), 
                                            
            new SqlParameter("@item_no", SqlDbType.VarChar,13),
            new SqlParameter("@item_subno",SqlDbType.VarChar,25),
            new SqlParameter("@barcode", SqlDbType.VarChar,25) 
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
            
            parameters[21].Value = param.item_no;
            parameters[22].Value = param.item_subno;
            parameters[23].Value = param.barcode;
            lci.Add(new CommandInfo(strSql.ToString(), parameters));
            Log.WriteDebug(typeof(BizGoodsUpload),"[bi_t_item_info表]修改 参数：item_no " + param.item_no);
            // A single update still goes through ExecuteSqlTran. The result depends only on
            // whether the returned count is positive.
            int rows = DbHelperSQL.ExecuteSqlTran(lci);
            if (rows > 0)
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

        #endregion

        #region 删除商品颜色

        /// <summary>
        /// Callers reach an exception here rather than a Result. The same holds for DeleteItemCm,
        /// InsColorGrp, GetCustomSetup and DelBiItemBarcode.
        /// </summary>
        public override Result DeleteItemColor(int softid, string itemNo, string colorNo)
        {
            throw new NotImplementedException("不存在此接口");
        }

        #endregion

        #region 删除商品尺码

        public override Result DeleteItemCm(int softid, string itemNo, string cmNo, string grp_no_old, string grp_no_new)
        {
            throw new NotImplementedException("不存在此接口");
        }

        #endregion

        #region 查询图片查询地址
        /// <summary>
        /// 查询图片查询地址
        /// </summary>
        /// <param name="itemBarcode"></param>
        /// <param name="softid"></param>
        /// <param name="cityNo"></param>
        /// <returns></returns>
        public override Result SelectGoodInfo(int softid, string itemBarcode, string cityNo) 
        {
            // Asks the remote goods service about a barcode for a city and returns whatever Result
            // the service sends back. Apart from the softid rejection, nothing is filled in
            // locally.
            Result result = new Result();
            if (softid != -32)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            //查询图片地址
            string url = "http://goods.example/cloudgoods/GoodsCitySrv.ashx";
            // The request passes the barcode, the encrypted key and the city number to
            // Post.UpDataGoods as separate arguments. The json text on the next line only goes to
            // the debug log.
            string key = DEncrypt.Encrypt("SECURITY_CODE_PLACEHOLDER");
            string json = "{\"securityCode\":\"******\",\"barcode\":\"" + itemBarcode + "\"}";
            Log.WriteDebug(typeof(BizGoodsUpload), "获取云端字典库信息GoodsCitySrv:" + json);
            string jsonstr = Post.UpDataGoods(url, itemBarcode, key, cityNo);
            Log.WriteDebug(typeof(BizGoodsUpload), "获取云端字典库信息:" + jsonstr);
            // The deserialized response replaces the local Result entirely, so bResult, errMsg and
            // oResult are exactly what the service returned.
            result = JsonHelp.ToObject<Result>(jsonstr);

            return result;
        }
        #endregion

        #region 商品图片上传
        /// <summary>
        /// 商品图片上传
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UploadPic(upImageParam param)
        {
            // Saves each base64 picture to a Temp subfolder chosen by model_id and records it in
            // sys_t_image, keyed by flow_id, model_id and image_id. Existing rows are updated at
            // once, one by one. New rows are queued and inserted together in one
            // ExecuteSqlTranByUp call after the loop.
            Result result = new Result();

            if (param == null || param.softid != -32)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            List<CommandInfo> lci = new List<CommandInfo>();
            Byte[] bytes = new Byte[0];
            StringBuilder strSql ;
            // A null param was already rejected above, but a null itemList is not checked. An
            // empty itemList queues nothing and ends in the "已存在商品图片" success branch.
            foreach (var item in param.itemList)
            {
                strSql = new StringBuilder();
                strSql.Append("select count(1) from sys_t_image");
                // A blank model_id is treated as 'I', both in this lookup and in the insert below.
                // The folder choice follows the same default.
                if (string.IsNullOrWhiteSpace(item.model_id))
                    strSql.AppendFormat(" where flow_id={0} and model_id='I' and image_id='{1}' "
                                            , item.flow_id, SqlText(item.image_id));
                else
                    strSql.AppendFormat(" where flow_id={0} and model_id='{1}' and image_id='{2}' "
                                            , item.flow_id, SqlText(item.model_id), SqlText(item.image_id));
                Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql:" + strSql.ToString());
                Log.WriteDebug(typeof(BizGoodsUpload), "上传图片信息:" + item.pic_name);
                string pic_md5 = string.Empty;
                // "%2B" is turned back into "+" before decoding, because a URL-encoded plus would
                // otherwise leave an invalid base64 string. Bad base64 makes FromBase64String
                // throw, and nothing in this method catches it.
                string picString = item.picture.Replace("%2B", "+");
                bytes = Convert.FromBase64String(picString);
                string tempImagesPath = string.Empty;
                // 'I' and any unknown or null model_id go to Temp/pic, 'A' goes to Temp/vip, and
                // 'S' goes to Temp/orderPic.
                switch (item.model_id)
                {
                    case "I":
                        tempImagesPath = "Temp//pic//";
                        break;
                    case "A":
                        tempImagesPath = "Temp//vip//";
                        break;
                    case "S":
                        tempImagesPath = "Temp//orderPic//";
                        break;
                    default:
                        tempImagesPath = "Temp//pic//";
                        break;
                }
                var path = AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(path + tempImagesPath))
                {
                    System.IO.Directory.CreateDirectory(path + tempImagesPath);
                }
                string filePath = path + tempImagesPath + item.pic_name;
                // A name that resolves outside the chosen folder, or that BLFile.IsServerScript
                // flags, stops the whole request with "上传失败！". Files already written for earlier
                // items stay on disk, and their queued inserts are never run.
                if (!IsFileInFolder(path + tempImagesPath, filePath) || Command.BLFile.IsServerScript(filePath))
                {
                    result.bResult = false;
                    result.errMsg = "上传失败！";
                    return result;
                }
                // An existing file with the same name is deleted first, so the newest upload wins.
                if (System.IO.File.Exists(filePath))
                {
                    FileHandler.FileDel(filePath); //同名的使用新的图片
                }
                // The whole decoded buffer is written in one go. Both streams are closed right
                // after, so the file is complete before its MD5 is computed below.
                var ms = new System.IO.MemoryStream(bytes);
                var fs = new System.IO.FileStream(filePath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                ms.WriteTo(fs);
                ms.Close();
                fs.Close();
                // The existence query built at the top of the loop decides between update and
                // insert. It must be read before strSql is reused for the update text.
                if (DbHelperSQL.Exists(strSql.ToString()))
                {
                    strSql = new StringBuilder();
                    pic_md5 = FileHandler.GetFileMD5(filePath);
                    strSql.AppendFormat("update sys_t_image set other='{0}', pic_md5=@pic_md5, update_time=getdate()  ", SqlText(filePath));
                    if (string.IsNullOrWhiteSpace(item.model_id))
                        strSql.AppendFormat(" where flow_id={0} and model_id='I' and image_id='{1}' "
                                            , item.flow_id, SqlText(item.image_id));
                    else
                        strSql.AppendFormat(" where flow_id={0} and model_id='{1}' and image_id='{2}' "
                                            , item.flow_id, SqlText(item.model_id), SqlText(item.image_id));
                    Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql2:" + strSql.ToString());
                    // The update runs immediately, outside the transaction used for inserts. The
                    // stored path and MD5 change even if a later item fails.
                    DbHelperSQL.ExecuteSql(UtilityHandler.ToStringEx(strSql), new SqlParameter("@pic_md5", pic_md5));
                }
                else
                {
                    pic_md5 = FileHandler.GetFileMD5(filePath);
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
                    new SqlParameter("@pic_md5", SqlDbType.VarChar,200)};
                    if (string.IsNullOrWhiteSpace(item.model_id)) 
                        parameters[0].Value = "I";
                    else
                        parameters[0].Value = item.model_id;
                    parameters[1].Value = item.image_id;
                    parameters[2].Value = filePath;
                    parameters[3].Value = item.flow_id;
                    parameters[4].Value = pic_md5;
                    // New rows are only queued here. Their MD5 was taken from the file just
                    // written.
                    lci.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql2:" + strSql.ToString());
                }
            }
            // Success depends only on the queued inserts. If every item matched an existing row,
            // the method reports success with "已存在商品图片！" even though updates and file writes took
            // place.
            if (lci.Count > 0)
            {
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(lci)) > 0)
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
        #endregion

        #region 订单客户单据图片上传
        /// <summary>
        /// 订单客户单据图片上传
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UploadOrderPic(upImageParam param) 
        {
            // Works like UploadPic, but model_id is always 'S' and files go to Temp/orderPic.
            // Updating an existing row changes only the stored path; pic_md5 and update_time stay
            // as they were.
            Result result = new Result();

            if (param == null || param.softid != -32)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            List<CommandInfo> lci = new List<CommandInfo>();
            Byte[] bytes = new Byte[0];
            StringBuilder strSql;
            foreach (var item in param.itemList)
            {
                strSql = new StringBuilder();
                strSql.Append("select count(1) from sys_t_image");
                strSql.AppendFormat(" where flow_id={0} and model_id='S' and image_id='{1}' "
                                        , item.flow_id, SqlText(item.image_id));
                Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传strSql:" + strSql.ToString());
                Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传:" + item.pic_name);
                string pic_md5 = string.Empty;
                // As in UploadPic, "%2B" is restored to "+" before base64 decoding.
                string picString = item.picture.Replace("%2B", "+");
                bytes = Convert.FromBase64String(picString);
                string tempImagesPath = string.Empty;
                
                tempImagesPath = "Temp//orderPic//";
                var path = AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(path + tempImagesPath))
                {
                    System.IO.Directory.CreateDirectory(path + tempImagesPath);
                }
                string filePath = path + tempImagesPath + item.pic_name;
                // A rejected file name ends the request at once. Earlier items' files and
                // immediate updates remain, and queued inserts are dropped.
                if (!IsFileInFolder(path + tempImagesPath, filePath) || Command.BLFile.IsServerScript(filePath))
                {
                    result.bResult = false;
                    result.errMsg = "上传失败！";
                    return result;
                }
                if (System.IO.File.Exists(filePath))
                {
                    FileHandler.FileDel(filePath); //同名的使用新的图片
                }
                var ms = new System.IO.MemoryStream(bytes);
                var fs = new System.IO.FileStream(filePath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                ms.WriteTo(fs);
                ms.Close();
                fs.Close();
                // Existing rows get an immediate update of the stored path only. New rows go into
                // the transaction batch after the loop.
                if (DbHelperSQL.Exists(strSql.ToString()))
                {
                    strSql = new StringBuilder();
                    strSql.AppendFormat("update sys_t_image set other='{0}'  ", SqlText(filePath));
                    strSql.AppendFormat(" where flow_id={0}  and model_id='S' and image_id='{1}' "
                                            , item.flow_id, SqlText(item.image_id));
                    Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传strSql2:" + strSql.ToString());
                    DbHelperSQL.ExecuteSql(UtilityHandler.ToStringEx(strSql));
                }
                else
                {
                    pic_md5 = FileHandler.GetFileMD5(filePath);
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
                    new SqlParameter("@pic_md5", SqlDbType.VarChar,200)};
                    parameters[0].Value = "S";
                    parameters[1].Value = item.image_id;
                    parameters[2].Value = filePath;
                    parameters[3].Value = item.flow_id;
                    parameters[4].Value = pic_md5;
                    lci.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传strSql2:" + strSql.ToString());
                }
            }
            // When nothing was queued, the method reports success with "已存在单据图片！", even for an
            // empty item list.
            if (lci.Count > 0)
            {
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(lci)) > 0)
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
        #endregion

        #region 新增或删除颜色组
        /// <summary>
        /// 新增或删除颜色组
        /// </summary>
        public override Result InsColorGrp(int softid, List<string> bi_item_colorList)
        {
            throw new NotImplementedException("不存在此接口");
        }
        #endregion
        #region  资料文件上传
        /// <summary>
        /// 资料文件上传
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UploadFile(UploadParam param)
        {
            // Writes one base64 file into Temp/file under the given name through
            // BLFile.InWriteFile. No database row is recorded, and the Result reflects only
            // whether the write succeeded.
            Result result = new Result();

            if (param == null || param.softid != -32)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            byte[] bytes = new Byte[0];
            // The "%2B" to "+" step matches the picture uploads. A null file_base64 or invalid
            // base64 throws and is not caught here.
            string fileString = param.file_base64.Replace("%2B", "+");
            bytes = Convert.FromBase64String(fileString);
            string tempImagesPath = "Temp//file//";
            var path = AppDomain.CurrentDomain.BaseDirectory;
            if (!System.IO.Directory.Exists(path + tempImagesPath))
            {
                System.IO.Directory.CreateDirectory(path + tempImagesPath);
            }
            string filePath = path + tempImagesPath + param.file_name;
            // The same folder-containment and server-script checks as the picture uploads run
            // before anything is deleted or written.
            if (!IsFileInFolder(path + tempImagesPath, filePath) || Command.BLFile.IsServerScript(filePath))
            {
                result.bResult = false;
                result.errMsg = "上传失败！";
                return result;
            }
            if (System.IO.File.Exists(filePath))
            {
                FileHandler.FileDel(filePath); //同名的使用新的文件
            }

            bool success = Command.BLFile.InWriteFile(bytes, filePath);

            if (success)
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

        #endregion

        #region 查询商品是否已经存在
        /// <summary>
        /// 查询商品是否已经存在
        /// </summary>
        /// <returns></returns>
        public override Result ExistItemInfo(string barcode, int softid)
        {
            // Reports whether any item has the given barcode. The barcode is looked up in
            // view_item_subno as either item_barcode or barcode. sErrCode "7003" means found, with
            // the first matching item_no in oResult; "7002" means not found; "2002" means a
            // database error.
            Result result = new Result();
            result.bResult = false;
            try
            {
                if (softid != -32)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // The same quoted value fills both {0} slots, so a match on either barcode column
                // selects the item.
                string wheres = string.Format(" item_no in(select item_no from view_item_subno WHERE "
                                              + " item_barcode ='{0}'  or barcode = '{0}' ) ", SqlText(barcode));
                Log.WriteDebug(typeof(BizGoods), "查询商品是否存在：" + wheres);
                // A count query runs first and the item_no is fetched only when it is positive, so
                // oResult stays unset for unknown barcodes.
                result.bResult = DbHelperSQL.GetCount("bi_t_item_info", wheres) > 0;
                if (result.bResult)
                {
                    // top 1 without an ORDER BY returns one of the matching items in no guaranteed
                    // order when several share the barcode.
                    string strSql = "select top 1 item_no from bi_t_item_info where  " + wheres;
                    Log.WriteDebug(typeof(BizGoods), "查询商品是否存在：" + strSql);
                    result.oResult = DbHelperSQL.GetSingle(strSql);
                    result.sErrCode = UtilityHandler.ToStringEx(7003);
                }
                else
                    result.sErrCode = UtilityHandler.ToStringEx(7002);

            }
            catch (System.Exception ex)
            {
                // Errors are logged under the BizGoods type, as the debug lines above are, rather
                // than under this class.
                Log.WriteLog(typeof(BizGoods), ex);
                result.bResult = false;
                result.sErrCode = UtilityHandler.ToStringEx(2002);
                result.errMsg = "数据库操作错误";
            }

            return result;
        }

        #endregion

        public override Result GetCustomSetup(UploadParam param)
        {
            throw new NotImplementedException("不存在此接口");
        }

        /// <summary>
        /// Callers of this member get NotImplementedException instead of a Result.
        /// </summary>
        public override Result DelBiItemBarcode(DelItemBarParam param)
        {
            throw new NotImplementedException("不存在此接口");
        }
    }
}
