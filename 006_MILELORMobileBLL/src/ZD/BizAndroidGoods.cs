/*
 * Creates, edits and numbers goods records in SQL Server, looks up goods data from a remote
 * service by barcode, and stores uploaded pictures. The overriding methods first check softid
 * against SoftID.gdzn before any database work. They then either read settings from sys_t_system
 * and call stored procedures to generate item numbers, subnos and barcodes, or queue commands in a
 * list that runs in one batch call at the end. NewItemInfo and NewBigItemInfo take their new
 * item_no from GetItemNo and GetBigItemNo and report duplicates through approveErr codes "1" to
 * "3". Text values spliced into SQL strings are quoted through SqlSafe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System.Net;
using System.IO;

namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    /// 安卓 业务处理 - 商品
    /// </summary>
    public class BizAndroidGoods : IAndroidGoods
    {
        /// <summary>
        /// 转义拼接到SQL字符串中的值
        /// </summary>
        /// <param name="value">值</param>
        /// <returns>转义后的字符串</returns>
        private static string SqlSafe(object value)
        {
            // Converts the value with UtilityHandler.ToStringEx, so callers may pass any type; the
            // result is meant to sit between single quotes in SQL text built with string.Format or
            // AppendFormat.
            string text = UtilityHandler.ToStringEx(value);
            // A null conversion yields an empty string, so the literal becomes ''. Each single
            // quote is doubled, so O'Neil becomes O''Neil and the quote cannot close the
            // surrounding literal early.
            return text == null ? string.Empty : text.Replace("'", "''");
        }

        /// <summary>
        /// 新增一个商品档案
        /// </summary>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public override Result NewItemInfo(bi_t_item_info param)
        {
            // Creates a base goods record. It validates softid, optionally enforces barcode
            // uniqueness, takes a fresh item_no from GetItemNo and fills missing prices. It then
            // runs the bi_t_item_info insert and an operator log row as one ExecuteSqlTran batch.
            // The failure defaults set here are what the caller sees only if the softid or barcode
            // check stops the method, because res is replaced later.
            Result res = new Result();
            List<CommandInfo> list = new List<CommandInfo>();
            res.bResult = false;
            res.errMsg = "新增档案失败";
            // AD_OPER_FAIL is stored as the text of its integer value; it survives only the early
            // returns that come before the call to GetItemNo.
            res.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.AD_OPER_FAIL);

            //1.参数合法性验证
            if (param.softid != (int)SoftID.gdzn)
            {
                // Any softid other than SoftID.gdzn is rejected before anything is read or
                // written.
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            string itemNo = string.Empty;
            // The gb_barcodemustonly setting decides whether barcodes must be unique. Only the
            // value "3" (after trimming) turns the check on; any other value lets duplicate
            // barcodes through.
            string barcodemustonly = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='gb_barcodemustonly' "));
            if (barcodemustonly.Trim().Equals("3"))
            {
                // GetCount takes a raw WHERE fragment, so the barcode is quoted with SqlSafe
                // before being placed in it.
                if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" barcode='{0}'", SqlSafe(param.barcode))) > 0)
                {
                    res.errMsg = "商品[" + param.item_name + "]条码[" + param.barcode + "]不允许重复!请重新获取";
                    // approveErr "3" marks a duplicate barcode, while GetItemNo uses "1" for a
                    // taken item_no and "2" for a taken item_subno, so the client can tell the
                    // three cases apart.
                    res.approveErr = "3";
                    return res;
                }
            }

            //2.判断货号是否重复重复的话就报错
            res = GetItemNo(param.item_subno, out itemNo);
            //3.判断不重复的话才能进行下一步操作
            if (!res.bResult)
            {
                // res now holds GetItemNo's result, whose errMsg and approveErr replace the
                // defaults above. GetItemNo does not set sErrCode, so a failure returned here
                // carries no AD_OPER_FAIL code.
                return res;
            }

            //6.如果为空,赋值商品显示方式为暂时订货(2)
            param.display_flag = string.IsNullOrEmpty(param.display_flag) ? "2" : param.display_flag;
            // From here param.item_no holds the generated number, so the debug trace, the insert
            // and the log description all use it, and whatever item_no the client sent is
            // overwritten.
            param.item_no = itemNo;

            // Traces the key fields to the debug log before any write, so the log shows what was
            // received even if the transaction fails later.
            string pre = "bi_t_item_info(item_no: " + param.item_no + ", barcode: " + param.barcode + ", item_subno: " + param.item_subno + ", ";
            pre += " item_subname: " + param.item_subname + ", item_size: " + param.item_size + ", product_area: " + param.product_area;
            pre += ", abc: " + param.abc + ", sup_no: " + param.sup_no + ", valid_day: " + param.valid_day + ", item_clsno: " + param.item_clsno;
            pre += " item_brand: " + param.item_brand + ", item_other1: " + param.item_other1 + ", bottom_sale_price: " + param.bottom_sale_price;
            pre += " item_useday: " + param.item_useday + ", bottom_order_qty: " + param.bottom_order_qty + "，item_name" + param.item_name + ")";
            Log.WriteDebug(typeof(BizAndroidGoods), pre);

            #region 插入价格，修改10.04
            // Chooses one fallback price. It starts from sale_price (0 when null); base_price wins
            // if positive, then price wins if positive. Precedence is therefore price, then
            // base_price, then sale_price.
            decimal price = param.sale_price ?? 0;
            if (param.base_price > 0)
            {
                price = param.base_price.Value;
            }
            if (param.price > 0)
            {
                price = param.price.Value;
            }
            // Each of the four price fields that is zero or negative is replaced by the fallback.
            // A null field stays null because a lifted comparison with null is false. Example:
            // sale_price 5, base_price null and price 0 give fallback 5, so price becomes 5 and
            // base_price stays null. Price 12, base_price 10 and sale_price 0 give fallback 12, so
            // sale_price becomes 12 and base_price keeps 10.
            param.base_price = param.base_price <= 0 ? price : param.base_price;
            param.vip_price = param.vip_price <= 0 ? price : param.vip_price;
            param.price = param.price <= 0 ? price : param.price;
            param.sale_price = param.sale_price <= 0 ? price : param.sale_price;
            #endregion
            //7.bi_t_item_info表

            #region sql拆分
            StringBuilder strSql0 = new StringBuilder();
            // Some columns get literals in VALUES instead of parameters. The extra price tiers and
            // item_num fields are 0; sn_flag, display_col, preferred and counter_code are '0';
            // cost_type is 'A'; both dates come from getdate().
            strSql0.Append("INSERT INTO bi_t_item_info(");
            strSql0.Append("item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,product_area,price,");
            strSql0.Append("base_price,sale_price,display_flag,item_other1,sup_no,have_stock,allow_discount,change_price,item_flag,vip_price,");
            strSql0.Append("integral_rate,barcode,base_price2,base_price3,base_price4,base_price5,vip_price2,vip_price3,");
            strSql0.Append("valid_day,abc,sn_flag,sale_no,ly_kl,cost_type,create_date,create_man,modify_date,modify_man,item_in_tax,item_out_tax,");
            strSql0.Append("fb_quit_branch,display_col,weight,isfreedelivery,preferred,ps_dominate,ps_dominate_qty,counter_code,combine_sta,");
            strSql0.Append("data_lock,item_num1,item_num2,item_num3, tip_day1, tip_day2,bottom_sale_price,item_useday,bottom_order_qty,item_rate");
            strSql0.Append(")VALUES(");


            strSql0.Append("@item_no,@item_subno,@item_name,@item_subname,@item_clsno,@item_brand,@item_brandname,@unit_no,@item_size,@product_area,@price,");
            strSql0.Append("@base_price,@sale_price,@display_flag,@item_other1,@sup_no,@have_stock,@allow_discount,@change_price,@item_flag,@vip_price,");
            strSql0.Append("@integral_rate,@barcode,0,0,0,0,0,0,");
            // @create_man fills both create_man and modify_man, so a new record starts with its
            // creator as last modifier, and both timestamps come from the database clock rather
            // than the server.
            strSql0.Append("@valid_day,@abc,'0',@sale_no,@ly_kl,'A',getdate(),@create_man,getdate(),@create_man,@item_in_tax,@item_out_tax,");
            strSql0.Append("@fb_quit_branch,'0',@weight,@isfreedelivery,'0',@ps_dominate,@ps_dominate_qty,'0',@combine_sta,");
            strSql0.Append("@data_lock,0,0,0,@tip_day1,@tip_day2,@bottom_sale_price,@item_useday,@bottom_order_qty,@item_rate);");

            // Values are assigned below by array index, not by name. Any entry added, removed or
            // moved here must be matched in the assignments, or values land in the wrong
            // placeholders.
            SqlParameter[] parameters0 = {
                                    new SqlParameter("@item_no", SqlDbType.VarChar,13),
                                    new SqlParameter("@item_subno", SqlDbType.VarChar,25),
                                    new SqlParameter("@item_name", SqlDbType.VarChar,1024),
                                    new SqlParameter("@item_subname", SqlDbType.VarChar,1024),
                                    new SqlParameter("@item_clsno", SqlDbType.VarChar,12), //插入销售类均类ID
                                    new SqlParameter("@item_brand", SqlDbType.VarChar,12), //都为异常的可以暂时设为空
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
                                    new SqlParameter("@item_rate", SqlDbType.Decimal,14)};

            // itemNo is the number produced by GetItemNo. The other values come from param as
            // sent, after the display_flag default and price filling above.
            parameters0[0].Value = itemNo;
            parameters0[1].Value = param.item_subno;
            parameters0[2].Value = param.item_name;
            parameters0[3].Value = param.item_subname;
            parameters0[4].Value = param.item_clsno;
            parameters0[5].Value = param.item_brand;
            parameters0[6].Value = param.item_brandname;
            parameters0[7].Value = param.unit_no;
            parameters0[8].Value = param.item_size;
            parameters0[9].Value = param.product_area;
            parameters0[10].Value = param.price;
            parameters0[11].Value = param.base_price;
            parameters0[12].Value = param.sale_price;
            parameters0[13].Value = param.display_flag;
            parameters0[14].Value = param.item_other1;
            parameters0[15].Value = param.sup_no;
            parameters0[16].Value = param.have_stock;
            parameters0[17].Value = param.allow_discount;
            parameters0[18].Value = param.change_price;
            parameters0[19].Value = param.item_flag;
            parameters0[20].Value = param.vip_price;
            parameters0[21].Value = param.integral_rate;
            parameters0[22].Value = param.barcode;
            parameters0[23].Value = param.valid_day;
            parameters0[24].Value = param.abc;
            parameters0[25].Value = param.sale_no;
            parameters0[26].Value = param.ly_kl;
            parameters0[27].Value = param.create_man;
            parameters0[28].Value = param.modify_man;
            parameters0[29].Value = param.item_in_tax;
            parameters0[30].Value = param.item_out_tax;
            parameters0[31].Value = param.fb_quit_branch;
            parameters0[32].Value = param.integral_type;
            parameters0[33].Value = param.weight;
            parameters0[34].Value = param.isfreedelivery;
            parameters0[35].Value = param.ps_dominate;
            parameters0[36].Value = param.ps_dominate_qty;
            parameters0[37].Value = param.combine_sta;
            parameters0[38].Value = param.data_lock;
            parameters0[39].Value = param.tip_day1;
            parameters0[40].Value = param.tip_day2;
            parameters0[41].Value = param.bottom_sale_price;
            parameters0[42].Value = param.item_useday;
            parameters0[43].Value = param.bottom_order_qty;
            parameters0[44].Value = param.item_rate;

            // Queued only; nothing reaches the database until ExecuteSqlTran receives the whole
            // list.
            list.Add(new CommandInfo(strSql0.ToString(), parameters0));
            Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_info表]新增 参数：item_no " + param.item_no);

            #endregion

            #region 服务日志

            //8.获取客户端计算机名
            string computer_name = string.Empty;
            try
            {
                // Dns.GetHostName returns the name of the machine running this code, so the log
                // records the server's host name, not the device's. A lookup failure only leaves
                // the name empty and is written to the log.
                computer_name = Dns.GetHostName();
            }
            catch (Exception ex)
            {
                computer_name = "";
                Log.WriteLog(typeof(BizAndroidGoods), ex);
            }
            #region 新增日志
            StringBuilder strSql2 = new StringBuilder();
            // oper_date comes from getdate() and module_name is a fixed literal; the other four
            // values are parameters.
            strSql2.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,module_name,[description],memo,branch_no) ");
            strSql2.Append("values(getdate(),@oper_id,@computer_name,'商品档案',@description,@memo,@branch_no) ");

            SqlParameter[] parameters2 = {
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@computer_name", SqlDbType.VarChar,20),
					new SqlParameter("@description", SqlDbType.Text),
					new SqlParameter("@memo", SqlDbType.VarChar,60),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6)};
            parameters2[0].Value = param.oper_id;
            parameters2[1].Value = computer_name;
            // The description records item_no, item_subno and item_name of the new record, and
            // memo carries the fixed label for an add operation.
            parameters2[2].Value = "bi_t_item_info (item_no,item_subno,item_name)(" + param.item_no + ", " + param.item_subno + ", " + param.item_name + ")";
            parameters2[3].Value = "新增";
            parameters2[4].Value = param.branch_no;

            list.Add(new CommandInfo(strSql2.ToString(), parameters2));
            Log.WriteDebug(typeof(BizAndroidGoods), "[sys_t_operator_log表]新增 param参数param.item_no： " + param.item_no);
            #endregion 
            #endregion

            // Runs the queued insert and log commands in one call; a return value above zero is
            // treated as success.
            int result = DbHelperSQL.ExecuteSqlTran(list);

            if (result > 0)
            {
               #region 5.20 导致保存更新同步保存重复问题
               // Once the record exists, marks the bi_t_item_unit row for this item_no and unit_no
               // as bn_default '1'. This runs as its own call outside the earlier list, and it
               // changes nothing if no such unit row exists.
               try
                {
                    
                    // 更新单位
                    string sql = string.Empty;
                    List<string> sqlList = new List<string>();
                    StringBuilder strSql = new StringBuilder();
                    strSql.AppendFormat("update bi_t_item_unit set bn_default='1' where item_no='{0}' and unit='{1}'", SqlSafe(param.item_no), SqlSafe(param.unit_no));
                    sqlList.Add(strSql.ToString());
                    // Any exception from this follow-up step is caught below and only logged, so
                    // the add is still reported as successful.
                    DbHelperSQL.ExecuteSqlTran(sqlList, ref sql);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(BizAndroidGoods), "上传成功修改单位表:" + ex.Message);
                }
              #endregion

                res.bResult = true;
                // On success approveErr carries the generated item_no back to the client; on the
                // failure paths it held an error code instead.
                res.approveErr = itemNo;
                res.errMsg = "新增成功";

            }
            else
            {
                res.errMsg = "新增失败";
            }
            
            return res;
        }

        /// <summary>
        /// 获取货号，新增时自动获取
        /// </summary>
        /// <param name="item_subno">参数</param>
        /// <param name="item_no">返回商品ID号</param>
        /// <returns>结果</returns>
        public Result GetItemNo(string item_subno, out string item_no)
        {
            // Asks pr_auto_itemno for a new item_no and retries once if the answer is blank. It
            // then rejects the number if it is already used, or if item_subno is already taken.
            // bResult becomes true only when every check passes. The out value is set even on the
            // duplicate failures, but NewItemInfo reads it only after success.
            Result res = new Result();
            res.bResult = false;
            item_no = string.Empty;
            SqlParameter[] parameters = {
                    new SqlParameter("@item_no", SqlDbType.VarChar,13)};
            parameters[0].Value = "";
            // @item_no is InputOutput: it goes in as an empty string, and the procedure's value
            // written back into the same parameter is read right after RunProcedure returns.
            parameters[0].Direction = ParameterDirection.InputOutput;
            DataSet ds = DbHelperSQL.RunProcedure("pr_auto_itemno", parameters, "table1");
            item_no = UtilityHandler.ToStringEx(parameters[0].Value);
            //如果为空再自动获取一次
            if (string.IsNullOrWhiteSpace(item_no))
            {
                // A second, freshly built parameter repeats the request once. If both calls come
                // back blank, the method fails without an approveErr code.
                parameters = new SqlParameter[]{
                                     new SqlParameter("@item_no", SqlDbType.VarChar,13)};
                parameters[0].Value = "";
                parameters[0].Direction = ParameterDirection.InputOutput;
                ds = DbHelperSQL.RunProcedure("pr_auto_itemno", parameters, "table1");
                item_no = UtilityHandler.ToStringEx(parameters[0].Value);
            }
            if (string.IsNullOrWhiteSpace(item_no))
            {
                // Both attempts returned empty text, so there is no number to check or hand back.
                res.errMsg = "未获取商品内部码";
                return res;
            }
            //获取内部码存在
            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_no='{0}'", SqlSafe(item_no))) > 0)
            {
                // The generated number already exists in bi_t_item_info. approveErr "1" tells the
                // client to resubmit, which draws a new number.
                res.errMsg = "内部码[" + item_no + "]已存在!请再提交一次！";
                res.approveErr = "1";
                return res;
            }
            // This count ignores rows whose item_no starts with PK. The unfiltered count after it
            // rejects the subno even when only such rows carry it, so any existing row with this
            // item_subno stops the add with approveErr "2".
            string strSql = string.Format(" item_subno='{0}' and Left(item_no,2) <> 'PK'", SqlSafe(item_subno));
            if (DbHelperSQL.GetCount("bi_t_item_info", strSql) > 0)
            {
                res.errMsg = "商品货号[" + item_subno + "]已存在!请再提交一次!";
                res.approveErr = "2";
                return res;
            }


            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_subno='{0}' ", SqlSafe(item_subno))) > 0)
            {
                res.errMsg = "商品货号[" + item_subno + "]已存在!请再提交一次!";
                res.approveErr = "2";
                return res;
            }

            // Success leaves errMsg unset; NewItemInfo carries this same res forward and sets the
            // message itself.
            res.bResult = true;
            return res;
        }
        public Result GetBigItemNo(string item_subno,string barcode, out string item_no)
        {
            // Uses the same two-attempt pattern as GetItemNo, but with pr_auto_itempk and its
            // @item_pk InputOutput parameter. The only later check is that the number is not
            // already an item_no in bi_t_item_info. GetItemNo's item_subno checks are skipped. The
            // pack record that NewBigItemInfo builds copies the base record's item_subno, which
            // those checks would reject.
            Result res = new Result();
            res.bResult = false;
            item_no = string.Empty;
            SqlParameter[] parameters = {
                    new SqlParameter("@item_pk", SqlDbType.VarChar,13)};
            parameters[0].Value = "";
            // The input starts empty; the value the procedure writes back into @item_pk is the
            // candidate pack number.
            parameters[0].Direction = ParameterDirection.InputOutput;
            DataSet ds = DbHelperSQL.RunProcedure("pr_auto_itempk", parameters, "table1");
            item_no = UtilityHandler.ToStringEx(parameters[0].Value);
            //如果为空再自动获取一次
            if (string.IsNullOrWhiteSpace(item_no))
            {
                // Retried once with new parameter objects if the first call returned blank text.
                parameters = new SqlParameter[]{
                                     new SqlParameter("@item_pk", SqlDbType.VarChar,13)};
                parameters[0].Value = "";
                parameters[0].Direction = ParameterDirection.InputOutput;
                ds = DbHelperSQL.RunProcedure("pr_auto_itempk", parameters, "table1");
                item_no = UtilityHandler.ToStringEx(parameters[0].Value);
            }

            if (string.IsNullOrWhiteSpace(item_no))
            {
                res.errMsg = "未获取商品内部码";
                return res;
            }
            //获取内部码存在
            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_no='{0}'", SqlSafe(item_no))) > 0)
            {
                // approveErr "1" is the same code GetItemNo uses for a number that is already
                // taken.
                res.errMsg = "内部码[" + item_no + "]已存在!请再提交一次！";
                res.approveErr = "1";
                return res;
            }
            res.bResult = true;
            return res;
        }
        /// <summary>
        /// 获取货号，自动生成
        /// </summary>
        /// <param name="softid">企业ID</param>
        /// <param name="itemClsNo">类别编码</param>
        /// <param name="supNo">供应商编码</param>
        /// <param name="item_flag">商品类型</param>
        /// <returns>结果</returns>
        public override Result GetItemSubNo(int softid, string itemClsNo, string supNo, string item_flag)
        {
            // Builds a prefix (is_first) and a length (flow), then lets pr_auto_item_subno produce
            // the next item_subno. Both come from the item_subno_rule and item_subno_flow
            // settings, except for item_flag "1" and "2", which get an empty prefix and length 5.
            // There is no try block here, so database exceptions propagate to the caller.
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "获取失败";
            string item_subno = string.Empty;
            if (softid != (int)SoftID.gdzn)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            string is_first = string.Empty;
            // Default length of 5, replaced by the item_subno_flow setting unless item_flag is "1"
            // or "2".
            int flow = 5;
            if (item_flag != "1" && item_flag != "2")
            {
                // item_subno_rule selects which codes build the prefix. An unrecognised rule falls
                // to default and leaves is_first empty, so the procedure gets no prefix.
                string subNoRule = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_subno_rule' "));
                flow = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_subno_flow' "));
                string clsData = string.Empty;
                string supData = string.Empty;
                string areaData = string.Empty;
                switch (subNoRule)
                {
                    case "1": //类别
                        // Reads cls_data for the given class with item_flag '0'. A missing class
                        // or blank value becomes "00", so the prefix under this rule is never
                        // empty.
                        clsData = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlSafe(itemClsNo))));
                        if (string.IsNullOrWhiteSpace(clsData))
                        {
                            clsData = "00";
                        }
                        is_first = clsData;

                        break;
                    case "2": //供应商
                        // The query returns supcust_no itself. The prefix is the supplier number
                        // when it exists with supcust_flag 'S', and "00" otherwise.
                        supData = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlSafe(supNo))));
                        if (string.IsNullOrWhiteSpace(supData))
                        {
                            supData = "00";
                        }
                        is_first = supData;

                        break;
                    case "3": //类别+供应商
                        clsData = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlSafe(itemClsNo))));
                        if (string.IsNullOrWhiteSpace(clsData))
                        {
                            clsData = "00";
                        }
                        supData = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlSafe(supNo))));
                        if (string.IsNullOrWhiteSpace(supData))
                        {
                            supData = "00";
                        }
                        // The supplier part comes first, then the class part: supplier 1002 with
                        // class data 05 gives "100205".
                        is_first = supData.ToString() + clsData.ToString();

                        break;
                    case "4": //类别+供应商+地区
                        clsData = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlSafe(itemClsNo))));
                        if (string.IsNullOrWhiteSpace(clsData))
                        {
                            clsData = "00";
                        }
                        supData = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlSafe(supNo))));
                        if (string.IsNullOrWhiteSpace(supData))
                        {
                            supData = "00";
                        }
                        // region_no of the same supplier row is appended last, also defaulting to
                        // "00". With region 03, the example above becomes "10020503".
                        areaData = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT region_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlSafe(supNo))));
                        if (string.IsNullOrWhiteSpace(areaData))
                        {
                            areaData = "00";
                        }
                        is_first = supData.ToString() + clsData.ToString() + areaData.ToString();
                        break;
                    case "5": //类别+供应商
                        clsData = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlSafe(itemClsNo))));
                        if (string.IsNullOrWhiteSpace(clsData))
                        {
                            clsData = "00";
                        }
                        supData = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlSafe(supNo))));
                        if (string.IsNullOrWhiteSpace(supData))
                        {
                            supData = "00";
                        }

                        // Rule "5" builds the same supplier-then-class prefix as rule "3".
                        is_first = supData.ToString() + clsData.ToString();

                        break;
                    default:
                        break;
                }
            }
            else
            {
                // item_flag "1" and "2" ignore the rule settings. This matches GetItemBarcode,
                // which builds their barcodes from a configured prefix plus the subno.
                is_first = string.Empty;
                flow = 5;
            }

            //3.定义参数
            SqlParameter[] parameters = {
                    new SqlParameter("@as_first", SqlDbType.VarChar,10),
                    new SqlParameter("@ai_len", SqlDbType.Int,4),
                    new SqlParameter("@item_subno", SqlDbType.VarChar,25)
                };
            // The procedure receives the prefix and length, and the generated subno comes back
            // through the @item_subno output parameter.
            parameters[0].Value = is_first;
            parameters[1].Value = flow;
            parameters[2].Direction = ParameterDirection.Output;
            string returnErr = "";
            // returnErr is passed by ref together with the output name @item_subno, and it is what
            // the method returns in oResult, so here it holds the generated subno rather than an
            // error.
            int iret = DbHelperSQL.RunProcedureValue("pr_auto_item_subno", parameters, "@item_subno", ref returnErr);

            Log.WriteDebug(typeof(BizAndroidGoods), "4 参数 is_first: " + is_first + ",flow: " + flow + " ,returnErr: " + returnErr);
            //返回成功
            res.oResult = returnErr;
            res.bResult = true;
            res.errMsg = "成功！";
            // 1000 is the success code; GetItemBarcode sets the same value on its success path.
            res.sErrCode = UtilityHandler.ToStringEx(1000); // 操作成功
                                                              //返回货号并成功

            return res;
        }


        /// <summary>
        /// 获取一个商品条码
        /// </summary>
        /// <param name="softid">企业ID</param>
        /// <param name="itemSubNo">货号</param>
        /// <param name="item_flag">商品类型</param>
        /// <returns></returns>
        public override Result GetItemBarcode(int softid, string itemSubNo, string item_flag)
        {
            // Produces a barcode for a subno. item_flag "1" or "2" gets a configured prefix plus
            // the subno, padded with zeros to 13 characters. Any other type derives a starting
            // value from the item_ean, barcode_from_subno and barcode_fore settings and asks
            // get_freeno_old for the next free number. Every exception in the body, including
            // those from settings queries and the procedure, is caught and reported as
            // AD_CALL_METHOD_EXCEPTION.
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "获取失败";
            string item_no = string.Empty;

            try
            {
                // Unlike most methods here, the softid check sits inside the try, but it returns
                // the same message.
                if (softid != (int)SoftID.gdzn)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }

                if (item_flag == "1" || item_flag == "2")
                {
                    // pos_fresh_prefix is used for item_flag "1" and pos_num_frefix for "2"; the
                    // setting ids are queried exactly as spelled.
                    string fresh_prefix = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='pos_fresh_prefix' "));
                    string num_frefix = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='pos_num_frefix' "));
                    item_no = item_flag == "1" ? fresh_prefix + itemSubNo : num_frefix + itemSubNo;
                    // PadRight only adds zeros and never shortens. Prefix 2 with subno 00123 gives
                    // 2001230000000, while a prefix plus subno already longer than 13 characters
                    // is kept as it is.
                    item_no = item_no.PadRight(13, '0');
                }
                else
                {
                    //1.获取网络中心参数
                    int item_ean = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_ean' ")) - 1;
                    // item_ean above is the stored setting minus one. It serves as the barcode
                    // length both for the substring below and for @ai_len.
                    string auto_barcode = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='auto_barcode' "));
                    string check_barcode = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='check_barcode' "));
                    string barcode_from_subno = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='barcode_from_subno' "));
                    string barcode_fore = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='barcode_fore' "));

                    // Any length other than the Ean13 or Ean8 value of BarcodeLen falls back to
                    // Ean8.
                    if (item_ean != (int)BarcodeLen.Ean13 && item_ean != (int)BarcodeLen.Ean8)
                    {
                        item_ean = (int)BarcodeLen.Ean8;
                    }

                    string subNo = string.Empty;
                    string is_first = string.Empty;
                    // Thirteen zeros are appended after the prefix (and subno) so the string cut
                    // below is long enough for the chosen length.
                    string flowtr = "0000000000000";

                    // 据AI规则决定流水号，只有13位和8位，但流水号最多填6位
                    bool isNumber = false;       // 编码是否为数字

                    // With barcode_from_subno "1", a numeric subno is embedded after barcode_fore
                    // and used without incrementing. A subno longer than six digits switches the
                    // length to Ean13 whatever item_ean held.
                    if (barcode_from_subno == "1")
                    {
                        subNo = itemSubNo.Trim();

                        if (UtilityHandler.IsNumberString(subNo))
                        {
                            if (subNo.Length > 6)
                                item_ean = (int)BarcodeLen.Ean13;

                            // 变为数字
                            subNo = barcode_fore + subNo + flowtr;
                            isNumber = true;
                        }
                        else
                            subNo = barcode_fore + flowtr;
                    }
                    else
                    {
                        // Without barcode_from_subno "1", or with a non-numeric subno, the start
                        // is barcode_fore followed only by zeros, and it is incremented below.
                        subNo = barcode_fore + flowtr;
                    }

                    Log.WriteDebug(typeof(BizAndroidGoods), "subNo:" + subNo);
                    //2.规定了新的长度为取当前条码
                    is_first = subNo.Substring(0, item_ean);
                    // is_first now holds the first item_ean characters of subNo. With barcode_fore
                    // 6, subno 12345 and a length of 8, subNo is 6123450000000000000 and is_first
                    // is 61234500.
                    Log.WriteDebug(typeof(BizAndroidGoods), "is_first第一次:" + is_first);
                    //不为数值
                    if (!isNumber)
                    {
                        // A non-numeric start always begins with barcode_fore, so this branch runs
                        // when barcode_fore is exactly one character. With 6 and a length of 8,
                        // is_first 60000000 becomes 60000001 after adding one, appending zeros and
                        // cutting back to 8 characters.
                        if (is_first.Substring(0, 1) == barcode_fore)
                        {
                            // +1后仍然截取item_ean
                            is_first = (UtilityHandler.ToStringEx(UtilityHandler.ToInt64Ex(is_first) + 1) + flowtr).Substring(0, item_ean);
                            Log.WriteDebug(typeof(BizAndroidGoods), "is_first第一次前缀:" + is_first);
                        }
                        else
                        {
                            // Reached when barcode_fore is empty or longer than one character. The
                            // incremented value is left-padded with zeros, its last item_ean - 1
                            // digits are kept and barcode_fore is put in front. An empty
                            // barcode_fore with a length of 8 turns 00000000 into 0000001.
                            string s2 = flowtr + UtilityHandler.ToStringEx(UtilityHandler.ToInt64Ex(is_first) + 1);
                            is_first = barcode_fore + s2.Substring(s2.Length - (item_ean - 1), item_ean - 1);
                            Log.WriteDebug(typeof(BizAndroidGoods), "is_first第一次非前缀:" + is_first);
                        }
                    }

                    //3.定义参数
                    SqlParameter[] parameters = {
                        new SqlParameter("@ai_type", SqlDbType.Int,4),
                        new SqlParameter("@ai_len", SqlDbType.Int,4),
                        new SqlParameter("@as_in_no", SqlDbType.VarChar,20),
                        new SqlParameter("@as_parm", SqlDbType.VarChar,20),
                        new SqlParameter("@autobm", SqlDbType.VarChar,20)
                    };
                    // @ai_type is passed as 101 and @as_parm as empty. The procedure gets the
                    // length and starting value, and the barcode returned through @autobm is
                    // copied into item_no via the ref argument.
                    parameters[0].Value = 101;
                    parameters[1].Value = item_ean;
                    parameters[2].Value = is_first;
                    parameters[3].Value = "";
                    parameters[4].Direction = ParameterDirection.Output;
                    int iret = DbHelperSQL.RunProcedureValue("get_freeno_old", parameters, "@autobm", ref item_no);

                    Log.WriteDebug(typeof(BizAndroidGoods), "4 参数 is_first: " + is_first + ",item_ean: " + item_ean + " ,item_no: " + item_no);
                }
                //返回成功
                res.oResult = item_no;
                res.bResult = true;
                res.errMsg = "成功！";
                res.sErrCode = UtilityHandler.ToStringEx(1000); // 操作成功
                                                                  //返回货号并成功
            }
            catch (Exception ex)
            {
                // On any exception, bResult stays false and oResult is never set; the exception
                // itself goes only to the log.
                Log.WriteLog(typeof(BizAndroidGoods), ex);
                res.errMsg = "数据访问层未知异常错误";
                res.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.AD_CALL_METHOD_EXCEPTION);
            }

            return res;
        }

        /// <summary>
        /// 新增一个商品档案(大单位)
        /// </summary>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public override Result NewBigItemInfo(bi_t_item_info param)
        {
            // Adds a larger-unit record derived from an existing base item: param.item_no names
            // the base item, and GetBigItemNo supplies the new pack number itemNo. Up to four
            // commands are queued and run together: a bi_t_item_unit row when missing, a
            // bi_t_item_info copy of the base row, a bi_t_item_pack_detail link and an operator
            // log row.
            Result res = new Result();
            List<CommandInfo> list = new List<CommandInfo>();
            res.bResult = false;
            res.errMsg = "新增档案失败";
            res.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.AD_OPER_FAIL);

            //1.参数合法性验证
            if (param.softid != (int)SoftID.gdzn)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            string itemNo = string.Empty;

            string barcodemustonly = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='gb_barcodemustonly' "));
            // Applies the same gb_barcodemustonly rule as NewItemInfo, checked against the pack's
            // own barcode.
            if (barcodemustonly.Trim().Equals("3"))
            {
                if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" barcode='{0}'", SqlSafe(param.barcode))) > 0)
                {
                    res.errMsg = "商品[" + param.item_name + "]条码[" + param.barcode + "]不允许重复!请重新获取";
                    res.approveErr = "3";
                    return res;
                }
            }

            //2.获取大单位内部码
            res = GetBigItemNo(param.item_subno, param.barcode, out itemNo);


            //3.获取不重复，才往下走
            if (!res.bResult)
            {
                // res is now GetBigItemNo's result; on failure its errMsg and approveErr go back
                // to the caller unchanged.
                return res;
            }

            //6.如果为空,赋值商品显示方式为暂时订货(2)
            param.display_flag = string.IsNullOrEmpty(param.display_flag) ? "2" : param.display_flag;

            // A single builder variable is reused for every statement, and each block starts it
            // afresh before appending.
            StringBuilder strSql0 = new StringBuilder();
            #region 单位表新增
            // The unit row is keyed by the base item_no and the pack's unit_no, and it is added
            // only when that pair is missing. An existing row keeps its old factor and memo.
            if (DbHelperSQL.GetCount("bi_t_item_unit", string.Format("item_no='{0}' and unit='{1}'", SqlSafe(param.item_no), SqlSafe(param.unit_no))) <= 0)
            {
                //8.bi_t_item_unit表
                strSql0 = new StringBuilder();
                strSql0.Append("insert into bi_t_item_unit(");
                strSql0.Append("item_no,unit,unit_factor,memo,update_time,is_defa_unit,wx_default_flag,wx_skuflag,bn_default)");
                strSql0.Append(" values (");
                strSql0.Append("@item_no,@unit,@unit_factor,@memo,getdate(),@is_defa_unit,@wx_default_flag,@wx_skuflag,@bn_default)");
                SqlParameter[] parameters0 = {
                        new SqlParameter("@item_no", SqlDbType.VarChar,13),
                        new SqlParameter("@unit", SqlDbType.VarChar,10),
                        new SqlParameter("@unit_factor", SqlDbType.Decimal,9),
                        new SqlParameter("@memo", SqlDbType.VarChar,20),
                        new SqlParameter("@is_defa_unit", SqlDbType.VarChar,1),
                        new SqlParameter("@wx_default_flag", SqlDbType.VarChar,1),
                        new SqlParameter("@wx_skuflag", SqlDbType.VarChar,1),
                        new SqlParameter("@bn_default", SqlDbType.Char,1)};
                parameters0[0].Value = param.item_no;
                parameters0[1].Value = param.unit_no;
                parameters0[2].Value = param.unit_factor;
                // memo stores the new pack number. UpdateItemInfo later finds this unit row by
                // matching memo against master_no, which holds the same number in
                // bi_t_item_pack_detail.
                parameters0[3].Value = itemNo;
                // is_defa_unit, wx_default_flag, wx_skuflag and bn_default all start as "0".
                parameters0[4].Value = "0";
                parameters0[5].Value = "0";
                parameters0[6].Value = "0";
                parameters0[7].Value = "0";
                list.Add(new CommandInfo(strSql0.ToString(), parameters0));
                Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_unit表]新增 参数：item_no " + param.item_no + "," + itemNo);
            }
            #endregion
            //7.bi_t_item_info表
            strSql0 = new StringBuilder();
            // INSERT ... SELECT copies the base row's descriptive columns, including item_subno,
            // so the pack shares the base item's subno. It overrides only item_no, unit_no, the
            // four prices, barcode, combine_sta, item_size and the dates. If no row matches both
            // the base item_no and item_subno, nothing is inserted.
            strSql0.Append("INSERT INTO bi_t_item_info(");
            strSql0.Append("item_no,unit_no,price,base_price,sale_price,vip_price,barcode,combine_sta,item_size,");
            strSql0.Append("item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,product_area,");
            strSql0.Append("display_flag,item_other1,sup_no,have_stock,allow_discount,change_price,item_flag,integral_rate,");
            strSql0.Append("base_price2,base_price3,base_price4,base_price5,vip_price2,vip_price3,valid_day,abc,sn_flag,");
            strSql0.Append("sale_no,ly_kl,cost_type,create_date,modify_date,item_in_tax,item_out_tax,display_col,ps_dominate_qty,");
            strSql0.Append("counter_code,data_lock,item_num1,item_num2,item_num3, tip_day1, tip_day2,bottom_sale_price,item_useday)");
            strSql0.Append(" select ");
            strSql0.Append("@item_no,@unit_no,@price,@base_price,@sale_price,@vip_price,@barcode,@combine_sta,@item_size,");
            strSql0.Append("item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,product_area,");
            strSql0.Append("display_flag,item_other1,sup_no,have_stock,allow_discount,change_price,item_flag,integral_rate,");
            strSql0.Append("base_price2,base_price3,base_price4,base_price5,vip_price2,vip_price3,valid_day,abc,sn_flag,");
            strSql0.Append("sale_no,ly_kl,cost_type,getdate(),getdate(),item_in_tax,item_out_tax,display_col,ps_dominate_qty,");
            strSql0.Append("counter_code,data_lock,item_num1,item_num2,item_num3,tip_day1,tip_day2,bottom_sale_price,item_useday");
            strSql0.Append(" from bi_t_item_info where item_no=@item_no_x and item_subno=@item_subno");
            SqlParameter[] parameters1 = {
                    new SqlParameter("@item_no", SqlDbType.VarChar,13),
                    new SqlParameter("@unit_no", SqlDbType.VarChar,10),
                    new SqlParameter("@price", SqlDbType.Decimal,9),
                    new SqlParameter("@base_price", SqlDbType.Decimal,9),
                    new SqlParameter("@sale_price", SqlDbType.Decimal,9),
                    new SqlParameter("@vip_price", SqlDbType.Decimal,9),
                    new SqlParameter("@barcode", SqlDbType.VarChar,512),
                   new SqlParameter("@combine_sta", SqlDbType.VarChar,1),
                    new SqlParameter("@item_no_x", SqlDbType.VarChar,13),//将上次传过来的内部码作为参数
                    new SqlParameter("@item_subno", SqlDbType.VarChar,25),//将上次传过来的货号作为参数
                     new SqlParameter("@item_size", SqlDbType.VarChar,1024)
                     };
            // @item_no is the new pack number, while @item_no_x carries the base item_no that
            // finds the source row. Prices are written as sent, without the fallback filling done
            // in NewItemInfo.
            parameters1[0].Value = itemNo;
            parameters1[1].Value = param.unit_no;
            parameters1[2].Value = param.price;
            parameters1[3].Value = param.base_price;
            parameters1[4].Value = param.sale_price;
            parameters1[5].Value = param.vip_price;
            parameters1[6].Value = param.barcode;
            parameters1[7].Value = param.combine_sta;
            parameters1[8].Value = param.item_no;
            parameters1[9].Value = param.item_subno;
            parameters1[10].Value = param.item_size;

            list.Add(new CommandInfo(strSql0.ToString(), parameters1));
            Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_info表]新增 参数：item_no " + param.item_no);

            #region bi_t_item_pack_detail表
            strSql0 = new StringBuilder();
            strSql0.Append("insert into bi_t_item_pack_detail(");
            strSql0.Append("master_no,item_no,pack_num,price,memo,base_price,in_price,vip_price,color_no,cm_no,");
            strSql0.Append("update_time,base_price2,base_price3,base_price4,base_price5,vip_price2,vip_price3)");
            strSql0.Append(" values( ");
            strSql0.Append("@master_no,@item_no,@pack_num,@price,@memo,@base_price,@in_price,@vip_price,@color_no,@cm_no,");
            strSql0.Append("getdate(),0,0,0,0,0,0) ");
            SqlParameter[] parameters3 = {
                    new SqlParameter("@master_no", SqlDbType.VarChar,13),//商品主表记录旧的条码，可以作为主商品条码
                    new SqlParameter("@item_no", SqlDbType.VarChar,13),
                    new SqlParameter("@pack_num", SqlDbType.Decimal,9),
                    new SqlParameter("@price", SqlDbType.Decimal,9),
                    new SqlParameter("@memo", SqlDbType.VarChar,20),
                    new SqlParameter("@base_price", SqlDbType.Decimal,9),
                    new SqlParameter("@in_price", SqlDbType.Decimal,9),
                    new SqlParameter("@vip_price", SqlDbType.Decimal,9),
                    new SqlParameter("@color_no", SqlDbType.VarChar,6),
                    new SqlParameter("@cm_no", SqlDbType.VarChar,6)
                    };
            // master_no is the new pack number and item_no the base item. pack_num takes
            // unit_factor, price takes sale_price and in_price takes param.price.
            parameters3[0].Value = itemNo;
            parameters3[1].Value = param.item_no;
            parameters3[2].Value = param.unit_factor;
            parameters3[3].Value = param.sale_price;
            parameters3[4].Value = "";
            parameters3[5].Value = param.base_price;
            parameters3[6].Value = param.price;
            parameters3[7].Value = param.vip_price;
            // color_no and cm_no are fixed at "0". The pack-detail updates in UpdateItemInfo and
            // UpdateBigItem match on these columns, so they must send "0" to reach this row.
            parameters3[8].Value = "0";
            parameters3[9].Value = "0";

            list.Add(new CommandInfo(strSql0.ToString(), parameters3));
            Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_pack_detail表]新增 参数：item_no " + param.item_no + " , " + itemNo);
            #endregion

            #region 服务日志
            #region 获取客户端计算机名
            string computer_name = string.Empty;
            try
            {
                // As in NewItemInfo, this is the host name of the machine running the code; a
                // lookup failure only leaves it empty.
                computer_name = Dns.GetHostName();
            }
            catch (Exception ex)
            {
                computer_name = "";
                Log.WriteLog(typeof(BizAndroidGoods), ex);
            }
            #endregion 
            #region 新增日志
            StringBuilder strSql2 = new StringBuilder();
            strSql2.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,module_name,[description],memo,branch_no) ");
            strSql2.Append("values(getdate(),@oper_id,@computer_name,'商品档案',@description,@memo,@branch_no) ");

            SqlParameter[] parameters2 = {
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@computer_name", SqlDbType.VarChar,20),
					new SqlParameter("@description", SqlDbType.Text),
					new SqlParameter("@memo", SqlDbType.VarChar,60),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6)};
            parameters2[0].Value = param.oper_id;
            parameters2[1].Value = computer_name;
            // The description names the new pack number rather than the base item_no, and memo
            // holds the fixed label for adding a large-unit item.
            parameters2[2].Value = "bi_t_item_info (item_no,item_subno)(" + itemNo + ", " + param.item_subno + ")";
            parameters2[3].Value = "新增大单位商品";
            parameters2[4].Value = param.branch_no;

            list.Add(new CommandInfo(strSql2.ToString(), parameters2));
            Log.WriteDebug(typeof(BizAndroidGoods), "[sys_t_operator_log表]新增 param参数param.item_no： " + param.item_no + " , " + itemNo);
            #endregion 
            #endregion

            // All queued commands are handed over in one call. Unlike NewItemInfo, no bn_default
            // follow-up runs, and success returns the pack number in approveErr.
            int result = DbHelperSQL.ExecuteSqlTran(list);

            if (result > 0)
            {
                res.bResult = true;
                res.approveErr = itemNo;
                res.errMsg = "新增成功";

            }
            else
            {
                res.errMsg = "新增失败";
            }
            return res;
        }
        /// <summary>
        /// 修改商品(批量)
        /// </summary>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public override Result UpdateItemInfo(List<bi_t_item_infoParam> param)
        {
            // Applies a batch of edits. For each entry it builds plain SQL text updating
            // bi_t_item_info and, per pack-detail entry, bi_t_item_pack_detail and bi_t_item_unit.
            // Every statement then runs in one ExecuteSqlTran call. Text values are quoted through
            // SqlSafe, while numeric values are written in their string.Format form without
            // quotes.
            Result res = new Result();
            List<string> list = new List<string>();
            res.bResult = false;
            res.errMsg = "修改档案失败";


            // Statements are only collected in this loop. An invalid softid on any entry returns
            // before anything is executed, so the edits for the entries before it are dropped as
            // well.
            foreach (bi_t_item_infoParam p in param)
            {
                //2.参数合法性验证
                if (p.softid != (int)SoftID.gdzn)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }

                StringBuilder sb = new StringBuilder();


                sb.Append("update bi_t_item_info set ");
                sb.AppendFormat("unit_no='{0}',", SqlSafe(p.unit_no));
                sb.AppendFormat("item_flag='{0}',", SqlSafe(p.item_flag));
                sb.AppendFormat("item_size='{0}',", SqlSafe(p.item_size));
                sb.AppendFormat("sup_no='{0}',", SqlSafe(p.sup_no));
                // string.Format without a provider formats these decimal values with the current
                // culture, and they are placed into the SQL text unquoted.
                sb.AppendFormat("price={0},", p.price);
                sb.AppendFormat("base_price={0},", p.base_price);
                sb.AppendFormat("sale_price={0},", p.sale_price);
                sb.AppendFormat("vip_price={0},", p.vip_price);
                sb.AppendFormat("display_flag='{0}',", SqlSafe(p.display_flag));
                sb.Append("update_time=getdate(),");
                sb.AppendFormat("valid_day={0},", p.valid_day);
                sb.AppendFormat("item_subno='{0}', barcode='{1}',", SqlSafe(p.item_subno), SqlSafe(p.barcode));
                sb.Append("modify_date=getdate(),");
                sb.AppendFormat("item_name='{0}', ", SqlSafe(p.item_name));
                // item_subname is regenerated from item_name by PinYin.GetFirstLetter rather than
                // taken from the request.
                sb.AppendFormat("item_subname='{0}' ", SqlSafe(PinYin.GetFirstLetter(p.item_name)));
                // item_no is the only key here. item_subno and barcode are among the columns
                // overwritten, so this method can change them, unlike UpdateBigItem, which uses
                // them to find the row.
                sb.AppendFormat(" where item_no='{0}' ", SqlSafe(p.item_no));
                list.Add(sb.ToString());
                Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_info表]修改 参数：item_no " + p.item_no);

                // Entries with is_unit_item "1" also update their pack-detail row, and every entry
                // updates its unit row.
                if (p.item_pack_detail_list != null && p.item_pack_detail_list.Count > 0)
                {
                    foreach (bi_t_item_pack_detailParam item in p.item_pack_detail_list)
                    {
                        if (item.is_unit_item == "1")
                        {
                            sb = new StringBuilder();
                            sb.Append("update bi_t_item_pack_detail set ");
                            sb.AppendFormat("pack_num={0},", item.pack_num);
                            sb.AppendFormat("price={0},", item.price);
                            sb.AppendFormat("memo='{0}',", SqlSafe(item.memo));
                            sb.AppendFormat("base_price={0},", item.base_price);
                            sb.AppendFormat("in_price={0},", item.in_price);
                            sb.AppendFormat("vip_price={0},", item.vip_price);
                            sb.Append("update_time=getdate(),");
                            sb.AppendFormat("base_price2={0},", item.base_price2);
                            sb.AppendFormat("base_price3={0},", item.base_price3);
                            sb.AppendFormat("base_price4={0},", item.base_price4);
                            sb.AppendFormat("base_price5={0},", item.base_price5);
                            sb.AppendFormat("vip_price2={0},", item.vip_price2);
                            sb.AppendFormat("vip_price3={0} ", item.vip_price3);
                            // The row is found by master_no, item_no, color_no and cm_no together,
                            // the four values NewBigItemInfo writes for a pack detail.
                            sb.AppendFormat(" where master_no='{0}' and item_no='{1}' and color_no='{2}' and cm_no='{3}' ", SqlSafe(item.master_no), SqlSafe(item.item_no), SqlSafe(item.color_no), SqlSafe(item.cm_no));
                            list.Add(sb.ToString());
                            Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_pack_detail表]修改 参数：item_no " + item.item_no + "," + item.master_no);
                        }

                        sb = new StringBuilder();
                        sb.Append("update bi_t_item_unit set ");

                        sb.AppendFormat("unit_factor={0},", item.pack_num);
                        sb.Append("update_time=getdate(),");
                        sb.AppendFormat("is_defa_unit='{0}',", SqlSafe(item.is_defa_unit));
                        // For entries whose is_unit_item is not "1", wx_default_flag and
                        // wx_skuflag are forced to "1"; the other entries keep the values sent.
                        sb.AppendFormat("wx_default_flag='{0}',", SqlSafe(item.is_unit_item == "1" ? item.wx_default_flag : "1"));
                        sb.AppendFormat("wx_skuflag='{0}',", SqlSafe(item.is_unit_item == "1" ? item.wx_skuflag : "1"));
                        sb.AppendFormat("bn_default='{0}' ", SqlSafe(item.bn_default));
                        // A blank master_no selects the unit row whose memo is the fixed base-unit
                        // label. Otherwise memo must equal master_no, the pack number
                        // NewBigItemInfo stored there.
                        sb.AppendFormat(" where memo='{0}' and item_no='{1}' and unit='{2}' ", SqlSafe(string.IsNullOrWhiteSpace(item.master_no) ? "基本单位" : item.master_no), SqlSafe(item.item_no), SqlSafe(item.unit));
                        list.Add(sb.ToString());
                        Log.WriteDebug(typeof(BizAndroidGoods), "单位 表 修改 参数： " + item.item_no + "," + item.master_no);
                    }
                }
            }


            // Statements from all entries run together, and success is reported when the result is
            // above zero.
            int result = DbHelperSQL.ExecuteSqlTran(list);

            if (result > 0)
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
        /// 修改大单位商品
        /// </summary>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public override Result UpdateBigItem(bi_t_item_infoParam param)
        {
            // Updates one pack record and its pack-detail rows through parameterised commands that
            // ExecuteSqlTran runs together. Unlike UpdateItemInfo, it leaves bi_t_item_unit
            // untouched and takes the details' update_time from the request instead of getdate().
            Result res = new Result();
            List<CommandInfo> list = new List<CommandInfo>();
            res.bResult = false;
            res.errMsg = "修改档案失败";


            //2.参数合法性验证
            if (param.softid != (int)SoftID.gdzn)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            StringBuilder strSql0 = new StringBuilder();


            strSql0.Append("update bi_t_item_info set ");

            strSql0.Append("unit_no=@unit_no,");
            strSql0.Append("product_area=@product_area,");
            strSql0.Append("price=@price,");
            strSql0.Append("base_price=@base_price,");
            strSql0.Append("sale_price=@sale_price,");
            strSql0.Append("display_flag=@display_flag,");
            strSql0.Append("have_stock=@have_stock,");
            strSql0.Append("allow_discount=@allow_discount,");
            strSql0.Append("change_price=@change_price,");
            strSql0.Append("integral_rate=@integral_rate,");
            strSql0.Append("vip_price=@vip_price,");
            strSql0.Append("update_time=getdate(),");
            strSql0.Append("valid_day=@valid_day,");
            strSql0.Append("sale_no=@sale_no,");
            strSql0.Append("ly_kl=@ly_kl,");
            strSql0.Append("modify_date=getdate(),");
            strSql0.Append("modify_man=@modify_man,");
            strSql0.Append("fb_quit_branch=@fb_quit_branch,");
            strSql0.Append("integral_type=@integral_type,");
            strSql0.Append("weight=@weight, ");
            strSql0.Append("item_name=@item_name, ");
            strSql0.Append("item_subname=@item_subname ");
            // The row must match item_no, item_subno and barcode together. Those three act as keys
            // and cannot be changed here, and a mismatch on any of them updates nothing.
            strSql0.Append(" where item_no=@item_no  and item_subno=@item_subno   and barcode=@barcode ");

            // Values are assigned by index in the order of this array, so keep the array and the
            // assignments in step when editing either.
            SqlParameter[] parameters0 = {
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
            parameters0[0].Value = param.unit_no;
            parameters0[1].Value = param.product_area;
            parameters0[2].Value = param.price;
            parameters0[3].Value = param.base_price;
            parameters0[4].Value = param.sale_price;
            parameters0[5].Value = param.display_flag;
            parameters0[6].Value = param.have_stock;
            parameters0[7].Value = param.allow_discount;
            parameters0[8].Value = param.change_price;
            parameters0[9].Value = param.integral_rate;
            parameters0[10].Value = param.vip_price;
            parameters0[11].Value = param.valid_day;
            parameters0[12].Value = param.sale_no;
            parameters0[13].Value = param.ly_kl;
            parameters0[14].Value = param.modify_man;
            parameters0[15].Value = param.fb_quit_branch;
            parameters0[16].Value = param.integral_type;
            parameters0[17].Value = param.weight;
            parameters0[18].Value = param.item_name;
            // item_subname is written as sent, whereas UpdateItemInfo derives it from item_name.
            parameters0[19].Value = param.item_subname;
            parameters0[20].Value = param.item_no;
            parameters0[21].Value = param.item_subno;
            parameters0[22].Value = param.barcode;


            list.Add(new CommandInfo(strSql0.ToString(), parameters0));
            Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_info表]修改 参数：item_no " + param.item_no);



            // Each detail entry gets its own statement and parameter array, queued after the
            // header update.
            if (param.item_pack_detail_list != null && param.item_pack_detail_list.Count > 0)
            {
                foreach (bi_t_item_pack_detailParam item in param.item_pack_detail_list)
                {
                    strSql0 = new StringBuilder();
                    strSql0.Append("update bi_t_item_pack_detail set ");
                    strSql0.Append("pack_num=@pack_num,");
                    strSql0.Append("price=@price,");
                    strSql0.Append("memo=@memo,");
                    strSql0.Append("base_price=@base_price,");
                    strSql0.Append("in_price=@in_price,");
                    strSql0.Append("vip_price=@vip_price,");
                    strSql0.Append("update_time=@update_time,");
                    strSql0.Append("base_price2=@base_price2,");
                    strSql0.Append("base_price3=@base_price3,");
                    strSql0.Append("base_price4=@base_price4,");
                    strSql0.Append("base_price5=@base_price5,");
                    strSql0.Append("vip_price2=@vip_price2,");
                    strSql0.Append("vip_price3=@vip_price3 ");
                    // Pack-detail rows are matched on master_no, item_no, color_no and cm_no, the
                    // same four columns NewBigItemInfo fills.
                    strSql0.Append(" where master_no=@master_no and item_no=@item_no and color_no=@color_no and cm_no=@cm_no ");
                    SqlParameter[] parameters = {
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
                    parameters[0].Value = item.pack_num;
                    parameters[1].Value = item.price;
                    parameters[2].Value = item.memo;
                    parameters[3].Value = item.base_price;
                    parameters[4].Value = item.in_price;
                    parameters[5].Value = item.vip_price;
                    parameters[6].Value = item.update_time;
                    parameters[7].Value = item.base_price2;
                    parameters[8].Value = item.base_price3;
                    parameters[9].Value = item.base_price4;
                    parameters[10].Value = item.base_price5;
                    parameters[11].Value = item.vip_price2;
                    parameters[12].Value = item.vip_price3;
                    parameters[13].Value = item.master_no;
                    parameters[14].Value = item.item_no;
                    parameters[15].Value = item.color_no;
                    parameters[16].Value = item.cm_no;

                    list.Add(new CommandInfo(strSql0.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidGoods), "[bi_t_item_pack_detail表]修改 参数：item_no " + item.item_no + "," + item.master_no);
                }
            }

            // Header and detail updates run in one call, and a result above zero counts as
            // success.
            int result = DbHelperSQL.ExecuteSqlTran(list);

            if (result > 0)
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
        /// 获取网络中心商品数据
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="itemBarcode"></param>
        /// <param name="cityNo"></param>
        /// <returns></returns>
        public override Result SelectGoodInfo(int softid, string itemBarcode, string cityNo)
        {
            // Looks up goods data by barcode from a remote goods service and returns the service's
            // reply deserialised as a Result.
            Result res = new Result();
            if (softid != (int)SoftID.gdzn)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            string Url = "http://goods.example/netgoods/GoodsCitySrv.ashx";
            // The access code sent with the request is a fixed string passed through
            // DEncrypt.Encrypt.
            string securityCode = DEncrypt.Encrypt("SECURITY_CODE_PLACEHOLDER");

            // This JSON text is only written to the debug log. The request passes the barcode,
            // access code and cityNo to Post.UpDataGoods as separate arguments.
            string strInfo = "{\"barcode\":\"" + itemBarcode + "\"}";
            Log.WriteDebug(typeof(BizAndroidGoods), "获取云端字典库信息GoodsCitySrv:" + strInfo);
            string strGoodsInfo = Post.UpDataGoods(Url, itemBarcode, securityCode, cityNo);
            Log.WriteDebug(typeof(BizAndroidGoods), "获取云端字典库信息:" + strGoodsInfo);
            // The reply replaces res entirely, so bResult, errMsg and the other fields are
            // whatever the returned JSON holds.
            res = JsonHelp.ToObject<Result>(strGoodsInfo);

            return res;
        }

        /// <summary>
        /// 上传商品图片
        /// </summary>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public override Result UploadPic(upImageParam param)
        {
            // Stores Base64 pictures from the client. Each image not yet in sys_t_image is
            // decoded, written under a Temp/pic folder in the application base directory and
            // hashed with FileHandler.GetFileMD5. It is then queued for insertion with its bytes,
            // path and hash. All inserts run together through ExecuteSqlTranByUp at the end.
            Result res = new Result();
            // A null request gets the same message as an invalid softid.
            if (param == null || param.softid != (int)SoftID.gdzn)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            List<CommandInfo> list = new List<CommandInfo>();
            byte[] imgs = new byte[0];

            foreach (sys_t_imageResult item in param.itemList)
            {

                #region 判断图片是否存在
                //判断图片是否存在
                StringBuilder strSql0 = new StringBuilder();
                // An image counts as present when a row with model_id 'I', the same flow_id and
                // the same image_id exists. Such items are skipped without touching the file
                // system.
                strSql0.Append("select count(1) from sys_t_image");
                strSql0.AppendFormat(" where flow_id={0} and model_id='I' and image_id='{1}' ", item.flow_id, SqlSafe(item.image_id));
                Log.WriteDebug(typeof(BizAndroidGoods), "上传图片strSql:" + strSql0.ToString());

                if (DbHelperSQL.Exists(strSql0.ToString()))
                {
                    continue;
                }
                #endregion

                #region 插入图片
                string mdCode = string.Empty;



                // %2B is restored to + before decoding. Convert.FromBase64String throws
                // FormatException on text that is still not valid Base64, and this method does not
                // catch it.
                string picaddress = item.picture.Replace("%2B", "+");//对转义字符还原，不然转码会报错

                // Base64图片解码
                imgs = Convert.FromBase64String(picaddress);
                //文件夹存储路径
                string dirName = "Temp//pic//";
                // Files go under AppDomain.CurrentDomain.BaseDirectory, and the folder is created
                // on first use.
                string basePath = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(basePath + dirName))
                {
                    Directory.CreateDirectory(basePath + dirName);
                }
                string path = basePath + dirName + item.pic_name;
                string fullDir = Path.GetFullPath(basePath + dirName);
                // The resolved path must stay inside the picture folder and must not be flagged by
                // Command.BLFile.IsServerScript. Otherwise the whole request fails here: inserts
                // queued for earlier items are discarded, while files already written for them
                // stay on disk.
                if (!Path.GetFullPath(path).StartsWith(fullDir, StringComparison.OrdinalIgnoreCase) || Command.BLFile.IsServerScript(path))
                {
                    res.bResult = false;
                    res.errMsg = "图片名称不合法！";
                    return res;
                }
                // An existing file with the same name is deleted and rewritten, so the latest
                // upload is what stays on disk.
                if (File.Exists(path))
                {
                    FileHandler.FileDel(path);
                }
                // The decoded bytes are copied to the file, and both streams are closed before the
                // MD5 is computed, so the hash covers the complete written file.
                MemoryStream ms = new MemoryStream(imgs);
                FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
                ms.WriteTo(fs);
                ms.Close();
                fs.Close();

                mdCode = FileHandler.GetFileMD5(path);


                //1.插入图片表
                #region 插入图1表
                strSql0 = new StringBuilder();
                strSql0.Append("insert into sys_t_image(");
                strSql0.Append("model_id,image_id,picture,other,flow_id,pic_name,pic_md5,local_change,local_date)");
                strSql0.Append(" values (");
                strSql0.Append("@model_id,@image_id,@picture,@other,@flow_id,@pic_name,@pic_md5,@local_change,@local_date)");
                SqlParameter[] parameters0 = {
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
                // model_id "I" matches the existence check above. picture holds the raw bytes and
                // other holds the server file path.
                parameters0[0].Value = "I";
                parameters0[1].Value = item.image_id;
                parameters0[2].Value = imgs;
                parameters0[3].Value = path;
                parameters0[4].Value = item.flow_id;
                parameters0[5].Value = item.pic_name;
                parameters0[6].Value = mdCode;
                parameters0[7].Value = 0;//新增10.04
                // local_change starts at 0, and local_date is the server's current time as text in
                // yyyy-MM-dd HH:mm:ss form.
                parameters0[8].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");//新增10.04

                list.Add(new CommandInfo(strSql0.ToString(), parameters0));

                Log.WriteDebug(typeof(BizAndroidGoods), "上传图片strSql2:" + strSql0.ToString());
                #endregion
                #endregion

            }
            // An empty list means every image already existed, which is reported as success with
            // its own message rather than as a failure.
            if (list.Count > 0)
            {
                // ExecuteSqlTranByUp's result is converted with UtilityHandler.ToIntEx, and any
                // value above zero counts as success.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(list)) > 0)
                {
                    res.errMsg = "上传成功！";
                    res.bResult = true;
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "上传失败！";
                }
            }
            else
            {
                res.bResult = true;
                res.errMsg = "已存在商品图片！";
            }
            return res;
        }
    }
}
