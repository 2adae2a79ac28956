/*
 * Business-layer upload operations for the goods archive, run against SQL Server through
 * DbHelperSQL. The create and update methods check their input first, then queue a list of
 * CommandInfo statements (item row, colours, pr_item_smbarcode, custom data, auxiliary barcodes
 * and, for creation, an operator log row) and run them in one ExecuteSqlTran call. When that
 * succeeds they call pr_version_update_commit, but only if that procedure exists. NewBiItemInfo
 * must call GetItemNo before building anything, because the number GetItemNo reserves through
 * pr_auto_itemno becomes the key of every queued row. Other members generate sub-numbers and
 * barcodes from sys_t_system settings and stored procedures, delete colours or switch size groups
 * only when no table still uses them, and save base64 uploads under the application's Temp
 * folders. Every public entry point returns early unless softid is -5, and the two private helpers
 * quote SQL literals and keep file paths inside their target folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data;
using System.IO;



namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// 商品--上传
    /// </summary>
    public class BizGoodsUpload : IGoodsUpload
    {

        /// <summary>
        /// 新增商品档案
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result NewBiItemInfo(bi_t_item_info param)
        {

            // Checks the upload first: softid, sub-number clash, a reserved item number from
            // GetItemNo and auxiliary barcode clashes. It then queues every insert into sqllist
            // and commits them in one transaction, so nothing is written unless all checks pass.
            // On success approveErr carries the new item number back to the caller.
            Result result = new Result();
            List<CommandInfo> sqllist = new List<CommandInfo>(); 
            // The result starts as a failure with a generic message, so every early return below
            // reports failure unless it sets something more specific.
            result.bResult = false;
            result.errMsg = "新增档案失败";
            // Only a softid of exactly -5 gets past this point. Any other value returns at once
            // with the enterprise-ID message and nothing is queried or written.
            if (param.softid == null || param.softid != -5) 
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            // Counts items that already use this item_subno under a different item_no. Rows whose
            // item_no begins with "PK" are ignored. For example, if sub-number A100 belongs to
            // item 0001 and the upload carries item_no 0002 (or a blank one), the count is 1 and
            // the upload is rejected as a duplicate sub-number.
            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format("  item_subno = '{0}'  And item_no <> '{1}' And Left (item_no,2) <> 'PK'", SqlValue(param.item_subno), SqlValue(param.item_no))) >= 1)
            {
                result.errMsg = "商品货号重复!";
                return result;
            }
            MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "1");
            string is_first;//接收第一次返回值是否有中间参数传入判定，没有则再重新取值一次。
            // GetItemNo asks pr_auto_itemno for a fresh internal number and runs its own duplicate
            // checks. The number comes back in is_first. If GetItemNo fails, its Result (with
            // approveErr "1", "2" or the missing-number message) is returned unchanged.
            result = this.GetItemNo(param.item_subno, param.barcode, out is_first);
            if (!result.bResult)
            {
                return result;
            }
            // GetItemNo sets bResult to true on success. It is reset here so that the barcode
            // checks below still report failure if they return early.
            result.bResult = false;
            // param.item_no is filled from is_first only when the caller left it blank. The SQL
            // below binds is_first directly, so param.item_no matters only for the debug log and
            // for the data serialized into the operator log.
            param.item_no = string.IsNullOrWhiteSpace(param.item_no) ? is_first : param.item_no;
            // Every auxiliary barcode is checked before any statement is queued. A clash therefore
            // stops the whole upload before anything reaches the database. Blank barcodes skip the
            // checks.
            if (param.item_barcode_list != null && param.item_barcode_list.Count > 0)
            {
                foreach (bi_t_item_smbarcode o in param.item_barcode_list)
                {
                    bi_t_item_smbarcode barcodeinfo = o;
                    if (!string.IsNullOrWhiteSpace(barcodeinfo.barcode))
                    {
                        // First looks for the barcode in the main barcode column of
                        // bi_t_item_info, among rows with a non-empty item_no.
                        if (DbHelperSQL.GetCount("bi_t_item_info", " barcode ='" + SqlValue(barcodeinfo.barcode) + "' AND item_no <> ''") > 0)
                        {
                            result.errMsg = "辅助条码[" + barcodeinfo.barcode + "]重复，请重新填写";
                            // approveErr "3" marks a barcode clash, which lets callers tell it
                            // apart from the "1" and "2" codes that GetItemNo sets.
                            result.approveErr = "3";
                            return result;
                        }
                        // Then looks for the same barcode among the auxiliary barcodes stored in
                        // bi_t_item_barcode.
                        if (DbHelperSQL.GetCount("bi_t_item_barcode", " barcode ='" + SqlValue(barcodeinfo.barcode) + "' AND item_no <> ''") > 0)
                        {
                            result.errMsg = "辅助条码[" + barcodeinfo.barcode + "]与主条码重复，请重新填写";
                            result.approveErr = "3";
                            return result;
                        }
                    }
                }
            }
            MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "2");
            // The column list and the VALUES list are positional and must stay the same length and
            // order. Several columns take literals instead of parameters: counter_code '0',
            // item_num1 to item_num3 and the extra price columns 0, sn_flag '0', cost_type 'A',
            // display_col and preferred '0'. Both create_date and modify_date use getdate(), and
            // @create_man fills both create_man and modify_man.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO bi_t_item_info(");
            strSql.Append("item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,product_area,price,base_price,");
            strSql.Append("sale_price,display_flag,item_other1,sup_no,have_stock,allow_discount,change_price,item_flag,vip_price,counter_code,item_num1,");
            strSql.Append("item_num2,item_num3,integral_rate,barcode,base_price2,base_price3,base_price4,base_price5,vip_price2,vip_price3,valid_day,");
            strSql.Append("abc,sn_flag,sale_no,ly_kl,cost_type,create_date,create_man,modify_date,modify_man,item_in_tax,item_out_tax,fb_quit_branch,");
            strSql.Append("display_col,weight,preferred,cmgrp_no,colorcm_bar,colorcm_type,item_season,isfreedelivery,ps_dominate,ps_dominate_qty,combine_sta,");
            strSql.Append("data_lock,tip_day1,tip_day2,bottom_sale_price,item_useday,bottom_order_qty,item_rate,item_stuff,item_mianliao,item_deliao,item_other2,item_other3,item_year");
            strSql.Append(")VALUES(");
            strSql.Append("@item_no,@item_subno,@item_name,@item_subname,@item_clsno,@item_brand,@item_brandname,@unit_no,@item_size,@product_area,@price,@base_price,");
            strSql.Append("@sale_price,@display_flag,@item_other1,@sup_no,@have_stock,@allow_discount,@change_price,@item_flag,@vip_price,'0',0,");
            strSql.Append("0,0,@integral_rate,@barcode,0,0,0,0,0,0,@valid_day,");
            strSql.Append("@abc,'0',@sale_no,@ly_kl,'A',getdate(),@create_man,getdate(),@create_man,@item_in_tax,@item_out_tax,@fb_quit_branch,");
            strSql.Append("'0',@weight,'0',@cmgrp_no,@colorcm_bar,@colorcm_type,@item_season,@isfreedelivery,@ps_dominate,@ps_dominate_qty,@combine_sta,");
            strSql.Append("@data_lock,@tip_day1,@tip_day2,@bottom_sale_price,@item_useday,@bottom_order_qty,@item_rate,@item_stuff,@item_mianliao,@item_deliao,@item_other2,@item_other3,@item_year);");
            // SqlClient binds these parameters by name. The index-based assignments below,
            // however, depend on this declaration order, so a parameter added or removed here must
            // be matched there.
            SqlParameter[] parameters = {
					new SqlParameter("@item_no",SqlDbType.VarChar,13),
					new SqlParameter("@item_subno",SqlDbType.VarChar,25),
					new SqlParameter("@item_name",SqlDbType.VarChar,150),
					new SqlParameter("@item_subname",SqlDbType.VarChar,150),
					new SqlParameter("@item_clsno",SqlDbType.VarChar,12),
					new SqlParameter("@item_brand",SqlDbType.VarChar,12),
					new SqlParameter("@item_brandname",SqlDbType.VarChar,6),
					new SqlParameter("@unit_no",SqlDbType.VarChar,10),
					new SqlParameter("@item_size",SqlDbType.VarChar,60),
					new SqlParameter("@product_area",SqlDbType.VarChar,30),
					new SqlParameter("@price",SqlDbType.Decimal,9),
					new SqlParameter("@base_price",SqlDbType.Decimal,9),
					new SqlParameter("@sale_price",SqlDbType.Decimal,9),
					new SqlParameter("@display_flag",SqlDbType.VarChar,1),
					new SqlParameter("@item_other1",SqlDbType.VarChar,60),
					new SqlParameter("@sup_no",SqlDbType.VarChar,8),
					new SqlParameter("@have_stock",SqlDbType.VarChar,1),
					new SqlParameter("@allow_discount",SqlDbType.VarChar,1),
					new SqlParameter("@change_price",SqlDbType.VarChar,1),
					new SqlParameter("@item_flag",SqlDbType.VarChar,1),
					new SqlParameter("@vip_price",SqlDbType.Decimal,9),
					new SqlParameter("@integral_rate",SqlDbType.Decimal,9),
					new SqlParameter("@barcode",SqlDbType.VarChar,25),
					new SqlParameter("@valid_day",SqlDbType.Decimal,9),
					new SqlParameter("@abc",SqlDbType.VarChar,1),
					new SqlParameter("@sale_no",SqlDbType.VarChar,1),
					new SqlParameter("@ly_kl",SqlDbType.Decimal,5),
					new SqlParameter("@create_man",SqlDbType.VarChar,4),
					new SqlParameter("@modify_man",SqlDbType.VarChar,4),
					new SqlParameter("@item_in_tax",SqlDbType.Decimal,9),
					new SqlParameter("@item_out_tax",SqlDbType.Decimal,9),
					new SqlParameter("@fb_quit_branch",SqlDbType.VarChar,1),
					new SqlParameter("@integral_type",SqlDbType.VarChar,1),
					new SqlParameter("@weight",SqlDbType.Decimal,9),
					new SqlParameter("@cmgrp_no",SqlDbType.VarChar,3),
					new SqlParameter("@colorcm_bar",SqlDbType.VarChar,3),
					new SqlParameter("@colorcm_type",SqlDbType.VarChar,1),
					new SqlParameter("@item_season",SqlDbType.VarChar,20),
					new SqlParameter("@isfreedelivery",SqlDbType.VarChar,1),
					new SqlParameter("@ps_dominate",SqlDbType.VarChar,1),
					new SqlParameter("@ps_dominate_qty",SqlDbType.Decimal,14),
					new SqlParameter("@combine_sta",SqlDbType.VarChar,1),
					new SqlParameter("@data_lock",SqlDbType.VarChar,4),
					new SqlParameter("@tip_day1",SqlDbType.Decimal,14),
					new SqlParameter("@tip_day2",SqlDbType.Decimal,14),
					new SqlParameter("@bottom_sale_price",SqlDbType.Decimal,14),
					new SqlParameter("@item_useday",SqlDbType.Decimal,18),
					new SqlParameter("@bottom_order_qty",SqlDbType.Decimal,14),
					new SqlParameter("@item_rate",SqlDbType.Decimal,14),
					new SqlParameter("@item_stuff",SqlDbType.VarChar,20),
					new SqlParameter("@item_mianliao",SqlDbType.VarChar,100),
					new SqlParameter("@item_deliao",SqlDbType.VarChar,100),
					new SqlParameter("@item_other2",SqlDbType.VarChar,60),
					new SqlParameter("@item_other3",SqlDbType.VarChar,60),
					new SqlParameter("@item_year",SqlDbType.VarChar,20)};
            // The key is the number reserved by GetItemNo, not the caller's item_no, so the item
            // row and the child rows queued below share one key.
            parameters[0].Value = is_first;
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

            parameters[34].Value = param.cmgrp_no;
            parameters[35].Value = param.colorcm_bar;
            parameters[36].Value = param.colorcm_type;
            parameters[37].Value = param.item_season;
            parameters[38].Value = param.isfreedelivery;

            parameters[39].Value = param.ps_dominate;
            parameters[40].Value = param.ps_dominate_qty;
            parameters[41].Value = param.combine_sta;
            parameters[42].Value = param.data_lock;
            parameters[43].Value = param.tip_day1;
            parameters[44].Value = param.tip_day2;
            parameters[45].Value = param.bottom_sale_price;
            parameters[46].Value = param.item_useday;
            parameters[47].Value = param.bottom_order_qty;
            parameters[48].Value = param.item_rate;
            parameters[49].Value = param.item_stuff;
            parameters[50].Value = param.item_mianliao;
            parameters[51].Value = param.item_deliao;
            parameters[52].Value = param.item_other2;
            parameters[53].Value = param.item_other3;
            parameters[54].Value = param.item_year;
            // The item row is queued first so that, inside the transaction, it exists before the
            // colour, barcode and custom rows that refer to its number.
            sqllist.Add(new CommandInfo(strSql.ToString(), parameters));


            // Each colour becomes one bi_t_item_color row. Only color_no and sort_id come from the
            // caller. display_flag is always "1", remote_flag "0", and local_change and old_change
            // are 0.
            if (param.bi_item_colorList != null && param.bi_item_colorList.Count > 0)
            {
                foreach (bi_t_item_color itemInfo in param.bi_item_colorList)
                {
                    // Each queued statement gets its own StringBuilder and SqlParameter array,
                    // because every CommandInfo keeps references to the objects it was given.
                    strSql = new StringBuilder();
                    strSql.Append("insert into bi_t_item_color(");
                    strSql.Append("item_no,color_no,sort_id,display_flag,local_change,remote_flag,old_change)");
                    strSql.Append(" values (");
                    strSql.Append("@item_no,@color_no,@sort_id,@display_flag,@local_change,@remote_flag,@old_change)");
                    parameters = new SqlParameter[]{
					new SqlParameter("@item_no",SqlDbType.VarChar,13),
					new SqlParameter("@color_no",SqlDbType.VarChar,6),
					new SqlParameter("@sort_id",SqlDbType.Int,4),
					new SqlParameter("@display_flag",SqlDbType.VarChar,1),
					new SqlParameter("@local_change",SqlDbType.Decimal,13),
					new SqlParameter("@remote_flag",SqlDbType.VarChar,1),
					new SqlParameter("@old_change",SqlDbType.Decimal,13)};
                    parameters[0].Value = is_first;
                    parameters[1].Value = itemInfo.color_no;
                    parameters[2].Value = itemInfo.sort_id;
                    parameters[3].Value = "1";
                    parameters[4].Value = 0;
                    parameters[5].Value = "0";
                    parameters[6].Value = 0;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                }
            }
            // pr_item_smbarcode is called with the new number and '%'. It is queued after the
            // colour rows, so within the transaction it runs with those colours already inserted.
            // It has no parameter array, so the number is quoted into the text through SqlValue.
            StringBuilder sb_pr = new StringBuilder();
            sb_pr.Append("exec pr_item_smbarcode '" + SqlValue(is_first) + "','%'");
            sqllist.Add(new CommandInfo(sb_pr.ToString(), null));

            // The host name is only written into the operator log. If it cannot be read, the error
            // is logged and an empty name is used, so the save still goes ahead.
            string pcname = string.Empty;
            try
            {
                pcname = System.Net.Dns.GetHostName();
            }
            catch (Exception e)
            {
                pcname = "";
                MILELOR.Utility.Log.WriteLog(typeof(BizGoodsUpload), e);
            }
            // Custom attribute rows are inserted as sent. A blank key_no is replaced by the new
            // item number, which ties the attribute to this item; a non-blank key_no is kept as
            // given.
            if (param.custom_data_list != null && param.custom_data_list.Count > 0)
            {
                foreach (t_custom_data itemInfo in param.custom_data_list)
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into t_custom_data(key_no,custom_no,custom_value)");
                    strSql.Append(" values ( @key_no,@custom_no,@custom_value)");
                    parameters = new SqlParameter[]{
					new SqlParameter("@key_no",SqlDbType.VarChar,20),
					new SqlParameter("@custom_no",SqlDbType.VarChar,50),
					new SqlParameter("@custom_value",SqlDbType.VarChar,255)};
                    parameters[0].Value = string.IsNullOrWhiteSpace(itemInfo.key_no) ? is_first : itemInfo.key_no;
                    parameters[1].Value = itemInfo.custom_no;
                    parameters[2].Value = itemInfo.custom_value;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                }
            }

            // The auxiliary barcodes were checked earlier, so here each one is simply queued for
            // insertion under the new number with the current server time. Colour and size codes
            // are passed through unchanged.
            if (param.item_barcode_list != null && param.item_barcode_list.Count > 0)
            {
                foreach (bi_t_item_smbarcode o in param.item_barcode_list)
                {
                    bi_t_item_smbarcode barcodeinfo = o;
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO bi_t_item_barcode (item_no, barcode,update_time, color_no, cm_no ");
                    strSql.Append(" ) VALUES (  ");
                    strSql.Append("@item_no,@barcode,getdate(),@color_no,@cm_no)");
                    parameters = new SqlParameter[]{
					new SqlParameter("@item_no",SqlDbType.VarChar,13),
					new SqlParameter("@barcode",SqlDbType.VarChar,25),
					new SqlParameter("@color_no",SqlDbType.VarChar,50),
					new SqlParameter("@cm_no",SqlDbType.VarChar,50)};
                    parameters[0].Value = is_first;
                    parameters[1].Value = barcodeinfo.barcode;
                    parameters[2].Value = barcodeinfo.color_no;
                    parameters[3].Value = barcodeinfo.cm_no;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                }
            }
            // The operator log row goes into the same transaction, so it is committed only
            // together with the item. The module name is a fixed literal and oper_date comes from
            // getdate().
            strSql = new StringBuilder();
            strSql.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,module_name,[description],memo,branch_no) ");
            strSql.Append("values(getdate(),@oper_id,@computer_name,'商品档案',@description,@memo,@branch_no) ");
            parameters = new SqlParameter[]{
					new SqlParameter("@oper_id",SqlDbType.VarChar,4),
					new SqlParameter("@computer_name",SqlDbType.VarChar,20),
					new SqlParameter("@description",SqlDbType.Text),
					new SqlParameter("@memo",SqlDbType.VarChar,60),
					new SqlParameter("@branch_no",SqlDbType.VarChar,6)};
            parameters[0].Value = param.oper_id;
            parameters[1].Value = pcname;
            // description holds whatever DbHelperSQL.InsertToDB builds from param for
            // bi_t_item_info. It is stored in a Text column, so its length is not limited the way
            // the other parameters are.
            parameters[2].Value = DbHelperSQL.InsertToDB(param, "bi_t_item_info");
            parameters[3].Value = "新增";
            parameters[4].Value = param.branch_no;
            sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
            MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "[sys_t_operator_log表]新增 param参数param.item_no： " + param.item_no);
            // All queued commands run in list order in one transaction: item, colours,
            // pr_item_smbarcode, custom data, barcodes, log. A return value greater than zero is
            // treated as success.
            int gi = MILELOR.DBUtility.DbHelperSQL.ExecuteSqlTran(sqllist);
            if (gi > 0)
            {
                // The version procedure runs only if sysobjects has an object with that name. It
                // is executed separately, after the transaction has finished.
                if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_version_update_commit'") > 0)
                {
                    DbHelperSQL.ExecuteSql(" exec pr_version_update_commit");
                }
                result.bResult = true;
                // On success approveErr is used to return the generated item number, not an error
                // code.
                result.approveErr = is_first;
                result.errMsg = "新增成功";
            }
            else
            {
                result.errMsg = "新增失败";
            }
            return result;
        }

        /// <summary>
        /// 通过内部码
        /// </summary>
        /// <param name="item_subno"></param>
        /// <param name="barcode"></param>
        /// <param name="item_no"></param>
        /// <returns></returns>
        public Result GetItemNo(string item_subno, string barcode, out string item_no)
        {
            // Gets a new internal item number from pr_auto_itemno, trying a second time if the
            // first call returns nothing, then confirms that neither the number nor the sub-number
            // is already taken. The out value is set as soon as a number is read, so callers
            // receive it even when a later check fails. bResult is true only if every check
            // passes.
            Result result = new Result();
            result.bResult = false;
            item_no = string.Empty;
            SqlParameter[] parameters =
			    { new SqlParameter("@item_no", SqlDbType.VarChar, 30) };
            // The InputOutput parameter starts as an empty string. After RunProcedure returns,
            // parameters[0].Value holds whatever the procedure assigned to @item_no.
            parameters[0].Value = string.Empty;
            parameters[0].Direction = ParameterDirection.InputOutput;
            DataSet ds = DbHelperSQL.RunProcedure("pr_auto_itemno", parameters, "table1");
            // The output is turned into a string with ToStringEx, so a blank output gives a blank
            // item_no and triggers the retry below.
            item_no = UtilityHandler.ToStringEx(parameters[0].Value);

            // The second attempt uses a new parameter array but otherwise repeats the first call
            // exactly.
            if (string.IsNullOrWhiteSpace(item_no))
            {
                parameters =
			        new SqlParameter[] { new SqlParameter("@item_no", SqlDbType.VarChar, 30) };
                parameters[0].Value = string.Empty;
                parameters[0].Direction = ParameterDirection.InputOutput;
                ds = DbHelperSQL.RunProcedure("pr_auto_itemno", parameters, "table1");
                item_no = UtilityHandler.ToStringEx(parameters[0].Value);
            }
            // If both attempts return nothing, the method fails with the "no internal code
            // obtained" message and leaves approveErr unset.
            if (string.IsNullOrWhiteSpace(item_no))
            {
                result.errMsg = "未获取商品内部码";
                return result;
            }

            // approveErr "1" means the generated number already exists in bi_t_item_info.
            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_no='{0}'", SqlValue(item_no))) > 0)
            {
                result.approveErr = "1";
                return result;
            }
            // approveErr "2" means the sub-number is already held by an item whose number does not
            // begin with "PK". This check, unlike the one in NewBiItemInfo, does not exclude the
            // caller's own item_no.
            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_subno='{0}' and Left(item_no,2) <> 'PK'", SqlValue(item_subno))) > 0)
            {
                result.approveErr = "2";
                return result;
            }
            if (DbHelperSQL.GetCount("bi_t_item_info", string.Format(" item_subno='{0}' and Left(item_no,2) <> 'PK'", SqlValue(item_subno))) > 0)
            {
                result.approveErr = "2";
                return result;

            }

            // Every check passed; bResult is set to true, and item_no already holds the reserved
            // number.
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
            // Updates an existing item and its child rows. It uses the same queue-then-transaction
            // pattern as NewBiItemInfo, but there is no duplicate sub-number check and no operator
            // log row. Barcode checks happen while statements are being queued, which is still
            // safe because nothing executes until ExecuteSqlTran, so an early return writes
            // nothing.
            Result result = new Result();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "修改档案失败";
            if (param.softid == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #region 修改商品档案

            // Rewrites the listed columns of the row whose item_no matches, and sets update_time
            // and modify_date to the server time. Columns not listed here, such as item_brandname,
            // sup_no, the create fields and the tax columns, keep their stored values.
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
            strSql.Append("item_stuff=@item_stuff,");
            strSql.Append("item_mianliao=@item_mianliao,");
            strSql.Append("update_time=getdate(),");
            strSql.Append("valid_day=@valid_day,");
            strSql.Append("sale_no=@sale_no,");
            strSql.Append("ly_kl=@ly_kl,");
            strSql.Append("item_deliao=@item_deliao,");
            strSql.Append("modify_date=getdate(),");
            strSql.Append("modify_man=@modify_man,");
            strSql.Append("fb_quit_branch=@fb_quit_branch,");
            strSql.Append("integral_type=@integral_type,");
            strSql.Append("cmgrp_no=@cmgrp_no,");
            strSql.Append("colorcm_bar=@colorcm_bar,");
            strSql.Append("weight=@weight, ");
            strSql.Append("item_name=@item_name, ");
            strSql.Append("item_subname=@item_subname, ");
            strSql.Append("colorcm_type=@colorcm_type, item_season=@item_season, item_subno=@item_subno, barcode=@barcode,");
            strSql.Append("item_size=@item_size,item_other1=@item_other1,item_other2=@item_other2,item_other3=@item_other3, ");
            strSql.Append("item_clsno=@item_clsno,item_brand=@item_brand,item_flag=@item_flag ");
            strSql.Append(" where item_no=@item_no  ");

            // As in the insert, each assignment below uses the index of its parameter here.
            // @item_no comes last and is used only in the WHERE clause.
            SqlParameter[] parameters = {
					new SqlParameter("@unit_no",SqlDbType.VarChar,10),
					new SqlParameter("@product_area",SqlDbType.VarChar,30),
					new SqlParameter("@price",SqlDbType.Decimal,9),
					new SqlParameter("@base_price",SqlDbType.Decimal,9),
					new SqlParameter("@sale_price",SqlDbType.Decimal,9),
					new SqlParameter("@display_flag",SqlDbType.VarChar,1),
					new SqlParameter("@have_stock",SqlDbType.VarChar,1),
					new SqlParameter("@allow_discount",SqlDbType.VarChar,1),
					new SqlParameter("@change_price",SqlDbType.VarChar,1),
					new SqlParameter("@integral_rate",SqlDbType.Decimal,9),
					new SqlParameter("@vip_price",SqlDbType.Decimal,9),
					new SqlParameter("@item_stuff",SqlDbType.VarChar,20),
					new SqlParameter("@item_mianliao",SqlDbType.VarChar,20),
					new SqlParameter("@valid_day",SqlDbType.Decimal,9),
					new SqlParameter("@sale_no",SqlDbType.VarChar,1),
					new SqlParameter("@ly_kl",SqlDbType.Decimal,5),
					new SqlParameter("@item_deliao",SqlDbType.VarChar,20),
					new SqlParameter("@modify_man",SqlDbType.VarChar,4),
					new SqlParameter("@fb_quit_branch",SqlDbType.VarChar,1),
					new SqlParameter("@integral_type",SqlDbType.VarChar,1),
					new SqlParameter("@cmgrp_no",SqlDbType.VarChar,3),
					new SqlParameter("@colorcm_bar",SqlDbType.VarChar,3),
					new SqlParameter("@weight",SqlDbType.Decimal,9),
					new SqlParameter("@item_name",SqlDbType.VarChar,150),
					new SqlParameter("@item_subname",SqlDbType.VarChar,30),
					new SqlParameter("@colorcm_type",SqlDbType.Char,1),
					new SqlParameter("@item_season",SqlDbType.VarChar,20),
					new SqlParameter("@item_subno",SqlDbType.VarChar,25),
					new SqlParameter("@barcode",SqlDbType.VarChar,25),
					new SqlParameter("@item_size",SqlDbType.VarChar,60),
					new SqlParameter("@item_other1",SqlDbType.VarChar,60),
					new SqlParameter("@item_other2",SqlDbType.VarChar,60),
					new SqlParameter("@item_other3",SqlDbType.VarChar,60),
					new SqlParameter("@item_clsno",SqlDbType.VarChar,12),
					new SqlParameter("@item_brand",SqlDbType.VarChar,12),
					new SqlParameter("@item_flag",SqlDbType.VarChar,1),
					new SqlParameter("@item_no",SqlDbType.VarChar,13)};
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
            parameters[11].Value = param.item_stuff;
            parameters[12].Value = param.item_mianliao;
            parameters[13].Value = param.valid_day;
            parameters[14].Value = param.sale_no;
            parameters[15].Value = param.ly_kl;
            parameters[16].Value = param.item_deliao;
            parameters[17].Value = param.modify_man;
            parameters[18].Value = param.fb_quit_branch;
            parameters[19].Value = param.integral_type;
            parameters[20].Value = param.cmgrp_no;
            parameters[21].Value = param.colorcm_bar;
            parameters[22].Value = param.weight;
            parameters[23].Value = param.item_name;
            parameters[24].Value = param.item_subname;
            parameters[25].Value = param.colorcm_type;
            parameters[26].Value = param.item_season;
            parameters[27].Value = param.item_subno;
            parameters[28].Value = param.barcode;
            parameters[29].Value = param.item_size;
            parameters[30].Value = param.item_other1;
            parameters[31].Value = param.item_other2;
            parameters[32].Value = param.item_other3;
            parameters[33].Value = param.item_clsno;
            parameters[34].Value = param.item_brand;
            parameters[35].Value = param.item_flag;
            parameters[36].Value = param.item_no;
            sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
            MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "[bi_t_item_info表]修改 参数：item_no " + param.item_no);
            #endregion
            #region     修改颜色
            // A colour is added only if the item does not have it yet. Existing colours are
            // neither updated nor removed here; removing one goes through DeleteItemColor.
            if (param.bi_item_colorList != null && param.bi_item_colorList.Count > 0)
            {
                foreach (bi_t_item_color itemInfo in param.bi_item_colorList)
                {
                    // The existence check reads committed rows only. If the same color_no appears
                    // twice in one request and is not stored yet, both entries pass and both are
                    // queued.
                    int color_no_count = UtilityHandler.ToIntEx(DbHelperSQL.GetCount("bi_t_item_color", string.Format("item_no='{0}' and color_no='{1}'", SqlValue(param.item_no), SqlValue(itemInfo.color_no))));
                    if (color_no_count <= 0)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into bi_t_item_color(");
                        strSql.Append("item_no,color_no,sort_id,display_flag,local_change,remote_flag,old_change)");
                        strSql.Append(" values (");
                        strSql.Append("@item_no,@color_no,@sort_id,@display_flag,@local_change,@remote_flag,@old_change)");
                        parameters = new SqlParameter[]{
					    new SqlParameter("@item_no",SqlDbType.VarChar,13),
					    new SqlParameter("@color_no",SqlDbType.VarChar,6),
					    new SqlParameter("@sort_id",SqlDbType.Int,4),
					    new SqlParameter("@display_flag",SqlDbType.VarChar,1),
					    new SqlParameter("@local_change",SqlDbType.Decimal,13),
					    new SqlParameter("@remote_flag",SqlDbType.VarChar,1),
					    new SqlParameter("@old_change",SqlDbType.Decimal,13)};
                        parameters[0].Value = param.item_no;
                        parameters[1].Value = itemInfo.color_no;
                        parameters[2].Value = itemInfo.sort_id;
                        parameters[3].Value = "1";
                        parameters[4].Value = 0;
                        parameters[5].Value = "0";
                        parameters[6].Value = 0;
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    }
                }
            }
            #endregion
            // pr_item_smbarcode runs again for this item's number. It is queued after any new
            // colours so it sees them inside the transaction.
            StringBuilder sb_pr = new StringBuilder();
            sb_pr.Append("exec pr_item_smbarcode '" + SqlValue(param.item_no) + "','%'");
            sqllist.Add(new CommandInfo(sb_pr.ToString(), null));
            #region    修改自定义属性
            // Each custom attribute is an upsert keyed on key_no and custom_no: the value is
            // updated if a row already exists, otherwise a row is inserted. Unlike creation, a
            // blank key_no is not replaced by the item number.
            if (param.custom_data_list != null && param.custom_data_list.Count > 0)
            {
                foreach (t_custom_data itemInfo in param.custom_data_list)
                {

                    strSql = new StringBuilder();
                    // The WHERE text is built with SqlValue so that quotes in the keys cannot
                    // break the literal. The same text is logged and then passed to GetCount.
                    strSql.AppendFormat("   key_no='{0}' and custom_no='{1}' ", SqlValue(itemInfo.key_no), SqlValue(itemInfo.custom_no));
                    MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "[t_custom_data表]修改   " + UtilityHandler.ToStringEx(strSql));
                    int count = DbHelperSQL.GetCount("t_custom_data", UtilityHandler.ToStringEx(strSql));
                    if (count > 0)
                    {
                        //修改
                        strSql = new StringBuilder();
                        strSql.Append("update t_custom_data set ");
                        strSql.Append("custom_value=@custom_value");
                        strSql.Append(" where key_no=@key_no and custom_no=@custom_no ");
                        parameters = new SqlParameter[]{
					      new SqlParameter("@custom_value",SqlDbType.VarChar,255),
					      new SqlParameter("@key_no",SqlDbType.VarChar,20),
					      new SqlParameter("@custom_no",SqlDbType.VarChar,50)};
                        parameters[0].Value = itemInfo.custom_value;
                        parameters[1].Value = itemInfo.key_no;
                        parameters[2].Value = itemInfo.custom_no;
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    }
                    else
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into t_custom_data(key_no,custom_no,custom_value)");
                        strSql.Append(" values ( @key_no,@custom_no,@custom_value)");
                        parameters = new SqlParameter[]{
					    new SqlParameter("@key_no",SqlDbType.VarChar,20),
					    new SqlParameter("@custom_no",SqlDbType.VarChar,50),
					    new SqlParameter("@custom_value",SqlDbType.VarChar,255)};
                        parameters[0].Value = itemInfo.key_no;
                        parameters[1].Value = itemInfo.custom_no;
                        parameters[2].Value = itemInfo.custom_value;
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    }

                }
            }
            #endregion
            #region     修改商品辅助条码
            // A blank old_barcode means a new auxiliary barcode: it must not appear on any item in
            // either table, and it is then inserted. Otherwise the row keyed by this item and
            // old_barcode is rewritten, and clashes are checked only against rows whose item_no
            // differs from barcodeinfo.item_no.
            if (param.item_barcode_list != null && param.item_barcode_list.Count > 0)
            {
                foreach (bi_t_item_smbarcode barcodeinfo in param.item_barcode_list)
                {
                    if (string.IsNullOrWhiteSpace(barcodeinfo.old_barcode))
                    {
                        if (!string.IsNullOrWhiteSpace(barcodeinfo.barcode))
                        {
                            if (DbHelperSQL.GetCount("bi_t_item_info", " barcode ='" + SqlValue(barcodeinfo.barcode) + "' AND item_no <> ''") > 0)
                            {
                                result.errMsg = "辅助条码[" + barcodeinfo.barcode + "]重复，请重新填写";
                                result.approveErr = "3";
                                return result;
                            }
                            if (DbHelperSQL.GetCount("bi_t_item_barcode", " barcode ='" + SqlValue(barcodeinfo.barcode) + "' AND item_no <> ''") > 0)
                            {
                                result.errMsg = "辅助条码[" + barcodeinfo.barcode + "]与主条码重复，请重新填写";
                                result.approveErr = "3";
                                return result;
                            }
                        }
                        // A blank barcode skips the checks above but is still queued for
                        // insertion.
                        strSql = new StringBuilder();
                        strSql.Append("INSERT INTO bi_t_item_barcode (item_no, barcode,update_time, color_no, cm_no ");
                        strSql.Append(" ) VALUES (  ");
                        strSql.Append("@item_no,@barcode,getdate(),@color_no,@cm_no)");
                        parameters = new SqlParameter[]{
					    new SqlParameter("@item_no",SqlDbType.VarChar,13),
					    new SqlParameter("@barcode",SqlDbType.VarChar,25),
					    new SqlParameter("@color_no",SqlDbType.VarChar,50),
					    new SqlParameter("@cm_no",SqlDbType.VarChar,50)};
                        parameters[0].Value = param.item_no;
                        parameters[1].Value = barcodeinfo.barcode;
                        parameters[2].Value = barcodeinfo.color_no;
                        parameters[3].Value = barcodeinfo.cm_no;
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(barcodeinfo.barcode))
                        {
                            if (DbHelperSQL.GetCount("bi_t_item_info", " barcode ='" + SqlValue(barcodeinfo.barcode) + "' AND item_no <> '" + SqlValue(barcodeinfo.item_no) + "'") > 0)
                            {
                                result.errMsg = "辅助条码[" + barcodeinfo.barcode + "]重复，请重新填写";
                                result.approveErr = "3";
                                return result;
                            }
                            if (DbHelperSQL.GetCount("bi_t_item_barcode", " barcode ='" + SqlValue(barcodeinfo.barcode) + "' AND item_no <> '" + SqlValue(barcodeinfo.item_no) + "'") > 0)
                            {
                                result.errMsg = "辅助条码[" + barcodeinfo.barcode + "]与主条码重复，请重新填写";
                                result.approveErr = "3";
                                return result;
                            }
                        }
                        strSql = new StringBuilder();
                        // @item_no and @item_no1 both receive param.item_no, so the row keeps its
                        // item and only the barcode, colour, size and update_time change.
                        strSql.Append("update bi_t_item_barcode set item_no=@item_no, barcode=@barcode,update_time=getdate(),  ");
                        strSql.Append(" color_no=@color_no, cm_no=@cm_no  ");
                        strSql.Append(" where item_no=@item_no1 and barcode=@barcode2 ");
                        parameters = new SqlParameter[]{
					    new SqlParameter("@item_no",SqlDbType.VarChar,13),
					    new SqlParameter("@barcode",SqlDbType.VarChar,25),
					    new SqlParameter("@color_no",SqlDbType.VarChar,50),
					    new SqlParameter("@cm_no",SqlDbType.VarChar,50),
					    new SqlParameter("@item_no1",SqlDbType.VarChar,13),
					    new SqlParameter("@barcode2",SqlDbType.VarChar,25)};
                        parameters[0].Value = param.item_no;
                        parameters[1].Value = barcodeinfo.barcode;
                        parameters[2].Value = barcodeinfo.color_no;
                        parameters[3].Value = barcodeinfo.cm_no;
                        parameters[4].Value = param.item_no;
                        parameters[5].Value = barcodeinfo.old_barcode;
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    }

                }
            }
            #endregion
            // The item update, new colours, pr_item_smbarcode, custom upserts and barcode changes
            // all commit together or not at all.
            int rt = DbHelperSQL.ExecuteSqlTran(sqllist);
            if (rt > 0)
            {
                // As in creation, the version procedure runs after the transaction, and only if it
                // exists.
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
        /// 获取商品编码
        /// </summary>
        /// <param name="itemClsNo">商品类别编码</param>
        /// <param name="supNo">供应商编号null</param>
        /// <param name="item_flag">flag为S要传供应商,flag为0要传商品类别，</param>
        /// <returns></returns>
        public override Result GetItemSubNo( int softid, string itemClsNo, string supNo, string item_flag)
        {
            // Produces the next item sub-number. It builds a prefix according to the
            // item_subno_rule setting, takes the serial length from item_subno_flow, and lets
            // pr_auto_item_subno return the next free value. Any exception is logged and reported
            // as DBOperateError.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            string item_subno = string.Empty;
            try
            {
                if (softid == null || softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                string autoStr = string.Empty;
                // 5 is the serial length used when the rule setting does not apply. For any
                // item_flag other than "1" or "2", it is replaced by item_subno_flow.
                int i_item_length = 5;//档案长度
                if (item_flag != "1" && item_flag != "2")
                {
                     // Rule "1" prefixes the class's cls_data, "2" the supplier number, "3"
                     // supplier + cls_data + region_no, and "4" supplier + cls_data. Any other
                     // value leaves the prefix empty. For example, with rule "4", supplier S01 and
                     // cls_data 12, the prefix is "S0112".
                     autoStr = MILELOR.Utility.UtilityHandler.ToStringEx(MILELOR.DBUtility.DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_subno_rule' "));//自动模式
                     i_item_length = MILELOR.Utility.UtilityHandler.ToIntEx(MILELOR.DBUtility.DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_subno_flow' "));//档案长度
                    StringBuilder sbProFrefix = new StringBuilder();
                    string cls_data = string.Empty;
                    string supID = string.Empty;
                    string region_no = string.Empty;

                    switch (autoStr)
                    {
                        case "1":
                            // cls_data is read from the class row with item_flag '0'. If the class
                            // is not found or the value is blank, the placeholder prefix "00" is
                            // used.
                            cls_data = MILELOR.Utility.UtilityHandler.ToStringEx(MILELOR.DBUtility.DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlValue(itemClsNo))));
                            if (string.IsNullOrWhiteSpace(cls_data))
                            {
                                cls_data = "00";
                            }
                            sbProFrefix.Append(cls_data);
                            break;
                        case "2":
                            // The query returns the supplier number it was given, but only if a
                            // supplier row with flag 'S' exists. The lookup therefore works as an
                            // existence check that falls back to "00".
                            supID = MILELOR.Utility.UtilityHandler.ToStringEx(MILELOR.DBUtility.DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlValue(supNo))));
                            if (string.IsNullOrWhiteSpace(supID))
                            {
                                supID = "00";
                            }
                            sbProFrefix.Append(supID);
                            break;
                        case "3":
                            cls_data = MILELOR.Utility.UtilityHandler.ToStringEx(MILELOR.DBUtility.DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlValue(itemClsNo))));
                            if (string.IsNullOrWhiteSpace(cls_data))
                            {
                                cls_data = "00";
                            }
                            supID = MILELOR.Utility.UtilityHandler.ToStringEx(MILELOR.DBUtility.DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlValue(supNo))));
                            if (string.IsNullOrWhiteSpace(supID))
                            {
                                supID = "00";
                            }
                            // region_no comes from the same supplier row and also falls back to
                            // "00" when missing.
                            region_no = MILELOR.Utility.UtilityHandler.ToStringEx(MILELOR.DBUtility.DbHelperSQL.GetSingle(string.Format("SELECT region_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlValue(supNo))));
                            if (string.IsNullOrWhiteSpace(region_no))
                            {
                                region_no = "00";
                            }
                            sbProFrefix.Append(supID + cls_data + region_no);
                            break;
                        case "4":
                            cls_data = MILELOR.Utility.UtilityHandler.ToStringEx(MILELOR.DBUtility.DbHelperSQL.GetSingle(string.Format("select cls_data  from bi_t_item_cls where item_clsno ='{0}'  AND item_flag = '0' ", SqlValue(itemClsNo))));
                            if (string.IsNullOrWhiteSpace(cls_data))
                            {
                                cls_data = "00";
                            }
                            supID = MILELOR.Utility.UtilityHandler.ToStringEx(MILELOR.DBUtility.DbHelperSQL.GetSingle(string.Format("SELECT supcust_no FROM bi_t_supcust_info WHERE supcust_no ='{0}'  AND supcust_flag = 'S' ", SqlValue(supNo))));
                            if (string.IsNullOrWhiteSpace(supID))
                            {
                                supID = "00";
                            }
                            sbProFrefix.Append(supID + cls_data);
                            break;
                        default:
                            break;
                    }
                     // The prefix is trimmed before being passed as @as_first.
                     item_subno = sbProFrefix.ToString().Trim();
                }
                else
                {
                     // For item_flag "1" or "2", no prefix is built and the serial length is fixed
                     // at 5, whatever the system settings say.
                     item_subno = "";
                     i_item_length = 5;//档案长度
                }
                // @as_first carries the prefix and @ai_len the serial length. @item_subno is
                // output only, and RunProcedureValue copies its value into ret.
                SqlParameter[] parameters = {
					                             new SqlParameter("@as_first",SqlDbType.VarChar,10),
					                             new SqlParameter("@ai_len",SqlDbType.Int),
					                             new SqlParameter("@item_subno",SqlDbType.VarChar,25)};
                parameters[0].Value = item_subno;
                parameters[1].Value = i_item_length;
                parameters[2].Direction = ParameterDirection.Output;
                string ret = string.Empty;
                int v = DbHelperSQL.RunProcedureValue("pr_auto_item_subno", parameters, "@item_subno", ref ret);
                MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "4 参数 is_first: " + item_subno + ",flow: " + i_item_length + " ,returnErr: " + ret);

                // The generated sub-number is returned in oResult as read from the output
                // parameter.
                result.oResult = ret;
                result.bResult = true;
                result.errMsg = "成功！";
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Success);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizGoodsUpload), e);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.DBOperateError);
            }
            return result;
        }


        /// <summary>
        /// 获取商品条码
        /// </summary>
        /// <param name="itemSubNo">货号</param>
        /// <param name="item_flag">彩种为1要传生鲜标志为2</param>
        /// <returns></returns>
        public override Result GetItemBarcode(int softid, string itemSubNo, string item_flag)
        {
            // Generates a barcode. item_flag "1" (weighed) and "2" (counted) build it locally from
            // a prefix setting plus the sub-number. Any other flag derives a seed from settings
            // and lets get_freeno_old find the next free code.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            string ret = string.Empty;
            try
            {
                if (softid == null || softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                if (item_flag == "1" || item_flag == "2")
                {
                    string is_first = MILELOR.Utility.UtilityHandler.ToStringEx(MILELOR.DBUtility.DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='pos_fresh_prefix' "));//POS称重码前两位
                    string i_num_prefix = MILELOR.Utility.UtilityHandler.ToStringEx(MILELOR.DBUtility.DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='pos_num_frefix' "));//POS数量码前两位
                    // Flag "1" uses the pos_fresh_prefix setting and flag "2" the pos_num_frefix
                    // setting, followed by the sub-number.
                    ret = item_flag == "1" ? is_first + itemSubNo : i_num_prefix + itemSubNo;//按1表示称重2表示计量生成条码
                    // For example, prefix 20 and sub-number 123 give "20123", which is padded to
                    // "2012300000000". PadRight never shortens, so a value already longer than 13
                    // characters is kept as is.
                    ret = ret.PadRight(13, '0');//不足13位补0
                }
                else
                {
                    // The item_ean setting minus one is the number of seed characters to use. Only
                    // 12 or 7 are allowed: a setting of 13 gives 12, and 8 or any other value ends
                    // up as 7.
                    int i_item_ean = MILELOR.Utility.UtilityHandler.ToIntEx(MILELOR.DBUtility.DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='item_ean'")) - 1;//条码长度
                    string i_is_auto = MILELOR.Utility.UtilityHandler.ToStringEx(MILELOR.DBUtility.DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='auto_barcode'"));//自动生成生成1
                    string i_is_check = MILELOR.Utility.UtilityHandler.ToStringEx(MILELOR.DBUtility.DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='check_barcode'"));
                    string i_is_barpre = MILELOR.Utility.UtilityHandler.ToStringEx(MILELOR.DBUtility.DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='barcode_from_subno'"));//自动取自货号
                    string barcode_fore = MILELOR.Utility.UtilityHandler.ToStringEx(MILELOR.DBUtility.DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id='barcode_fore' "));//条码前缀
                    if ((i_item_ean != 12) && (i_item_ean != 7))
                    {
                        i_item_ean = 7;
                    }
                    string is_first = string.Empty;
                    string subNo = string.Empty;
                    // Thirteen zeros are appended to every seed. Since i_item_ean is at most 12,
                    // the Substring calls below always have enough characters.
                    string addStr = "0000000000000";
                    bool bl_autosubno = false;
                    // When barcode_from_subno is "1" and the trimmed sub-number contains only
                    // digits, the seed is barcode_fore + sub-number. A sub-number longer than six
                    // digits switches to 12-character codes, and this seed is not incremented.
                    // Otherwise the seed is barcode_fore followed by zeros.
                    if (i_is_barpre == "1")
                    {
                        subNo = (itemSubNo.Trim());
                        if (UtilityHandler.IsNumberString(subNo))
                        {
                            if (subNo.Length > 6) i_item_ean = 12;
                            subNo = barcode_fore+ subNo + addStr;
                            bl_autosubno = true;
                        }
                        else subNo = barcode_fore + addStr;
                       
                    }
                    else
                    {   
                        subNo = barcode_fore + addStr;
                    }
                    MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "subNo:" + subNo);
                    // For example, barcode_fore "6", sub-number 12345 and length 7 give "612345"
                    // plus zeros, which is cut to "6123450".
                    is_first = subNo.Substring(0, i_item_ean);
                    MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次:" + is_first);
                    // A seed not taken from the sub-number is moved one step forward before it is
                    // passed to the procedure.
                    if (!bl_autosubno)
                    {
                        // This branch applies only when barcode_fore is a single character equal
                        // to the first digit. The whole seed is then incremented as a 64-bit
                        // number and cut back to length: "6000000" becomes "6000001".
                        if (is_first.Substring(0, 1) == barcode_fore)
                        {
                            is_first = (UtilityHandler.ToStringEx(UtilityHandler.ToInt64Ex(is_first) + 1) + addStr).Substring(0, i_item_ean);
                            MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次前缀:" + is_first);
                        }
                        else
                        {
                            // Otherwise the seed is incremented as an int and left-padded with
                            // zeros. Its last i_item_ean - 1 digits are kept and barcode_fore is
                            // placed in front of them.
                            string is_firstnoPre = addStr + UtilityHandler.ToStringEx(UtilityHandler.ToIntEx(is_first) + 1); MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次去前缀:" + is_first);
                            is_first = barcode_fore + is_firstnoPre.Substring(is_firstnoPre.Length - (i_item_ean - 1), i_item_ean - 1); MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "is_first第一次非前缀:" + is_first);
                        }
                    }
                    
                    // get_freeno_old receives type 101, the code length, the seed and an empty
                    // parm. Its @autobm output, copied into ret, is the barcode returned to the
                    // caller.
                    SqlParameter[] parameters = {
					             new SqlParameter("@ai_type",SqlDbType.Int),
					             new SqlParameter("@ai_len",SqlDbType.Int),
					             new SqlParameter("@as_in_no",SqlDbType.VarChar,20),
					             new SqlParameter("@as_parm",SqlDbType.VarChar,20),
					             new SqlParameter("@autobm",SqlDbType.VarChar,20)};
                    parameters[0].Value = 101;
                    parameters[1].Value = i_item_ean;
                    parameters[2].Value = is_first;
                    parameters[3].Value = "";
                    parameters[4].Direction = ParameterDirection.Output;
                    int v = DbHelperSQL.RunProcedureValue("get_freeno_old", parameters, "@autobm", ref ret);
      
                    MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "4 参数 is_first: " + is_first + ",item_ean: " + i_item_ean + " ,item_no: " + ret);
                }

                // ret reaches the caller through oResult on both paths; errMsg and sErrCode report
                // success.
                result.oResult = ret;
                result.bResult = true;
                result.errMsg = "成功！";
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Success);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizGoodsUpload), e);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.DBOperateError);
            }
            return result;
        }


        /// <summary>
        /// 删除商品单个颜色
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="colorNo"></param>
        /// <returns></returns>
        public override Result DeleteItemColor(int softid, string itemNo, string colorNo)
        {
            // Removes one colour from an item, but only if no other user table still has a row
            // with that item and colour. bResult becomes true only if the delete removes at least
            // one row. If nothing is removed, the initial failure message stays.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            string ret = string.Empty;
            try
            {
                if (softid == null || softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                //删除商品单个颜色
                string color_name = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("select color_name from bi_t_color where color_no='{0}' ", SqlValue(colorNo))));
                // Lists, in ascending name order, every user table that has a color_no column,
                // except the colour master and group tables, bi_t_item_barcode and
                // bi_t_item_color. Column 0 holds the lower-cased table name.
                DataTable dt = DbHelperSQL.QueryTable("SELECT lower(a.name),b.name FROM sysobjects a,syscolumns b WHERE a.id = b.id AND b.name = 'color_no' AND a.xtype = 'U'  and a.name not in('bi_t_color','bi_t_color_grp','bi_t_item_barcode','bi_t_item_color') ORDER BY 1");
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // The tables are checked one at a time. The first table that has rows for
                        // this colour and item blocks the delete, and its name appears in the
                        // message.
                        int color_no_count = DbHelperSQL.GetCount(UtilityHandler.ToStringEx(dr[0]), string.Format(" color_no='{0}'  and item_no = '{1}' ", SqlValue(colorNo), SqlValue(itemNo)));
                        if (color_no_count > 0)
                        {
                            result.errMsg = "颜色 " + color_name + "[" + colorNo + "]已发生业务(" + UtilityHandler.ToStringEx(dr[0]) + "),不能删除!";
                            return result;
                        }
                    }
                }
                // The delete is built as text with each value quoted through SqlValue, because
                // ExecuteSql is called without parameters.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from bi_t_item_color ");
                strSql.AppendFormat("where color_no='{0}' ", SqlValue(colorNo));
                strSql.AppendFormat(" and item_no='{0}' ", SqlValue(itemNo));
                MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "删除商品颜色 SQL语句：" + strSql.ToString());
                bool bResult = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
                if (bResult)
                {
                    result.bResult = true;
                    result.errMsg = "成功！";
                    result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Success);
                }

            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizGoodsUpload), e);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.DBOperateError);
            }
            return result;
        }


        /// <summary>
        ///删除商品尺码组 
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="cmNo"></param>
        /// <returns></returns>
        public override Result DeleteItemCm(int softid, string itemNo, string cmNo,string grp_no_old,string grp_no_new)
        {
            // Moves an item to a new size group unless a size that is being dropped is still in
            // use. cmNo is used only to look up the size name shown in the refusal message. On
            // success bResult is true and oResult holds an empty string.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            string ret = string.Empty;
            try
            {
                if (softid == null || softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                string cm_name = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("select cm_name From bi_t_cm Where cm_no='{0}' ", SqlValue(cmNo))));
                // Finds every user table with a cm_no column, except the size master and group
                // tables and the two barcode tables, in ascending name order.
                DataTable dt = DbHelperSQL.QueryTable("SELECT lower(a.name) FROM sysobjects a,syscolumns b WHERE a.id = b.id AND b.name = 'cm_no' AND a.xtype = 'U' and a.name not in('bi_t_cm','bi_t_cm_grp','bi_t_item_barcode','bi_t_item_smbarcode')  ORDER BY 1 ");
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Counts the item's rows whose size belongs to the old group but not to
                        // the new one. For example, if the old group has S, M and L and the new
                        // group has M, L and XL, any row for this item with size S blocks the
                        // change.
                        int color_no_count = DbHelperSQL.GetCount(UtilityHandler.ToStringEx(dr[0]), string.Format(@" cm_no in (select cm_no  from bi_t_cm_grp where grp_no = '{0}' and cm_no not in (select cm_no from bi_t_cm_grp where grp_no = '{1}')) and item_no = '{2}'  ", SqlValue(grp_no_old), SqlValue(grp_no_new), SqlValue(itemNo)));
                        if (color_no_count > 0)
                        {
                            result.errMsg = "尺码 " + cm_name + "[" + grp_no_old + "]已发生业务(" + UtilityHandler.ToStringEx(dr[0]) + "),不能更改尺码组!";
                            return result;
                        }
                    }
                }
                StringBuilder strSql = new StringBuilder();
                // Only cmgrp_no on the item row changes. Sizes in bi_t_cm_grp and rows in other
                // tables are left as they are.
                strSql.Append("update bi_t_item_info set ");
                strSql.AppendFormat(" cmgrp_no='{0}' ", SqlValue(grp_no_new));
                strSql.AppendFormat(" where item_no='{0}' ", SqlValue(itemNo));
                MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "修改商品表的尺码组 SQL语句：" + strSql.ToString());
                bool bResult = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
                if (bResult)
                {
                    result.oResult = ret;
                    result.bResult = bResult;
                    result.errMsg = "成功！";
                    result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Success);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizGoodsUpload), e);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.DBOperateError);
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
            // Deletes the auxiliary barcode row that matches both item_no and barcode, executing
            // it directly rather than through the transaction list.
            Result result = new Result();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "删除商品辅助条码";
            if (param.softid == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            #region    修改商品辅助条码
            strSql = new StringBuilder();
            #region 删除商品辅助条码
            // Both values are quoted into the text through SqlValue, so the statement carries no
            // parameters.
            strSql.Append("delete from bi_t_item_barcode   ");
            strSql.AppendFormat("where item_no='{0}' ", SqlValue(param.item_no));
            strSql.AppendFormat(" and barcode='{0}' ", SqlValue(param.barcode));
            MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "删除商品颜色 SQL语句：" + strSql.ToString());
            #endregion
            bool bResult = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
            result.bResult = true;
            result.errMsg = "成功！";
            result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Success);
            return result;
            #endregion
        }

        /// <summary>
        /// //智能句查找商品
        /// </summary>
        /// <param name="itemBarcode"></param>
        /// <param name="cityNo"></param>
        /// <returns></returns>
        public override Result SelectGoodInfo(int softid,string itemBarcode,string cityNo)
        {
            // Looks up a barcode in a remote goods dictionary and returns the remote reply in
            // place of a local Result.
            Result result = new Result();
            if (softid == null || softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string url = "http://goods.example/goodsapi/GoodsCitySrv.ashx";//上送最新的赋值信息链接，不传配置文件
            // The security code is encrypted with DEncrypt before it is passed to Post.UpDataGoods
            // along with the barcode and city number.
            string security_code = MILELOR.Utility.DEncrypt.Encrypt("SECURITY_CODE_PLACEHOLDER");
            // This JSON text only goes to the debug log, where the security code appears as
            // asterisks.
            string json_data = "{\"securityCode\":\"***\",\"barcode\":\"" + itemBarcode + "\"}";
            MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "获取云端字典库信息GoodsCitySrv:" + json_data);
            string ret = MILELOR.Utility.Post.UpDataGoods(url, itemBarcode, security_code, cityNo);
            MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "获取云端字典库信息:" + ret);
            // JsonHelp.ToObject turns the reply into a Result, and its fields are returned exactly
            // as the remote service set them.
            result = JsonHelp.ToObject<Result>(ret);
            return result;
        }

        /// <summary>
        /// 上传商品图片信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UploadPic(upImageParam param)
        {
            // Saves uploaded images. For each image not already recorded, the base64 data is
            // decoded, written to a folder chosen by model_id, hashed, and an insert is queued.
            // After the loop all inserts run in one ExecuteSqlTranByUp call. Files are written
            // before that call, so a failed transaction still leaves them on disk.
            Result result = new Result();
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            List<CommandInfo> sqllist = new List<CommandInfo>();
            Byte[] bytes = new Byte[0];
            foreach (sys_t_imageResult image in param.itemList)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from sys_t_image");
                // A blank model_id is looked up as 'I', the same value the insert below uses for
                // it, so a repeated upload of the same image is found and skipped.
                if (string.IsNullOrWhiteSpace(image.model_id))
                    strSql.AppendFormat(" where flow_id={0} and model_id='I' and image_id='{1}' ", image.flow_id, SqlValue(image.image_id));
                else
                    strSql.AppendFormat(" where flow_id={0} and model_id='{1}' and image_id='{2}' ", image.flow_id, SqlValue(image.model_id), SqlValue(image.image_id));
                MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql:" + strSql.ToString());
                MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "上传图片信息:" + image.pic_name);
                // An image already in sys_t_image with the same flow_id, model_id and image_id is
                // skipped. It is neither rewritten on disk nor inserted again.
                if (DbHelperSQL.Exists(strSql.ToString()))
                {
                    continue;
                }
                string pic = string.Empty;
                // A plus sign that arrives as "%2B" is turned back into '+' before decoding, since
                // '+' is part of the base64 alphabet. Invalid base64 makes FromBase64String throw,
                // and nothing in this method catches that.
                pic = image.picture.Replace("%2B", "+");
                bytes = System.Convert.FromBase64String(pic);

                #region 保存图片新到本地

                string newPath = string.Empty;
                // "I" stores into pic, "A" into vip and "S" into orderPic. A blank or any other
                // model_id falls back to pic.
                switch (image.model_id)
                {
                    case "I":
                        newPath = "Temp//pic//";
                        break;//商品图片
                    case "A":
                        newPath = "Temp//vip//";
                        break;//会员图片
                    case "S":
                        newPath = "Temp//orderPic//";
                        break;//批发单图片
                    default:
                        newPath = "Temp//pic//";
                        break;
                }
                string startupPath = AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(startupPath + newPath))//如果不存在文件夹则创建文件夹
                {
                    System.IO.Directory.CreateDirectory(startupPath + newPath);
                }
                string filepath = startupPath + newPath + image.pic_name;
                // The name is refused if the resulting path resolves outside the target folder,
                // for example "..\x.jpg" or an empty name, or if Command.BLFile.IsServerScript
                // flags it. The method returns at once, so images already written in earlier loop
                // passes stay on disk and their queued inserts are never run.
                if (!IsInFolder(startupPath + newPath, filepath) || Command.BLFile.IsServerScript(filepath))
                {
                    result.bResult = false;
                    result.errMsg = "文件名不合法！";
                    return result;
                }
                // An existing file with the same name is deleted first and then recreated with the
                // new content.
                if (System.IO.File.Exists(filepath))
                {
                    MILELOR.Utility.FileHandler.FileDel(filepath);
                }
                // Both streams are closed by hand once the MemoryStream has been copied into the
                // FileStream.
                MemoryStream Mst = new MemoryStream(bytes);
                FileStream Fst = new FileStream(filepath, FileMode.Create, FileAccess.ReadWrite);
                Mst.WriteTo(Fst);
                Mst.Close();
                Fst.Close();

                // The MD5 is taken from the file as written and stored in pic_md5 next to the
                // bytes.
                string MD5 = MILELOR.Utility.FileHandler.GetFileMD5(filepath);

                strSql = new StringBuilder();
                strSql.Append("insert into sys_t_image(");
                strSql.Append("model_id,image_id,picture,other,flow_id,pic_name,pic_md5,local_change,local_date)");
                strSql.Append(" values (");
                strSql.Append("@model_id,@image_id,@picture,@other,@flow_id,@pic_name,@pic_md5,@local_change,@local_date)");
                SqlParameter[] parameters = {
					                            new SqlParameter("@model_id",SqlDbType.VarChar,2),
					                            new SqlParameter("@image_id",SqlDbType.VarChar,50),
					                            new SqlParameter("@picture",SqlDbType.Image),
					                            new SqlParameter("@other",SqlDbType.VarChar,255),
					                            new SqlParameter("@flow_id",SqlDbType.Decimal,9),
					                            new SqlParameter("@pic_name",SqlDbType.VarChar,60),
					                            new SqlParameter("@pic_md5",SqlDbType.VarChar,50),
					                            new SqlParameter("@local_change",SqlDbType.Decimal,13),
					                            new SqlParameter("@local_date",SqlDbType.DateTime)};
                // Blank model_id is saved as "I", matching the existence check above.
                if (string.IsNullOrWhiteSpace(image.model_id))
                    parameters[0].Value = "I";
                else
                    parameters[0].Value = image.model_id;
                parameters[1].Value = image.image_id;
                // The image bytes are stored in the database as well as on disk, and "other"
                // records the full server path of the saved file.
                parameters[2].Value = bytes;
                parameters[3].Value = filepath;
                parameters[4].Value = image.flow_id;
                parameters[5].Value = image.pic_name;
                parameters[6].Value = MD5;
                parameters[7].Value = 0;
                // local_date is passed as a formatted text of the server's local time, which
                // SqlClient converts for the DateTime parameter.
                parameters[8].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql2:" + strSql.ToString());
                #endregion
            }
            // If every image already existed, or the list was empty, nothing is queued and the
            // method reports success with the "image already exists" message.
            if (sqllist.Count > 0)
            {
                // The transaction result is converted with ToIntEx, and any value greater than
                // zero counts as a successful upload.
                int hasCout = UtilityHandler.ToIntEx(MILELOR.DBUtility.DbHelperSQL.ExecuteSqlTranByUp(sqllist));
                if (hasCout > 0)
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
        /// 上传订货单图片
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UploadOrderPic(upImageParam param)
        {
            // Works the same way as UploadPic, except that model_id is always "S" for both the
            // existence check and the insert, and files always go to the orderPic folder.
            Result result = new Result();
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            List<CommandInfo> sqllist = new List<CommandInfo>();
            Byte[] bytes = new Byte[0];
            foreach (sys_t_imageResult image in param.itemList)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from sys_t_image");
                // model_id is fixed at 'S' in this query, so order images are matched only against
                // other order images with the same flow_id and image_id.
                strSql.AppendFormat(" where flow_id={0} and model_id='S' and image_id='{1}' ", image.flow_id, SqlValue(image.image_id));
                MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql:" + strSql.ToString());
                MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "上传图片信息:" + image.pic_name);
                if (DbHelperSQL.Exists(strSql.ToString()))
                {
                    continue;
                }
                string pic = string.Empty;
                pic = image.picture.Replace("%2B", "+");
                bytes = System.Convert.FromBase64String(pic);

                #region 保存图片新到本地

                string newPath = "Temp//orderPic//";

                string startupPath = AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(startupPath + newPath))//如果不存在文件夹则创建文件夹
                {
                    System.IO.Directory.CreateDirectory(startupPath + newPath);
                }
                string filepath = startupPath + newPath + image.pic_name;
                // The same folder and script-name check as in UploadPic. A refused name ends the
                // request, and images already written in earlier loop passes stay on disk.
                if (!IsInFolder(startupPath + newPath, filepath) || Command.BLFile.IsServerScript(filepath))
                {
                    result.bResult = false;
                    result.errMsg = "文件名不合法！";
                    return result;
                }
                if (System.IO.File.Exists(filepath))
                {
                    MILELOR.Utility.FileHandler.FileDel(filepath);
                }
                MemoryStream Mst = new MemoryStream(bytes);
                FileStream Fst = new FileStream(filepath, FileMode.Create, FileAccess.ReadWrite);
                Mst.WriteTo(Fst);
                Mst.Close();
                Fst.Close();

                string MD5 = MILELOR.Utility.FileHandler.GetFileMD5(filepath);

                strSql = new StringBuilder();
                strSql.Append("insert into sys_t_image(");
                strSql.Append("model_id,image_id,picture,other,flow_id,pic_name,pic_md5,local_change,local_date)");
                strSql.Append(" values (");
                strSql.Append("@model_id,@image_id,@picture,@other,@flow_id,@pic_name,@pic_md5,@local_change,@local_date)");
                SqlParameter[] parameters = {
					                            new SqlParameter("@model_id",SqlDbType.VarChar,2),
					                            new SqlParameter("@image_id",SqlDbType.VarChar,50),
					                            new SqlParameter("@picture",SqlDbType.Image),
					                            new SqlParameter("@other",SqlDbType.VarChar,255),
					                            new SqlParameter("@flow_id",SqlDbType.Decimal,9),
					                            new SqlParameter("@pic_name",SqlDbType.VarChar,60),
					                            new SqlParameter("@pic_md5",SqlDbType.VarChar,50),
					                            new SqlParameter("@local_change",SqlDbType.Decimal,13),
					                            new SqlParameter("@local_date",SqlDbType.DateTime)};
                parameters[0].Value = "S";
                parameters[1].Value = image.image_id;
                parameters[2].Value = bytes;
                parameters[3].Value = filepath;
                parameters[4].Value = image.flow_id;
                parameters[5].Value = image.pic_name;
                parameters[6].Value = MD5;
                parameters[7].Value = 0;
                parameters[8].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                MILELOR.Utility.Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql2:" + strSql.ToString());
                #endregion
            }
            if (sqllist.Count > 0)
            {
                int hasCout = UtilityHandler.ToIntEx(MILELOR.DBUtility.DbHelperSQL.ExecuteSqlTranByUp(sqllist));
                if (hasCout > 0)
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
        /// 上传文件
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UploadFile(UploadParam param)
        {
            // Saves a single base64-encoded file under Temp//file// with the name the caller
            // gives. It writes no database row, and success depends only on BLFile.InWriteFile.
            Result result = new Result();
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            Byte[] bytes = new Byte[0];
            // As with images, "%2B" is turned back into '+' before decoding. Invalid base64 throws
            // out of this method.
            string pic = param.file_base64.Replace("%2B", "+");
            bytes = System.Convert.FromBase64String(pic);

            #region 保存图片新到本地

            string newPath = "Temp//file//";
            string startupPath = AppDomain.CurrentDomain.BaseDirectory;
            if (!System.IO.Directory.Exists(startupPath + newPath))//如果不存在文件夹则创建文件夹
            {
                System.IO.Directory.CreateDirectory(startupPath + newPath);
            }
            string filepath = startupPath + newPath + param.file_name;
            // The file name must resolve to a path inside the file folder and must not be flagged
            // by IsServerScript, or the upload is refused before anything is written.
            if (!IsInFolder(startupPath + newPath, filepath) || Command.BLFile.IsServerScript(filepath))
            {
                result.bResult = false;
                result.errMsg = "文件名不合法！";
                return result;
            }
            if (System.IO.File.Exists(filepath))
            {
                MILELOR.Utility.FileHandler.FileDel(filepath);
            }
             // The file is written by BLFile.InWriteFile, and its boolean result decides which
             // message is returned.
             bool re = MILELOR.Mobile.BLL.Command.BLFile.InWriteFile(bytes, filepath);
             if (re)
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
                #endregion
        }

        /// <summary>
        /// 查询商品是否存在
        /// </summary>
        /// <param name="barcode"></param>
        /// <param name="softid"></param>
        /// <returns></returns>
        public override Result ExistItemInfo(string barcode, int softid)
        {
            // Reports whether any item matches the barcode, checking both the item_barcode and
            // barcode columns of view_item_subno. If one does, oResult holds the first matching
            // item_no from a TOP 1 query and sErrCode is ExistData; otherwise sErrCode is NoData.
            Result result = new Result();
            result.bResult = false;
            try
            {
                if (softid == null || softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                //强转为规则码
               string strWhere = string.Format(" item_no in(select item_no from view_item_subno WHERE  item_barcode ='{0}'  or barcode = '{0}' ) ", SqlValue(barcode));
                MILELOR.Utility.Log.WriteDebug(typeof(BizGoods), "查询商品是否存在：" + strWhere);
                // The count and the TOP 1 query share one filter. The second query runs only when
                // the count is above zero.
                result.bResult = DbHelperSQL.GetCount("bi_t_item_info", strWhere) > 0;
                if (result.bResult)
                {
                    string sql = "select top 1 item_no from bi_t_item_info where  " + strWhere;
                    MILELOR.Utility.Log.WriteDebug(typeof(BizGoods), "查询商品是否存在：" + sql);
                    result.oResult = DbHelperSQL.GetSingle(sql);
                    result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.ExistData);
                }
                else
                {
                    result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.NoData);
                }
            }
            catch (Exception e)
            {
                // Database errors are logged under the BizGoods type and reported as
                // DBOperateError, with bResult false.
                Log.WriteLog(typeof(BizGoods), e);
                result.bResult = false;
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.DBOperateError);
                result.errMsg = "数据库操作错误";
            }
            return result;
        }

        /// <summary>
        /// 获取商品自定义
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetCustomSetup(UploadParam param)
        {
            // Returns all custom attribute groups, each carrying its own attribute definitions, as
            // a JSON string in oResult.
            Result result = new Result();
            result.bResult = false;
            try
            {
                if (param == null || param.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                List<customSetupGroupResult> list = new List<customSetupGroupResult>();
                string strSql = string.Format(" SELECT  [custom_type],[group_no],[group_name],[column_num],[sort_id]  FROM [t_custom_setup_group] ");
                MILELOR.Utility.Log.WriteDebug(typeof(BizGoods), "查询自定义属性：" + strSql);
                DataTable td = DbHelperSQL.QueryTable(strSql);
                if (td != null && td.Rows != null && td.Rows.Count > 0)
                {
                    // JsonHelp.DataTableChangeList maps the rows onto customSetupGroupResult
                    // objects. With no group rows, the list stays empty.
                    List<customSetupGroupResult> ls = JsonHelp.DataTableChangeList<customSetupGroupResult>(td);
                    list = ls;
                }
                strSql = string.Format(" SELECT [group_no],[custom_no],[custom_name],[display_type],[sort_id]  FROM [t_custom_setup] ");
                MILELOR.Utility.Log.WriteDebug(typeof(BizGoods), "查询自定义属性2：" + strSql);
                DataTable tt = DbHelperSQL.QueryTable(strSql);
                if (tt != null && tt.Rows != null && tt.Rows.Count > 0)
                {
                    List<t_custom_setup> l = JsonHelp.DataTableChangeList<t_custom_setup>(tt);
                    if (list != null && list.Count > 0)
                    {
                        foreach (var cust in list)
                        {
                            // Attributes are matched to groups by group_no. An attribute whose
                            // group_no matches no group is not returned.
                            cust.customSetup = l.Where(a => a.group_no == cust.group_no).ToList();
                        }
                    }
                }
                result.bResult = true;
                // The list of groups is serialized even when it is empty, and bResult is true in
                // both cases.
                result.oResult = JsonHelp.ToString<List<customSetupGroupResult>>(list);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Success);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizGoods), e);
                result.bResult = false;
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.DBOperateError);
                result.errMsg = "数据库操作错误";
            }
            return result;
        }

        /// <summary>
        /// 转义拼入SQL字符串常量的值中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlValue(object value)
        {
            // Doubles every single quote so the value can go inside a '...' SQL literal; for
            // example O'Brien becomes O''Brien. A null value returns null, which string.Format and
            // concatenation then insert as an empty string, so the literal becomes ''.
            string text = value == null ? null : value.ToString();
            return text == null ? null : text.Replace("'", "''");
        }

        /// <summary>
        /// 判断文件路径是否位于指定文件夹内
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="filepath"></param>
        /// <returns></returns>
        private static bool IsInFolder(string folder, string filepath)
        {
            // Both paths are normalized with Path.GetFullPath, so ".." segments are resolved
            // before the two paths are compared.
            string baseFull = Path.GetFullPath(folder);
            // The trailing separator stops a sibling folder from matching: "C:\app\Temp\pic" must
            // not accept "C:\app\Temp\pictures\a.jpg".
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(filepath);
            // The resolved file path must be strictly longer than the folder and start with it,
            // ignoring case. The folder itself, which is what an empty file name resolves to, is
            // therefore refused. For example, "C:\app\Temp\pic\a.jpg" passes and
            // "C:\app\Temp\a.jpg" fails.
            return full.Length > baseFull.Length && full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }
    }
    
}
