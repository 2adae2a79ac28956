/*
 * Creates, numbers and updates product records in bi_t_item_info and in its unit, pack-detail,
 * image and operator-log tables on SQL Server through DbHelperSQL, and fetches product data from a
 * remote goods service. Each overriding operation first rejects a softid other than -7. New items
 * take their internal number from stored procedures through GetItemNo for single items and
 * GetBigItemNo for pack items, and both also check the number for clashes; GetItemSubNo and
 * GetItemBarcode build candidate article numbers and barcodes from sys_t_system settings. The
 * writes for one request are gathered into a list and run in one ExecuteSqlTran call, and each
 * outcome returns in a Result whose approveErr holds either a clash code or the new internal
 * number. SqlText escapes quotes in values spliced into statement text, and IsInFolder keeps
 * uploaded picture files inside their folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using MILELOR.Mobile.BLL.ZY;
namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// Overrides the members of IAndroidGoods and holds no fields, so every call works only from
    /// its arguments and the database.
    /// </summary>
    public class BizAndroidGoods : IAndroidGoods
    {
        #region 商品
        /// <summary>
        /// 新增单个商品
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result NewItemInfo(bi_t_item_info param)
        {
            // Adds one item in a fixed order: the softid check, an optional barcode clash check, a
            // fresh internal number from GetItemNo, and then an item insert and an operator-log
            // insert that run together in one ExecuteSqlTran call. Only after that call succeeds
            // is the item's unit row marked as default. On success approveErr carries the new
            // internal number. On a clash it carries "3" for a barcode or the code that GetItemNo
            // set.
            Result result = new Result();
            List<CommandInfo> strSql = new List<CommandInfo>();
            // These failure defaults reach the caller only on the softid and barcode-clash
            // returns. Once GetItemNo has run, its Result replaces this object, so later paths
            // return GetItemNo's sErrCode.
            result.bResult = false;
            result.errMsg = "新增档案失败";
            result.sErrCode = UtilityHandler.ToStringEx(1026);
            // A softid other than -7 stops the call before any database access.
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string itemNo = string.Empty;
            //找系统控制是否要卡重码
            string barcode_repeat = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='gb_barcodemustonly' "));

            // The clash check runs only when gb_barcodemustonly is exactly "3" after trimming.
            // With any other value a duplicate barcode goes on to the insert.
            if (barcode_repeat.Trim().Equals("3"))
            {
                // GetCount counts the rows that match this WHERE text. The barcode goes through
                // SqlText because it is spliced into the text.
                if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" barcode='{0}'", SqlText(param.barcode))) > 0)
                {
                    result.errMsg = "商品[" + param.item_name + "]条码[" + param.barcode + "]不允许重复!请重新获取";
                    // approveErr "3" marks a barcode clash and is kept apart from the "1" and "2"
                    // codes that GetItemNo uses.
                    result.approveErr = "3";
                    return result;
                }
            }
            // GetItemNo both generates the number and checks it and item_subno for clashes. Its
            // Result becomes this method's Result, so on a failure its errMsg and approveErr pass
            // back unchanged.
            result = GetItemNo(param.item_subno, out itemNo);
            if (!result.bResult)
            {
                return result;
            }

            // A null or empty display_flag defaults to "2", while a value sent by the caller, such
            // as "1", is kept.
            param.display_flag = string.IsNullOrEmpty(param.display_flag) ? "2" : param.display_flag;
            // The generated number overwrites whatever item_no the caller sent, so later steps that
            // read param.item_no see it.
            param.item_no = itemNo;

            #region new sql
            // The column list and the VALUES list must stay in the same order. Several columns get
            // literals instead of parameters: 0 for base_price2 to base_price5, vip_price2,
            // vip_price3 and item_num1 to item_num3, '0' for sn_flag, display_col, preferred and
            // counter_code, 'A' for cost_type, and getdate() for both dates.
            StringBuilder strSql1 = new StringBuilder();
            strSql1.Append("INSERT INTO bi_t_item_info(");
            strSql1.Append("item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,product_area,price,");
            strSql1.Append("base_price,sale_price,display_flag,item_other1,sup_no,have_stock,allow_discount,change_price,item_flag,vip_price,");
            strSql1.Append("integral_rate,barcode,base_price2,base_price3,base_price4,base_price5,vip_price2,vip_price3,");
            strSql1.Append("valid_day,abc,sn_flag,sale_no,ly_kl,cost_type,create_date,create_man,modify_date,modify_man,item_in_tax,item_out_tax,");
            strSql1.Append("fb_quit_branch,display_col,weight,isfreedelivery,preferred,ps_dominate,ps_dominate_qty,counter_code,combine_sta,");
            strSql1.Append("data_lock,item_num1,item_num2,item_num3, tip_day1, tip_day2,bottom_sale_price,item_useday,bottom_order_qty,item_rate");
            strSql1.Append(")VALUES(");
            strSql1.Append("@item_no,@item_subno,@item_name,@item_subname,@item_clsno,@item_brand,@item_brandname,@unit_no,@item_size,@product_area,@price,");
            strSql1.Append("@base_price,@sale_price,@display_flag,@item_other1,@sup_no,@have_stock,@allow_discount,@change_price,@item_flag,@vip_price,");
            strSql1.Append("@integral_rate,@barcode,0,0,0,0,0,0,");
            // modify_man takes @create_man, so a new row records its creator as its last modifier
            // as well.
            strSql1.Append("@valid_day,@abc,'0',@sale_no,@ly_kl,'A',getdate(),@create_man,getdate(),@create_man,@item_in_tax,@item_out_tax,");
            strSql1.Append("@fb_quit_branch,'0',@weight,@isfreedelivery,'0',@ps_dominate,@ps_dominate_qty,'0',@combine_sta,");
            strSql1.Append("@data_lock,0,0,0,@tip_day1,@tip_day2,@bottom_sale_price,@item_useday,@bottom_order_qty,@item_rate);");

            // The values below are filled in by array position, so adding or removing an entry
            // here shifts every index after it. Each name must also match a placeholder in the
            // statement text.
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

            // Always the number produced by GetItemNo, as is param.item_no by now.
            parameters[0].Value = itemNo;
            // Each index matches the position of its SqlParameter in the array. For example, index
            // 22 is @barcode and index 44 is @item_rate.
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
            // By this point display_flag already holds the "2" default if the caller sent none.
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
            // The command is only queued here. Nothing reaches the database until ExecuteSqlTran
            // runs the whole list.
            strSql.Add(new CommandInfo(strSql1.ToString(), parameters));
            Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_info表]新增 参数：item_no " + param.item_no);

            //添加日志
            string HostName = string.Empty;
            // The machine name fills computer_name in the log row. If it cannot be read, the error
            // is only logged and the row goes in with an empty name, so the item insert still
            // runs.
            try
            {
                HostName = Dns.GetHostName();
            }
            catch (Exception err)
            {
                HostName = "";
                Log.WriteLog(typeof(BizAndroidGoods), err);
            }
            // The operator-log row joins the same command list and runs in the same ExecuteSqlTran
            // call as the item insert.
            strSql1 = new StringBuilder();
            strSql1.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,module_name,[description],memo,branch_no) ");
            strSql1.Append("values(getdate(),@oper_id,@computer_name,'商品档案',@description,@memo,@branch_no) ");
            parameters = new SqlParameter[]{					
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@computer_name", SqlDbType.VarChar,20),
					new SqlParameter("@description", SqlDbType.Text),
					new SqlParameter("@memo", SqlDbType.VarChar,60),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6)					
					};
            parameters[0].Value = param.oper_id;
            parameters[1].Value = HostName;
            // The description records the generated number with item_subno and item_name, as in
            // "bi_t_item_info (item_no,item_subno,item_name)(0001234, 6901, Tea)".
            parameters[2].Value = "bi_t_item_info (item_no,item_subno,item_name)(" + param.item_no + ", "
                                + param.item_subno + ", " + param.item_name + ")";
            // memo holds the action text, and branch_no holds the caller's branch.
            parameters[3].Value = "新增";
            parameters[4].Value = param.branch_no;

            strSql.Add(new CommandInfo(strSql1.ToString(), parameters));
            Log.WriteDebug(typeof(BizAndroidGoods), "[sys_t_operator_log表]新增 param参数param.item_no： " + param.item_no);
            // A positive return from ExecuteSqlTran counts as success. Zero or less leaves bResult
            // false with "新增失败".
            int saveCount = DbHelperSQL.ExecuteSqlTran(strSql);
            if (saveCount > 0)
            {
                //更新商品单位表为默认
                try
                {
                    // This unit update runs in its own call after the item commands. Its returnErr
                    // is not read and its exceptions are only logged, so the item still counts as
                    // added if the update fails or matches no row.
                    string returnErr = string.Empty;
                    List<string> lstSqlUpdate = new List<string>();
                    strSql1 = new StringBuilder();
                    // item_no is the generated number here, paired with the item's unit_no. Both
                    // are quote-escaped because they are spliced into the text.
                    strSql1.AppendFormat("update bi_t_item_unit set bn_default='1' where item_no='{0}' and unit='{1}'", SqlText(param.item_no), SqlText(param.unit_no));
                    lstSqlUpdate.Add(strSql1.ToString());
                    DbHelperSQL.ExecuteSqlTran(lstSqlUpdate, ref returnErr);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(BizAndroidGoods), "上传成功修改单位表:" + ex.Message);
                }
                result.bResult = true;
                // On success approveErr carries the new internal number back to the caller in
                // place of a clash code.
                result.approveErr = itemNo;
                result.errMsg = "新增成功";
            }
            else
            {
                result.errMsg = "新增失败";
            }

            return result;
            #endregion
        }

        /// <summary>
        /// Asks pr_auto_itemno for a new internal number through an input/output parameter and
        /// retries once if the first answer is blank. It then refuses the number if it already
        /// exists in bi_t_item_info or if item_subno is already in use. item_no carries the
        /// generated number out even when a later check fails. bResult is true only when every
        /// check passes.
        /// </summary>
        public Result GetItemNo(string item_subno, out string item_no)
        {
            Result result = new Result();
            result.bResult = false;
            item_no = string.Empty;


            SqlParameter[] parameters = new SqlParameter[]{					
						new SqlParameter("@item_no", SqlDbType.VarChar,13)};
            // The parameter starts as an empty string and is declared VarChar(13), which bounds
            // the length of the number read back.
            parameters[0].Value = "";
            parameters[0].Direction = ParameterDirection.InputOutput;
            // The number is read from the parameter's Value after the call, not from the returned
            // DataSet.
            DataSet ds = DbHelperSQL.RunProcedure("pr_auto_itemno", parameters, "table1");

            //生成出错重新获取一次
            item_no = UtilityHandler.ToStringEx(parameters[0].Value);
            // A null or whitespace answer triggers exactly one more call with fresh parameters. A
            // second blank answer ends with "未获取商品内部码".
            if (string.IsNullOrWhiteSpace(item_no))
            {
                parameters = new SqlParameter[]{					
						new SqlParameter("@item_no", SqlDbType.VarChar,13)};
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
            // approveErr "1" tells the caller that the generated number is already taken, and the
            // message asks for another submission.
            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_no='{0}'", item_no)) > 0)
            {
                result.errMsg = "内部码[" + item_no + "]已存在!请再提交一次！";
                result.approveErr = "1";
                return result;
            }

            // This check ignores rows whose item_no starts with 'PK'. The next check counts all
            // rows, so a subno held only by such a row still fails with the same "2" code.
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
            result.bResult = true;
            return result;
        }

        public Result GetBigItemNo(string item_subno, string barcode, out string item_no)
        {
            Result result = new Result();
            result.bResult = false;
            item_no = string.Empty;

            SqlParameter[] parameters = new SqlParameter[]{					
						new SqlParameter("@item_pk", SqlDbType.VarChar,13)
                                                      };
            parameters[0].Value = "";
            parameters[0].Direction = ParameterDirection.InputOutput;
            // The number arrives through the InputOutput @item_pk parameter once the call returns.
            DataSet ds = DbHelperSQL.RunProcedure("pr_auto_itempk", parameters, "table1");

            //生成出错重新获取一次
            item_no = UtilityHandler.ToStringEx(parameters[0].Value);
            // A blank first answer is retried once, and two blank answers fail with "未获取商品内部码".
            if (string.IsNullOrWhiteSpace(item_no))
            {
                parameters = new SqlParameter[]{					
						new SqlParameter("@item_pk", SqlDbType.VarChar,13)
                                                        };
                parameters[0].Value = "";
                parameters[0].Direction = ParameterDirection.InputOutput;
                ds = DbHelperSQL.RunProcedure("pr_auto_itempk", parameters, "table1");

                item_no = UtilityHandler.ToStringEx(parameters[0].Value);
            }

            if (string.IsNullOrWhiteSpace(item_no))
            {
                result.errMsg = "未获取商品内部码";
                return result;
            }
            // approveErr "1" again marks a taken number. On success bResult is true and item_no
            // holds the pack number.
            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_no='{0}'", item_no)) > 0)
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
        /// <param name="item_flag"></param>
        /// <returns></returns>
        public override Result GetItemSubNo(int softid, string itemClsNo, string supNo, string item_flag)
        {
            // Builds a prefix and a length for pr_auto_item_subno from system settings. It returns
            // in oResult the text that the procedure call writes into returnErr. For item_flag "1"
            // or "2" the prefix is empty and the length is 5. For any other item_flag,
            // item_subno_rule chooses how the prefix is built and item_subno_flow gives the
            // length.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";

            string itemSubNo = string.Empty;
            if (softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string first = string.Empty;
            // 5 is the length used when item_flag is "1" or "2". On the other path the
            // item_subno_flow setting replaces it.
            int flow = 5;
            if ((item_flag != "1") && (item_flag != "2"))
            {
                string itemSubNoRule = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_subno_rule' "));
                flow = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_subno_flow' "));

                string itemflow = string.Empty;
                string supflow = string.Empty;
                string distflow = string.Empty;
                // Rules "1", "2", "4" and "5" build the prefix, and any other rule value leaves it
                // empty. Each lookup that finds nothing becomes "00". For example, under rule "4"
                // a supplier "S01", class data "10" and no region give "S01" + "10" + "00" =
                // "S011000".
                switch (itemSubNoRule)
                {
                    case "1":
                        // Under rule "1" the prefix is the class's cls_data, looked up only among
                        // rows whose item_flag is '0'.
                        itemflow = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlText(itemClsNo))));
                        if (string.IsNullOrWhiteSpace(itemflow)) itemflow = "00";
                        first = itemflow;
                        break;

                    case "2":
                        // This lookup returns supNo itself when supNo names a supplier row with
                        // supcust_flag 'S', so the prefix is either the supplier number or "00".
                        supflow = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlText(supNo))));
                        if (string.IsNullOrWhiteSpace(supflow)) supflow = "00";
                        first = supflow;
                        break;

                    case "4":
                        itemflow = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlText(itemClsNo))));
                        if (string.IsNullOrWhiteSpace(itemflow)) itemflow = "00";

                        supflow = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlText(supNo))));
                        if (string.IsNullOrWhiteSpace(supflow)) supflow = "00";

                        // The region comes from the same supplier row, so an unknown supplier
                        // yields "00" for both the supplier part and the region part.
                        distflow = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT region_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlText(supNo))));
                        if (string.IsNullOrWhiteSpace(distflow)) distflow = "00";

                        first = supflow + itemflow + distflow;
                        break;
                    case "5":
                        itemflow = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlText(itemClsNo))));
                        if (string.IsNullOrWhiteSpace(itemflow)) itemflow = "00";

                        supflow = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlText(supNo))));
                        if (string.IsNullOrWhiteSpace(supflow)) supflow = "00";
                        // Rule "5" is rule "4" without the region part: the supplier part followed
                        // by the class part.
                        first = supflow + itemflow;
                        break;
                }
            }
            else
            {
                first = "";
                flow = 5;
            }



            // @as_first is declared VarChar(10) and @ai_len carries flow. @item_subno is marked
            // Output and named to RunProcedureValue as the value to read back.
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@as_first",SqlDbType.VarChar,10),
					new SqlParameter("@ai_len",SqlDbType.Int),
                    new SqlParameter("@item_subno", SqlDbType.VarChar,25)
                    };
            parameters[0].Value = first;
            parameters[1].Value = flow;
            parameters[2].Direction = ParameterDirection.Output;
            string returnErr = "";

            // Whatever flag holds, bResult becomes true and sErrCode becomes 1000 whenever this
            // call returns without throwing. oResult then carries whatever was written into
            // returnErr.
            int flag = DbHelperSQL.RunProcedureValue("pr_auto_item_subno", parameters, "@item_subno", ref returnErr);

            Log.WriteDebug(typeof(BizAndroidGoods), "4 参数 is_first: " + first + ",flow: "
                                                                         + flow + " ,returnErr: " + returnErr);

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
            // Proposes a barcode. For item_flag "1" or "2" it joins a configured prefix to
            // itemSubNo and pads the result to 13 characters. For other items it derives a
            // starting value from system settings and lets get_freeno_old choose the code. The
            // code returns in oResult, and any exception is logged and reported as sErrCode 2002.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";

            string itemNo = string.Empty;
            try
            {
                if (softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                if (item_flag == "1" || item_flag == "2")
                {
                    // pos_fresh_prefix serves item_flag "1", and pos_num_frefix serves item_flag
                    // "2".
                    string fresh_prefix = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='pos_fresh_prefix' "));
                    string flouse_prefix = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='pos_num_frefix' "));
                    // For example, item_flag "1" with a fresh prefix of "2" and subno "12345"
                    // gives "212345" before padding.
                    itemNo = item_flag == "1" ? fresh_prefix + itemSubNo : flouse_prefix + itemSubNo;

                    // PadRight fills with '0' up to 13 characters and never shortens, so "212345"
                    // becomes "2123450000000", and an input of 13 or more characters stays as it
                    // is.
                    itemNo = itemNo.PadRight(13, '0');
                }
                else
                {
                    #region 获取商品条码

                    #region 变量申明
                    // item_ean is reduced by one, so a setting of 13 gives a length of 12 and a
                    // setting of 8 gives 7. Any result other than 12 or 7 falls back to 7.
                    int ean = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_ean' "));
                    ean = ean - 1;
                    string autoBarcode = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='auto_barcode' "));
                    string checkBarcode = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='check_barcode' "));
                    string barcodeFromSubNo = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='barcode_from_subno' "));
                    string barcode_fore = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='barcode_fore' "));
                    if (ean != 12 && ean != 7) // 系统控制为12 自动生成新商品货号为7位
                    {
                        ean = 7;
                    }

                    string is_first = string.Empty;
                    string subNo = string.Empty;
                    // Thirteen zeros pad every seed, so the Substring calls below always have
                    // enough characters for a length of up to 12.
                    string zero = "0000000000000";

                    bool from_subno = false;
                    // When barcode_from_subno is "1" and the subno is numeric, the subno itself
                    // seeds the code, and more than six digits switch the length to 12. Otherwise
                    // the seed is just barcode_fore followed by zeros.
                    if (barcodeFromSubNo == "1")
                    {
                        // 自动从货号生成条码
                        subNo = itemSubNo.Trim();
                        // IsNumberString decides whether the subno can seed the code. A subno
                        // containing letters falls back to the fore-plus-zeros seed.
                        if (UtilityHandler.IsNumberString(subNo))
                        {
                            // Example: fore "2" and subno "12345678" give length 12 and the seed
                            // "212345678" plus zeros. is_first then becomes "212345678000" and is
                            // passed on without being incremented.
                            if (subNo.Length > 6) ean = 12;
                            subNo = barcode_fore + subNo + zero;
                            from_subno = true;
                        }
                        else
                            subNo = barcode_fore + zero;
                    }
                    else
                    {
                        subNo = barcode_fore + zero;
                    }
                    Log.WriteDebug(typeof(BizAndroidGoods), "subNo:" + subNo);

                    #endregion

                    // is_first is the first ean characters of the seed, for example "2000000" when
                    // fore is "2" and the length is 7.
                    is_first = subNo.Substring(0, ean);
                    Log.WriteDebug(typeof(BizAndroidGoods), "is_first第一次:" + is_first);
                    // A seed not taken from the subno is moved one step forward before the
                    // procedure sees it.
                    if (!from_subno)
                    {
                        // This branch applies when the first character equals barcode_fore, which
                        // can happen only with a one-character fore. For example, "2000000" + 1 =
                        // 2000001, which is padded with zeros and cut to 7 to give "2000001".
                        if (is_first.Substring(0, 1) == barcode_fore)
                        {
                            //当subNo=200000001，截出值为:subNo=200000002

                            is_first = (UtilityHandler.ToStringEx(UtilityHandler.ToInt64Ex(is_first) + 1) + zero).Substring(0, ean);
                            Log.WriteDebug(typeof(BizAndroidGoods), "is_first第一次前缀:" + is_first);
                        }
                        else
                        {
                            // Otherwise the number is incremented, left-padded with zeros and cut
                            // to its last ean - 1 digits, and then barcode_fore goes in front.
                            // With an empty fore and length 7, the seed "0000000" becomes
                            // "000001".
                            string temp = zero + UtilityHandler.ToStringEx(UtilityHandler.ToInt64Ex(is_first) + 1);
                            is_first = barcode_fore + temp.Substring(temp.Length - (ean - 1), ean - 1);
                            Log.WriteDebug(typeof(BizAndroidGoods), "is_first第一次非前缀:" + is_first);
                        }
                    }

                    SqlParameter[] parameters = new SqlParameter[] {
                        new SqlParameter("@ai_type", SqlDbType.Int),
                        new SqlParameter("@ai_len", SqlDbType.Int),
                        new SqlParameter("@as_in_no", SqlDbType.VarChar,20),
                        new SqlParameter("@as_parm", SqlDbType.VarChar,20),
                        new SqlParameter("@autobm", SqlDbType.VarChar,20)
                        };
                    // 101 goes to @ai_type and ean goes to @ai_len. @as_in_no carries the seed and
                    // @as_parm is empty.
                    parameters[0].Value = 101;
                    parameters[1].Value = ean;
                    parameters[2].Value = is_first;
                    parameters[3].Value = "";
                    // @autobm is the only output, and it carries back the code the procedure
                    // settles on.
                    parameters[4].Direction = ParameterDirection.Output;

                    // RunProcedureValue writes the @autobm output into itemNo through ref. Its
                    // return value is not read before success is reported.
                    int flag = DbHelperSQL.RunProcedureValue("get_freeno_old", parameters, "@autobm", ref itemNo);

                    Log.WriteDebug(typeof(BizAndroidGoods), "4 参数 is_first: " + is_first + ",item_ean: "
                                                                             + ean + " ,item_no: " + itemNo);

                    #endregion
                }
                // Both branches end here, and the proposed code goes out in oResult with sErrCode
                // 1000.
                result.oResult = itemNo;
                result.bResult = true;
                result.errMsg = "成功！";
                result.sErrCode = UtilityHandler.ToStringEx(1000);
            }
            catch (Exception e)
            {
                // Any exception from the lookups, the Substring steps or the procedure call lands
                // here, and bResult stays false.
                Log.WriteLog(typeof(BizAndroidGoods), e);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx(2002);
            }

            return result;
        }
        /// <summary>
        /// 新增大包装商品
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result NewBigItemInfo(bi_t_item_info param)
        {
            // Adds a pack item derived from an existing base item. param.item_no and
            // param.item_subno name the base row, and a new number from GetBigItemNo becomes the
            // pack's item_no. It queues, in order, a unit row for the base item when one is
            // missing, a copy of the base row with the pack's own unit, prices, barcode and size,
            // a pack-detail row linking the pack to the base, and an operator-log row. All of them
            // then run in one ExecuteSqlTran call.
            Result result = new Result();
            List<CommandInfo> strSql = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "新增档案失败";
            result.sErrCode = UtilityHandler.ToStringEx(1026);
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string itemNo = string.Empty;
            //找系统控制是否要卡重码
            string barcode_repeat = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='gb_barcodemustonly' "));

            // As in NewItemInfo, duplicate barcodes are refused only when gb_barcodemustonly trims
            // to "3", and the refusal uses approveErr "3".
            if (barcode_repeat.Trim().Equals("3"))
            {
                if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" barcode='{0}'", SqlText(param.barcode))) > 0)
                {
                    result.errMsg = "商品[" + param.item_name + "]条码[" + param.barcode + "]不允许重复!请重新获取";
                    result.approveErr = "3";
                    return result;
                }
            }
            // GetBigItemNo's Result replaces this one, so on a failure its errMsg and approveErr
            // "1" reach the caller.
            result = GetBigItemNo(param.item_subno, param.barcode, out itemNo);
            if (!result.bResult)
            {
                return result;
            }

            param.display_flag = string.IsNullOrEmpty(param.display_flag) ? "2" : param.display_flag;

            #region 单位
            StringBuilder strSql1 = null;
            SqlParameter[] parameters = null;
            // The existence check and the inserted row below both belong to the base item
            // (param.item_no). Its memo holds the pack number.
            if (DbHelperSQL.GetCount("bi_t_item_unit", "item_no='" + SqlText(param.item_no) + "' and unit='" + SqlText(param.unit_no) + "'") <= 0)
            {
                // The unit row is queued only when the base item has no row for this unit. A
                // repeat for an existing unit therefore adds no second row and leaves that row's
                // memo as it was.
                strSql1 = new StringBuilder();
                strSql1.Append("insert into bi_t_item_unit(");
                strSql1.Append("item_no,unit,unit_factor,memo,update_time,is_defa_unit,wx_default_flag,wx_skuflag,bn_default)");
                strSql1.Append(" values (");
                strSql1.Append("@item_no,@unit,@unit_factor,@memo,getdate(),@is_defa_unit,@wx_default_flag,@wx_skuflag,@bn_default)");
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
                // The same unit_factor also becomes pack_num in the pack-detail row below.
                parameters[2].Value = param.unit_factor;
                parameters[3].Value = itemNo;
                // The is_defa_unit, wx_default_flag, wx_skuflag and bn_default flags all start as
                // "0" for the new unit.
                parameters[4].Value = "0";
                parameters[5].Value = "0";
                parameters[6].Value = "0";
                parameters[7].Value = "0";
                strSql.Add(new CommandInfo(strSql1.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_unit表]新增 参数：item_no " + param.item_no+","+itemNo);
            }
            #endregion
            #region new sql
            // INSERT ... SELECT copies the base row found by @item_no_x and @item_subno. It
            // overrides only item_no, unit_no, the four prices, barcode, combine_sta and
            // item_size, and create_date and modify_date take getdate(). If no row matches both
            // keys, no pack row is inserted.
            strSql1 = new StringBuilder();
            strSql1.Append("INSERT INTO bi_t_item_info(");
            strSql1.Append("item_no,unit_no,price,base_price,sale_price,vip_price,barcode,combine_sta,item_size,");
            strSql1.Append("item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,product_area,");
            strSql1.Append("display_flag,item_other1,sup_no,have_stock,allow_discount,change_price,item_flag,integral_rate,");
            strSql1.Append("base_price2,base_price3,base_price4,base_price5,vip_price2,vip_price3,valid_day,abc,sn_flag,");
            strSql1.Append("sale_no,ly_kl,cost_type,create_date,modify_date,item_in_tax,item_out_tax,display_col,ps_dominate_qty,");
            strSql1.Append("counter_code,data_lock,item_num1,item_num2,item_num3, tip_day1, tip_day2,bottom_sale_price,item_useday)");
            strSql1.Append(" select ");
            strSql1.Append("@item_no,@unit_no,@price,@base_price,@sale_price,@vip_price,@barcode,@combine_sta,@item_size,");
            strSql1.Append("item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,product_area,");
            strSql1.Append("display_flag,item_other1,sup_no,have_stock,allow_discount,change_price,item_flag,integral_rate,");
            strSql1.Append("base_price2,base_price3,base_price4,base_price5,vip_price2,vip_price3,valid_day,abc,sn_flag,");
            strSql1.Append("sale_no,ly_kl,cost_type,getdate(),getdate(),item_in_tax,item_out_tax,display_col,ps_dominate_qty,");
            strSql1.Append("counter_code,data_lock,item_num1,item_num2,item_num3,tip_day1,tip_day2,bottom_sale_price,item_useday");
            strSql1.Append(" from bi_t_item_info where item_no=@item_no_x and item_subno=@item_subno");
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
                    new SqlParameter("@item_size", SqlDbType.VarChar,1024) };

            // Index 0 is the pack number and index 8 is the base number. If they were swapped, the
            // copy would look for the fresh pack number, which GetBigItemNo has just checked is
            // not in the table.
            parameters[0].Value = itemNo;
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

            strSql.Add(new CommandInfo(strSql1.ToString(), parameters));
            Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_info表]新增 参数：item_no " + param.item_no);
            #endregion
            #region bi_t_item_pack_detail

            strSql1 = new StringBuilder();
            strSql1.Append("insert into bi_t_item_pack_detail(");
            strSql1.Append("master_no,item_no,pack_num,price,memo,base_price,in_price,vip_price,color_no,cm_no,");
            strSql1.Append("update_time,base_price2,base_price3,base_price4,base_price5,vip_price2,vip_price3)");
            strSql1.Append(" values( ");
            strSql1.Append("@master_no,@item_no,@pack_num,@price,@memo,@base_price,@in_price,@vip_price,@color_no,@cm_no,");
            strSql1.Append("getdate(),0,0,0,0,0,0) ");
            parameters = new SqlParameter[]{
					new SqlParameter("@master_no", SqlDbType.VarChar,13),
					new SqlParameter("@item_no", SqlDbType.VarChar,13),
					new SqlParameter("@pack_num", SqlDbType.Decimal,9),
					new SqlParameter("@price", SqlDbType.Decimal,9),
					new SqlParameter("@memo", SqlDbType.VarChar,20),
					new SqlParameter("@base_price", SqlDbType.Decimal,9),
					new SqlParameter("@in_price", SqlDbType.Decimal,9),
					new SqlParameter("@vip_price", SqlDbType.Decimal,9),
					new SqlParameter("@color_no", SqlDbType.VarChar,6),
					new SqlParameter("@cm_no", SqlDbType.VarChar,6)};
            // master_no is the pack number and item_no is the base item. price takes sale_price
            // while in_price takes param.price. color_no and cm_no are "0", and these four fields
            // are the keys that UpdateBigItem matches on.
            parameters[0].Value = itemNo;
            parameters[1].Value = param.item_no;
            parameters[2].Value = param.unit_factor;
            parameters[3].Value = param.sale_price;
            parameters[4].Value = "";
            parameters[5].Value = param.base_price;
            parameters[6].Value = param.price;
            parameters[7].Value = param.vip_price;
            parameters[8].Value = "0";
            parameters[9].Value = "0";
            strSql.Add(new CommandInfo(strSql1.ToString(), parameters));
            Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_pack_detail表]新增 参数：item_no " + param.item_no + " , " + itemNo);
            #endregion
            //添加日志
            #region 日志
            string HostName = string.Empty;
            // If the host name cannot be read, the failure is logged and computer_name is left
            // empty, as in NewItemInfo.
            try
            {
                HostName = Dns.GetHostName();
            }
            catch (Exception err)
            {
                HostName = "";
                Log.WriteLog(typeof(BizAndroidGoods), err);
            }
            strSql1 = new StringBuilder();
            strSql1.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,module_name,[description],memo,branch_no) ");
            strSql1.Append("values(getdate(),@oper_id,@computer_name,'商品档案',@description,@memo,@branch_no) ");
            parameters = new SqlParameter[]{					
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@computer_name", SqlDbType.VarChar,20),
					new SqlParameter("@description", SqlDbType.Text),
					new SqlParameter("@memo", SqlDbType.VarChar,60),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6)					
					};
            parameters[0].Value = param.oper_id;
            parameters[1].Value = HostName;
            // The log description names the pack number, not the base number.
            parameters[2].Value = "bi_t_item_info (item_no,item_subno)(" + itemNo + ", "
                                + param.item_subno + ")";
            parameters[3].Value = "新增大单位商品";
            parameters[4].Value = param.branch_no;

            strSql.Add(new CommandInfo(strSql1.ToString(), parameters));
            #endregion
            Log.WriteDebug(typeof(BizAndroidGoods), "[sys_t_operator_log表]新增 param参数param.item_no： " + param.item_no + " , " + itemNo);
            // All queued commands run in one call. On success approveErr carries the pack number.
            int saveCount = DbHelperSQL.ExecuteSqlTran(strSql);
            if (saveCount > 0)
            {
                result.bResult = true;
                result.approveErr = itemNo;
                result.errMsg = "新增成功";
            }
            else
            {
                result.errMsg = "新增失败";
            }
            return result;

        }

        /// <summary>
        /// 更新商品档案
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateItemInfo(List<bi_t_item_infoParam> param)
        {
            // Updates each listed item by item_no with statements built as plain text, then runs
            // the whole batch in one ExecuteSqlTran call. A bad softid on any element returns
            // before anything runs, so earlier elements are not saved either. Each element's pack
            // details can add pack-detail and unit updates.
            Result result = new Result();
            List<string> strSql = new List<string>();
            result.bResult = false;
            result.errMsg = "修改档案失败";
            StringBuilder strSql1;
            // Elements are handled in list order, and their statements are added to the one batch
            // in that order.
            foreach (bi_t_item_infoParam tmp in param)
            {
                if (tmp.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                strSql1 = new StringBuilder();
                strSql1.Append("update bi_t_item_info set ");
                // Text values pass through SqlText because they are spliced into the statement,
                // while numeric values are formatted straight into the text.
                strSql1.AppendFormat("unit_no='{0}',", SqlText(tmp.unit_no));
                strSql1.AppendFormat("item_flag='{0}',", SqlText(tmp.item_flag));
                strSql1.AppendFormat("item_size='{0}',", SqlText(tmp.item_size));

                strSql1.AppendFormat("sup_no='{0}',", SqlText(tmp.sup_no));
                strSql1.AppendFormat("price={0},", tmp.price);
                strSql1.AppendFormat("base_price={0},", tmp.base_price);
                strSql1.AppendFormat("sale_price={0},", tmp.sale_price);
                strSql1.AppendFormat("vip_price={0},", tmp.vip_price);
                strSql1.AppendFormat("display_flag='{0}',", SqlText(tmp.display_flag));
                strSql1.Append("update_time=getdate(),");
                strSql1.AppendFormat("valid_day={0},", tmp.valid_day);
                // item_subno and barcode are overwritten too, so a caller must send their current
                // values to keep them.
                strSql1.AppendFormat("item_subno='{0}', barcode='{1}',", SqlText(tmp.item_subno), SqlText(tmp.barcode));
                strSql1.Append("modify_date=getdate(),");

                strSql1.AppendFormat("item_name='{0}', ", SqlText(tmp.item_name));
                // item_subname is always rebuilt from item_name through PinYin.GetFirstLetter, so
                // any item_subname the caller sends has no effect here.
                strSql1.AppendFormat("item_subname='{0}' ", SqlText(PinYin.GetFirstLetter(tmp.item_name)));

                // Only item_no selects the row, so every field set above applies to that one item.
                strSql1.AppendFormat(" where item_no='{0}' ", SqlText(tmp.item_no));
                strSql.Add(strSql1.ToString());
                Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_info表]修改 参数：item_no " + tmp.item_no);
                // A null or empty item_pack_detail_list adds no detail or unit statements.
                if (tmp.item_pack_detail_list != null && tmp.item_pack_detail_list.Count > 0)
                {
                    foreach (bi_t_item_pack_detailParam detail in tmp.item_pack_detail_list)
                    {
                        // Pack-detail rows are updated only for details with is_unit_item "1",
                        // matched on master_no, item_no, color_no and cm_no. The unit update that
                        // follows runs for every detail.
                        if (detail.is_unit_item == "1")
                        {
                            strSql1 = new StringBuilder();
                            strSql1.Append("update bi_t_item_pack_detail set ");
                            strSql1.AppendFormat("pack_num={0},", detail.pack_num);
                            strSql1.AppendFormat("price={0},", detail.price);
                            strSql1.AppendFormat("memo='{0}',", SqlText(detail.memo));
                            strSql1.AppendFormat("base_price={0},", detail.base_price);
                            strSql1.AppendFormat("in_price={0},", detail.in_price);
                            strSql1.AppendFormat("vip_price={0},", detail.vip_price);
                            strSql1.Append("update_time=getdate(),");
                            strSql1.AppendFormat("base_price2={0},", detail.base_price2);
                            strSql1.AppendFormat("base_price3={0},", detail.base_price3);
                            strSql1.AppendFormat("base_price4={0},", detail.base_price4);
                            strSql1.AppendFormat("base_price5={0},", detail.base_price5);
                            strSql1.AppendFormat("vip_price2={0},", detail.vip_price2);
                            strSql1.AppendFormat("vip_price3={0} ", detail.vip_price3);
                            strSql1.AppendFormat(" where master_no='{0}' and item_no='{1}' and color_no='{2}' and cm_no='{3}' "
                                , SqlText(detail.master_no), SqlText(detail.item_no), SqlText(detail.color_no), SqlText(detail.cm_no));
                            strSql.Add(strSql1.ToString());
                            Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_pack_detail表]修改 参数：item_no " + detail.item_no + "," + detail.master_no);
                        }
                        strSql1 = new StringBuilder();
                        strSql1.Append("update bi_t_item_unit set ");
                        // unit_factor takes the detail's pack_num, so the unit row and the
                        // pack-detail row carry the same figure.
                        strSql1.AppendFormat("unit_factor={0},", detail.pack_num);

                        strSql1.Append("update_time=getdate(),");
                        strSql1.AppendFormat("is_defa_unit='{0}',", SqlText(detail.is_defa_unit));
                        // For details that are not unit items, wx_default_flag and wx_skuflag are
                        // set to "1" whatever the caller sent.
                        strSql1.AppendFormat("wx_default_flag='{0}',", SqlText(detail.is_unit_item == "1" ? detail.wx_default_flag : "1"));
                        strSql1.AppendFormat("wx_skuflag='{0}',", SqlText(detail.is_unit_item == "1" ? detail.wx_skuflag : "1"));
                        strSql1.AppendFormat("bn_default='{0}' ", SqlText(detail.bn_default));
                        // A blank master_no selects the unit row whose memo is "基本单位". Otherwise
                        // memo must equal master_no. For example, a detail with an empty master_no
                        // and unit "box" updates the row for that item_no with unit box and memo
                        // 基本单位.
                        strSql1.AppendFormat(" where memo='{0}' and item_no='{1}' and unit='{2}' ",
                            SqlText(string.IsNullOrWhiteSpace(detail.master_no) ? "基本单位" : detail.master_no), SqlText(detail.item_no), SqlText(detail.unit));
                        strSql.Add(strSql1.ToString());
                        Log.WriteDebug(typeof(BizAndroidGoods), "单位 表 修改 参数： " + detail.item_no + "," + detail.master_no);

                    }
                }
            }
            // An empty list builds no statements, and the outcome then depends on what
            // ExecuteSqlTran returns for an empty batch. Otherwise a positive count means success.
            int saveCount = DbHelperSQL.ExecuteSqlTran(strSql);
            if (saveCount > 0)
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
        /// 更新大包装档案
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateBigItem(bi_t_item_infoParam param)
        {
            // Updates one pack item through parameterized statements. The bi_t_item_info row must
            // match item_no, item_subno and barcode together, and each listed pack detail is
            // updated by its four keys. All statements run in one ExecuteSqlTran call, and a
            // positive count means success.
            Result result = new Result();
            List<CommandInfo> strSql = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "修改档案失败";
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #region bi_t_item_info
            StringBuilder strSql1 = new StringBuilder();
            strSql1.Append("update bi_t_item_info set ");
            strSql1.Append("unit_no=@unit_no,");
            strSql1.Append("product_area=@product_area,");
            strSql1.Append("price=@price,");
            strSql1.Append("base_price=@base_price,");
            strSql1.Append("sale_price=@sale_price,");

            strSql1.Append("display_flag=@display_flag,");
            strSql1.Append("have_stock=@have_stock,");
            strSql1.Append("allow_discount=@allow_discount,");
            strSql1.Append("change_price=@change_price,");
            strSql1.Append("integral_rate=@integral_rate,");
            strSql1.Append("vip_price=@vip_price,");

            strSql1.Append("update_time=getdate(),");
            strSql1.Append("valid_day=@valid_day,");
            strSql1.Append("sale_no=@sale_no,");
            strSql1.Append("ly_kl=@ly_kl,");
            strSql1.Append("modify_date=getdate(),");
            strSql1.Append("modify_man=@modify_man,");
            strSql1.Append("fb_quit_branch=@fb_quit_branch,");
            strSql1.Append("integral_type=@integral_type,");
            strSql1.Append("weight=@weight, ");
            strSql1.Append("item_name=@item_name, ");
            // Unlike UpdateItemInfo, this method takes item_subname from the caller as sent.
            strSql1.Append("item_subname=@item_subname ");
            // Because barcode is part of the match, this statement cannot change an item's
            // barcode, and a caller who sends a new barcode matches no row.
            strSql1.Append(" where item_no=@item_no  and item_subno=@item_subno   and barcode=@barcode ");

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
                    new SqlParameter("@item_name",SqlDbType.VarChar,150),
                    new SqlParameter("@item_subname",SqlDbType.VarChar,30),


					new SqlParameter("@item_no", SqlDbType.VarChar,13),
					
					new SqlParameter("@item_subno", SqlDbType.VarChar,25),
                    new SqlParameter("@barcode", SqlDbType.VarChar,25)
                    };
            // Values go in by array position, and indexes 20 to 22 feed the three WHERE keys.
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
            strSql.Add(new CommandInfo(strSql1.ToString(), parameters));
            Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_info表]修改 参数：item_no " + param.item_no);


            #endregion
            #region bi_t_item_pack_detail
            // A null or empty list updates only the item row.
            if (param.item_pack_detail_list != null && param.item_pack_detail_list.Count > 0)
            {
                foreach (bi_t_item_pack_detailParam detail in param.item_pack_detail_list)
                {
                    // Every detail is updated here with no is_unit_item filter, and update_time
                    // comes from the detail instead of getdate().
                    strSql1 = new StringBuilder();
                    strSql1.Append("update bi_t_item_pack_detail set ");
                    strSql1.Append("pack_num=@pack_num,");
                    strSql1.Append("price=@price,");
                    strSql1.Append("memo=@memo,");
                    strSql1.Append("base_price=@base_price,");
                    strSql1.Append("in_price=@in_price,");
                    strSql1.Append("vip_price=@vip_price,");
                    strSql1.Append("update_time=@update_time,");
                    strSql1.Append("base_price2=@base_price2,");
                    strSql1.Append("base_price3=@base_price3,");
                    strSql1.Append("base_price4=@base_price4,");
                    strSql1.Append("base_price5=@base_price5,");
                    strSql1.Append("vip_price2=@vip_price2,");
                    strSql1.Append("vip_price3=@vip_price3 ");
                    strSql1.Append(" where master_no=@master_no and item_no=@item_no and color_no=@color_no and cm_no=@cm_no ");
                    parameters = new SqlParameter[]{						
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
						new SqlParameter("@cm_no", SqlDbType.VarChar,6)};
                    // Indexes 13 to 16 are the WHERE keys master_no, item_no, color_no and cm_no.
                    parameters[0].Value = detail.pack_num;
                    parameters[1].Value = detail.price;
                    parameters[2].Value = detail.memo;
                    parameters[3].Value = detail.base_price;
                    parameters[4].Value = detail.in_price;
                    parameters[5].Value = detail.vip_price;
                    parameters[6].Value = detail.update_time;
                    parameters[7].Value = detail.base_price2;
                    parameters[8].Value = detail.base_price3;
                    parameters[9].Value = detail.base_price4;
                    parameters[10].Value = detail.base_price5;
                    parameters[11].Value = detail.vip_price2;
                    parameters[12].Value = detail.vip_price3;
                    parameters[13].Value = detail.master_no;
                    parameters[14].Value = detail.item_no;
                    parameters[15].Value = detail.color_no;
                    parameters[16].Value = detail.cm_no;
                    strSql.Add(new CommandInfo(strSql1.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_pack_detail表]修改 参数：item_no " + detail.item_no + "," + detail.master_no);
                }
            }
            #endregion
            int saveCount = DbHelperSQL.ExecuteSqlTran(strSql);
            if (saveCount > 0)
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
        /// 从云端查询档案
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="itemBarcode"></param>
        /// <returns></returns>
        public override Result SelectGoodInfo(int softid, string itemBarcode, string cityNo)
        {
            // Looks up a barcode in a remote goods catalogue. It posts the barcode, an encrypted
            // code and cityNo through Post.UpDataGoods and deserializes the JSON reply straight
            // into the Result it returns, so on that path every field comes from the remote side.
            Result result = new Result();
            if (softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string url = "http://goods.example/goodscenter/GoodsCitySrv.ashx";
            string securityCode = DEncrypt.Encrypt("<SECURITY_CODE>");
            // This JSON text is only written to the debug log. Post.UpDataGoods receives the
            // barcode itself.
            string param = "{\"barcode\":\"" + itemBarcode + "\"}";
            Log.WriteDebug(typeof(BizAndroidGoods), "获取云端字典库信息GoodsCitySrv:" + param);
            string strRes = Post.UpDataGoods(url, itemBarcode, securityCode, cityNo);
            Log.WriteDebug(typeof(BizAndroidGoods), "获取云端字典库信息:" + strRes);
            // JsonHelp.ToObject replaces the local Result entirely. The softid rejection above is
            // the only path that sets errMsg locally.
            result = JsonHelp.ToObject<Result>(strRes);
            return result;
        }
        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UploadPic(upImageParam param)
        {
            // Stores each listed item picture once. A picture already recorded for its flow_id and
            // image_id is skipped. Each new one is decoded, written to Temp/pic under the
            // application folder, hashed and queued as a sys_t_image insert. The queued inserts
            // run together through ExecuteSqlTranByUp. If none were queued, the call reports
            // success with "已存在商品图片！".
            Result result = new Result();
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            List<CommandInfo> strSql = new List<CommandInfo>();
            byte[] x = new byte[0];
            StringBuilder strSql1 = new StringBuilder();
            foreach (sys_t_imageResult itemPic in param.itemList)
            {
                strSql1 = new StringBuilder();
                strSql1.Append("select count(1) from sys_t_image");
                // flow_id is matched as the insert below stores it, and the model is always 'I' for
                // item pictures.
                strSql1.AppendFormat(" where flow_id={0} and model_id='I' and image_id='{1}' ", itemPic.flow_id, SqlText(itemPic.image_id));
                Log.WriteDebug(typeof(BizAndroidGoods), "上传图片strSql:" + strSql1.ToString());
                // An existing row leaves the stored picture untouched, so sending the same
                // image_id again with new content does not replace it.
                if (DbHelperSQL.Exists(strSql1.ToString()))
                {

                }
                else
                {
                    string md5 = string.Empty;
                    // %2B is the percent-encoding of '+', a Base64 character, so it is turned back
                    // before decoding; for example, "ab%2Bc" becomes "ab+c". Text that is not
                    // valid Base64 makes Convert.FromBase64String throw.
                    string picture = itemPic.picture.Replace("%2B", "+");

                    x = Convert.FromBase64String(picture);
                    string savePath = "Temp//pic//";
                    string currentPath = AppDomain.CurrentDomain.BaseDirectory;
                    // The folder is created on first use.
                    if (!Directory.Exists(currentPath + savePath))
                    {
                        Directory.CreateDirectory(currentPath + savePath);
                    }
                    string picFolder = currentPath + savePath;
                    // pic_name becomes the file name on disk and is also stored in the pic_name
                    // column.
                    savePath = picFolder + itemPic.pic_name;
                    // pic_name is joined to the folder as sent, so IsInFolder rejects names that
                    // resolve outside it and IsServerScript rejects names it classes as server
                    // scripts. This early return drops the inserts queued for earlier pictures,
                    // but their files stay on disk.
                    if (!IsInFolder(picFolder, savePath) || Command.BLFile.IsServerScript(savePath))
                    {
                        result.bResult = false;
                        result.errMsg = "图片名称不合法！";
                        return result;
                    }
                    // An existing file with the same name is deleted and then written again with
                    // the new bytes.
                    if (File.Exists(savePath))
                    {
                        FileHandler.FileDel(savePath);
                    }
                    // The decoded bytes are written to disk once and also sent as the @picture
                    // value, so the row and the file hold the same content.
                    MemoryStream strmMemotyStream = new MemoryStream(x);
                    FileStream strmFile = new FileStream(savePath, System.IO.FileMode.Create, FileAccess.ReadWrite);
                    strmMemotyStream.WriteTo(strmFile);
                    strmMemotyStream.Close();
                    strmFile.Close();
                    // The MD5 is read back from the written file and stored in pic_md5.
                    md5 = FileHandler.GetFileMD5(savePath);
                    strSql1 = new StringBuilder();
                    strSql1.Append("insert into sys_t_image(");
                    strSql1.Append("model_id,image_id,picture,other,flow_id,pic_name,pic_md5,local_change,local_date)");
                    strSql1.Append(" values (");
                    strSql1.Append("@model_id,@image_id,@picture,@other,@flow_id,@pic_name,@pic_md5,@local_change,@local_date)");
                    SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@model_id", SqlDbType.VarChar,2),
					new SqlParameter("@image_id", SqlDbType.VarChar,50),
					new SqlParameter("@picture", SqlDbType.Image),
					new SqlParameter("@other", SqlDbType.VarChar,255),
					new SqlParameter("@flow_id", SqlDbType.Decimal,9),
					new SqlParameter("@pic_name", SqlDbType.VarChar,60),
					new SqlParameter("@pic_md5", SqlDbType.VarChar,50),
					new SqlParameter("@local_change", SqlDbType.Decimal,13),
					new SqlParameter("@local_date", SqlDbType.DateTime)};
                    // model_id "I" matches the existence check above. other stores the full file
                    // path, and local_change starts at 0.
                    parameters[0].Value = "I";
                    parameters[1].Value = itemPic.image_id;
                    parameters[2].Value = x;
                    parameters[3].Value = savePath;
                    parameters[4].Value = itemPic.flow_id;
                    parameters[5].Value = itemPic.pic_name;
                    parameters[6].Value = md5;
                    parameters[7].Value = 0;
                    // local_date is sent as text in yyyy-MM-dd HH:mm:ss form for the DateTime
                    // parameter.
                    parameters[8].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    strSql.Add(new CommandInfo(strSql1.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidGoods), "上传图片strSql2:" + strSql1.ToString());
                }
            }
            // With nothing queued, either because every picture was already known or because the
            // list was empty, the call counts as a success.
            if (strSql.Count > 0)
            {
                // The result of ExecuteSqlTranByUp goes through ToIntEx, and a positive number
                // counts as uploaded.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(strSql)) > 0)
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
        #endregion

        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // Doubles each single quote so the value can sit between quotes in SQL text; for
            // example, a'b becomes a''b. Convert.ToString turns null into an empty string, and
            // other values are turned into text first.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 判断文件路径是否位于指定目录之内
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        private static bool IsInFolder(string folder, string path)
        {
            // Resolves both paths with Path.GetFullPath, which removes segments such as ".." and
            // doubled separators. It then ends the folder path with a separator, so a sibling such
            // as "pic2" cannot pass as inside "pic". For example, C:\app\Temp//pic// becomes
            // C:\app\Temp\pic\, while a name of ..\a.jpg resolves to C:\app\Temp\a.jpg and fails.
            string baseFull = Path.GetFullPath(folder);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(path);
            // The length test also rejects the folder itself, as happens when pic_name is empty,
            // and the prefix comparison ignores case.
            return full.Length > baseFull.Length && full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }
    }
}
