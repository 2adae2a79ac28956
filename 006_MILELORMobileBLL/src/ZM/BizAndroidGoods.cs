/*
 * Serves a handheld goods-ordering device: creating items and big-unit variants of existing items,
 * drawing item numbers, article numbers and barcodes, updating items with their pack and unit
 * rows, looking a barcode up in a remote goods dictionary, and storing uploaded product pictures.
 * Each override first requires softid to be -4 and reports its outcome through a Result, using
 * bResult, errMsg, sErrCode, approveErr and oResult. NewItemInfo and NewBigItemInfo first call
 * GetItemNo or GetBigItemNo, which draw a number from a stored procedure and check it against
 * bi_t_item_info, and only then queue their statements. Writes are gathered as CommandInfo lists
 * or SQL strings and handed to one DbHelperSQL transaction call per request, with an operator-log
 * row added for both inserts. Settings are read from sys_t_system by sys_var_id on every call, and
 * text spliced into SQL passes through SqlText.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// 安卓订货PDA
    /// </summary>
    public class BizAndroidGoods : IAndroidGoods
    {
        /// <summary>
        /// 新增商品资料
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result NewItemInfo(bi_t_item_info param)
        {
            // NewItemInfo checks the tenant id and, when configured, that the barcode is unique.
            // It then asks GetItemNo for a fresh item_no and queues an item INSERT and an
            // operator-log INSERT, which run together in one ExecuteSqlTran call. Only after that
            // call reports rows does it mark the item's unit row as the default. On success
            // approveErr carries the new item_no back to the device.
            var result = new Result();
            var commands = new List<CommandInfo>();
            // These preset failure values are what the tenant check and the barcode check return;
            // once GetItemNo runs, result becomes the object it returns, so the preset errMsg and
            // sErrCode no longer apply.
            result.bResult = false;
            result.errMsg = "新增档案失败";
            result.sErrCode = 1026.ToStringEx();

            // Any softid other than -4 is refused before any database access.
            if (param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string item_no = string.Empty;
            // The setting is read fresh on each call; only the trimmed value 3 turns on the
            // duplicate-barcode check, and every other value skips it.
            string iscode = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='gb_barcodemustonly' ").ToStringEx();
            if (iscode.Trim().Equals("3"))
            {
                // The barcode is matched exactly against every existing row. approveErr 3 lets the
                // device tell this refusal apart from the item-number clashes 1 and 2 that
                // GetItemNo reports.
                if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" barcode='{0}'", SqlText(param.barcode))) > 0)
                {
                    result.errMsg = "商品[" + param.item_name + "]条码[" + param.barcode + "]不允许重复!请重新获取";
                    result.approveErr = "3";
                    return result;
                }
            }

            // GetItemNo both draws the number and checks item_no and item_subno for clashes; on
            // failure its own errMsg and approveErr reach the caller unchanged.
            result = GetItemNo(param.item_subno, out item_no);
            if (!result.bResult)
            {
                return result;
            }
            else
            {
                // An empty or null display_flag defaults to 2; any value the caller sends is kept
                // as is.
                param.display_flag = string.IsNullOrEmpty(param.display_flag) ? "2" : param.display_flag;
                // The generated item_no overwrites whatever item_no the caller sent, so the unit
                // update and the log below name the row the INSERT writes.
                param.item_no = item_no;

                #region 商品档案新增

                // Columns and values follow the same order. Several columns take fixed values in
                // the SQL itself: the second to fifth base prices and the second and third VIP
                // prices are 0, sn_flag is 0, cost_type is A, display_col, preferred and
                // counter_code are 0, and item_num1 to 3 are 0. create_date and modify_date both
                // use the server clock, and modify_man is filled from @create_man.
                var strSql = new StringBuilder();
                strSql.Append("INSERT INTO bi_t_item_info(");
                strSql.Append("item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,product_area,price,");
                strSql.Append("base_price,sale_price,display_flag,item_other1,sup_no,have_stock,allow_discount,change_price,item_flag,vip_price,");
                strSql.Append("integral_rate,barcode,base_price2,base_price3,base_price4,base_price5,vip_price2,vip_price3,");
                strSql.Append("valid_day,abc,sn_flag,sale_no,ly_kl,cost_type,create_date,create_man,modify_date,modify_man,item_in_tax,item_out_tax,");
                strSql.Append("fb_quit_branch,display_col,weight,isfreedelivery,preferred,ps_dominate,ps_dominate_qty,counter_code,combine_sta,");
                strSql.Append("data_lock,item_num1,item_num2,item_num3, tip_day1, tip_day2,bottom_sale_price,item_useday,bottom_order_qty,item_rate");
                strSql.Append(")VALUES(");
                strSql.Append("@item_no,@item_subno,@item_name,@item_subname,@item_clsno,@item_brand,@item_brandname,@unit_no,@item_size,@product_area,@price,");
                strSql.Append("@base_price,@sale_price,@display_flag,@item_other1,@sup_no,@have_stock,@allow_discount,@change_price,@item_flag,@vip_price,");
                strSql.Append("@integral_rate,@barcode,0,0,0,0,0,0,");
                strSql.Append("@valid_day,@abc,'0',@sale_no,@ly_kl,'A',getdate(),@create_man,getdate(),@create_man,@item_in_tax,@item_out_tax,");
                strSql.Append("@fb_quit_branch,'0',@weight,@isfreedelivery,'0',@ps_dominate,@ps_dominate_qty,'0',@combine_sta,");
                strSql.Append("@data_lock,0,0,0,@tip_day1,@tip_day2,@bottom_sale_price,@item_useday,@bottom_order_qty,@item_rate);");

                // Every value below is assigned by array index. Adding or removing a parameter
                // here means renumbering every assignment after it; otherwise a value ends up
                // bound to the wrong name.
                SqlParameter[] parameters = {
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
					new SqlParameter("@ps_dominate", SqlDbType.VarChar,1),
					new SqlParameter("@ps_dominate_qty", SqlDbType.Decimal,14),
					new SqlParameter("@combine_sta", SqlDbType.VarChar,1),
					new SqlParameter("@data_lock", SqlDbType.VarChar,4),
                    new SqlParameter("@tip_day1", SqlDbType.Decimal,14),
                    new SqlParameter("@tip_day2", SqlDbType.Decimal,14),
                    new SqlParameter("@bottom_sale_price", SqlDbType.Decimal,14),
                    new SqlParameter("@item_useday", SqlDbType.Decimal,18),
                    new SqlParameter("@bottom_order_qty", SqlDbType.Decimal,14),
                    new SqlParameter("@item_rate", SqlDbType.Decimal,14)
                                        };
                // parameters[0] takes the local item_no, which equals param.item_no after the
                // assignment above.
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
                // The statement is only queued here; nothing reaches the database until
                // ExecuteSqlTran runs the whole list.
                commands.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_info表]新增 参数：item_no " + param.item_no);
                #endregion

                string machineName = string.Empty;
                #region 操作员日志记录
                try
                {

                    // This is the host name of the server running this code, not of the device. If
                    // it can't be read, the log row gets an empty computer_name and the insert
                    // still goes ahead.
                    machineName = System.Net.Dns.GetHostName();
                }
                catch (Exception errorEx)
                {
                    machineName = "";
                    Log.WriteLog(typeof(BizAndroidGoods), errorEx);
                }

                // The operator-log row joins the same command list, so it is run by the same
                // ExecuteSqlTran call as the item INSERT.
                strSql = new StringBuilder();
                strSql.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,module_name,[description],memo,branch_no) ");
                strSql.Append("values(getdate(),@oper_id,@computer_name,'商品档案',@description,@memo,@branch_no) ");
                parameters = new[]{
							    new SqlParameter("@oper_id", SqlDbType.VarChar,4),
							    new SqlParameter("@computer_name", SqlDbType.VarChar,20),
							    new SqlParameter("@description", SqlDbType.Text),
							    new SqlParameter("@memo", SqlDbType.VarChar,60),
							    new SqlParameter("@branch_no", SqlDbType.VarChar,6)};
                parameters[0].Value = param.oper_id;
                parameters[1].Value = machineName;
                // The description packs the table, key columns and values into one string. For
                // example, item_no 00012, item_subno A01 and name Tea give bi_t_item_info
                // (item_no,item_subno,item_name)(00012, A01, Tea).
                parameters[2].Value = "bi_t_item_info (item_no,item_subno,item_name)(" + param.item_no + ", " + param.item_subno + ", " + param.item_name + ")";
                parameters[3].Value = "新增";
                parameters[4].Value = param.branch_no;

                commands.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidGoods), "[sys_t_operator_log表]新增 param参数param.item_no： " + param.item_no);
                #endregion

                // A count above zero is taken as success, and only then are the unit update and
                // the success fields applied.
                int row = DbHelperSQL.ExecuteSqlTran(commands);
                if (row > 0)
                {
                    // This update runs in its own ExecuteSqlTran call after the insert call has
                    // returned. A failure here is only logged: the item stays created and the
                    // result is still reported as success.
                    try
                    {
                        string resultCode = string.Empty;
                        List<string> sqlList2 = new List<string>();
                        strSql = new StringBuilder();
                        // Only bi_t_item_unit rows that already exist for the new item and its
                        // unit are touched; if there are none, nothing changes. Both values go
                        // through SqlText because they are spliced into quoted literals.
                        strSql.AppendFormat("update bi_t_item_unit set bn_default='1' where item_no='{0}' and unit='{1}'", SqlText(param.item_no), SqlText(param.unit_no));
                        sqlList2.Add(strSql.ToStringEx());
                        DbHelperSQL.ExecuteSqlTran(sqlList2, ref resultCode);
                    }
                    catch (System.Exception ex)
                    {
                        Log.WriteLog(typeof(BizAndroidGoods), "上传成功修改单位表:"+ex.Message);
                        ;
                    }

                    // approveErr is reused to carry the generated item_no back to the device.
                    result.bResult = true;
                    result.approveErr = item_no;
                    result.errMsg = "新增成功";
                }
                else
                {
                    result.errMsg = "新增失败";
                }
            }
            return result;
        }

        /// <summary>
        /// 获取商节内部码
        /// </summary>
        /// <param name="item_subno">商品货号</param>
        /// <param name="item_no">商品内部码</param>
        /// <returns></returns>
        public Result GetItemNo(string item_subno, out string item_no)
        {
            // GetItemNo asks pr_auto_itemno for a number and retries the procedure once if the
            // first call returns nothing usable. It then rejects the number if it already exists
            // in bi_t_item_info, or if item_subno is already taken. The out item_no is set even
            // when the Result reports failure.
            var result = new Result();
            result.bResult = false;
            item_no = string.Empty;
            SqlParameter[] parameters = {
										new SqlParameter("@item_no", SqlDbType.VarChar,13)};
            parameters[0].Value = "";
            // The procedure writes the number back into this same input-output parameter, which is
            // why it is read from parameters[0] after the call; the returned DataSet plays no part
            // in getting the number.
            parameters[0].Direction = ParameterDirection.InputOutput;
            DataSet ds = DbHelperSQL.RunProcedure("pr_auto_itemno", parameters, "table1");
            item_no = parameters[0].Value.ToStringEx();
            // A null, empty or whitespace-only value triggers one more call with a fresh parameter
            // array. A second blank ends with 未获取商品内部码 and bResult false.
            if (string.IsNullOrWhiteSpace(item_no))
            {
                parameters = new[] { new SqlParameter("@item_no", SqlDbType.VarChar, 13) };
                parameters[0].Value = "";
                parameters[0].Direction = ParameterDirection.InputOutput;
                ds = DbHelperSQL.RunProcedure("pr_auto_itemno", parameters, "table1");
                item_no = parameters[0].Value.ToStringEx();
            }
            if (string.IsNullOrWhiteSpace(item_no))
            {
                result.errMsg = "未获取商品内部码";
                return result;
            }
            // approveErr 1 marks an item-number clash; the message asks the user to submit again,
            // since a new call draws a new number.
            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_no='{0}'", SqlText(item_no))) > 0)
            {
                result.errMsg = "内部码[" + item_no + "]已存在!请再提交一次！";
                result.approveErr = "1";
                return result;
            }
            // Rows whose item_no begins with PK are left out of this count. The next check counts
            // them too, so any existing row with this item_subno, whatever its item_no prefix,
            // ends in approveErr 2.
            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_subno='{0}' and Left(item_no,2) <> 'PK'", SqlText(item_subno))) > 0)
            {
                result.errMsg = "商品货号[" + item_subno + "]已存在!请再提交一次!";
                result.approveErr = "2";
                return result;
            }
            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_subno='{0}' ", SqlText(item_subno))) > 0)
            {
                result.errMsg = "商品货号[" + item_subno + "]已存在!请再提交一次!";
                result.approveErr = "2";
                return result;
            }
            // bResult becomes true only after all three checks pass, and item_no then holds the
            // number to insert.
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 新增商品-获取商品内部码
        /// </summary>
        /// <param name="item_subno"></param>
        /// <param name="barcode"></param>
        /// <param name="item_no"></param>
        /// <returns></returns>
        public Result GetBigItemNo(string item_subno,string barcode, out string item_no)
        {
            // GetBigItemNo follows the same draw, retry and check steps as GetItemNo, but uses
            // pr_auto_itempk and its @item_pk parameter. It checks only that the number is not yet
            // in bi_t_item_info; the item_subno and barcode arguments play no part in the checks.
            var result = new Result();
            result.bResult = false;
            item_no = string.Empty;
            SqlParameter[] parameters = {
										new SqlParameter("@item_pk", SqlDbType.VarChar,13)};
            parameters[0].Value = "";
            parameters[0].Direction = ParameterDirection.InputOutput;
            DataSet ds = DbHelperSQL.RunProcedure("pr_auto_itempk", parameters, "table1");
            // As in GetItemNo, the number is read back from the input-output parameter, and a
            // blank value after the second call means failure.
            item_no = parameters[0].Value.ToStringEx();
            if (string.IsNullOrWhiteSpace(item_no))
            {
                parameters = new[] { new SqlParameter("@item_pk", SqlDbType.VarChar, 13) };
                parameters[0].Value = "";
                parameters[0].Direction = ParameterDirection.InputOutput;
                ds = DbHelperSQL.RunProcedure("pr_auto_itempk", parameters, "table1");
                item_no = parameters[0].Value.ToStringEx();
            }
            if (string.IsNullOrWhiteSpace(item_no))
            {
                result.errMsg = "未获取商品内部码";
                return result;
            }
            // approveErr 1 again signals a clash on item_no, which a resubmission with a newly
            // drawn number can clear.
            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_no='{0}'", SqlText(item_no))) > 0)
            {
                result.errMsg = "内部码[" + item_no + "]已存在!请再提交一次！";
                result.approveErr = "1";
                return result;
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 获取商品货号
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="itemClsNo"></param>
        /// <param name="supNo"></param>
        /// <returns></returns>
        public override Result GetItemSubNo(int softid, string itemClsNo, string supNo, string item_flag)
        {
            // GetItemSubNo builds a prefix and a length, passes them to pr_auto_item_subno, and
            // returns as oResult whatever RunProcedureValue leaves in returnErr. Once the tenant
            // check passes, it reports success whatever the procedure returned.
            var result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            string itemSubNo = string.Empty;
            if (softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string is_first = string.Empty;
            // flow starts at 5 and stays 5 for item_flag 1 or 2; for any other flag it is replaced
            // by the item_subno_flow setting.
            int flow = 5;

            // Weighed (1) and counted (2) goods get an empty prefix. Any other item_flag builds a
            // prefix from the item_subno_rule setting.
            if ((item_flag != "1") && (item_flag != "2"))
            {
                string item_subno_rule = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_subno_rule' ").ToStringEx();
                // ToIntEx turns the setting into the integer passed as @ai_len.
                flow = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_subno_flow' ").ToIntEx();
                string f = string.Empty;
                string s = string.Empty;
                string n = string.Empty;
                // Rule 1 uses the class's cls_data, rule 2 the supplier number, rule 4 supplier
                // number + class data + supplier region, and rule 5 supplier number + class data.
                // Rule 3 and any other value leave the prefix empty. Each lookup that finds
                // nothing usable falls back to 00; for example, rule 4 with an unknown supplier
                // and class data 12 gives 00 + 12 + 00 = 001200.
                switch (item_subno_rule)
                {
                    case "1":
                        // Only class rows with item_flag 0 are searched, so a class number used by
                        // another flag falls back to 00.
                        f = DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlText(itemClsNo))).ToStringEx();
                        if (string.IsNullOrWhiteSpace(f))
                        {
                            f = "00";
                        }
                        is_first = f;
                        break;
                    case "2":
                        // Only rows with supcust_flag S are matched; the lookup returns the number
                        // it was given when such a row exists, or 00 when none does.
                        s = DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlText(supNo))).ToStringEx();
                        if (string.IsNullOrWhiteSpace(s))
                        {
                            s = "00";
                        }
                        is_first = s;
                        break;
                    case "3":
                        
                        break;
                    case "4":
                        f = DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlText(itemClsNo))).ToStringEx();
                        if (string.IsNullOrWhiteSpace(f))
                        {
                            f = "00";
                        }
                        s = DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlText(supNo))).ToStringEx();
                        if (string.IsNullOrWhiteSpace(s))
                        {
                            s = "00";
                        }
                        // The region comes from the same supplier row as the supplier number, so
                        // the rule-4 prefix is supplier, class data, then region, in that order.
                        n = DbHelperSQL.GetSingle(string.Format("SELECT region_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlText(supNo))).ToStringEx();
                        if (string.IsNullOrWhiteSpace(n))
                        {
                            n = "00";
                        }
                        is_first = s + f + n;
                        break;
                    case "5":
                        f = DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlText(itemClsNo))).ToStringEx();
                        if (string.IsNullOrWhiteSpace(f))
                        {
                            f = "00";
                        }
                        s = DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlText(supNo))).ToStringEx();
                        if (string.IsNullOrWhiteSpace(s))
                        {
                            s = "00";
                        }
                        is_first = s + f;
                        break;
                    default:
                        break;
                }
                // Trimming keeps padding in the looked-up values out of the prefix, which
                // @as_first carries in at most 10 characters.
                is_first = is_first.Trim();
            }
            else
            {
                is_first = "";
                flow = 5;

            }

            SqlParameter[] parameters = {
 										   new SqlParameter("@as_first", SqlDbType.VarChar,10),
                                           new SqlParameter("@ai_len", SqlDbType.Int),
                                           new SqlParameter("@item_subno", SqlDbType.VarChar,25)
										  };
            parameters[0].Value = is_first;
            parameters[1].Value = flow;
            // @item_subno is output-only; RunProcedureValue is given its name so it can read the
            // value back into returnErr.
            parameters[2].Direction = ParameterDirection.Output;
            string returnErr = "";
            int min = DbHelperSQL.RunProcedureValue("pr_auto_item_subno", parameters, "@item_subno", ref returnErr);
            Log.WriteDebug(typeof(BizAndroidGoods), "4 参数 is_first: " + is_first + ",flow: " + flow + " ,returnErr: " + returnErr);

            // oResult carries the generated article number, and sErrCode 1000 marks success.
            result.oResult = returnErr;
            result.bResult = true;
            result.errMsg = "成功！";
            result.sErrCode = 1000.ToStringEx();
            return result;
        }

        /// <summary>
        /// 获取条码
        /// </summary>
        /// <param name="itemSubNo"></param>
        /// <returns></returns>
        public override Result GetItemBarcode(int softid, string itemSubNo, string item_flag)
        {
            #region
            // GetItemBarcode returns a barcode candidate in oResult. For weighed and counted goods
            // it is a configured prefix plus the article number, padded to 13 characters. For
            // other goods it builds a starting value from the barcode settings and has
            // get_freeno_old return a number from it. Any exception is logged and reported as
            // sErrCode 2002.
            var result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            string item_no = string.Empty;

            try
            {
                if (softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                /*"商品特征码(0 普通商品 1 称重商品 2数量商品)"， */
                if ((item_flag == "1") || (item_flag == "2"))
                {

                    string pos_fresh_prefix = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='pos_fresh_prefix' ").ToStringEx();
                    string pos_num_frefix = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='pos_num_frefix' ").ToStringEx();
                    // For example, item_flag 1, pos_fresh_prefix 2 and itemSubNo 10001 give
                    // 210001, which is padded to 2100010000000; a value already 13 or more
                    // characters long is left as it is.
                    item_no = (item_flag == "1") ? pos_fresh_prefix + itemSubNo : pos_num_frefix + itemSubNo;
                    item_no = item_no.PadRight(13, '0');
                }
                else
                {
                    // item_ean minus one sets the length of the starting value. Only 12 (from 13)
                    // and 7 (from 8) are accepted; any other result falls back to 7.
                    int bar_le = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_ean' ").ToIntEx() - 1;
                    string item_auto_barcode = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='auto_barcode' ").ToStringEx();
                    string item_check_barcode = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='check_barcode' ").ToStringEx();
                    string item_bm_subno = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='barcode_from_subno' ").ToStringEx();
                    string fore_lable = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='barcode_fore' ").ToStringEx();
                    if ((bar_le != 12) && (bar_le != 7))
                    {
                        bar_le = 7;
                    }
                    string is_first = string.Empty;//首字
                    string subNo = string.Empty;
                    string X = "0000000000000";//参数补位
                    bool indx = false;

                    // When barcode_from_subno is 1 and UtilityHandler.IsNumberString accepts the
                    // trimmed article number, the value starts with barcode_fore plus that number,
                    // and a number longer than 6 characters forces length 12. For example, fore 2,
                    // number 1234567 and item_ean 8 give 2 + 1234567 + zeros, cut to 12:
                    // 212345670000.
                    if (item_bm_subno == "1")
                    {
                        subNo = itemSubNo.Trim();
                        if (UtilityHandler.IsNumberString(subNo))
                        {
                            if (subNo.Length > 6)
                                bar_le = 12;
                            subNo = fore_lable + subNo + X;
                            indx = true;
                        }
                        else
                            subNo = fore_lable + X;
                    }
                    else
                    {
                        subNo = fore_lable + X;
                    }
                    Log.WriteDebug(typeof(BizAndroidGoods), "subNo:" + subNo);
                    // Substring needs subNo to hold at least bar_le characters; the 13 padding
                    // zeros guarantee that for both allowed lengths.
                    is_first = subNo.Substring(0, bar_le);
                    Log.WriteDebug(typeof(BizAndroidGoods), "is_first第一次:" + is_first);
                    // indx is true only in the article-number case; otherwise the starting value
                    // is the padded prefix plus one. TryParse leaves seed at 0 when is_first is
                    // not a number that fits a long.
                    if (!indx)
                    {
                        long seed;
                        long.TryParse(is_first, out seed);
                        // With a one-character barcode_fore the first character always matches.
                        // For example, fore 2 with length 7 turns 2000000 into 2000001: seed plus
                        // one, zero-padded on the right, then cut back to 7.
                        if (is_first.Substring(0, 1) == fore_lable)
                        {
                            is_first = ((seed + 1).ToString() + X).Substring(0, bar_le);
                            Log.WriteDebug(typeof(BizAndroidGoods), "is_first第一次前缀:" + is_first);
                        }
                        else
                        {
                            // Otherwise barcode_fore is kept, followed by the last bar_le - 1
                            // digits of seed + 1, padded on the left with zeros. The 13 zeros in
                            // front keep the Substring start from going negative.
                            var aaa = X + (seed + 1).ToString();
                            is_first = fore_lable + aaa.Substring(aaa.Length - (bar_le - 1), bar_le - 1);
                            Log.WriteDebug(typeof(BizAndroidGoods), "is_first第一次非前缀:" + is_first);
                        }
                    }
                    SqlParameter[] parameters = {
 										   new SqlParameter("@ai_type", SqlDbType.Int),
 										   new SqlParameter("@ai_len", SqlDbType.Int),
 										   new SqlParameter("@as_in_no", SqlDbType.VarChar,20),
 										   new SqlParameter("@as_parm", SqlDbType.VarChar,20),
 										   new SqlParameter("@autobm", SqlDbType.VarChar,20)
										  };
                    // Type 101 and the length go to get_freeno_old with the starting value in
                    // @as_in_no; RunProcedureValue places the value of @autobm into item_no.
                    parameters[0].Value = 101;
                    parameters[1].Value = bar_le;
                    parameters[2].Value = is_first;
                    parameters[3].Value = "";
                    parameters[4].Direction = ParameterDirection.Output;
                    int min = DbHelperSQL.RunProcedureValue("get_freeno_old", parameters, "@autobm", ref item_no);
                    Log.WriteDebug(typeof(BizAndroidGoods), "4 参数 is_first: " + is_first + ",item_ean: " + bar_le + " ,item_no: " + item_no);
                }

                // Both branches end here, so oResult is the padded prefix value for weighed and
                // counted goods and the procedure's value for the rest.
                result.oResult = item_no;
                result.bResult = true;
                result.errMsg = "成功！";
                result.sErrCode = 1000.ToStringEx();

            }
            catch (Exception ex)
            {
                // Any exception, from a settings read or from the procedure, ends here. It is
                // logged, and the caller gets the data-layer error message with sErrCode 2002.
                Log.WriteLog(typeof(BizAndroidGoods), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = 2002.ToStringEx();
            }

            return result;
            #endregion
        }


        /// <summary>
        /// 新增
        /// 大单位商品
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result NewBigItemInfo(bi_t_item_info param)
        {
            // NewBigItemInfo adds a big-unit variant of an existing item: param.item_no names the
            // existing base item, and GetBigItemNo supplies the new item_no. It queues, in order,
            // a bi_t_item_unit row for the base item and unit (unless one exists), an item row
            // copied from the base row, a bi_t_item_pack_detail row linking the new item to the
            // base item, and an operator-log row. All of these run in one ExecuteSqlTran call.
            var result = new Result();
            var commands = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "新增档案失败";
            result.sErrCode = 1026.ToStringEx();

            if (param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string item_no = string.Empty;
            // The same gb_barcodemustonly check as in NewItemInfo applies, here to the variant's
            // barcode.
            string iscode = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='gb_barcodemustonly' ").ToStringEx();
            if (iscode.Trim().Equals("3"))
            {
                if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" barcode='{0}'", SqlText(param.barcode))) > 0)
                {
                    result.errMsg = "商品[" + param.item_name + "]条码[" + param.barcode + "]不允许重复!请重新获取";
                    result.approveErr = "3";
                    return result;
                }
            }

            result = GetBigItemNo(param.item_subno, param.barcode, out item_no);//先获取大单位商品内部码
            // On failure the caller gets GetBigItemNo's Result, with approveErr 1 or the
            // missing-number message.
            if (!result.bResult)
            {
                return result;
            }
            else//大单位商品编码验证通过
            {
                //------单位档案----------------------- 
                param.display_flag = string.IsNullOrEmpty(param.display_flag) ? "2" : param.display_flag;
                StringBuilder strSql = null;
                SqlParameter[] parameters = null;

                // The unit row is keyed by the base item_no and the unit; if one already exists,
                // no unit row is queued and the rest goes on. memo holds the new item_no, and
                // UpdateItemInfo later finds a big unit's row by memo equal to the pack row's
                // master_no, which here is that same new item_no.
                if (!(DbHelperSQL.GetCount("bi_t_item_unit", "item_no='" + SqlText(param.item_no) + "' and unit='" + SqlText(param.unit_no) + "'") > 0))
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into bi_t_item_unit(");
                    strSql.Append("item_no,unit,unit_factor,memo,update_time,is_defa_unit,wx_default_flag,wx_skuflag,bn_default)");
                    strSql.Append(" values (");
                    strSql.Append("@item_no,@unit,@unit_factor,@memo,getdate(),@is_defa_unit,@wx_default_flag,@wx_skuflag,@bn_default)");

                    parameters = new SqlParameter[]{
                                new SqlParameter("@item_no", SqlDbType.VarChar,13),
                                new SqlParameter("@unit", SqlDbType.VarChar,10),
                                new SqlParameter("@unit_factor", SqlDbType.Decimal,9),
                                new SqlParameter("@memo", SqlDbType.VarChar,20),
                                new SqlParameter("@is_defa_unit", SqlDbType.VarChar,1),
                                new SqlParameter("@wx_default_flag", SqlDbType.VarChar,1),
                                new SqlParameter("@wx_skuflag", SqlDbType.VarChar,1),
                                new SqlParameter("@bn_default", SqlDbType.Char,1)};
                    parameters[0].Value = param.item_no;
                    parameters[1].Value = param.unit_no;
                    // unit_factor comes from the caller, and all four flags start at 0.
                    parameters[2].Value = param.unit_factor;
                    parameters[3].Value = item_no; ;
                    parameters[4].Value = "0";
                    parameters[5].Value = "0";
                    parameters[6].Value = "0";
                    parameters[7].Value = "0";
                    commands.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_unit表]新增 参数：item_no " + param.item_no + "," + item_no);
                }
                //--------------------------------------- 
                #region 大单位商品档案新增

                strSql = new StringBuilder();
                // INSERT ... SELECT copies the remaining columns from the base row found by
                // @item_no_x (the base item_no) and @item_subno. The new row keeps the base
                // item_subno and name, and takes the new item_no plus the caller's unit, prices,
                // barcode, combine_sta and item_size. If no base row matches both keys, no item
                // row is inserted, but the other queued statements still run.
                strSql.Append("INSERT INTO bi_t_item_info(");
                strSql.Append("item_no,unit_no,price,base_price,sale_price,vip_price,barcode,combine_sta,item_size,");
                strSql.Append("item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,product_area,");
                strSql.Append("display_flag,item_other1,sup_no,have_stock,allow_discount,change_price,item_flag,integral_rate,");
                strSql.Append("base_price2,base_price3,base_price4,base_price5,vip_price2,vip_price3,valid_day,abc,sn_flag,");
                strSql.Append("sale_no,ly_kl,cost_type,create_date,modify_date,item_in_tax,item_out_tax,display_col,ps_dominate_qty,");
                strSql.Append("counter_code,data_lock,item_num1,item_num2,item_num3, tip_day1, tip_day2,bottom_sale_price,item_useday)");
                strSql.Append(" select ");
                strSql.Append("@item_no,@unit_no,@price,@base_price,@sale_price,@vip_price,@barcode,@combine_sta,@item_size,"); //有些商品从 item_no改成pk开头item_no
                strSql.Append("item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,product_area,");
                strSql.Append("display_flag,item_other1,sup_no,have_stock,allow_discount,change_price,item_flag,integral_rate,");
                strSql.Append("base_price2,base_price3,base_price4,base_price5,vip_price2,vip_price3,valid_day,abc,sn_flag,");
                strSql.Append("sale_no,ly_kl,cost_type,getdate(),getdate(),item_in_tax,item_out_tax,display_col,ps_dominate_qty,");
                strSql.Append("counter_code,data_lock,item_num1,item_num2,item_num3,tip_day1,tip_day2,bottom_sale_price,item_useday");
                strSql.Append(" from bi_t_item_info where item_no=@item_no_x and item_subno=@item_subno");


                parameters = new SqlParameter[]{
                            new SqlParameter("@item_no", SqlDbType.VarChar,13),
                            new SqlParameter("@unit_no", SqlDbType.VarChar,10),
                            new SqlParameter("@price", SqlDbType.Decimal,9),
                            new SqlParameter("@base_price", SqlDbType.Decimal,9),
                            new SqlParameter("@sale_price", SqlDbType.Decimal,9),
                            new SqlParameter("@vip_price", SqlDbType.Decimal,9),
                            new SqlParameter("@barcode", SqlDbType.VarChar,512),
                            new SqlParameter("@combine_sta", SqlDbType.VarChar,1),
                            new SqlParameter("@item_no_x", SqlDbType.VarChar,13),
                            new SqlParameter("@item_subno", SqlDbType.VarChar,25),
                            new SqlParameter("@item_size", SqlDbType.VarChar,1024)
                                           };

                // parameters[0] is the new number and parameters[8] the base one; swapping them
                // would copy from the wrong row and write under the wrong key.
                parameters[0].Value = item_no;
                parameters[1].Value = param.unit_no;
                parameters[2].Value = param.price;
                parameters[3].Value = param.base_price;
                parameters[4].Value = param.sale_price;
                parameters[5].Value = param.vip_price;
                parameters[6].Value = param.barcode;
                parameters[7].Value = param.combine_sta;
                parameters[8].Value = param.item_no;
                parameters[9].Value = param.item_subno;
                parameters[10].Value = param.item_size;


                commands.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_info表]新增 参数：item_no " + param.item_no);
                #endregion

                #region 包装表
                strSql = new StringBuilder();
                // The pack row links the variant (master_no, the new item_no) to the base item
                // (item_no, the caller's item_no), with pack_num taken from unit_factor. Its price
                // is the caller's sale_price and in_price the caller's price; the extra price
                // tiers start at 0, and color_no and cm_no are 0. Both update methods find this
                // row by those four keys.
                strSql.Append("insert into bi_t_item_pack_detail(");
                strSql.Append("master_no,item_no,pack_num,price,memo,base_price,in_price,vip_price,color_no,cm_no,");
                strSql.Append("update_time,base_price2,base_price3,base_price4,base_price5,vip_price2,vip_price3)");
                strSql.Append(" values( ");
                strSql.Append("@master_no,@item_no,@pack_num,@price,@memo,@base_price,@in_price,@vip_price,@color_no,@cm_no,");
                strSql.Append("getdate(),0,0,0,0,0,0) ");

                parameters = new[]{
            					new SqlParameter("@master_no", SqlDbType.VarChar,13),
            					new SqlParameter("@item_no", SqlDbType.VarChar,13),
            					new SqlParameter("@pack_num", SqlDbType.Decimal,9),
            					new SqlParameter("@price", SqlDbType.Decimal,9),
            					new SqlParameter("@memo", SqlDbType.VarChar,20),
            					new SqlParameter("@base_price", SqlDbType.Decimal,9),
            					new SqlParameter("@in_price", SqlDbType.Decimal,9),
            					new SqlParameter("@vip_price", SqlDbType.Decimal,9),
            					new SqlParameter("@color_no", SqlDbType.VarChar,6),
            					new SqlParameter("@cm_no", SqlDbType.VarChar,6)        };


                parameters[0].Value = item_no;
                parameters[1].Value = param.item_no;
                parameters[2].Value = param.unit_factor;
                parameters[3].Value = param.sale_price;
                parameters[4].Value = "";
                parameters[5].Value = param.base_price;
                parameters[6].Value = param.price;
                parameters[7].Value = param.vip_price;
                parameters[8].Value = "0";
                parameters[9].Value = "0";


                commands.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_pack_detail表]新增 参数：item_no " + param.item_no + " , " + item_no);
                #endregion

                string machineName = string.Empty;
                #region 操作员日志记录
                try
                {

                    // As in NewItemInfo, if the host name can't be read, computer_name is left
                    // empty and the insert is not stopped.
                    machineName = System.Net.Dns.GetHostName();
                }
                catch (Exception errorEx)
                {
                    machineName = "";
                    Log.WriteLog(typeof(BizAndroidGoods), errorEx);
                }

                strSql = new StringBuilder();
                strSql.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,module_name,[description],memo,branch_no) ");
                strSql.Append("values(getdate(),@oper_id,@computer_name,'商品档案',@description,@memo,@branch_no) ");
                parameters = new[]{
							    new SqlParameter("@oper_id", SqlDbType.VarChar,4),
							    new SqlParameter("@computer_name", SqlDbType.VarChar,20),
							    new SqlParameter("@description", SqlDbType.Text),
							    new SqlParameter("@memo", SqlDbType.VarChar,60),
							    new SqlParameter("@branch_no", SqlDbType.VarChar,6)};
                parameters[0].Value = param.oper_id;
                parameters[1].Value = machineName;
                // The log text names the new item_no, not the base one.
                parameters[2].Value = "bi_t_item_info (item_no,item_subno)(" + item_no + ", " + param.item_subno + ")";
                parameters[3].Value = "新增大单位商品";
                parameters[4].Value = param.branch_no;

                commands.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidGoods), "[sys_t_operator_log表]新增 param参数param.item_no： " + param.item_no + " , " + item_no);
                #endregion

                // All queued statements go into one ExecuteSqlTran call, and a count above zero is
                // reported as success with the new item_no in approveErr.
                int row = DbHelperSQL.ExecuteSqlTran(commands);
                if (row > 0)
                {
                    result.bResult = true;
                    result.approveErr = item_no;
                    result.errMsg = "新增成功";
                }
                else
                {
                    result.errMsg = "新增失败";
                }
            }
            return result;
        }

        /// <summary>
        /// 商品修改射频端
        /// 用户在做完修改后上传调用
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateItemInfo(List<bi_t_item_infoParam> param)
        {
            // UpdateItemInfo builds plain SQL text for every item in the list. For each item there
            // is one update of bi_t_item_info, plus, for each pack entry, an optional
            // bi_t_item_pack_detail update and a bi_t_item_unit update; everything runs in a
            // single ExecuteSqlTran call. One entry with a wrong softid stops the whole call
            // before anything runs, including entries ahead of it.
            var result = new Result();
            List<string> sqlList = new List<string>();
            result.bResult = false;
            result.errMsg = "修改档案失败";
            StringBuilder strSql;

            foreach (var bi_t_item_info in param)
            {
                if (bi_t_item_info.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                #region 商品档案修改
                strSql = new StringBuilder();
                strSql.Append("update bi_t_item_info set ");
                // Text fields go through SqlText inside quotes, while numeric fields are formatted
                // straight into the text by AppendFormat.
                strSql.AppendFormat("unit_no='{0}',", SqlText(bi_t_item_info.unit_no));
                strSql.AppendFormat("item_flag='{0}',", SqlText(bi_t_item_info.item_flag));
                strSql.AppendFormat("item_size='{0}',", SqlText(bi_t_item_info.item_size));//商品规格
                strSql.AppendFormat("sup_no='{0}',", SqlText(bi_t_item_info.sup_no));//主供应商编号
                strSql.AppendFormat("price={0},", bi_t_item_info.price);//大单位零售价
                strSql.AppendFormat("base_price={0},", bi_t_item_info.base_price);//大单位成本价
                strSql.AppendFormat("sale_price={0},", bi_t_item_info.sale_price);//基本单位零售价
                strSql.AppendFormat("vip_price={0},", bi_t_item_info.vip_price);//基本单位会员价
                strSql.AppendFormat("display_flag='{0}',", SqlText(bi_t_item_info.display_flag));//逻辑删除 ‘1’ 启用 ‘2’ 停用
                // update_time and modify_date both take the server clock rather than any time sent
                // by the device.
                strSql.Append("update_time=getdate(),");
                strSql.AppendFormat("valid_day={0},", bi_t_item_info.valid_day);//保鲜期
                strSql.AppendFormat("item_subno='{0}',barcode='{1}',", SqlText(bi_t_item_info.item_subno), SqlText(bi_t_item_info.barcode));

                strSql.Append("modify_date=getdate(),");

                strSql.AppendFormat("item_name='{0}', ", SqlText(bi_t_item_info.item_name));
                // item_subname is not taken from the caller; it is recomputed from item_name by
                // PinYin.GetFirstLetter, so it follows every name change.
                strSql.AppendFormat("item_subname='{0}' ", SqlText(PinYin.GetFirstLetter(bi_t_item_info.item_name)));
                // The row is found only by item_no; item_subno and barcode are overwritten, not
                // used to locate it.
                strSql.AppendFormat(" where item_no='{0}' ", SqlText(bi_t_item_info.item_no));
                #endregion

                sqlList.Add(strSql.ToString());
                Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_info表]修改 参数：item_no " + bi_t_item_info.item_no);

                // A null or empty pack list means only the item row is updated.
                if ((bi_t_item_info.item_pack_detail_list != null) && (bi_t_item_info.item_pack_detail_list.Count > 0))
                {
                    foreach (var bi_t_item_pack_detail in bi_t_item_info.item_pack_detail_list)
                    {
                        //只有大单位才修改这个表，基本单位 is_unit_item =='0'不用修改
                        if (bi_t_item_pack_detail.is_unit_item == "1")
                        {
                            #region 包装表
                            // The pack row is found by master_no, item_no, color_no and cm_no as
                            // the client sent them, and update_time is set by the server.
                            strSql = new StringBuilder();
                            strSql.Append("update bi_t_item_pack_detail set ");
                            strSql.AppendFormat("pack_num={0},", bi_t_item_pack_detail.pack_num);
                            strSql.AppendFormat("price={0},", bi_t_item_pack_detail.price);
                            strSql.AppendFormat("memo='{0}',", SqlText(bi_t_item_pack_detail.memo));
                            strSql.AppendFormat("base_price={0},", bi_t_item_pack_detail.base_price);
                            strSql.AppendFormat("in_price={0},", bi_t_item_pack_detail.in_price);
                            strSql.AppendFormat("vip_price={0},", bi_t_item_pack_detail.vip_price);
                            strSql.Append("update_time=getdate(),");
                            strSql.AppendFormat("base_price2={0},", bi_t_item_pack_detail.base_price2);
                            strSql.AppendFormat("base_price3={0},", bi_t_item_pack_detail.base_price3);
                            strSql.AppendFormat("base_price4={0},", bi_t_item_pack_detail.base_price4);
                            strSql.AppendFormat("base_price5={0},", bi_t_item_pack_detail.base_price5);
                            strSql.AppendFormat("vip_price2={0},", bi_t_item_pack_detail.vip_price2);
                            strSql.AppendFormat("vip_price3={0} ", bi_t_item_pack_detail.vip_price3);
                            strSql.AppendFormat(" where master_no='{0}' and item_no='{1}' and color_no='{2}' and cm_no='{3}' ",
                                SqlText(bi_t_item_pack_detail.master_no), SqlText(bi_t_item_pack_detail.item_no), SqlText(bi_t_item_pack_detail.color_no), SqlText(bi_t_item_pack_detail.cm_no));
                            #endregion

                            sqlList.Add(strSql.ToString());
                            Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_pack_detail表]修改 参数：item_no " + bi_t_item_pack_detail.item_no + "," + bi_t_item_pack_detail.master_no);
                        }
                        //--------------------------------------- 
                        #region 单位档案修改
                        strSql = new StringBuilder();
                        // Every pack entry, base unit or big unit, updates its unit row, and
                        // unit_factor takes the entry's pack_num.
                        strSql.Append("update bi_t_item_unit set ");
                        strSql.AppendFormat("unit_factor={0},", bi_t_item_pack_detail.pack_num);
                        strSql.Append("update_time=getdate(),");
                        strSql.AppendFormat("is_defa_unit='{0}',", SqlText(bi_t_item_pack_detail.is_defa_unit));
                        // For a base unit (is_unit_item not 1), both wx flags are forced to 1;
                        // only big units keep the client's values.
                        strSql.AppendFormat("wx_default_flag='{0}',", SqlText(bi_t_item_pack_detail.is_unit_item == "1" ? bi_t_item_pack_detail.wx_default_flag : "1"));
                        strSql.AppendFormat("wx_skuflag='{0}',", SqlText(bi_t_item_pack_detail.is_unit_item == "1" ? bi_t_item_pack_detail.wx_skuflag : "1"));
                        strSql.AppendFormat("bn_default='{0}' ", SqlText(bi_t_item_pack_detail.bn_default));
                        // Unit rows are matched by memo. A blank master_no selects the base-unit
                        // row, whose memo is the literal 基本单位; otherwise memo must equal
                        // master_no, the value NewBigItemInfo stores in a big unit's unit row.
                        strSql.AppendFormat(" where memo='{0}' and item_no='{1}' and unit='{2}' ", SqlText(string.IsNullOrWhiteSpace(bi_t_item_pack_detail.master_no) ? "基本单位" : bi_t_item_pack_detail.master_no), SqlText(bi_t_item_pack_detail.item_no), SqlText(bi_t_item_pack_detail.unit));



                        sqlList.Add(strSql.ToString());
                        Log.WriteDebug(typeof(BizAndroidGoods), "单位 表 修改 参数： " + bi_t_item_pack_detail.item_no + "," + bi_t_item_pack_detail.master_no);
                        #endregion
                    }
                }
            }

            // Statements for all items in the list go into this one call, and a count above zero
            // is reported as success.
            int row = DbHelperSQL.ExecuteSqlTran(sqlList);
            if (row > 0)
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
        /// 修改
        /// 大单位商品
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateBigItem(bi_t_item_infoParam param)
        {
            // UpdateBigItem changes one big-unit item row and its pack rows through parameterised
            // statements, run in a single ExecuteSqlTran call. Unlike UpdateItemInfo, it leaves
            // bi_t_item_unit alone, takes item_subname from the caller, and updates every pack
            // entry without looking at is_unit_item.
            var result = new Result();
            List<CommandInfo> commands = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "修改档案失败";
            if (param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            #region 大单位商品档案修改

            var strSql = new StringBuilder();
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
            strSql.Append("item_subname=@item_subname ");
            // The row must match item_no, item_subno and barcode together. If any of them differs
            // from the stored row, nothing is updated here, though the pack updates are still run.
            strSql.Append(" where item_no=@item_no  and item_subno=@item_subno   and barcode=@barcode ");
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
					                        new SqlParameter("@item_subname", SqlDbType.VarChar,1024),
					                        new SqlParameter("@item_no", SqlDbType.VarChar,13),
					                        new SqlParameter("@item_subno", SqlDbType.VarChar,25),
					                        new SqlParameter("@barcode", SqlDbType.VarChar,25)
                                            };
            // Assignments follow the array order above, with the three WHERE keys last, at indexes
            // 20 to 22.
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
            parameters[20].Value = param.item_no;
            parameters[21].Value = param.item_subno;
            parameters[22].Value = param.barcode;


            commands.Add(new CommandInfo(strSql.ToString(), parameters));
            Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_info表]修改 参数：item_no " + param.item_no);
            #endregion

            #region 包装表
            // A null or empty pack list means only the item row is updated.
            if ((param.item_pack_detail_list != null) && (param.item_pack_detail_list.Count > 0))
            {
                foreach (var bi_t_item_pack_detail in param.item_pack_detail_list)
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
                    // Pack rows are found by the same four keys that UpdateItemInfo uses.
                    strSql.Append(" where master_no=@master_no and item_no=@item_no and color_no=@color_no and cm_no=@cm_no ");

                    parameters = new[]{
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
            					        new SqlParameter("@item_no", SqlDbType.VarChar,13),
            					        new SqlParameter("@color_no", SqlDbType.VarChar,6),
            					        new SqlParameter("@cm_no", SqlDbType.VarChar,6)
                                        };
                    parameters[0].Value = bi_t_item_pack_detail.pack_num;
                    parameters[1].Value = bi_t_item_pack_detail.price;
                    parameters[2].Value = bi_t_item_pack_detail.memo;
                    parameters[3].Value = bi_t_item_pack_detail.base_price;
                    parameters[4].Value = bi_t_item_pack_detail.in_price;
                    parameters[5].Value = bi_t_item_pack_detail.vip_price;
                    // update_time here is whatever the client sends, not the server clock used by
                    // the other updates.
                    parameters[6].Value = bi_t_item_pack_detail.update_time;
                    parameters[7].Value = bi_t_item_pack_detail.base_price2;
                    parameters[8].Value = bi_t_item_pack_detail.base_price3;
                    parameters[9].Value = bi_t_item_pack_detail.base_price4;
                    parameters[10].Value = bi_t_item_pack_detail.base_price5;
                    parameters[11].Value = bi_t_item_pack_detail.vip_price2;
                    parameters[12].Value = bi_t_item_pack_detail.vip_price3;
                    parameters[13].Value = bi_t_item_pack_detail.master_no;
                    parameters[14].Value = bi_t_item_pack_detail.item_no;
                    parameters[15].Value = bi_t_item_pack_detail.color_no;
                    parameters[16].Value = bi_t_item_pack_detail.cm_no;

                    commands.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_pack_detail表]修改 参数：item_no " + bi_t_item_pack_detail.item_no + "," + bi_t_item_pack_detail.master_no);
                }
            }
            #endregion

            // A count above zero from the combined call is reported as success.
            int row = DbHelperSQL.ExecuteSqlTran(commands);
            if (row > 0)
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
        /// 根据条码查找线端字典数据
        /// </summary>
        /// <param name="itemBarcode"></param>
        /// <returns></returns>
        public override Result SelectGoodInfo(int softid, string itemBarcode, string cityNo)
        {
            // SelectGoodInfo sends the barcode and city number, with an encrypted service code, to
            // a remote goods dictionary through Post.UpDataGoods, and returns the Result
            // deserialised from its JSON reply. When the tenant check fails, it returns a fresh
            // Result with only errMsg set.
            var result = new Result();
            if (softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string uriCity = "http://goods.example/netgoods/GoodsCitySrv.ashx";//正式地址
            string essCode = DEncrypt.Encrypt("SECURITY_CODE_PLACEHOLDER");
            // paras is only written to the debug log, with the security code masked;
            // Post.UpDataGoods builds the actual request from its own arguments.
            string paras = "{\"securityCode\":\"***\",\"barcode\":\"" + itemBarcode + "\"}";
            Log.WriteDebug(typeof(BizAndroidGoods), "获取云端字典库信息GoodsCitySrv:" + paras);
            string itemlist = Post.UpDataGoods(uriCity, itemBarcode, essCode, cityNo);

            Log.WriteDebug(typeof(BizAndroidGoods), "获取云端字典库信息:" + itemlist);
            // The reply replaces result entirely, so bResult and the messages are whatever the
            // remote service sent.
            result = JsonHelp.ToObject<Result>(itemlist);
            return result;
        }


        /// <summary>
        /// 上传商品图片
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UploadPic(upImageParam param)
        {
            // UploadPic takes base64 pictures for a list of images and skips any already recorded
            // in sys_t_image for the same flow_id and image_id. It writes each new picture under
            // Temp/pic in the application folder and queues a sys_t_image row holding the bytes,
            // the path and the MD5. All rows are then inserted in one ExecuteSqlTranByUp call.
            var result = new Result();
            // A null param is refused with the same message as a wrong softid.
            if ((param == null) || (param.softid != -4))
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            List<CommandInfo> commands = new List<CommandInfo>();
            byte[] newbyte = new byte[0];
            StringBuilder strSql;
            // Items are handled one by one; a skipped item doesn't stop the rest.
            foreach (var item in param.itemList)
            {
                strSql = new StringBuilder();
                strSql.Append("select count(1) from sys_t_image");
                strSql.AppendFormat(" where flow_id={0} and model_id='I' and image_id='{1}' ", item.flow_id, SqlText(item.image_id));
                Log.WriteDebug(typeof(BizAndroidGoods), "上传图片strSql:" + strSql.ToString());
                if (DbHelperSQL.Exists(strSql.ToString()))
                {
                    continue;
                }

                #region 图片转二进制文件
                string md5 = string.Empty;
                // %2B is the URL-encoded plus sign, and restoring it lets base64 that passed
                // through URL encoding decode. Invalid base64 makes Convert.FromBase64String throw
                // FormatException, which leaves this method: no row is inserted, but files already
                // written for earlier items stay on disk.
                string base64 = item.picture.Replace("%2B","+");
                newbyte = Convert.FromBase64String(base64);
                string savePath = "Temp//pic//";
                string aa = AppDomain.CurrentDomain.BaseDirectory;
                // The folder is created on first use.
                if (!System.IO.Directory.Exists(aa + savePath))
                {
                    System.IO.Directory.CreateDirectory(aa + savePath);//创建预览图文件夹
                }
                // pic_name comes from the device and is joined to the folder path without any
                // change, which is why the check below is needed.
                var fullfile = aa + savePath + item.pic_name;
                // The target file name comes from the device, so any name that resolves outside
                // Temp//pic, or that names a page the site runs, is skipped rather than written.
                if (!IsInsideFolder(aa + savePath, fullfile) || Command.BLFile.IsServerScript(fullfile))
                {
                    Log.WriteDebug(typeof(BizAndroidGoods), "上传图片文件名不合法:" + item.pic_name);
                    continue;
                }
                // An older file with the same name is removed first, so that name always holds the
                // latest upload.
                if (System.IO.File.Exists(fullfile))
                {
                    FileHandler.FileDel(fullfile);//文件存在先删除
                }
                var stream = new System.IO.MemoryStream(newbyte);
                // FileMode.Create creates the file or truncates an existing one, so the file ends
                // up holding exactly the decoded bytes.
                var fileStream = new System.IO.FileStream(fullfile, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);//使用IO流写入文件
                stream.WriteTo(fileStream);//将Stream写入本地文件
                stream.Close(); //记得要关闭stream
                fileStream.Close();//记得要关闭fileStream
                // The MD5 is computed from the file on disk after both streams are closed, so it
                // covers exactly the bytes written.
                md5 = FileHandler.GetFileMD5(fullfile);
                #endregion

                #region 记录图片日志记录
                strSql = new StringBuilder();
                strSql.Append("insert into sys_t_image(");
                strSql.Append("model_id,image_id,picture,other,flow_id,pic_name,pic_md5,local_change,local_date)");
                strSql.Append(" values (");
                strSql.Append("@model_id,@image_id,@picture,@other,@flow_id,@pic_name,@pic_md5,@local_change,@local_date)");
                var parameters = new[]{new SqlParameter("@model_id", SqlDbType.VarChar,2),
										new SqlParameter("@image_id", SqlDbType.VarChar,50),
										new SqlParameter("@picture", SqlDbType.Image),
										new SqlParameter("@other", SqlDbType.VarChar,255),
										new SqlParameter("@flow_id", SqlDbType.Decimal,9),
										new SqlParameter("@pic_name", SqlDbType.VarChar,60),
										new SqlParameter("@pic_md5", SqlDbType.VarChar,50),
										new SqlParameter("@local_change", SqlDbType.Decimal,13),
										new SqlParameter("@local_date", SqlDbType.DateTime)};
                parameters[0].Value = "I";  //过账模块编号
                parameters[1].Value = item.image_id;     //单据编号
                // The same decoded bytes are stored both in the database row and in the file, with
                // the file's full path in other.
                parameters[2].Value = newbyte;//图片二进制
                parameters[3].Value = fullfile;        // 图片本地路径
                parameters[4].Value = item.flow_id;               //流水号
                parameters[5].Value = item.pic_name;              //图片名
                parameters[6].Value = md5;              //图片md5
                parameters[7].Value = 0;              //本地是否删除
                parameters[8].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");              //最后修改时间

                commands.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidGoods), "上传图片strSql2:" + strSql.ToString());
                #endregion
            }
            // If every item was skipped, whether its image was already recorded or its file name
            // was refused, the call reports success with 已存在商品图片.
            if (commands.Count > 0)
            {
                // The helper's return value is converted with ToIntEx, and any count above zero is
                // reported as success.
                int row = DbHelperSQL.ExecuteSqlTranByUp(commands).ToIntEx();
                if (row > 0)
                {
                    result.errMsg = "上传成功！";
                    result.bResult = true;
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "上传失败！";
                }
            }
            else
            {
                result.bResult = true;
                result.errMsg = "已存在商品图片！";
            }
            return result;


        }

        /// <summary>
        /// IsInsideFolder tells whether path, once resolved, lies strictly below folder; UploadPic
        /// uses it to vet file names sent by the device.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            // Both paths are resolved with GetFullPath, so .. segments and doubled separators are
            // collapsed before the comparison.
            string root = System.IO.Path.GetFullPath(folder);
            string separator = System.IO.Path.DirectorySeparatorChar.ToString();
            // Appending the separator stops a sibling folder such as pic2 from passing as inside
            // pic.
            if (!root.EndsWith(separator))
            {
                root += separator;
            }
            string target = System.IO.Path.GetFullPath(path);
            // The target must be longer than the root, so the folder itself doesn't count, and the
            // prefix test ignores case. For example, a pic_name of ../x.jpg resolves to Temp/x.jpg
            // and fails.
            return target.Length > root.Length && target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// SqlText prepares a value for splicing into a quoted SQL literal.
        /// </summary>
        private static string SqlText(object value)
        {
            // Doubling each single quote keeps the value inside its quotes, so it's becomes it''s.
            // A null value stays null, which string.Format writes as nothing, so the column gets
            // an empty literal.
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
}
