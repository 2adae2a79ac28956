/*
 * Provides the goods-upload business operations: creating and updating item rows in
 * bi_t_item_info, generating item sub-numbers and barcodes through the get_freeno stored procedure
 * driven by sys_t_system settings, checking whether a barcode already belongs to an item, asking a
 * remote HTTP service for regional goods data, and storing uploaded pictures and files under the
 * application's Temp folder. Each overridden operation first rejects any softid other than -2 and
 * reports its outcome through a Result (bResult, errMsg, and where set sErrCode, oResult or
 * approveErr). Database writes are collected as CommandInfo lists and handed to DbHelperSQL as one
 * batch, with success judged by a positive returned count. NewBiItemInfo must call GetItemNo
 * before building its insert, because the generated internal code becomes the new row's item_no.
 * SqlText escapes values spliced into SQL text, and IsInsideFolder confines upload targets to
 * their folder.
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
using System.Net;
namespace MILELOR.Mobile.BLL.V10SY
{
    /// <summary>
    /// Derives from IGoodsUpload and overrides its operations; it keeps no fields, so every call
    /// works only from its arguments, the database and the file system.
    /// </summary>
    public class BizGoodsUpload : IGoodsUpload
    {
        #region 新增商品档案
        /// <summary>
        /// Validates softid, asks GetItemNo for a fresh internal code and checks it against
        /// existing rows, then queues the bi_t_item_info insert followed by an operator-log insert
        /// and runs both in one DbHelperSQL.ExecuteSqlTran call. When GetItemNo fails, its Result
        /// is returned as is, so the caller sees its errMsg and its approveErr code ("1" for an
        /// internal-code clash, "2" for a sub-number clash). On success approveErr carries the
        /// generated code back instead.
        /// </summary>
        public override Result NewBiItemInfo(bi_t_item_info param)
        {
            Result null2 = new Result();
            List<CommandInfo> sqls = new List<CommandInfo>();
            null2.bResult = false;
            // Fallback message; every path below that returns replaces it with a more specific
            // one.
            null2.errMsg = "新增档案失败";

            // softid is compared with null, so it is nullable here; a missing value and any value
            // other than -2 both end the call before any database access.
            if (param.softid == null || param.softid != -2) {
                null2.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return null2;
            }

            //校验数据一致性
            string un = string.Empty;
            // This assignment replaces the whole Result, so from here on null2 is the object
            // GetItemNo built; un receives the generated internal code even when the checks fail.
            null2 = this.GetItemNo(param.item_subno, param.barcode, param.unit_no, out un);
            if (!null2.bResult)
            {
                return null2;
            }
            // GetItemNo leaves bResult true on success; it is reset so that only a positive
            // transaction count below can mark the insert as successful.
            null2.bResult = false;


            // An empty or null display_flag is stored as "2".
            param.display_flag = string.IsNullOrEmpty(param.display_flag) ? "2" : param.display_flag;
            // The insert itself always binds un (see cmdParms[0]); param.item_no is written back
            // here so the debug lines and the object passed to DbHelperSQL.InsertToDB carry the
            // generated code when the caller sent none.
            param.item_no = string.IsNullOrWhiteSpace(param.item_no) ? un : param.item_no;
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            // The column list and the VALUES list are matched by position and must stay the same
            // length. Several columns are filled with literals rather than parameters: base_price2
            // to base_price5 and vip_price2 and vip_price3 get 0, sn_flag '0', cost_type 'A',
            // create_date and modify_date the server's getdate(), modify_man reuses @create_man,
            // and display_col, preferred, counter_code and data_lock get '0' while item_num1 to
            // item_num3 get 0.
            stringBuilder.Append("INSERT INTO bi_t_item_info(");
            stringBuilder.Append("item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,product_area,price,");
            stringBuilder.Append("base_price,sale_price,display_flag,item_other1,sup_no,have_stock,allow_discount,change_price,item_flag,vip_price,");
            stringBuilder.Append("integral_rate,barcode,base_price2,base_price3,base_price4,base_price5,vip_price2,vip_price3,");
            stringBuilder.Append("valid_day,abc,sn_flag,sale_no,ly_kl,cost_type,create_date,create_man,modify_date,modify_man,item_in_tax,item_out_tax,");
            stringBuilder.Append("fb_quit_branch,display_col,weight,isfreedelivery,preferred,ps_dominate,ps_dominate_qty,counter_code,combine_sta,");
            stringBuilder.Append("data_lock,item_num1,item_num2,item_num3, tip_day1, tip_day2,bottom_sale_price,item_useday,bottom_order_qty,item_rate,item_other2,item_other3");
            stringBuilder.Append(")VALUES(");
            stringBuilder.Append("@item_no,@item_subno,@item_name,@item_subname,@item_clsno,@item_brand,@item_brandname,@unit_no,@item_size,@product_area,@price,");
            stringBuilder.Append("@base_price,@sale_price,@display_flag,@item_other1,@sup_no,@have_stock,@allow_discount,@change_price,@item_flag,@vip_price,");
            stringBuilder.Append("@integral_rate,@barcode,0,0,0,0,0,0,");
            stringBuilder.Append("@valid_day,@abc,'0',@sale_no,@ly_kl,'A',getdate(),@create_man,getdate(),@create_man,@item_in_tax,@item_out_tax,");
            stringBuilder.Append("@fb_quit_branch,'0',@weight,@isfreedelivery,'0',@ps_dominate,@ps_dominate_qty,'0',@combine_sta,");
            stringBuilder.Append("'0',0,0,0,@tip_day1,@tip_day2,@bottom_sale_price,@item_useday,@bottom_order_qty,@item_rate,@item_other2,@item_other3);");
            // Values are assigned below by array index, so the order of this array and the order
            // of the index assignments that follow must be kept in step when a parameter is added
            // or removed.
            SqlParameter[] cmdParms = new SqlParameter[]
            {
                new SqlParameter("@item_no", SqlDbType.VarChar, 13),
                new SqlParameter("@item_subno", SqlDbType.VarChar, 25),
                new SqlParameter("@item_name", SqlDbType.VarChar, 255),
                new SqlParameter("@item_subname", SqlDbType.VarChar, 255),
                new SqlParameter("@item_clsno", SqlDbType.VarChar, 12),
                new SqlParameter("@item_brand", SqlDbType.VarChar, 12),
                new SqlParameter("@item_brandname", SqlDbType.VarChar, 6),
                new SqlParameter("@unit_no", SqlDbType.VarChar, 10),
                new SqlParameter("@item_size", SqlDbType.VarChar, 1024),
                new SqlParameter("@product_area", SqlDbType.VarChar, 255),
                new SqlParameter("@price", SqlDbType.Decimal, 9),
                new SqlParameter("@base_price", SqlDbType.Decimal, 9),
                new SqlParameter("@sale_price", SqlDbType.Decimal, 9),
                new SqlParameter("@display_flag", SqlDbType.VarChar, 1),
                new SqlParameter("@item_other1", SqlDbType.VarChar, 60),
                new SqlParameter("@sup_no", SqlDbType.VarChar, 8),
                new SqlParameter("@have_stock", SqlDbType.VarChar, 1),
                new SqlParameter("@allow_discount", SqlDbType.VarChar, 1),
                new SqlParameter("@change_price", SqlDbType.VarChar, 1),
                new SqlParameter("@item_flag",  SqlDbType.VarChar,1),
                new SqlParameter("@vip_price", SqlDbType.Decimal, 9),
                new SqlParameter("@integral_rate", SqlDbType.Decimal, 9),
                new SqlParameter("@barcode",SqlDbType.VarChar,25),
                new SqlParameter("@valid_day", SqlDbType.Decimal, 9),
                new SqlParameter("@abc", SqlDbType.VarChar, 1),
                new SqlParameter("@sale_no", SqlDbType.VarChar, 1),
                new SqlParameter("@ly_kl", SqlDbType.Decimal, 5),
                new SqlParameter("@create_man", SqlDbType.VarChar, 4),
                new SqlParameter("@modify_man", SqlDbType.VarChar, 4),
                new SqlParameter("@item_in_tax", SqlDbType.Decimal, 9),
                new SqlParameter("@item_out_tax", SqlDbType.Decimal, 9),
                new SqlParameter("@fb_quit_branch", SqlDbType.VarChar, 1),
                new SqlParameter("@integral_type", SqlDbType.VarChar, 1),
                new SqlParameter("@weight", SqlDbType.Decimal, 9),
                new SqlParameter("@isfreedelivery", SqlDbType.VarChar, 1),
                new SqlParameter("@ps_dominate", SqlDbType.VarChar, 1),
                new SqlParameter("@ps_dominate_qty", SqlDbType.Decimal, 14),
                new SqlParameter("@combine_sta", SqlDbType.VarChar, 1),
                new SqlParameter("@data_lock", SqlDbType.VarChar, 4),
                new SqlParameter("@tip_day1", SqlDbType.Decimal, 14),
                new SqlParameter("@tip_day2", SqlDbType.Decimal, 14),
                new SqlParameter("@bottom_sale_price", SqlDbType.Decimal, 14),
                new SqlParameter("@item_useday", SqlDbType.Decimal, 18),
                new SqlParameter("@bottom_order_qty", SqlDbType.Decimal, 14),
                new SqlParameter("@item_rate", SqlDbType.Decimal, 14),
                new SqlParameter("@item_other2", SqlDbType.VarChar, 60),
                new SqlParameter("@item_other3", SqlDbType.VarChar, 60)

            };
            // Index 0 binds the internal code produced by GetItemNo, not the caller's item_no.
            cmdParms[0].Value = un;
            cmdParms[1].Value = param.item_subno;
            cmdParms[2].Value = param.item_name;
            cmdParms[3].Value = param.item_subname;
            cmdParms[4].Value = param.item_clsno;
            cmdParms[5].Value = param.item_brand;
            cmdParms[6].Value = param.item_brandname;
            cmdParms[7].Value = param.unit_no;
            cmdParms[8].Value = param.item_size;
            cmdParms[9].Value = param.product_area;
            cmdParms[10].Value = param.price;
            cmdParms[11].Value = param.base_price;
            cmdParms[12].Value = param.sale_price;
            cmdParms[13].Value = param.display_flag;
            cmdParms[14].Value = param.item_other1;
            cmdParms[15].Value = param.sup_no;
            cmdParms[16].Value = param.have_stock;
            cmdParms[17].Value = param.allow_discount;
            cmdParms[18].Value = param.change_price;
            cmdParms[19].Value = param.item_flag;
            cmdParms[20].Value = param.vip_price;
            cmdParms[21].Value = param.integral_rate;
            cmdParms[22].Value = param.barcode;
            cmdParms[23].Value = param.valid_day;
            cmdParms[24].Value = param.abc;
            cmdParms[25].Value = param.sale_no;
            cmdParms[26].Value = param.ly_kl;
            cmdParms[27].Value = param.create_man;
            cmdParms[28].Value = param.modify_man;
            cmdParms[29].Value = param.item_in_tax;
            cmdParms[30].Value = param.item_out_tax;
            cmdParms[31].Value = param.fb_quit_branch;
            cmdParms[32].Value = param.integral_type;
            cmdParms[33].Value = param.weight;
            cmdParms[34].Value = param.isfreedelivery;
            cmdParms[35].Value = param.ps_dominate;
            cmdParms[36].Value = param.ps_dominate_qty;
            cmdParms[37].Value = param.combine_sta;
            cmdParms[38].Value = param.data_lock;
            cmdParms[39].Value = param.tip_day1;
            cmdParms[40].Value = param.tip_day2;
            cmdParms[41].Value = param.bottom_sale_price;
            cmdParms[42].Value = param.item_useday;
            cmdParms[43].Value = param.bottom_order_qty;
            cmdParms[44].Value = param.item_rate;
            cmdParms[45].Value = param.item_other2;
            cmdParms[46].Value = param.item_other3;
            // The item insert is queued first and the operator-log insert second, so both go to
            // ExecuteSqlTran in that order.
            sqls.Add(new CommandInfo(stringBuilder.ToString(), cmdParms));
            Log.WriteDebug(typeof(BizGoodsUpload), "[bi_t_item_info表]新增 参数：item_no " + param.item_no);

            // The machine name fills computer_name in the log row; a failure of Dns.GetHostName is
            // logged and an empty string is used so the log insert still goes ahead.
            string hostName = string.Empty;
            try
            {
                hostName = Dns.GetHostName();
            }
            catch (System.Exception exception)
            {
                hostName = "";
                Log.WriteLog(typeof(BizGoodsUpload), exception);
            }
            stringBuilder = new System.Text.StringBuilder();
            // module_name is a fixed literal for the goods-archive module, oper_date comes from
            // the server clock, and only the four parameters below vary.
            stringBuilder.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,module_name,[description],memo) ");
            stringBuilder.Append("values(getdate(),@oper_id,@computer_name,'商品档案',@description,@memo) ");
            cmdParms = new SqlParameter[]
				{
					new SqlParameter("@oper_id", SqlDbType.VarChar, 4),
					new SqlParameter("@computer_name", SqlDbType.VarChar, 20),
					new SqlParameter("@description", SqlDbType.Text),
					new SqlParameter("@memo", SqlDbType.VarChar, 60)
				};
            cmdParms[0].Value = param.oper_id;
            cmdParms[1].Value = hostName;
            // The description text is whatever DbHelperSQL.InsertToDB produces from the whole
            // param object and the table name.
            cmdParms[2].Value = DbHelperSQL.InsertToDB(param, "bi_t_item_info");
            // The memo marks this log row as an addition; UpdateBiItemInfo writes no log row at
            // all.
            cmdParms[3].Value = "新增";

            sqls.Add(new CommandInfo(stringBuilder.ToString(), cmdParms));

            Log.WriteDebug(typeof(BizGoodsUpload), "[sys_t_operator_log表]新增 param参数param.item_no： " + param.item_no);


            // ExecuteSqlTran returns a count; any value above zero is treated as success and zero
            // or less as failure.
            int num = DbHelperSQL.ExecuteSqlTran(sqls);
            if (num > 0)
            {
                null2.bResult = true;
                // approveErr is reused to hand the generated internal code to the caller on
                // success.
                null2.approveErr = un;
                null2.errMsg = "新增成功";
            }
            else
            {
                null2.errMsg = "新增失败";
            }
            return null2;
        }
        #endregion

        /// <summary>
        /// 获取商品内码
        /// </summary>
        /// <param name="item_subno"></param>
        /// <param name="barcode"></param>
        /// <param name="unit_no"></param>
        /// <param name="item_no"></param>
        /// <returns></returns>
        public Result GetItemNo(string item_subno, string barcode, string unit_no, out string item_no)
        {
            // Produces a new internal item code and checks it, plus the sub-number, against
            // existing rows. bResult is true only when every check passes; on a clash approveErr
            // is "1" (internal code already used) or "2" (sub-number already used), and item_no
            // still holds the generated code.
            Result null2 = new Result();
            null2.bResult = false;
            item_no = string.Empty;
            // The pr_autoitem procedure yields the next internal code as a single value;
            // ToStringEx turns the scalar into text for the blank test.
            item_no = DbHelperSQL.GetSingle("execute pr_autoitem").ToStringEx();
            if (string.IsNullOrWhiteSpace(item_no))
            {
                // A blank first result gets exactly one more call before the method gives up.
                item_no = DbHelperSQL.GetSingle("execute pr_autoitem").ToStringEx();//执行一次

            }
            // Still blank after two calls: fail with no approveErr set.
            if (string.IsNullOrWhiteSpace(item_no))
            {
                null2.errMsg = "未获取商品内部码";
                return null2;
            }
            //1.商品编码校验
            string sql = string.Format(" item_no='{0}' and unit ='{1}'", SqlText(item_no), SqlText(unit_no));
            // A row in bi_t_item_unit with this code and the requested unit means the code is
            // already taken, reported as approveErr "1".
            if (DbHelperSQL.GetCount("bi_t_item_unit", sql) > 0)
            {
                null2.approveErr = "1";
                return null2;
            }




            sql = string.Format(" item_no='{0}'", SqlText(item_no));
            // The same code already present in bi_t_item_info is also reported as approveErr "1".
            if (DbHelperSQL.GetCount("bi_t_item_info", sql) > 0)
            {
                null2.approveErr = "1";
                return null2;
            }


            //2.商品货号校验
            sql = string.Format(" item_subno='{0}' and Left(item_no,2) <> 'PK'", SqlText(item_subno));
            // Any other item with this sub-number counts as a clash unless its item_no starts with
            // "PK"; such a clash is approveErr "2".
            if (DbHelperSQL.GetCount("bi_t_item_info", sql) > 0)
            {
                null2.approveErr = "2";
                return null2;
            }


            sql = string.Format(" item_subno='{0}' and Left(item_no,2) <> 'PK'", SqlText(item_subno));
            if (DbHelperSQL.GetCount("bi_t_item_info", sql) > 0)
            {
                null2.approveErr = "2";
                return null2;
            }
            // Reached only when no query found a clash.
            null2.bResult = true;
            return null2;
        }

        #region 修改商品档案

        /// <summary>
        /// Validates softid and runs a single parameterised UPDATE on bi_t_item_info; there is no
        /// GetItemNo call and no operator-log row. Success is reported only when ExecuteSqlTran
        /// returns a count above zero.
        /// </summary>
        public override Result UpdateBiItemInfo(bi_t_item_info param)
        {

            Result null2 = new Result();
            List<CommandInfo> sqls = new List<CommandInfo>();
            null2.bResult = false;
            null2.errMsg = "修改档案失败";

            // Same softid rule as the insert: null or anything but -2 is rejected before touching
            // the database.
            if (param.softid == null || param.softid != -2)
            {
                null2.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return null2;
            }
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            // Only the columns listed here change; item_clsno, sup_no, the tax columns and the
            // other fields set by the insert keep their stored values. update_time and modify_date
            // both take the server's getdate().
            stringBuilder.Append("update bi_t_item_info set ");
            stringBuilder.Append("unit_no=@unit_no,");
            stringBuilder.Append("product_area=@product_area,");
            stringBuilder.Append("price=@price,");
            stringBuilder.Append("base_price=@base_price,");
            stringBuilder.Append("sale_price=@sale_price,");
            stringBuilder.Append("display_flag=@display_flag,");
            stringBuilder.Append("have_stock=@have_stock,");
            stringBuilder.Append("allow_discount=@allow_discount,");
            stringBuilder.Append("change_price=@change_price,");
            stringBuilder.Append("integral_rate=@integral_rate,");
            stringBuilder.Append("vip_price=@vip_price,");
            stringBuilder.Append("counter_code=@counter_code,");
            stringBuilder.Append("update_time=getdate(),");
            stringBuilder.Append("valid_day=@valid_day,");
            stringBuilder.Append("sale_no=@sale_no,");
            stringBuilder.Append("ly_kl=@ly_kl,");
            stringBuilder.Append("modify_date=getdate(),");
            stringBuilder.Append("modify_man=@modify_man,");
            stringBuilder.Append("fb_quit_branch=@fb_quit_branch,");
            stringBuilder.Append("integral_type=@integral_type,");
            stringBuilder.Append("weight=@weight, ");
            stringBuilder.Append("item_name=@item_name, ");
            stringBuilder.Append("item_subname=@item_subname ");
            // A row is updated only when item_no, item_subno and barcode all match, so all three
            // must be sent exactly as stored.
            stringBuilder.Append(" where item_no=@item_no  and item_subno=@item_subno   and barcode=@barcode ");
            // Assignments below go by index; index 21 to 23 are the three WHERE keys and must stay
            // last to match them.
            SqlParameter[] cmdParms = new SqlParameter[]
				{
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
					new SqlParameter("@counter_code", SqlDbType.VarChar, 10),
					new SqlParameter("@valid_day", SqlDbType.Decimal, 9),
					new SqlParameter("@sale_no", SqlDbType.VarChar, 1),
					new SqlParameter("@ly_kl", SqlDbType.Decimal, 5),
					new SqlParameter("@modify_man", SqlDbType.VarChar, 4),
					new SqlParameter("@fb_quit_branch", SqlDbType.VarChar, 1),
					new SqlParameter("@integral_type", SqlDbType.VarChar, 1),
					new SqlParameter("@weight", SqlDbType.Decimal, 9),
                    new SqlParameter("@item_name", SqlDbType.VarChar, 150),
                    new SqlParameter("@item_subname", SqlDbType.VarChar, 255),
                    new SqlParameter("@item_no", SqlDbType.VarChar, 13),
					new SqlParameter("@item_subno", SqlDbType.VarChar, 25),
					new SqlParameter("@barcode", SqlDbType.VarChar, 25)
				};

            cmdParms[0].Value = param.unit_no;
            cmdParms[1].Value = param.product_area;
            cmdParms[2].Value = param.price;
            cmdParms[3].Value = param.base_price;
            cmdParms[4].Value = param.sale_price;
            cmdParms[5].Value = param.display_flag;
            cmdParms[6].Value = param.have_stock;
            cmdParms[7].Value = param.allow_discount;
            cmdParms[8].Value = param.change_price;
            cmdParms[9].Value = param.integral_rate;
            cmdParms[10].Value = param.vip_price;
            cmdParms[11].Value = param.counter_code;
            cmdParms[12].Value = param.valid_day;
            cmdParms[13].Value = param.sale_no;
            cmdParms[14].Value = param.ly_kl;
            cmdParms[15].Value = param.modify_man;
            cmdParms[16].Value = param.fb_quit_branch;
            cmdParms[17].Value = param.integral_type;
            cmdParms[18].Value = param.weight;
            cmdParms[19].Value = param.item_name;
            cmdParms[20].Value = param.item_subname;
            cmdParms[21].Value = param.item_no;
            cmdParms[22].Value = param.item_subno;
            cmdParms[23].Value = param.barcode;

            sqls.Add(new CommandInfo(stringBuilder.ToString(), cmdParms));
            Log.WriteDebug(typeof(BizGoodsUpload), "[bi_t_item_info表]修改 参数：item_no " + param.item_no);

            // One command in the batch; the count it returns decides the message below.
            int num = DbHelperSQL.ExecuteSqlTran(sqls);
            if (num > 0)
            {
                null2.bResult = true;
                null2.errMsg = "修改成功";
            }
            else
            {
                null2.errMsg = "修改失败";
            }
            return null2;
        }
        #endregion
        #region 货号接口调整

        /// <summary>
        /// Builds an item sub-number: a prefix (is_first) is derived from the sub-number rule
        /// stored in sys_t_system, get_freeno is called with type 100 and length flow, and the
        /// result is the prefix followed by the number the procedure returns, placed in oResult.
        /// Any softid other than -2 fails; otherwise bResult is true even when no number came back,
        /// in which case oResult is an empty string.
        /// </summary>
        public override Result GetItemSubNo(int softid , string itemClsNo, string supNo, string item_flag)
        {
            Result null2 = new Result();
            null2.bResult = false;
            null2.errMsg = "获取失败";
            string subNoStr = string.Empty;
            //入参检测

            if (softid == -2)
            {
                //自动生成规则
                string is_first = string.Empty;
                // Default length for the generated part, kept when item_flag is "1" or "2".
                int flow = 5;
                // For item_flag "1" and "2" the rule is skipped: no prefix and length 5.
                if (item_flag != "1" && item_flag != "2")
                {
                    // The rule selects which prefix to build, and item_subno_flow replaces the
                    // default length; a rule value other than "1", "2", "4" or "5" falls to
                    // default and leaves the prefix empty.
                    string item_subno_rule = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_subno_rule' ").ToStringEx();
                    flow = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_subno_flow' ").ToIntEx();
                    string sup = string.Empty;
                    string cls = string.Empty;
                    string big_area = string.Empty;
                    switch (item_subno_rule)
                    {
                        case "1"://类别
                            // The class's cls_data is the prefix for rule "1"; a missing class
                            // gives "00".
                            cls = DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlText(itemClsNo))).ToStringEx();
                            if (string.IsNullOrWhiteSpace(cls))
                            {
                                cls = "00";
                            }
                            is_first = cls;
                            break;
                        case "2": //供应商
                            // This returns supNo itself when a supplier row with flag 'S' exists,
                            // so the prefix is the supplier number, or "00" when none matches.
                            sup = DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlText(supNo))).ToStringEx();
                            if (string.IsNullOrWhiteSpace(sup))
                            {
                                sup = "00";
                            }
                            is_first = sup;
                            break;
                        case "4": //类别供应商大区
                            cls = DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlText(itemClsNo))).ToStringEx();
                            if (string.IsNullOrWhiteSpace(cls))
                            {
                                cls = "00";
                            }
                            sup = DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlText(supNo))).ToStringEx();
                            if (string.IsNullOrWhiteSpace(sup))
                            {
                                sup = "00";
                            }
                            // The supplier's region_no is looked up by the same key; a blank
                            // region gives "00".
                            big_area = DbHelperSQL.GetSingle(string.Format("SELECT region_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlText(supNo))).ToStringEx();
                            if (string.IsNullOrWhiteSpace(big_area))
                            {
                                big_area = "00";
                            }
                            // Order is supplier, class, region. Example: supplier "S01", cls_data
                            // "10", blank region gives "S01" + "10" + "00" = "S011000".
                            is_first = sup + cls + big_area;
                            break;
                        case "5": //供应商类别
                            cls = DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlText(itemClsNo))).ToStringEx();
                            if (string.IsNullOrWhiteSpace(cls))
                            {
                                cls = "00";
                            }
                            sup = DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlText(supNo))).ToStringEx();
                            if (string.IsNullOrWhiteSpace(sup))
                            {
                                sup = "00";
                            }
                            // Rule "5" uses supplier then class, e.g. "S01" + "10" = "S0110".
                            is_first = sup + cls;
                            break;
                        default:
                            break;
                    }
                    // Trimming removes surrounding spaces that the looked-up columns may carry
                    // before the prefix is passed on.
                    is_first = is_first.Trim();
                }
                else
                {
                    is_first = "";
                    flow = 5;
                }


                // These four parameters define the get_freeno call; the barcode method uses the
                // same shape with different values.
                SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@ai_type",SqlDbType.Int),
                                                                new SqlParameter("@ai_len",SqlDbType.Int),
                                                                new SqlParameter("@as_in_no",SqlDbType.VarChar,20),
                                                                new SqlParameter("@as_parm",SqlDbType.VarChar,20)};

                // Type 100, the computed length, an empty as_in_no and the prefix in as_parm.
                parameters[0].Value = 100;
                parameters[1].Value = flow;
                parameters[2].Value = "";
                parameters[3].Value = is_first;

                // The first cell of the first table is taken as the generated number.
                DataSet dataSet = DbHelperSQL.RunProcedure("get_freeno", parameters, "table1");
                Log.WriteDebug(typeof(BizGoodsUpload), "get_freeno 100,4 参数 is_first: " + is_first + ",flow: " + flow);
                if (dataSet != null && dataSet.Tables != null && dataSet.Tables.Count > 0)
                {
                    System.Data.DataTable subNoTable = dataSet.Tables[0];
                    // Rows[0] is read without a row count check, so an empty result table raises
                    // an exception, and this method has no catch.
                    subNoStr = subNoTable.Rows[0][0].ToStringEx();
                    if (!string.IsNullOrWhiteSpace(subNoStr))
                    {
                        // The prefix is prepended only to a non-blank number, so a blank result
                        // stays blank rather than becoming a bare prefix.
                        subNoStr = is_first + subNoStr;
                    }
                }
                Log.WriteDebug(typeof(BizGoodsUpload), "5 参数 sub_no " + subNoStr);

                // Success is reported whether or not a number was obtained; callers need to test
                // oResult.
                null2.oResult = subNoStr;
                null2.bResult = true;
                null2.errMsg = "成功！";
                null2.sErrCode = 1000.ToStringEx();
                return null2;
            }
            else
            {
                null2.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return null2;
            }
        }
        #endregion
        #region 条码接口

        /// <summary>
        /// Builds a barcode in one of two ways. For item_flag "1" or "2" it joins a configured
        /// prefix to the sub-number and right-pads with '0' to 13 characters. Otherwise it derives
        /// a seed of length item_ean from sys_t_system settings and the sub-number and lets
        /// get_freeno type 101 produce the code. Any exception is logged and returned as sErrCode
        /// "2002".
        /// </summary>
        public override Result GetItemBarcode(int softid, string itemSubNo, string item_flag)
        {
            Result null2 = new Result() { bResult = false, errMsg = "获取失败" };

            string subNoStr = string.Empty;
            try
            {
                //入参检测

                if (softid != -2)
                {
                    null2.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return null2;
                }

                if (item_flag == "1" || item_flag == "2")
                {
                    // pos_fresh_prefix serves item_flag "1" and pos_num_frefix serves "2"; the key
                    // names are used as stored.
                    string itemFlag1_ID = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='pos_fresh_prefix' ").ToStringEx();
                    string itemFlag2_ID = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='pos_num_frefix' ").ToStringEx();
                    subNoStr = item_flag == "1" ? itemFlag1_ID + itemSubNo : itemFlag2_ID + itemSubNo;

                    // Example: prefix "2" and sub-number "12345" give "212345" padded to
                    // "2123450000000". PadRight never shortens, so a joined string already longer
                    // than 13 characters is kept whole.
                    subNoStr = subNoStr.PadRight(13, '0');
                }
                else
                {
                    //自动生成规则

                    int item_ean = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_ean' ").ToIntEx() - 1;
                    string auto_barcode = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='auto_barcode' ").ToStringEx();
                    string check_barcode = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='check_barcode' ").ToStringEx();
                    string FromSubNo = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='barcode_from_subno' ").ToStringEx();
                    string char1 = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='barcode_fore' ").ToStringEx();

                    if (item_ean != 12 && item_ean != 7)
                    {
                        item_ean = 7;
                    }
                    string is_first = string.Empty;
                    string str_item_nos = string.Empty;
                    // Thirteen zeros appended to every seed guarantee it is longer than item_ean
                    // (at most 12), so the Substring below cannot run past the end.
                    string empty = "0000000000000";

                    bool flag = false;
                    // With barcode_from_subno "1" and an all-digit sub-number, the seed is
                    // barcode_fore + sub-number + zeros, used as is (flag true); more than 6
                    // digits raise the length to 12. A non-numeric sub-number or any other setting
                    // gives barcode_fore + zeros.
                    if (FromSubNo == "1")
                    {
                        str_item_nos = itemSubNo.Trim();
                        if (str_item_nos.IsNumberString())
                        {
                            if (str_item_nos.Length > 6) item_ean = 12;
                            str_item_nos = char1 + str_item_nos + empty;
                            flag = true;
                        }
                        else
                            str_item_nos = char1 + empty;
                    }
                    else
                    {
                        str_item_nos = char1 + empty;
                    }
                    Log.WriteDebug(typeof(BizGoodsUpload), "subNo:" + str_item_nos);
                    // Example: barcode_fore "2", sub-number "123", length 7: "2123" followed by
                    // zeros, cut to "2123000".
                    is_first = str_item_nos.Substring(0, item_ean);
                    Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次:" + is_first);
                    // Seeds not built from the sub-number are advanced by one before get_freeno
                    // sees them.
                    if (!flag)
                    {
                        // The seed always begins with barcode_fore, so this branch is taken
                        // whenever barcode_fore is not empty; an empty barcode_fore makes the
                        // first character "0" and selects the other branch.
                        if (is_first.Substring(0, 1) == char1)
                        {
                            // Example: barcode_fore "2", length 7: "2000000" becomes 2000001, then
                            // "2000001" plus zeros is cut back to seven characters, "2000001".
                            string strNo = (((is_first.ToInt64Ex() + 1).ToStringEx()) + empty).Substring(0, item_ean);

                            is_first = strNo;
                            Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次前缀:" + is_first);
                        }
                        else
                        {
                            // Example with empty barcode_fore and length 7: seed "0000000" becomes
                            // 1, giving "0000000000000" + "1" (14 characters); startl is 14 - 6 =
                            // 8, so the last six characters "000001" are kept and the seed is six
                            // characters long.
                            string item_no_in = empty + ((is_first.ToIntEx() + 1).ToStringEx());
                            int startl = item_no_in.Length - (item_ean - 1);
                            is_first = char1 + item_no_in.Substring(startl, item_ean - 1);
                            Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次非前缀:" + is_first);
                        }
                    }

                    SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@ai_type",SqlDbType.Int),
                                new SqlParameter("@ai_len",SqlDbType.Int),
                                new SqlParameter("@as_in_no",SqlDbType.VarChar,20),
                                new SqlParameter("@as_parm",SqlDbType.VarChar,20)};

                    // Type 101, the barcode length, the seed in as_in_no and an empty as_parm.
                    parameters[0].Value = 101;
                    parameters[1].Value = item_ean;
                    parameters[2].Value = is_first;
                    parameters[3].Value = "";

                    DataSet dataSet = DbHelperSQL.RunProcedure("get_freeno", parameters, "table1");
                    Log.WriteDebug(typeof(BizGoodsUpload), "4 参数 is_first: " + is_first + ",item_ean: " + item_ean);
                    if (dataSet != null && dataSet.Tables != null && dataSet.Tables.Count > 0)
                    {
                        System.Data.DataTable no_dt = dataSet.Tables[0];
                        // Reading Rows[0] on an empty table throws here, and the catch below turns
                        // that into sErrCode "2002".
                        Log.WriteDebug(typeof(BizGoodsUpload), "4.5 参数 dt.Rows[0]: " + JsonHelp.ToString(no_dt.Rows[0][0]));
                        subNoStr = no_dt.Rows[0][0].ToStringEx();
                    }

                    Log.WriteDebug(typeof(BizGoodsUpload), "5 参数 item_no " + subNoStr);
                }
                // Success is reported even when get_freeno returned no table, in which case
                // oResult is an empty string.
                null2.oResult = subNoStr;
                null2.bResult = true;
                null2.errMsg = "成功！";
                null2.sErrCode = 1000.ToStringEx();
                return null2;
            }
            catch (System.Exception ex)
            {
                // Any failure in settings lookup, seed building or the procedure call ends here
                // with a generic data-access message.
                Log.WriteLog(typeof(BizGoodsUpload), ex);
                null2.errMsg = "数据访问层未知异常错误";
                null2.sErrCode = 2002.ToStringEx();
                return null2;
            }
        }
        #endregion
        #region 查询商品地区价格信息

        /// <summary>
        /// After the softid check, sends the barcode, an encrypted security value and the city
        /// number to a remote goods service through Post.UpDataGoods, and returns the JSON reply
        /// deserialised into a Result, so bResult, errMsg and the other fields are whatever the
        /// service sent.
        /// </summary>
        public override Result SelectGoodInfo(int softid, string itemBarcode, string cityNo)
        {
            Result null2 = new Result();
            if (softid != -2)
            {
                null2.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return null2;
            }
            string str = "http://goods.example/netgoods/GoodsCitySrv.ashx";
            // The security value is encrypted with DEncrypt before it is sent.
            string text3 = MILELOR.Utility.DEncrypt.Encrypt("SECURITY_CODE_PLACEHOLDER");
            // This JSON text is built only for the debug log, with the security code masked; the
            // request itself is made from the separate arguments passed to UpDataGoods.
            string str2 = "{\"securityCode\":\"***\",\"barcode\":\"" + itemBarcode + "\"}";
            Log.WriteDebug(typeof(BizGoodsUpload), "获取云端字典库信息" + "GoodsCitySrv:" + str2);
            string responseText = MILELOR.Utility.Post.UpDataGoods(str, itemBarcode, text3, cityNo);
            Log.WriteDebug(typeof(BizGoodsUpload), "获取云端字典库信息:" + responseText);
            // The deserialised reply replaces the local Result entirely, including on failure
            // replies.
            null2 = MILELOR.Utility.JsonHelp.ToObject<MILELOR.Mobile.Model.Result>(responseText);
            return null2;
        }
        #endregion
        #region 上传商品图片
        /// <summary>
        /// For each picture in itemList, a sys_t_image row with the same flow_id, model_id (blank
        /// meaning 'I') and image_id means the item is skipped. For the rest, the base64 data is
        /// decoded, written to a folder chosen by model_id, and an insert holding the bytes and the
        /// file path is queued; all inserts run as one batch after the loop. When nothing was
        /// queued, including an empty list, the call reports success with a message saying the
        /// picture already exists.
        /// </summary>
        public override Result UploadPic(upImageParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            List<CommandInfo> sqls = new List<CommandInfo>();
            // Reassigned for every new picture; the value passed to each insert is the array
            // decoded for that item.
            byte[] objbyte = new byte[] { };
            // itemList is iterated without a null check and the method has no catch, so a null
            // list or bad item data raises an exception to the caller.
            foreach (sys_t_imageResult param2 in param.itemList)
            {
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                stringBuilder.Append("select count(1) from sys_t_image");
                // A blank model_id is looked up as 'I', the same default the insert uses, so
                // repeated uploads of such an item are found again. flow_id is formatted unquoted,
                // as a number.
                if (string.IsNullOrWhiteSpace(param2.model_id))
                    stringBuilder.AppendFormat(" where flow_id={0} and model_id='I' and image_id='{1}' ", param2.flow_id, SqlText(param2.image_id));
                else
                    stringBuilder.AppendFormat(" where flow_id={0} and model_id='{1}' and image_id='{2}' ", param2.flow_id, SqlText(param2.model_id), SqlText(param2.image_id));
                Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql:" + stringBuilder.ToString());
                Log.WriteDebug(typeof(BizGoodsUpload), "上传图片信息:" + param2.pic_name);
                // An existing row adds nothing to the batch and writes no file for this item.
                if (DbHelperSQL.Exists(stringBuilder.ToString())) { }
                else
                {
                    string md5 = string.Empty;
                    // Encoded "%2B" sequences are turned back into '+' before decoding, since '+'
                    // belongs to the base64 alphabet; text that is still not valid base64 makes
                    // FromBase64String throw.
                    string base64String = param2.picture.Replace("%2B", "+");
                    objbyte = Convert.FromBase64String(base64String);
                    string dir = string.Empty;
                    // 'A' and 'S' get their own folders; 'I', blank, null and any other value all
                    // share the pic folder.
                    switch (param2.model_id)
                    {
                        case "I": dir = @"Temp//pic//"; break;
                        case "A": dir = @"Temp//vip//"; break;
                        case "S": dir = @"Temp//orderPic//"; break;
                        default: dir = @"Temp//pic//"; break;
                    }
                    // Folders are created lazily under the application's base directory on first
                    // use.
                    string serPath = System.AppDomain.CurrentDomain.BaseDirectory;
                    if (!Directory.Exists(serPath + dir))//若文件夹不存在则新建文件夹  
                    {
                        Directory.CreateDirectory(serPath + dir); //新建文件夹
                    }
                    string pic_path = serPath + dir + param2.pic_name;
                    // pic_name may carry path segments, so the full path must resolve inside the
                    // target folder and BLFile.IsServerScript must not flag it. A rejected name
                    // returns at once: files already written for earlier items stay on disk and
                    // their queued inserts are never run.
                    if (!IsInsideFolder(serPath + dir, pic_path) || Command.BLFile.IsServerScript(pic_path))
                    {
                        result.bResult = false;
                        result.errMsg = "上传失败！";
                        return result;
                    }
                    // An existing file of the same name is deleted and then recreated from the
                    // decoded bytes.
                    if (File.Exists(pic_path))
                    {
                        FileHandler.FileDel(pic_path);
                    }
                    // The whole decoded buffer is copied into the new file before either stream is
                    // closed.
                    MemoryStream stream = new MemoryStream(objbyte);
                    FileStream outfile = new FileStream(pic_path, FileMode.Create, FileAccess.ReadWrite);
                    stream.WriteTo(outfile); stream.Close();
                    outfile.Close();
                    md5 = FileHandler.GetFileMD5(pic_path);

                    stringBuilder = new System.Text.StringBuilder();
                    stringBuilder.Append("insert into sys_t_image(");
                    stringBuilder.Append("model_id,image_id,picture,other,flow_id,remote_flag,cm_branch,local_change,local_date)");
                    stringBuilder.Append(" values (");
                    stringBuilder.Append("@model_id,@image_id,@picture,@other,@flow_id,@remote_flag,@cm_branch,@local_change,@local_date)");
                    SqlParameter[] cmdParms = new SqlParameter[]
                         {
					        new SqlParameter("@model_id", SqlDbType.VarChar,2),
					        new SqlParameter("@image_id", SqlDbType.VarChar,50),
					        new SqlParameter("@picture", SqlDbType.Image),
					        new SqlParameter("@other", SqlDbType.VarChar,255),
					        new SqlParameter("@flow_id", SqlDbType.Decimal,9),
                            new SqlParameter("@remote_flag",SqlDbType.VarChar,1),
					        new SqlParameter("@cm_branch", SqlDbType.VarChar,15),
					        new SqlParameter("@local_change",  SqlDbType.Decimal,13),
					        new SqlParameter("@local_date", SqlDbType.DateTime)
                         };
                    // Mirrors the lookup above: a blank model_id is stored as 'I'.
                    if (string.IsNullOrWhiteSpace(param2.model_id))
                        cmdParms[0].Value = "I";
                    else
                        cmdParms[0].Value = param2.model_id;
                    cmdParms[1].Value = param2.image_id;
                    cmdParms[2].Value = objbyte;
                    // The other column keeps the full server path of the written file next to the
                    // bytes in picture.
                    cmdParms[3].Value = pic_path;
                    cmdParms[4].Value = param2.flow_id;
                    cmdParms[5].Value = "0";
                    // A null branchNo is stored as "00".
                    cmdParms[6].Value = param.branchNo == null ? "00" : param.branchNo;
                    cmdParms[7].Value = 0;
                    // The timestamp is supplied as text in year-month-day hour:minute:second form
                    // for the DateTime parameter.
                    cmdParms[8].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    sqls.Add(new CommandInfo(stringBuilder.ToString(), cmdParms));
                    Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql2:" + stringBuilder.ToString());
                }
            }
            if (sqls.Count > 0)
            {
                // The batch result is converted with ToIntEx and any value above zero counts as
                // success.
                if (DbHelperSQL.ExecuteSqlTranByUp(sqls).ToIntEx() > 0)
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
                // Reached only when every item already had a row or the list was empty.
                result.bResult = true;
                result.errMsg = "已存在商品图片！";
                return result;
            }

        }
        #endregion
        #region 上传客户单据或者交易单图片
        /// <summary>
        /// Handles customer document and transaction pictures, always with model_id 'S' and always
        /// in the orderPic folder. Unlike UploadPic, every item's file is written first; then an
        /// existing row for the same flow_id and image_id gets its other column updated to the new
        /// path, and a new one gets a full insert. All commands run as one batch at the end.
        /// </summary>
        public override Result UploadOrderPic(upImageParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            List<CommandInfo> sqls = new List<CommandInfo>();
            byte[] objbyte = new byte[] { };
            foreach (sys_t_imageResult param2 in param.itemList)
            {
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                stringBuilder.Append("select count(1) from sys_t_image");
                // The existence query is only built here; it runs after the file has been written.
                stringBuilder.AppendFormat(" where flow_id={0} and model_id='S' and image_id='{1}' ", param2.flow_id, SqlText(param2.image_id));
                Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传strSql:" + stringBuilder.ToString());
                Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传:" + param2.pic_name);
                string md5 = string.Empty;
                string base64String = param2.picture.Replace("%2B", "+");
                // Same "%2B" handling as UploadPic; invalid base64 throws and the method has no
                // catch.
                objbyte = Convert.FromBase64String(base64String);
                string dir = @"Temp//orderPic//";
                string serPath = System.AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(serPath + dir))//若文件夹不存在则新建文件夹  
                {
                    Directory.CreateDirectory(serPath + dir); //新建文件夹
                }
                string pic_path = serPath + dir + param2.pic_name;
                // Same containment and script checks as UploadPic; a rejected name returns
                // immediately, leaving files from earlier items on disk without their database
                // commands being run.
                if (!IsInsideFolder(serPath + dir, pic_path) || Command.BLFile.IsServerScript(pic_path))
                {
                    result.bResult = false;
                    result.errMsg = "上传失败！";
                    return result;
                }
                if (File.Exists(pic_path))
                {
                    FileHandler.FileDel(pic_path);
                }
                MemoryStream stream = new MemoryStream(objbyte);
                FileStream outfile = new FileStream(pic_path, FileMode.Create, FileAccess.ReadWrite);
                stream.WriteTo(outfile); stream.Close();
                outfile.Close();

                // Decides between updating the existing row and inserting a new one for this item.
                if (DbHelperSQL.Exists(stringBuilder.ToString()))
                {
                    stringBuilder = new System.Text.StringBuilder();
                    // Only the stored path changes; the picture bytes already in the row stay as
                    // they were. The SQL is formatted with escaped values and carries no
                    // parameters.
                    stringBuilder.AppendFormat("update sys_t_image set other='{0}'  ", SqlText(pic_path));
                    stringBuilder.AppendFormat(" where flow_id={0}  and model_id='S' and image_id='{1}' ", param2.flow_id, SqlText(param2.image_id));
                    sqls.Add(new CommandInfo(stringBuilder.ToString(), new SqlParameter[] { }));
                    Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传strSql2:" + stringBuilder.ToString());
                }
                else
                {
                    md5 = FileHandler.GetFileMD5(pic_path);
                    stringBuilder = new System.Text.StringBuilder();
                    stringBuilder.Append("insert into sys_t_image(");
                    stringBuilder.Append("model_id,image_id,picture,other,flow_id,remote_flag,cm_branch,local_change,local_date)");
                    stringBuilder.Append(" values (");
                    stringBuilder.Append("@model_id,@image_id,@picture,@other,@flow_id,@remote_flag,@cm_branch,@local_change,@local_date)");
                    SqlParameter[] cmdParms = new SqlParameter[]
                         {
					        new SqlParameter("@model_id", SqlDbType.VarChar,2),
					        new SqlParameter("@image_id", SqlDbType.VarChar,50),
					        new SqlParameter("@picture", SqlDbType.Image),
					        new SqlParameter("@other", SqlDbType.VarChar,255),
					        new SqlParameter("@flow_id", SqlDbType.Decimal,9),
                            new SqlParameter("@remote_flag",SqlDbType.VarChar,1),
					        new SqlParameter("@cm_branch", SqlDbType.VarChar,15),
					        new SqlParameter("@local_change",  SqlDbType.Decimal,13),
					        new SqlParameter("@local_date", SqlDbType.DateTime)
                         };

                    // model_id is fixed to 'S' for this method regardless of what the item
                    // carries.
                    cmdParms[0].Value = "S";
                    cmdParms[1].Value = param2.image_id;
                    cmdParms[2].Value = objbyte;
                    cmdParms[3].Value = pic_path;
                    cmdParms[4].Value = param2.flow_id;
                    cmdParms[5].Value = "0";
                    // A null branchNo is stored as "00", as in UploadPic.
                    cmdParms[6].Value = param.branchNo == null ? "00" : param.branchNo;
                    cmdParms[7].Value = 0;
                    cmdParms[8].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    sqls.Add(new CommandInfo(stringBuilder.ToString(), cmdParms));
                    Log.WriteDebug(typeof(BizGoodsUpload), "客户单据交易单图片上传strSql2:" + stringBuilder.ToString());
                }
            }
            if (sqls.Count > 0)
            {
                // Any count above zero from ExecuteSqlTranByUp is reported as success.
                if (DbHelperSQL.ExecuteSqlTranByUp(sqls).ToIntEx() > 0)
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
                // Every item queues either an update or an insert, so this branch is reached only
                // with an empty itemList.
                result.bResult = true;
                result.errMsg = "已存在单据图片！";
                result.bResult = true;
                return result;
            }

        }
        #endregion

        #region 文件上传
        /// <summary>
        /// Decodes one base64 file and writes it to the Temp file folder through
        /// BLFile.InWriteFile, reporting that call's result; nothing is written to the database. A
        /// null or invalid file_base64 raises an exception, since there is no catch.
        /// </summary>
        public override Result UploadFile(UploadParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            byte[] objbyte = new byte[] { };
            // Same "%2B" to '+' restoration as the picture uploads.
            string base64String = param.file_base64.Replace("%2B", "+");
            objbyte = Convert.FromBase64String(base64String);

            string dir = @"Temp//file//";
            string serPath = System.AppDomain.CurrentDomain.BaseDirectory;
            if (!Directory.Exists(serPath + dir))//若文件夹不存在则新建文件夹  
            {
                Directory.CreateDirectory(serPath + dir); //新建文件夹
            }
            string file_path = serPath + dir + param.file_name;
            // file_name must resolve inside the file folder and must not be flagged by
            // BLFile.IsServerScript, or nothing is written.
            if (!IsInsideFolder(serPath + dir, file_path) || Command.BLFile.IsServerScript(file_path))
            {
                result.bResult = false;
                result.errMsg = "上传失败！";
                return result;
            }
            // A file of the same name is removed before the new bytes are written.
            if (File.Exists(file_path))
            {
                FileHandler.FileDel(file_path);
            }

            // The outcome depends only on the boolean returned by InWriteFile.
            bool isSuccess = BLFile.InWriteFile(objbyte, file_path);

            if (isSuccess)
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

        #region 新增商品开发，判断商品是否存在
        /// <summary>
        /// Looks up whether a barcode belongs to any item: bi_t_item_info rows are counted whose
        /// item_no appears in view_item_subno with the value as item_barcode or barcode. A match
        /// sets bResult true, oResult to one item_no and sErrCode "7003"; no match leaves bResult
        /// false with "7002"; any exception gives "2002".
        /// </summary>
        public override Result ExistItemInfo(string barcode, int softid)
        {
            Result result = new Result { bResult = false };
            try
            {
                if (softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // The same escaped barcode fills both placeholders, so either view column may
                // match.
                string str_where = string.Format(" item_no in(select item_no from view_item_subno WHERE  item_barcode ='{0}'  or barcode = '{0}' ) ", SqlText(barcode));
                Log.WriteDebug(typeof(BizGoods), "查询商品是否存在：" + str_where);
                // bResult is set directly from the count test, so it is already true or false
                // before the error codes are chosen.
                result.bResult = DbHelperSQL.GetCount("bi_t_item_info", str_where) > 0;
                if (result.bResult)
                {
                    // The query has no ORDER BY, so when several items match, which item_no is
                    // returned is left to the server.
                    string sql = "select top 1 item_no from bi_t_item_info where  " + str_where;
                    Log.WriteDebug(typeof(BizGoods), "查询商品是否存在：" + sql);
                    result.oResult = DbHelperSQL.GetSingle(sql);
                    result.sErrCode = 7003.ToStringEx();

                }
                else
                {
                    result.sErrCode = 7002.ToStringEx();
                }
            }
            catch (System.Exception e)
            {
                Log.WriteLog(typeof(BizGoods), e);
                result.bResult = false;
                result.sErrCode = 2002.ToStringEx();
                result.errMsg = @"数据库操作错误";
            }
            return result;
        }

        #endregion

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value stays inside a quoted SQL literal, e.g. a'b
            // becomes a''b. Null passes through, and string.Format renders it as an empty string
            // inside the quotes.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 判断路径是否位于指定文件夹之内
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            // Both sides go through Path.GetFullPath, so ".." segments are resolved before
            // comparing; e.g. a name of "..\x.jpg" under the pic folder resolves to the Temp
            // folder and fails the test.
            string root = Path.GetFullPath(folder);
            // The trailing separator keeps a sibling such as "pic2" from passing as inside "pic".
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            // The prefix comparison ignores case.
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
