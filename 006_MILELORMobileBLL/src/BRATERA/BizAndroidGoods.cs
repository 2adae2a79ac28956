/*
 * Generates item sub-numbers and barcodes from settings in sys_t_system and the get_freeno stored
 * procedure, creates ordinary and bundle items in bi_t_item_info, updates items with their pack
 * and unit rows, looks up a barcode in a remote goods dictionary, and saves uploaded item
 * pictures. Every override accepts only softid -3 and otherwise returns a Result carrying the
 * enterprise-ID message. Writes are queued as CommandInfo lists and handed to DbHelperSQL in one
 * call at the end, and success or failure comes back through Result.bResult and errMsg.
 * NewItemInfo and NewBigItemInfo first get and vet a new item number through GetItemNo or
 * GetBigItemNo, and collisions come back as approveErr "1" (item number), "2" (sub-number) or "3"
 * (barcode). Text placed straight into SQL strings passes through SqlSafe, while most values
 * travel as SqlParameter objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using System.Data;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System.Data.SqlClient;
namespace MILELOR.Mobile.BLL.BRATERA
{
    /// <summary>
    /// 续费商品
    /// </summary>
    public class BizAndroidGoods : IAndroidGoods
    {
        /// <summary>
        /// Builds the next item sub-number: a prefix is chosen by the item_subno_rule setting,
        /// get_freeno supplies a serial of item_subno_flow digits, and the prefix is glued on front
        /// only when the serial has exactly that length. The Result starts as a failure and is
        /// switched to success at the end whenever the softid check passes, even if get_freeno
        /// returned nothing, in which case oResult carries an empty string.
        /// </summary>
        public override MILELOR.Mobile.Model.Result GetItemSubNo(int softid, string itemClsNo, string supNo, string item_flag)
        {
            Result oResult = new Result();
            oResult.bResult = false;
            oResult.errMsg = "获取失败";
            string item_no = string.Empty;
            // Only softid -3 is accepted; any other value returns at once with bResult false.
            if (softid != -3)
            {
                oResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return oResult;
            }
            // is_first holds the prefix that becomes get_freeno's @as_parm and is later put in
            // front of the serial; flow is the serial length, 5 unless the settings say otherwise.
            string is_first = string.Empty;
            int flow = 5;
            // item_flag "1" and "2" skip the settings entirely and use an empty prefix with a
            // 5-digit serial (see the else branch); every other value, including null, reads the
            // rule.
            if (item_flag != "1" && item_flag != "2")
            {
                string item_subno_rule = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_subno_rule' "));
                // flow is read whatever the rule is, so rule "3" or an unknown rule still uses the
                // configured length with an empty prefix.
                flow = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_subno_flow' "));
                string class_no = string.Empty;
                string supcust_no = string.Empty;
                string region_no = string.Empty;
                // Rule "1" prefixes the class data, "2" the supplier number, "3" nothing, "4"
                // supplier + class + region, "5" supplier + class; any other value leaves the
                // prefix empty.
                switch (item_subno_rule)
                {
                    case "1":
                        // cls_data is looked up for the given class with item_flag '0'; when no
                        // row or a blank value comes back the prefix falls back to "00".
                        class_no = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlSafe(itemClsNo))));
                        if (string.IsNullOrWhiteSpace(class_no))
                        {
                            class_no = "00";
                        }
                        is_first = class_no;
                        break;
                    case "2":
                        // The query returns supNo itself only when a supplier row with flag 'S'
                        // exists, so an unknown or non-supplier number yields the "00" fallback
                        // instead.
                        supcust_no = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlSafe(supNo))));
                        if (string.IsNullOrWhiteSpace(supcust_no))
                        {
                            supcust_no = "00";
                        }
                        is_first = supcust_no;
                        break;
                    case "3":
                        break;
                    case "4":
                        class_no = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlSafe(itemClsNo))));
                        if (string.IsNullOrWhiteSpace(class_no))
                        {
                            class_no = "00";
                        }
                        supcust_no = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlSafe(supNo))));
                        if (string.IsNullOrWhiteSpace(supcust_no))
                        {
                            supcust_no = "00";
                        }
                        // region_no comes from the same supplier row; a missing supplier gives
                        // "00" for both supplier and region.
                        region_no = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT region_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlSafe(supNo))));
                        if (string.IsNullOrWhiteSpace(region_no))
                        {
                            region_no = "00";
                        }
                        // Order is supplier, then class, then region. Example: supplier "001",
                        // class data "02", region "03" gives the prefix "0010203".
                        is_first = supcust_no + class_no + region_no;
                        break;
                    case "5":
                        class_no = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlSafe(itemClsNo))));
                        if (string.IsNullOrWhiteSpace(class_no))
                        {
                            class_no = "00";
                        }
                        supcust_no = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlSafe(supNo))));
                        if (string.IsNullOrWhiteSpace(supcust_no))
                        {
                            supcust_no = "00";
                        }
                        // Example: supplier "001" and class data "02" give "00102"; with no
                        // matching supplier and class the prefix is "0000".
                        is_first = supcust_no + class_no;
                        break;
                    default:
                        break;

                }
                // Trimming here removes spaces that fixed-width columns may carry, so they do not
                // end up inside the sub-number.
                is_first = is_first.Trim();
            }
            else
            {
                // Fresh and counted items (flags "1" and "2") get their sub-number without any
                // prefix.
                is_first = "";
                flow = 5;
            }



            // Parameter order matters: the values are assigned by index below, so inserting a
            // parameter in the middle shifts every later assignment.
            SqlParameter[] prarms = {
                new SqlParameter("@ai_type", SqlDbType.Int),
                new SqlParameter("@ai_len", SqlDbType.Int),
                new SqlParameter("@as_in_no", SqlDbType.VarChar,20),
                new SqlParameter("@as_parm", SqlDbType.VarChar,20)                    
            };
            // Type 100 with an empty @as_in_no asks get_freeno for a free serial of @ai_len digits
            // under the prefix passed in @as_parm.
            prarms[0].Value = 100;
            prarms[1].Value = flow;
            prarms[2].Value = "";
            prarms[3].Value = is_first;
            DataSet ds = DbHelperSQL.RunProcedure("get_freeno", prarms, "table1");
            Log.WriteDebug(typeof(BizAndroidGoods), "4 参数 is_first: " + is_first + ",flow: " + flow);
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                Log.WriteDebug(typeof(BizAndroidGoods), "4.5 参数 dt.Rows[0][0]: " + JsonHelp.ToString(dt.Rows[0][0]));
                item_no = UtilityHandler.ToStringEx(dt.Rows[0][0]);
            }
            // The prefix is added only when the returned serial has exactly flow characters.
            // Example: prefix "00102", flow 5, returned "00017" gives "0010200017"; a returned
            // value of any other length is passed on unchanged and without the prefix.
            if (item_no.Length == UtilityHandler.ToIntEx(flow))
            {
                item_no = is_first + item_no;
            }
            Log.WriteDebug(typeof(BizAndroidGoods), "5 参数 item_no " + item_no);
            // The sub-number travels back in oResult.oResult; sErrCode is set to the success code
            // only on this path.
            oResult.oResult = item_no;
            oResult.bResult = true;
            oResult.errMsg = "成功！";
            oResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.成功);
            return oResult;
        }
        /// <summary>
        /// Builds a barcode for a sub-number. Fresh and counted items get a configured prefix plus
        /// the sub-number padded to 13 characters; other items get a starting value derived from
        /// barcode_fore and the sub-number, which get_freeno (type 101) turns into a free barcode.
        /// Any exception is logged and returns a failed Result with the data-error code.
        /// </summary>
        public override MILELOR.Mobile.Model.Result GetItemBarcode(int softid, string itemSubNo, string item_flag)
        {
            Result oResult = new Result();
            oResult.bResult = false;
            oResult.errMsg = "获取失败";
            string item_no = string.Empty;
            try
            {
                if (softid != -3)
                {
                    oResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return oResult;
                }
                // Item flags "1" and "2" never call get_freeno; the barcode is built locally and
                // is not checked for duplicates here.
                if (item_flag == "1" || item_flag == "2")
                {
                    string pos_fresh_prefix = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='pos_fresh_prefix' "));
                    string prefix_id = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='pos_num_frefix' "));
                    // Flag "1" uses the pos_fresh_prefix setting and flag "2" the pos_num_frefix
                    // setting.
                    item_no = item_flag == "1" ? pos_fresh_prefix + itemSubNo : prefix_id + itemSubNo;
                    // Pads on the right to 13 characters. Example: prefix "22" and sub-number
                    // "12345" give "2212345000000"; PadRight never shortens, so a longer result
                    // stays longer than 13.
                    item_no = item_no.PadRight(13, '0');
                }
                else
                {
                    // item_ean is the configured barcode length minus one, used as the length of
                    // the starting value without its final digit; a setting of 13 becomes 12 and 8
                    // becomes 7.
                    int item_ean = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_ean' ")) - 1;
                    string auto_barcode = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='auto_barcode' "));
                    string check_barcode = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='check_barcode' "));
                    string barcode_from_subno = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='barcode_from_subno' "));
                    string barcode_fore = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='barcode_fore' "));
                    // Any length other than 12 or 7 (after the minus one) is forced to 7, so a
                    // missing or odd setting behaves like an 8-digit barcode.
                    if (item_ean != 12 && item_ean != 7)
                    {
                        item_ean = 7;
                    }
                    string is_first = string.Empty;
                    string item_subno = string.Empty;
                    // Thirteen zeros appended to the raw text ensure the Substring calls below
                    // always have enough characters to cut from.
                    string zero = "0000000000000";
                    bool auto_autonum_barcode = false;
                    // With barcode_from_subno "1", a sub-number made only of digits is embedded in
                    // the barcode and used as the starting value without the increment step below.
                    if (barcode_from_subno == "1")
                    {
                        item_subno = itemSubNo.Trim();
                        if (UtilityHandler.IsNumberString(item_subno))
                        {
                            // A numeric sub-number longer than 6 digits switches to the
                            // 12-character length, so it fits. Example: "1234567" with
                            // barcode_fore "2" gives item_subno "21234567" + zeros and is_first
                            // "212345670000".
                            if (item_subno.Length > 6) item_ean = 12;
                            // Example: sub-number "12345" with barcode_fore "2" gives "212345"
                            // followed by zeros, and is_first becomes "2123450".
                            item_subno = barcode_fore + item_subno + zero;
                            auto_autonum_barcode = true;
                        }
                        else item_subno = barcode_fore + zero;
                    }
                    else
                    {
                        // Without an embedded sub-number the starting value is just barcode_fore
                        // followed by zeros.
                        item_subno = barcode_fore + zero;
                    }

                    Log.WriteDebug(typeof(BizAndroidGoods), "subNo:" + item_subno);
                    // Takes the first item_ean characters. Example: barcode_fore "2" with length 7
                    // gives "2000000".
                    is_first = item_subno.Substring(0, item_ean);
                    Log.WriteDebug(typeof(BizAndroidGoods), "is_first第一次:" + is_first);
                    // The increment applies only when the sub-number was not embedded, moving the
                    // start one past the bare prefix value.
                    if (!auto_autonum_barcode)
                    {
                        // When the first character equals barcode_fore, the whole number is
                        // incremented and re-cut to item_ean characters. Example: "2000000"
                        // becomes 2000001, then "2000001" after padding with zeros and cutting to
                        // 7.
                        if (is_first.Substring(0, 1) == barcode_fore)
                        {
                            is_first = (UtilityHandler.ToStringEx(UtilityHandler.ToInt64Ex(is_first) + 1) + zero).Substring(0, item_ean);
                            Log.WriteDebug(typeof(BizAndroidGoods), "is_first第一次前缀:" + is_first);
                        }
                        else
                        {
                            // Otherwise the incremented number is left-padded with zeros, its last
                            // item_ean - 1 digits are kept, and barcode_fore is placed in front,
                            // so the result starts with the configured prefix.
                            var value = zero + UtilityHandler.ToStringEx(UtilityHandler.ToInt64Ex(is_first) + 1);
                            is_first = barcode_fore + value.Substring(value.Length - (item_ean - 1), item_ean - 1);
                            Log.WriteDebug(typeof(BizAndroidGoods), "is_first第一次非前缀:" + is_first);
                        }
                    }
                    SqlParameter[] prarms = {
                                        new SqlParameter("@ai_type", SqlDbType.Int),
                                        new SqlParameter("@ai_len", SqlDbType.Int),
                                        new SqlParameter("@as_in_no", SqlDbType.VarChar,20),
                                        new SqlParameter("@as_parm", SqlDbType.VarChar,20)                    
                    };
                    // Type 101 asks get_freeno for a free barcode of item_ean characters starting
                    // from is_first; @as_parm is empty here.
                    prarms[0].Value = 101;
                    prarms[1].Value = item_ean;
                    prarms[2].Value = is_first;
                    prarms[3].Value = "";
                    // The first column of the first row of the returned table becomes the barcode;
                    // if the procedure returns no table the barcode stays empty but the call still
                    // reports success.
                    DataSet ds = DbHelperSQL.RunProcedure("get_freeno", prarms, "table1");
                    Log.WriteDebug(typeof(BizAndroidGoods), "4 参数 is_first: " + is_first + ",item_ean: " + item_ean);
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        Log.WriteDebug(typeof(BizAndroidGoods), "4.5 参数 dt.Rows[0][0]: " + dt.Rows[0][0]);
                        item_no = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                    }
                }


                Log.WriteDebug(typeof(BizAndroidGoods), "5 参数 item_no " + item_no);
                oResult.oResult = item_no;
                oResult.bResult = true;
                oResult.errMsg = "成功！";
                oResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.成功);
            }
            catch (Exception ex)
            {
                // Any failure above, such as a database error or a conversion that throws, lands
                // here and turns into the generic data-error Result rather than escaping to the
                // caller.
                Log.WriteLog(typeof(BizAndroidGoods), ex);
                oResult.errMsg = "数据访问层未知异常错误";
                oResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.数据异常);
            }
            return oResult;
        }

        /// <summary>
        /// 新增档案
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result NewItemInfo(bi_t_item_info param)
        {
            // Creates one ordinary item: checks softid, checks the barcode when uniqueness is
            // required, gets a vetted item number from GetItemNo, writes param.item_no back,
            // inserts the bi_t_item_info row, then marks the item's unit row as the default for
            // the client. On success approveErr carries the new item number.
            Result oResult = new Result();
            List<CommandInfo> cmdList = new List<CommandInfo>();
            oResult.bResult = false;
            oResult.errMsg = "新增档案失败";
            // The softid check runs before any database access.
            if (param.softid != -3)
            {
                oResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return oResult;
            }
            string item_no = string.Empty;


            #region 判断条码必须唯一

            // Barcode uniqueness is enforced only when gb_barcodemustonly is "1"; with any other
            // value duplicates are allowed.
            string gb_barcodemustonly = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='gb_barcodemustonly' "));  //判断条码是否要求唯一
            if (gb_barcodemustonly.Trim().Equals("1"))
            {
                if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" barcode='{0}'", SqlSafe(param.barcode))) > 0)
                {
                    // approveErr "3" tells the caller the barcode clashed, as opposed to "1" or
                    // "2" from GetItemNo.
                    oResult.errMsg = "商品[" + param.item_name + "]条码[" + param.barcode + "]不允许重复!请重新获取";
                    oResult.approveErr = "3";
                    return oResult;
                }
            }

            #endregion

            #region 获取正确的商品编号
            // On failure the Result from GetItemNo is returned as it stands, so the caller sees
            // its errMsg and approveErr instead of this method's defaults.
            oResult = GetItemNo(param.item_subno, param.unit_no, out item_no);
            if (!oResult.bResult)
            {
                return oResult;
            }
            // param.item_no is overwritten with the generated number, so any item_no sent by the
            // client is ignored and the caller's object changes.
            param.item_no = item_no;
            #endregion

            // A missing display_flag is stored as "2".
            param.display_flag = string.IsNullOrEmpty(param.display_flag) ? "2" : param.display_flag;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO bi_t_item_info(");
            strSql.Append("item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,product_area,price,");
            strSql.Append("base_price,sale_price,display_flag,item_other1,sup_no,have_stock,allow_discount,change_price,item_flag,vip_price,");

            strSql.Append("item_num1,item_num2,item_num3,integral_rate,barcode,base_price2,base_price3,base_price4,base_price5,vip_price2,vip_price3,");
            strSql.Append("valid_day,abc,sn_flag,sale_no,ly_kl,cost_type,create_date,create_man,modify_date,modify_man,item_in_tax,item_out_tax,");
            strSql.Append("fb_quit_branch,display_col,weight,isfreedelivery,preferred,infrom_flag,item_flag_jf,ps_dominate,ps_dominate_qty,");
            strSql.Append("combine_sta,data_lock,tip_day1,tip_day2,bottom_sale_price,item_useday,bottom_order_qty,item_rate,counter_code");
            strSql.Append(")VALUES(");
            strSql.Append("@item_no,@item_subno,@item_name,@item_subname,@item_clsno,@item_brand,@item_brandname,@unit_no,@item_size,@product_area,@price,");
            strSql.Append("@base_price,@sale_price,@display_flag,@item_other1,@sup_no,@have_stock,@allow_discount,@change_price,@item_flag,@vip_price,");

            // Several columns are fixed rather than taken from param: item_num1-3, base_price2-5
            // and vip_price2-3 are 0, sn_flag, display_col, preferred and infrom_flag are '0',
            // cost_type is 'A', both dates are getdate() and modify_man is filled from
            // @create_man.
            strSql.Append("0,0,0,@integral_rate,@barcode,0,0,0,0,0,0,");
            strSql.Append("@valid_day,@abc,'0',@sale_no,@ly_kl,'A',getdate(),@create_man,getdate(),@create_man,@item_in_tax,@item_out_tax,");
            strSql.Append("@fb_quit_branch,'0',@weight,@isfreedelivery,'0','0',@item_flag_jf,@ps_dominate,@ps_dominate_qty,");
            strSql.Append("@combine_sta,@data_lock,@tip_day1,@tip_day2,@bottom_sale_price,@item_useday,@bottom_order_qty,@item_rate,@counter_code);");
            // Values are assigned by array index below, so this list and the assignments must stay
            // in the same order; the VarChar sizes also cap what each value may hold.
            SqlParameter[] prarms = {
					                                            new SqlParameter("@item_no", SqlDbType.VarChar,13),
                                                                    new SqlParameter("@item_subno",SqlDbType.VarChar,25),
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
					                                            new SqlParameter("@item_other1",SqlDbType.VarChar,60),
                                                                    new SqlParameter("@sup_no",SqlDbType.VarChar,8),
                                                                    new SqlParameter("@have_stock", SqlDbType.VarChar,1),
					                                            new SqlParameter("@allow_discount", SqlDbType.VarChar,1),
					                                            new SqlParameter("@change_price", SqlDbType.VarChar,1),
					                                            new SqlParameter("@item_flag", SqlDbType.VarChar,1),
                                                                    new SqlParameter("@vip_price",SqlDbType.Decimal,9),
                                                                    new SqlParameter("@integral_rate",SqlDbType.Decimal,9),
					                                            new SqlParameter("@barcode", SqlDbType.VarChar,512),
					                                            new SqlParameter("@valid_day", SqlDbType.Decimal,9),
					                                            new SqlParameter("@abc", SqlDbType.VarChar,1),
                                                                    new SqlParameter("@sale_no",SqlDbType.VarChar,1),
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
                                                                    new SqlParameter("@ps_dominate_qty",SqlDbType.Decimal,14),
					                                            new SqlParameter("@combine_sta", SqlDbType.VarChar,1),
					                                            new SqlParameter("@data_lock", SqlDbType.VarChar,4),
					                                            new SqlParameter("@tip_day1", SqlDbType.Decimal,14),
					                                            new SqlParameter("@tip_day2", SqlDbType.Decimal,14),
					                                            new SqlParameter("@bottom_sale_price", SqlDbType.Decimal,14),
					                                            new SqlParameter("@item_useday", SqlDbType.Decimal,18),
					                                            new SqlParameter("@bottom_order_qty", SqlDbType.Decimal,14),
					                                            new SqlParameter("@item_rate", SqlDbType.Decimal,14),
                                                                    new SqlParameter("@counter_code",SqlDbType.VarChar,10)};
            prarms[0].Value = param.item_no;
            prarms[1].Value = param.item_subno;
            prarms[2].Value = param.item_name;
            prarms[3].Value = param.item_subname;
            prarms[4].Value = param.item_clsno;
            prarms[5].Value = param.item_brand;
            prarms[6].Value = param.item_brandname;
            prarms[7].Value = param.unit_no;
            prarms[8].Value = param.item_size;
            prarms[9].Value = param.product_area;
            prarms[10].Value = param.price;
            prarms[11].Value = param.base_price;
            prarms[12].Value = param.sale_price;
            prarms[13].Value = param.display_flag;
            prarms[14].Value = param.item_other1;
            prarms[15].Value = param.sup_no;
            prarms[16].Value = param.have_stock;
            prarms[17].Value = param.allow_discount;
            prarms[18].Value = param.change_price;
            prarms[19].Value = param.item_flag;
            prarms[20].Value = param.vip_price;
            prarms[21].Value = param.integral_rate;
            prarms[22].Value = param.barcode;
            prarms[23].Value = param.valid_day;
            prarms[24].Value = param.abc;
            prarms[25].Value = param.sale_no;
            prarms[26].Value = param.ly_kl;
            prarms[27].Value = param.create_man;
            prarms[28].Value = param.modify_man;
            prarms[29].Value = param.item_in_tax;
            prarms[30].Value = param.item_out_tax;
            prarms[31].Value = param.fb_quit_branch;
            prarms[32].Value = param.integral_type;
            prarms[33].Value = param.weight;
            prarms[34].Value = param.isfreedelivery;
            prarms[35].Value = param.item_flag_jf;
            prarms[36].Value = param.ps_dominate;
            prarms[37].Value = param.ps_dominate_qty;
            prarms[38].Value = param.combine_sta;

            prarms[39].Value = param.data_lock;
            prarms[40].Value = param.tip_day1;
            prarms[41].Value = param.tip_day2;
            prarms[42].Value = param.bottom_sale_price;
            prarms[43].Value = param.item_useday;
            prarms[44].Value = param.bottom_order_qty;
            prarms[45].Value = param.item_rate;
            prarms[46].Value = param.counter_code;
            // Only one command is queued, but it goes through the transaction helper like the
            // multi-command methods.
            cmdList.Add(new CommandInfo(strSql.ToString(), prarms));
            // A positive return from ExecuteSqlTran is treated as success; zero or less gives
            // "新增失败".
            int ret = DbHelperSQL.ExecuteSqlTran(cmdList);
            if (ret > 0)
            {
                // The unit-table update runs as a separate call after the item row is committed; a
                // failure here is only logged and does not undo the insert or change the success
                // result.
                try{
                string strErrordw = string.Empty;
                List<String> sqlStringListdw = new List<string>();

                strSql = new StringBuilder();
                // Sets wx_default_flag '1' on the bi_t_item_unit row for the new item and its
                // unit; if no such row exists the statement changes nothing.
                strSql.AppendFormat("update bi_t_item_unit set wx_default_flag='1' where item_no='{0}' and unit='{1}'", SqlSafe(param.item_no), SqlSafe(param.unit_no));

                sqlStringListdw.Add(UtilityHandler.ToStringEx(strSql));

                DbHelperSQL.ExecuteSqlTran(sqlStringListdw, ref strErrordw);
                }
                catch(Exception e)
                {
                    Log.WriteLog(typeof(BizAndroidGoods), "上传成功修改单位表:" + e.Message);
                }


                oResult.bResult = true;
                // On success approveErr is reused to return the new item number to the caller.
                oResult.approveErr = param.item_no;
                oResult.errMsg = "新增成功";
            }
            else
            {
                oResult.errMsg = "新增失败";
            }
            return oResult;
        }


        /// <summary>
        /// Gets a new item number from pr_autoitem and vets it. It fails with approveErr "1" when
        /// the number already has a unit row for this unit or an item row, and with "2" when the
        /// sub-number is already used by any item; bResult is true only when every check passes.
        /// item_no is always assigned, even on failure.
        /// </summary>
        public Result GetItemNo(string item_subno, string unit_no, out string item_no)
        {
            Result oResult = new Result();
            oResult.bResult = false;
            // pr_autoitem is called a second time when the first call gives a blank result; two
            // blanks end the method with an error message.
            item_no = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("execute pr_autoitem"));
            if (string.IsNullOrWhiteSpace(item_no))
            {
                item_no = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("execute pr_autoitem"));
            }
             



            if (string.IsNullOrWhiteSpace(item_no))
            {
                oResult.errMsg = "商品编号为空 不能直接新增或修改!";
                return oResult;
            }
            // A unit row for this number and unit counts as a collision even when no item row
            // exists yet.
            if (DbHelperSQL.GetCount("bi_t_item_unit", string.Format(" item_no='{0}' and unit ='{1}'", SqlSafe(item_no), SqlSafe(unit_no))) > 0)
            {
                oResult.approveErr = "1";
                return oResult;
            }
            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_no='{0}'", SqlSafe(item_no))) > 0)
            {
                oResult.approveErr = "1";
                return oResult;
            }
            // Sub-numbers already used by items whose number does not start with "PK" give
            // approveErr "2".
            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_subno='{0}' and Left(item_no,2) <> 'PK'", SqlSafe(item_subno))) > 0)
            {
                oResult.approveErr = "2";
                return oResult;
            }

            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_subno='{0}' ", SqlSafe(item_subno))) > 0)
            {
                oResult.approveErr = "2";
                return oResult;
            }

            // errMsg is not set on any path that reaches here or returns approveErr, so callers
            // should read bResult and approveErr rather than errMsg.
            oResult.bResult = true;
            return oResult;
        }

        /// <summary>
        /// Produces the next bundle number of the form "PK" plus 11 digits by taking the largest
        /// existing PK number and adding one, then checks it against bi_t_item_unit for the base
        /// item m_item_no and against bi_t_item_info, returning approveErr "1" on a clash. item_no
        /// is always assigned, even when bResult is false.
        /// </summary>
        public Result GetBigItemNo(string item_subno, string unit_no,string m_item_no, out string item_no)
        {
            Result oResult = new Result();
            oResult.bResult = false;
            // max over a text column compares as strings, so only numbers of one fixed length
            // order like their numeric values.
            item_no = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select max(item_no) from bi_t_item_info where item_no like 'PK%'"));
            if (string.IsNullOrWhiteSpace(item_no))
            {
                item_no = "PK00000000001";
            }
            else
            {
                // When the largest PK value is not 13 characters long, the search is repeated over
                // 13-character values only, keeping the fixed "PK" + 11-digit form.
                if (item_no.Length != 13)
                {
                    item_no = item_no = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select max(item_no) from bi_t_item_info where item_no like 'PK%' and len(item_no)=13 "));
                }
                if (string.IsNullOrWhiteSpace(item_no))
                {
                    item_no = "PK00000000001";
                }
                else
                {
                    // Strips "PK", adds one and pads back to 11 digits. Example: "PK00000000041"
                    // becomes "PK00000000042"; with no PK items at all the first number is
                    // "PK00000000001".
                    item_no = "PK" + UtilityHandler.ToStringEx(UtilityHandler.ToInt64Ex(item_no.Replace("PK", "")) + 1).PadLeft(11, '0');
                }

            }

            // A unit row of the base item with this unit whose memo already names the new PK
            // number counts as a clash.
            if (DbHelperSQL.GetCount("bi_t_item_unit", string.Format(" item_no='{0}' and unit ='{1}' and memo='{2}'", SqlSafe(m_item_no), SqlSafe(unit_no), SqlSafe(item_no))) > 0)
            {
                oResult.approveErr = "1";
                return oResult;
            }
            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_no='{0}'", SqlSafe(item_no))) > 0)
            {
                oResult.approveErr = "1";
                return oResult;
            }
            oResult.bResult = true;
            return oResult;
        }

        /// <summary>
        /// 新增捆绑商品
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result NewBigItemInfo(bi_t_item_info param)
        {
            // Creates a bundle item: after the softid, branch and barcode checks it gets a PK
            // number from GetBigItemNo using param.item_no as the base item, copies the base
            // item's row under the new number with the bundle's own unit, prices, barcode, size
            // and combine state, and adds a bi_t_item_pack_detail row linking bundle and base
            // item. Both inserts are sent in one ExecuteSqlTran call, and approveErr returns the
            // new PK number on success.
            Result oResult = new Result();
            List<CommandInfo> cmdList = new List<CommandInfo>();
            oResult.bResult = false;
            oResult.errMsg = "新增档案失败";
            oResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.商品信息新增失败);
            if (param.softid != -3)
            {
                oResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return oResult;
            }
            // Branch "00" may always upload; any other branch must exist in bi_t_branch_info with
            // consign_flag '1'.
            if (param.create_branch != "00")
            {
                if (DbHelperSQL.GetCount("bi_t_branch_info", "consign_flag='1' and branch_no='" + SqlSafe(param.create_branch) + "'") <= 0)
                {
                    oResult.errMsg = "分店未进行托管模式，不支持上传商品!";
                    return oResult;
                }
            }
            string item_no = string.Empty;


            #region 判断条码必须唯一

            string gb_barcodemustonly = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='gb_barcodemustonly' "));  //判断条码是否要求唯一
            if (gb_barcodemustonly.Trim().Equals("1"))
            {
                if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" barcode='{0}'", SqlSafe(param.barcode))) > 0)
                {
                    oResult.errMsg = "商品[" + param.item_name + "]条码[" + param.barcode + "]不允许重复!请重新获取";
                    oResult.approveErr = "3";
                    return oResult;
                }
            }

            #endregion

            #region 获取正确的商品编号
            // param.item_no is passed as the base item and is left unchanged; the new bundle
            // number comes back in the local item_no.
            oResult = GetBigItemNo(param.item_subno, param.unit_no, param.item_no, out item_no);
            if (!oResult.bResult)
            {
                return oResult;
            }
            #endregion

            param.display_flag = string.IsNullOrEmpty(param.display_flag) ? "2" : param.display_flag;

            StringBuilder strSql;
            SqlParameter[] prarms;
            strSql = null;
            prarms = null;
            strSql = new StringBuilder();
            // INSERT ... SELECT copies the remaining columns from the base row, so the new row is
            // only created when a row with @item_no_x and @item_subno exists; if none matches, the
            // insert adds no row.
            strSql.Append("INSERT INTO bi_t_item_info(");
            strSql.Append("item_no,unit_no,price,base_price,sale_price,vip_price,barcode,combine_sta,item_size,");
            strSql.Append("item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,product_area,");
            strSql.Append("display_flag,item_other1,sup_no,have_stock,allow_discount,change_price,item_flag,integral_rate,");
            strSql.Append("base_price2,base_price3,base_price4,base_price5,vip_price2,vip_price3,valid_day,abc,sn_flag,");
            strSql.Append("sale_no,ly_kl,cost_type,create_date,modify_date,item_in_tax,item_out_tax,display_col,ps_dominate_qty,");
            strSql.Append("counter_code,data_lock,item_num1,item_num2,item_num3, tip_day1, tip_day2,bottom_sale_price,item_useday)");
            strSql.Append(" select ");
            strSql.Append("@item_no,@unit_no,@price,@base_price,@sale_price,@vip_price,@barcode,@combine_sta,@item_size,");
            strSql.Append("item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,product_area,");
            strSql.Append("display_flag,item_other1,sup_no,have_stock,allow_discount,change_price,item_flag,integral_rate,");
            strSql.Append("base_price2,base_price3,base_price4,base_price5,vip_price2,vip_price3,valid_day,abc,sn_flag,");
            strSql.Append("sale_no,ly_kl,cost_type,getdate(),getdate(),item_in_tax,item_out_tax,display_col,ps_dominate_qty,");
            strSql.Append("counter_code,data_lock,item_num1,item_num2,item_num3,tip_day1,tip_day2,bottom_sale_price,item_useday");
            // The base row is matched on both item number and sub-number, so param.item_subno must
            // be the base item's sub-number.
            strSql.Append(" from bi_t_item_info where item_no=@item_no_x and item_subno=@item_subno");
            prarms = new SqlParameter[]{
					                                            new SqlParameter("@item_no", SqlDbType.VarChar,13),
					                                            new SqlParameter("@unit_no", SqlDbType.VarChar,10),
					                                            new SqlParameter("@price", SqlDbType.Decimal,9),
					                                            new SqlParameter("@base_price", SqlDbType.Decimal,9),
					                                            new SqlParameter("@sale_price", SqlDbType.Decimal,9),
					                                            new SqlParameter("@vip_price", SqlDbType.Decimal,9),
					                                            new SqlParameter("@barcode", SqlDbType.VarChar,512),
					                                            new SqlParameter("@combine_sta", SqlDbType.VarChar,1),
					                                            new SqlParameter("@item_size", SqlDbType.VarChar,1024),
                                                                new SqlParameter("@item_no_x", SqlDbType.VarChar,13),
                                                                new SqlParameter("@item_subno",SqlDbType.VarChar,25)};

            // Index 0 is the new PK number and index 9 the base item number; swapping them would
            // copy from the wrong row.
            prarms[0].Value = item_no;
            prarms[1].Value = param.unit_no;
            prarms[2].Value = param.price;
            prarms[3].Value = param.base_price;
            prarms[4].Value = param.sale_price;
            prarms[5].Value = param.vip_price;
            prarms[6].Value = param.barcode;
            prarms[7].Value = param.combine_sta;
            prarms[8].Value = param.item_size;
            // @item_no_x takes the base item number the client sent in param.item_no.
            prarms[9].Value = param.item_no;
            prarms[10].Value = param.item_subno;
            cmdList.Add(new CommandInfo(strSql.ToString(), prarms));
            Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_info表]新增 参数：item_no " + param.item_no);

            strSql = new StringBuilder();
            // master_no is the new bundle number and item_no the base item; pack_num holds how
            // many base units one bundle contains.
            strSql.Append("insert into bi_t_item_pack_detail(");
            strSql.Append("master_no,item_no,pack_num,price,memo,base_price,in_price,vip_price,update_time,");
            strSql.Append("base_price2,base_price3,base_price4,base_price5,vip_price2,vip_price3)");
            strSql.Append(" values( ");
            strSql.Append("@master_no,@item_no,@pack_num,@price,@memo,@base_price,@in_price,@vip_price,getdate(),");
            strSql.Append("0,0,0,0,0,0) ");
            prarms = new SqlParameter[]{
					                                            new SqlParameter("@master_no", SqlDbType.VarChar,13),
					                                            new SqlParameter("@item_no", SqlDbType.VarChar,13),
					                                            new SqlParameter("@pack_num", SqlDbType.Decimal,9),
					                                            new SqlParameter("@price", SqlDbType.Decimal,9),
					                                            new SqlParameter("@memo", SqlDbType.VarChar,20),
					                                            new SqlParameter("@base_price", SqlDbType.Decimal,9),
					                                            new SqlParameter("@in_price", SqlDbType.Decimal,9),
					                                            new SqlParameter("@vip_price", SqlDbType.Decimal,9)};
            // pack_num comes from unit_factor, price from sale_price, in_price from price, and the
            // memo is empty; base_price2-5 and vip_price2-3 are fixed at 0.
            prarms[0].Value = item_no;
            prarms[1].Value = param.item_no;
            prarms[2].Value = param.unit_factor;
            prarms[3].Value = param.sale_price;
            prarms[4].Value = "";
            prarms[5].Value = param.base_price;
            prarms[6].Value = param.price;
            prarms[7].Value = param.vip_price;
            cmdList.Add(new CommandInfo(strSql.ToString(), prarms));
            Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_pack_detail表]新增 参数：item_no " + param.item_no+" , "+item_no);
            // A positive return from ExecuteSqlTran is treated as success; zero or less gives
            // "新增失败".
            int ret = DbHelperSQL.ExecuteSqlTran(cmdList);
            if (ret > 0)
            {
                oResult.bResult = true;
                // approveErr returns the new PK number, not the base item number that was logged
                // above.
                oResult.approveErr = item_no;
                oResult.errMsg = "新增成功";
            }
            else
            {
                oResult.errMsg = "新增失败";
            }
            return oResult;
        }

        /// <summary>
        /// 修改档案【单商品修改】
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateItemInfo(List<bi_t_item_infoParam> param)
        {
            // Updates every item in the list together: each item queues an update of its
            // bi_t_item_info row, and for each of its pack-detail entries an optional
            // bi_t_item_pack_detail update plus a bi_t_item_unit update. Nothing is written until
            // all items are queued, and the whole list is then sent in one ExecuteSqlTran call.
            Result oResult = new Result();
            List<CommandInfo> cmdList = new List<CommandInfo>();
            oResult.bResult = false;
            oResult.errMsg = "修改档案失败";
            foreach (bi_t_item_infoParam item in param)
            {
                // A wrong softid on any item returns before anything is executed, so the earlier
                // items in the list are not written either.
                if (item.softid != -3)
                {
                    oResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return oResult;
                }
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
                // Rows are matched on item number, sub-number and barcode together, so these three
                // values cannot be changed through this update; a mismatch in any of them leaves
                // the row untouched.
                strSql.Append(" where item_no=@item_no  and item_subno=@item_subno and barcode=@barcode ");
                SqlParameter[] prarms = {
					                                            new SqlParameter("@unit_no", SqlDbType.VarChar,10),
					                                            new SqlParameter("@product_area", SqlDbType.VarChar,30),
					                                            new SqlParameter("@price", SqlDbType.Decimal,9),
					                                            new SqlParameter("@base_price", SqlDbType.Decimal,9),
					                                            new SqlParameter("@sale_price", SqlDbType.Decimal,9),
					                                            new SqlParameter("@display_flag", SqlDbType.VarChar,1),
					                                            new SqlParameter("@have_stock", SqlDbType.VarChar,1),
					                                            new SqlParameter("@allow_discount", SqlDbType.VarChar,1),
					                                            new SqlParameter("@change_price", SqlDbType.VarChar,1),
                                                                    new SqlParameter("@integral_rate",SqlDbType.Decimal,9),
                                                                    new SqlParameter("@vip_price",SqlDbType.Decimal,9),
                                                                    new SqlParameter("@counter_code", SqlDbType.VarChar,10),
					                                            new SqlParameter("@valid_day", SqlDbType.Decimal,9),
                                                                    new SqlParameter("@sale_no",SqlDbType.VarChar,1),
					                                            new SqlParameter("@ly_kl", SqlDbType.Decimal,5),
					                                            new SqlParameter("@modify_man", SqlDbType.VarChar,4),
					                                            new SqlParameter("@integral_type", SqlDbType.VarChar,1),
					                                            new SqlParameter("@weight", SqlDbType.Decimal,9),
                                                                    new SqlParameter("@item_name", SqlDbType.VarChar,150),
                                                                    new SqlParameter("@item_subname",SqlDbType.VarChar,30),
                                                                    new SqlParameter("@fb_quit_branch",SqlDbType.VarChar,1),
                                                                    new SqlParameter("@item_no",SqlDbType.VarChar,13),
                                                                    new SqlParameter("@item_subno",SqlDbType.VarChar,25),
                                                                    new SqlParameter("@barcode",SqlDbType.VarChar,25)
                                                            };
                // Values are assigned by array index, so this list must stay in the same order as
                // the parameter array above.
                prarms[0].Value = item.unit_no;
                prarms[1].Value = item.product_area;
                prarms[2].Value = item.price;
                prarms[3].Value = item.base_price;
                prarms[4].Value = item.sale_price;
                prarms[5].Value = item.display_flag;
                prarms[6].Value = item.have_stock;
                prarms[7].Value = item.allow_discount;
                prarms[8].Value = item.change_price;
                prarms[9].Value = item.integral_rate;
                prarms[10].Value = item.vip_price;
                prarms[11].Value = item.counter_code;
                prarms[12].Value = item.valid_day;
                prarms[13].Value = item.sale_no;
                prarms[14].Value = item.ly_kl;
                prarms[15].Value = item.modify_man;
                prarms[16].Value = item.integral_type;
                prarms[17].Value = item.weight;
                prarms[18].Value = item.item_name;
                // item_subname is not taken from the client; it is replaced by the first letters
                // of item_name as produced by PinYin.GetFirstLetter.
                prarms[19].Value = PinYin.GetFirstLetter(item.item_name);
                prarms[20].Value = item.fb_quit_branch;
                prarms[21].Value = item.item_no;
                prarms[22].Value = item.item_subno;
                prarms[23].Value = item.barcode;
                cmdList.Add(new CommandInfo(strSql.ToString(), prarms));
                Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_info表]修改 参数：item_no " + item.item_no);


                // A null or empty pack list updates only the item row.
                if (item.item_pack_detail_list != null && item.item_pack_detail_list.Count > 0)
                {
                    foreach (var unit in item.item_pack_detail_list)
                    {
                        // Only entries with is_unit_item "1" update bi_t_item_pack_detail, matched
                        // on master_no and item_no.
                        if (unit.is_unit_item == "1")
                        {
                            strSql = new StringBuilder();
                            strSql.Append("update bi_t_item_pack_detail set ");
                            strSql.Append("pack_num=@pack_num,");
                            strSql.Append("price=@price,");
                            strSql.Append("memo=@memo,");
                            strSql.Append("base_price=@base_price,");
                            strSql.Append("in_price=@in_price,");
                            strSql.Append("vip_price=@vip_price,");
                            strSql.Append("update_time=@update_time,");
                            strSql.Append("base_price2=@base_price2,");
                            strSql.Append("base_price3=@base_price3,");
                            strSql.Append("base_price4=@base_price4,");
                            strSql.Append("base_price5=@base_price5,");
                            strSql.Append("vip_price2=@vip_price2,");
                            strSql.Append("vip_price3=@vip_price3 ");
                            strSql.Append(" where master_no=@master_no and item_no=@item_no ");
                            prarms = new SqlParameter[]{
					                                            new SqlParameter("@pack_num", SqlDbType.Decimal,9),
					                                            new SqlParameter("@price", SqlDbType.Decimal,9),
					                                            new SqlParameter("@memo", SqlDbType.VarChar,20),
					                                            new SqlParameter("@base_price", SqlDbType.Decimal,9),
					                                            new SqlParameter("@in_price", SqlDbType.Decimal,9),
					                                            new SqlParameter("@vip_price", SqlDbType.Decimal,9),
					                                            new SqlParameter("@update_time", SqlDbType.DateTime),
					                                            new SqlParameter("@base_price2", SqlDbType.Decimal,9),
					                                            new SqlParameter("@base_price3", SqlDbType.Decimal,9),
					                                            new SqlParameter("@base_price4", SqlDbType.Decimal,9),
					                                            new SqlParameter("@base_price5", SqlDbType.Decimal,9),
					                                            new SqlParameter("@vip_price2", SqlDbType.Decimal,9),
					                                            new SqlParameter("@vip_price3", SqlDbType.Decimal,9),
					                                            new SqlParameter("@master_no", SqlDbType.VarChar,13),
					                                            new SqlParameter("@item_no", SqlDbType.VarChar,13)};
                            prarms[0].Value = unit.pack_num;
                            prarms[1].Value = unit.price;
                            prarms[2].Value = unit.memo;
                            prarms[3].Value = unit.base_price;
                            prarms[4].Value = unit.in_price;
                            prarms[5].Value = unit.vip_price;
                            prarms[6].Value = unit.update_time;
                            prarms[7].Value = unit.base_price2;
                            prarms[8].Value = unit.base_price3;
                            prarms[9].Value = unit.base_price4;
                            prarms[10].Value = unit.base_price5;
                            prarms[11].Value = unit.vip_price2;
                            prarms[12].Value = unit.vip_price3;
                            prarms[13].Value = unit.master_no;
                            prarms[14].Value = unit.item_no;
                            cmdList.Add(new CommandInfo(strSql.ToString(), prarms));
                            Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_pack_detail表]修改 参数：item_no " + unit.item_no +","+unit.master_no);
                        }

                        // The unit-table update is queued for every entry, whatever is_unit_item
                        // holds.
                        strSql = new StringBuilder();
                        strSql.Append("update bi_t_item_unit set ");
                        strSql.Append("unit_factor=@unit_factor,");
                        strSql.Append("update_time=@update_time,");
                        strSql.Append("is_defa_unit=@is_defa_unit,");
                        strSql.Append("wx_default_flag=@wx_default_flag,");
                        strSql.Append("wx_skuflag=@wx_skuflag");
                        strSql.Append(" where item_no=@item_no and unit=@unit and memo=@memo ");
                        prarms = new SqlParameter[]{
					                                            new SqlParameter("@unit_factor", SqlDbType.Decimal,9),
					                                            new SqlParameter("@update_time", SqlDbType.DateTime),
					                                            new SqlParameter("@is_defa_unit", SqlDbType.VarChar,1),
					                                            new SqlParameter("@wx_default_flag", SqlDbType.VarChar,1),
					                                            new SqlParameter("@wx_skuflag", SqlDbType.VarChar,1),
					                                            new SqlParameter("@item_no", SqlDbType.VarChar,13),
					                                            new SqlParameter("@unit", SqlDbType.VarChar,10),
					                                            new SqlParameter("@memo", SqlDbType.VarChar,20)};
                        prarms[0].Value = unit.pack_num;
                        prarms[1].Value = unit.update_time;
                        prarms[2].Value = unit.is_defa_unit;
                        prarms[3].Value = unit.wx_default_flag;
                        prarms[4].Value = unit.wx_skuflag;
                        prarms[5].Value = unit.item_no;
                        prarms[6].Value = unit.unit;
                        // An empty master_no means the base unit, whose unit row carries the memo
                        // "基本单位"; otherwise the memo must equal master_no. Example: master_no
                        // "PK00000000042" updates the unit row with that memo.
                        prarms[7].Value = string.IsNullOrWhiteSpace(unit.master_no) ? "基本单位" : unit.master_no;
                        cmdList.Add(new CommandInfo(strSql.ToString(), prarms));
                        Log.WriteDebug(typeof(BizAndroidGoods), "单位 表 修改 参数： " + unit.item_no + "," + unit.master_no);
                    }
                }
            }


            // A positive return from ExecuteSqlTran is treated as success for the whole list; zero
            // or less gives "修改失败".
            int ret = DbHelperSQL.ExecuteSqlTran(cmdList);
            if (ret > 0)
            {
                oResult.bResult = true;
                oResult.errMsg = "修改成功";
            }
            else
            {
                oResult.errMsg = "修改失败";
            }
            return oResult;
        }

        /// <summary>
        /// 查询云端字典库商品信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="itemBarcode"></param>
        /// <returns></returns>
        public override Result SelectGoodInfo(int softid, string itemBarcode, string cityNo)
        {
            // Looks up a barcode in the remote goods dictionary by posting the barcode, an
            // encrypted security code and the city number, then turns the JSON reply into a
            // Result.
            Result oResult = new Result();
            if (softid != -3)
            {
                oResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return oResult;
            }
            string url = "http://goods.example/netgoods/GoodsCitySrv.ashx";
            string securityCode = DEncrypt.Encrypt("YOUR_SECURITY_PASSWORD");//获取securityCode
            // This text is only written to the debug log below; the request itself is built by
            // Post.UpDataGoods from its own arguments.
            string data = "{\"securityCode\":\"***\",\"barcode\":\"" + itemBarcode +"\"}";

            Log.WriteDebug(typeof(BizAndroidGoods), "获取云端字典库信息GoodsCitySrv:" + data);
            string jsonStr = Post.UpDataGoods(url, itemBarcode, securityCode,cityNo);

            Log.WriteDebug(typeof(BizAndroidGoods), "获取云端字典库信息:"+jsonStr);
            // The reply must be JSON shaped like Result; whatever JsonHelp.ToObject returns
            // replaces the local object and is returned directly.
            oResult = JsonHelp.ToObject<Result>(jsonStr);

            return oResult;
        }

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UploadPic(upImageParam param)
        {
            // Saves each picture in the list as a file under Temp/pic in the application folder
            // and queues a sys_t_image row for it, skipping items already recorded. Files are
            // written first and the rows are inserted afterwards in one ExecuteSqlTranByUp call,
            // so files stay on disk when that call fails.
            Result oReslut = new Result();
            // A null param or a softid other than -3 ends the call before any file or database
            // work.
            if (param == null || param.softid != -3)
            {
                oReslut.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return oReslut;
            }
            List<CommandInfo> cmdList = new List<CommandInfo>();
            byte[] imgByte = new byte[0];
            StringBuilder strSql;
            // Items are handled in order; an existing sys_t_image row only skips that item, while
            // a rejected path ends the whole call.
            foreach (var item in param.itemList)
            {
                 strSql = new StringBuilder();
                strSql.Append("select count(1) from sys_t_image");
                // A picture is already recorded when a row exists for the same flow_id, model 'I'
                // and image_id.
                strSql.AppendFormat(" where flow_id={0} and model_id='I' and image_id='{1}' ", item.flow_id, SqlSafe(item.image_id));
                Log.WriteDebug(typeof(BizAndroidGoods), "上传图片strSql:" + strSql.ToString());

                // Already-recorded items are skipped without decoding or writing their picture.
                if(DbHelperSQL.Exists(strSql.ToString()))
                {
                    continue;
                }

                string fmd5 = string.Empty;
                // 这个东西的转换要求是每四个字符转换为三个字节(总长度是三的倍数)，不够会补=
                // 但是HttpUtility.UrlEncode('+')会被编码成%2B 但是GET方式传递字符串的时候发送到服务器上会变成空格，所以要先替换一下再解码
                string realText = item.picture.Replace("%2B", "+");
                // Convert.FromBase64String throws FormatException for text that is not valid
                // Base64; nothing here catches it, so it leaves the method.
                imgByte = Convert.FromBase64String(realText);
                // The folder is relative to the application's base directory and is created on
                // first use.
                string dirPath = "Temp//pic//";
                string currentDir = System.AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(currentDir + dirPath))
                {
                    System.IO.Directory.CreateDirectory(currentDir + dirPath);
                }
                // The file name comes from the client and is checked on the next lines before
                // anything is written.
                string path = currentDir + dirPath + item.pic_name;
                // pic_name must resolve to a file strictly inside the picture folder and name no
                // page the site runs. Otherwise the whole call fails and nothing is recorded. Files
                // already written for earlier items stay on disk.
                if (!IsUnderFolder(currentDir + dirPath, path) || Command.BLFile.IsServerScript(path))
                {
                    oReslut.bResult = false;
                    oReslut.errMsg = "上传失败！";
                    return oReslut;
                }
                // An existing file of the same name is deleted and replaced, so a repeated name
                // overwrites the earlier picture.
                if (System.IO.File.Exists(path))
                {
                    FileHandler.FileDel(path);
                }
                System.IO.MemoryStream ms = new System.IO.MemoryStream(imgByte);
                System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                ms.WriteTo(fs);
                ms.Close();
                fs.Close();
                // The MD5 is computed from the file just written.
                fmd5 = FileHandler.GetFileMD5(path);

                strSql = new StringBuilder();
                strSql.Append("insert into sys_t_image(");
                strSql.Append("model_id,image_id,other,flow_id,update_time)");
                strSql.Append(" values (");
                strSql.Append("@model_id,@image_id,@other,@flow_id,getdate())");
                SqlParameter[] prarms = {
					                                            new SqlParameter("@model_id", SqlDbType.VarChar,2),
					                                            new SqlParameter("@image_id", SqlDbType.VarChar,50),
					                                            new SqlParameter("@other", SqlDbType.VarChar,255),
					                                            new SqlParameter("@flow_id", SqlDbType.Decimal,9)};
                prarms[0].Value = "I";
                prarms[1].Value = item.image_id;
                // The full file path is stored in the other column; model_id is always "I".
                prarms[2].Value = path;
                prarms[3].Value = item.flow_id;
                cmdList.Add(new CommandInfo(strSql.ToString(), prarms));
				Log.WriteDebug(typeof(BizAndroidGoods), "上传图片strSql2:" + strSql.ToString());
                
            }

            // When every item was skipped no command is queued and the call reports success with
            // the "already exists" message.
            if (cmdList.Count > 0)
            {
                // The return of ExecuteSqlTranByUp is converted to an int and a positive value
                // counts as success.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
                {
                    oReslut.errMsg = "上传成功！";
                    oReslut.bResult = true;
                }
                else
                {
                    oReslut.bResult = false;
                    oReslut.errMsg = "上传失败！";
                }
            }
            else
            {
                oReslut.bResult = true;
                oReslut.errMsg = "已存在商品图片！";
            }

            return oReslut;
        }

        /// <summary>
        /// Returns true only when path resolves to a location strictly inside folder, comparing
        /// resolved full paths case-insensitively.
        /// </summary>
        private static bool IsUnderFolder(string folder, string path)
        {
            // Resolves the folder to a full path and forces exactly one trailing separator, so
            // "C:\app\Temp\pic" does not match a sibling such as "C:\app\Temp\pic2\x.jpg".
            string fullDir = System.IO.Path.GetFullPath(folder).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            string fullPath = System.IO.Path.GetFullPath(path);
            // Requiring a longer path rejects the folder itself, for example an empty pic_name; a
            // name like "..\x.jpg" resolves outside the folder and fails the prefix test.
            return fullPath.Length > fullDir.Length && fullPath.StartsWith(fullDir, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal built with
        /// string.Format; null is returned as null. Example: "O'Neil" becomes "O''Neil".
        /// </summary>
        private static string SqlSafe(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
