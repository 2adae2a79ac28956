/*
 * Reads purchase order sheets from srm_t_order_main (one master row per sheet) and
 * srm_t_order_child (the sheet's lines), and writes confirmation data back to them. SelectPeMaster
 * lists masters that match optional filters, SelectPeDetail returns the lines of one sheet, and
 * both turn the rows into a JSON string in Result.oResult through JsonHelp. PeAdd first reads the
 * sheet to check its flags, then queues a parameterised UPDATE for the master and one for each
 * uploaded line, and sends the whole list in one call to DbHelperSQL.ExecuteSqlTranByUp. The two
 * queries build SQL as text and pass every caller value through SqlText. The only shared state is
 * errorEr, which a method overwrites whenever it sets an error code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// 供应链 采购订货 业务处理类
    /// </summary>
    public class BizGYLCaiGouGuanLi:IGYLCaiGouGuanLi
    {

        /// <summary>
        /// Instance field rather than a local, so a code set by one call stays until the next call
        /// overwrites it; each method assigns it just before copying its integer value into
        /// Result.sErrCode.
        /// </summary>
        private ErrorCode errorEr = ErrorCode.未知数据错误;
        
        /// <summary>
        ///  供应链 采购订货查询主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPeMaster(CGItemOrderParam param)
        {
            Result obj = new Result();
            DataTable dtBillList = new DataTable();
            // Starts as false so every early return reports failure; only the paths that reach the
            // end of the method set it to true.
            obj.bResult = false;

            // softid must be present and exactly -4; a null param, a null softid or any other
            // number returns this message without running a query.
            if (param == null || param.softid == null || param.softid != -4) //判断参数
            {
                obj.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return obj;
            }

            StringBuilder sbSql = new StringBuilder();
            // When agree_inhand is '1', both order_status and dh_status are reported as '9';
            // otherwise the stored values are used, with a null dh_status shown as '0'. last_date
            // is the latest oper_Date among ic_t_inout_store_master rows whose voucher_no equals
            // the sheet number, or null if there are none.
            sbSql.Append(@"select a.sheet_no,a.order_man,a.oper_id,a.valid_date,a.oper_date,a.total_amount,a.agree_inhand,
                                case when a.agree_inhand = '1' then '9' else a.order_status end as order_status,
                                case when a.agree_inhand = '1' then '9' else Isnull(a.dh_status,'0') end as dh_status,
                                a.sale_way,a.memo,b.branch_name,c.sup_name,a.approve_flag,a.cm_branch,a.other2,
                                a.other1,a.approve_man,a.approve_date,a.num1,a.num2,a.num3,a.ask_no,a.p_sheet_no,
                                a.sup_no,a.coin_code,a.branch_no,a.trans_no,a.paid_amount,a.cycle,a.approveed_id,
                                last_date = (select max(oper_Date) from ic_t_inout_store_master where voucher_no = a.sheet_no),
                                a.cm_flag,dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,a.del_flag) as sheet_status,
                                a.del_flag,a.del_operid,a.affirm_flag,a.affirm_date,a.affirm_man,a.affirm_idea,   
                                a.affirm_amt, a.del_date,b.[address],b.branch_tel,c.sale_no ")
                ;
            // The comma joins with WHERE conditions act as inner joins, so a master row without a
            // matching branch, or without a supplier whose supcust_flag is 'S', is dropped. The
            // date test keeps rows whose oper_date lies within beginDate..endDate inclusive, and
            // also any row with agree_inhand '1' whose valid_date is today or later, whatever its
            // oper_date. For example, valid_date tomorrow gives datediff 1 and the row is kept.
            sbSql.Append("   from srm_t_order_main a,bi_t_branch_info b,bi_t_supcust_info c")
                .Append(" where ( a.branch_no = b.branch_no ) and( a.sup_no = c.supcust_no ) and( c.supcust_flag = 'S' ) and( a.trans_no = 'P' )")
                .AppendFormat(" and   ((a.oper_date>='{0}' and a.oper_date<='{1}') or (a.agree_inhand = '1' and datediff(day,getdate(),a.valid_date) >=0))", SqlText(param.beginDate), SqlText(param.endDate));
                
            // Matches a substring, so "0012" finds every sheet number that contains it. SqlText
            // doubles only quotes, so % or _ typed by the caller still act as LIKE wildcards.
            if (!string.IsNullOrEmpty(param.sheetNo))
            {
                sbSql.AppendFormat(" and a.sheet_no like '%{0}%'", SqlText(param.sheetNo));
            }

            if (!string.IsNullOrEmpty(param.sup_no))
            {
                sbSql.AppendFormat(" and a.sup_no = '{0}'", SqlText(param.sup_no));
            }

            if (!string.IsNullOrEmpty(param.item_have_ok))
            {
                sbSql.AppendFormat(" and a.affirm_flag ='{0}'", SqlText(param.item_have_ok));
            }

            // Also accepts rows whose branch_no is '*'.
            if (!string.IsNullOrEmpty(param.branchNo))
            {
                // A two-character branchNo compares only the first two characters of branch_no, so
                // "01" matches "0105". Any other length must match the whole value.
                if (param.branchNo.Length == 2)
                {
                    sbSql.AppendFormat(" and  left(a.branch_no,2) in ('{0}','*')", SqlText(param.branchNo));
                }
                else
                {
                    sbSql.AppendFormat(" and a.branch_no in ('{0}','*')", SqlText(param.branchNo));
                }
            }

            // These three blocks exclude each other, depending on which of item_subno and
            // item_name are set. A sheet is kept when at least one of its lines has a matching
            // item. With both set, the item must match the name (item_name or item_subname) and
            // the code (item_subno, item_barcode or barcode); {0} is the code and {1} is the name.
            if (!string.IsNullOrEmpty(param.item_subno) && !string.IsNullOrEmpty(param.item_name))
            {
                sbSql.AppendFormat(" And Exists (select * from srm_t_order_child abc where abc.sheet_no = a.sheet_no and abc.item_no in ( select item_no from view_item_subno where  (item_name like '%{1}%' or item_subname like '%{1}%')  and (item_subno like '%{0}%' Or item_barcode like '%{0}%' Or barcode like '%{0}%')))", SqlText(param.item_subno), SqlText(param.item_name));
            }

            if (!string.IsNullOrEmpty(param.item_subno) && string.IsNullOrEmpty(param.item_name))
            {
                sbSql.AppendFormat(" And Exists (select * from srm_t_order_child abc where abc.sheet_no = a.sheet_no and abc.item_no in ( select item_no from view_item_subno where (item_subno like '%{0}%' Or item_barcode like '%{0}%' Or barcode like '%{0}%')))", SqlText(param.item_subno));
            }

            if (string.IsNullOrEmpty(param.item_subno) && !string.IsNullOrEmpty(param.item_name))
            {
                sbSql.AppendFormat(" And Exists (select * from srm_t_order_child abc where abc.sheet_no = a.sheet_no and abc.item_no in ( select item_no from view_item_subno where  (item_name like '%{0}%' or item_subname like '%{0}%')))", SqlText(param.item_name));
            }

            sbSql.Append(" order by sheet_no ");

            // Logs the complete SQL text, with the caller's values already inside it.
            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 供应链采购订货查询主表 参数sql： " + sbSql.ToString());

            dtBillList = DbHelperSQL.QueryTable(sbSql.ToString());
            // A null table and an empty table both go to the else branch.
            if (dtBillList != null && dtBillList.Rows != null && dtBillList.Rows.Count > 0)     //将bill数据 转成 对象字符串
            {

                // Maps each row onto srm_t_order_mainResult by column, then serialises the list
                // into the string returned in oResult.
                List<srm_t_order_mainResult> result = JsonHelp.DataTableChangeList<srm_t_order_mainResult>(dtBillList);
                obj.oResult = JsonHelp.ToString(result);
            }
            else
            {
                // No rows is not a failure: the code and message are set, oResult stays unset, and
                // bResult still ends up true.
                errorEr = ErrorCode.数据正常返回_但查无此数据;
                obj.sErrCode = ((int)errorEr).ToString();
                obj.errMsg = "数据正常返回，但查无此数据";

            }
            obj.bResult = true;

            return obj;
        }

        /// <summary>
        /// 供应链 采购订货查询明细表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPeDetail(CGItemOrderParam param)
        {
            Result obj = new Result();
            DataTable dtBillList = new DataTable();
            obj.bResult = false;

            if (param == null || param.softid == null || param.softid != -4) //判断参数
            {
                obj.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return obj;
            }

            StringBuilder sbSql = new StringBuilder();
            // order_qnty, affirm_qty and bw_stock_qty are divided by unit_factor to give them in
            // the line's unit. For example, order_qnty 24 with unit_factor 12 gives 2. A null
            // unit_factor becomes 1, and a null quantity becomes 0. item_stock_qty is the
            // undivided stock, and bw_storage is a column of 100 spaces that is not read from any
            // table.
            sbSql.Append(@"select b.sheet_no, b.item_no,b.unit_no, b.unit_factor, b.source_price,b.in_price,   
                            isnull(b.order_qnty,0)/isnull(b.unit_factor,1) as order_qnty,   
                            b.sub_amount, b.real_qty, b.tax_rate, b.other1, b.other2,   
                            b.other3, b.flow_id, b.num1, b.num2, b.num3,b.sheet_sort,   
                            b.discount,b.barcode, b.affirm_flag, isnull(b.affirm_qty,0)/isnull(b.unit_factor,1) as affirm_qty, b.affirm_memo,   
                            b.affirm_price, b.birth_date,b.valid_date, c.item_subno,   
                            c.item_name, c.item_subname, c.item_clsno, c.item_brand, c.item_brandname,   
                            c.item_unit_no, c.item_size, c.item_product_area, c.item_price,   
                            c.item_base_price, c.item_sale_price, c.item_vip_price, c.item_other1,   
                            c.item_other2, c.item_other3, c.item_sup_no, c.item_counter_code,   
                            c.item_num1, c.item_num2, c.item_num3, c.item_barcode, c.item_abc,   
                            c.item_sn_flag, c.item_valid_day, c.item_base_price2, c.item_base_price3,   
                            c.item_base_price4, c.item_base_price5, c.item_vip_price2,c.item_vip_price3,                            
                            isnull(e.stock_qty,0)/isnull(b.unit_factor,1)  as bw_stock_qty,
                            e.stock_qty as item_stock_qty,space(100) as bw_storage,
                            d.max_qty,d.min_qty,b.real_nprice,b.tax_amt,b.sub_namt,c.item_sale_no,b.flow_id,b.color_no,b.cm_no ");
            // Left joins keep a line even when it has no master row, no stock target or no stock
            // row, and those columns come back null. Stock and targets are looked up for the
            // master's branch_no.
            sbSql.Append("  from srm_t_order_child b left join srm_t_order_main a on a.sheet_no = b.sheet_no   ");
            sbSql.Append("  left join ic_t_branch_stock_target d on b.item_no = d.item_no and a.branch_no = d.branch_No   ");
            // view_item_info is joined with a comma and the item_no condition below, which acts as
            // an inner join, so a line whose item is absent from that view is left out.
            sbSql.Append("  left join ic_t_branch_stock e on b.item_no = e.item_no and a.branch_no = e.branch_no,view_item_info c ");
            sbSql.Append(" where b.item_no = c.item_no");
            
            // Exact match on a single sheet number; a null sheetNo becomes an empty string in the
            // query.
            sbSql.AppendFormat(" and  b.sheet_no='{0}' ", SqlText(param.sheetNo));
            
            // Returns the lines in their stored sheet_sort order.
            sbSql.Append(" order by b.sheet_sort ");

            Log.WriteDebug(typeof(BizCaiGouGuanLi), "供应链采购订货查询明细表 参数sql： " + sbSql.ToString());

            dtBillList = DbHelperSQL.QueryTable(sbSql.ToString());
            if (dtBillList != null && dtBillList.Rows != null && dtBillList.Rows.Count > 0)     //将bill数据 转成 对象字符串
            {

                var result = JsonHelp.DataTableChangeList<srm_t_order_childResult>(dtBillList);
                obj.oResult = JsonHelp.ToString(result);
            }
            else
            {
                // As in SelectPeMaster, an empty result still returns bResult true, with the "not
                // found" code and message.
                errorEr = ErrorCode.数据正常返回_但查无此数据;
                obj.sErrCode = ((int)errorEr).ToString();
                obj.errMsg = "数据正常返回，但查无此数据";
            }
            obj.bResult = true;
            return obj;
        }

        /// <summary>
        /// 供应链 采购订货确认单 上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PeAdd(peUpdata models)
        {
            Result obj = new Result();
            StringBuilder strSql = null;
            SqlParameter[] parameters = null;
            obj.bResult = false;
            // Collects every UPDATE command; nothing is written until the whole list is executed
            // at the end.
            List<MILELOR.DBUtility.CommandInfo> sqlList = new List<MILELOR.DBUtility.CommandInfo>();

            // The master must be present and carry softid -4; the detail list is not checked here.
            if (models.master == null || models.master.softid != -4) //判断参数
            {
                obj.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return obj;
            }

            #region 检查记录是否为可修改状态
            // Reads the sheet's flags among trans_no 'P' rows. An upload proceeds only when
            // approve_flag is '1', del_flag is '0' and affirm_flag is '0'. Every rejection below,
            // including "not found", returns code 此单不为已审核状态不可更改 with bResult false.
            strSql = new StringBuilder();
            strSql.Append("select a.sheet_no,a.approve_flag,a.del_flag,a.affirm_flag  from srm_t_order_main a ");
            strSql.Append(" where  a.trans_no = 'P' ");
            strSql.AppendFormat(" and a.sheet_no ='{0}' ", SqlText(models.master.sheet_no));

            DataTable dtMaster = DbHelperSQL.QueryTable(strSql.ToString());

            if (dtMaster != null && dtMaster.Rows != null && dtMaster.Rows.Count > 0)
            {
                List<srm_t_order_mainResult> lsMain = JsonHelp.DataTableChangeList<srm_t_order_mainResult>(dtMaster);
                if (lsMain != null && lsMain.Count > 0)
                {
                    // Only the first returned row is checked.
                    srm_t_order_mainResult oMain = lsMain[0];

                    if (oMain.approve_flag != "1")
                    {
                        errorEr = ErrorCode.此单不为已审核状态不可更改;
                        obj.sErrCode = ((int)errorEr).ToString();
                        obj.errMsg = "此单[" + models.master.sheet_no + "]当前不是已审核状态，不可更改";
                        return obj;
                    }

                    if (oMain.del_flag != "0")
                    {
                        errorEr = ErrorCode.此单不为已审核状态不可更改;
                        obj.sErrCode = ((int)errorEr).ToString();
                        obj.errMsg = "此单[" + models.master.sheet_no + "]当前不是未作废状态，不可更改";
                        return obj;
                    }

                    // An upload is accepted only while affirm_flag is still '0'; any other value
                    // returns here.
                    if (oMain.affirm_flag != "0") 
                    {
                        errorEr = ErrorCode.此单不为已审核状态不可更改;
                        obj.sErrCode = ((int)errorEr).ToString();
                        obj.errMsg = "此单[" + models.master.sheet_no + "]当前不是未未确认状态，不可更改";
                        return obj;
                    }
                }
                else
                {
                    errorEr = ErrorCode.此单不为已审核状态不可更改;
                    obj.sErrCode = ((int)errorEr).ToString();
                    obj.errMsg = "未查询到此单[" + models.master.sheet_no + "]";
                    return obj;
                }
            }
            else
            {
                errorEr = ErrorCode.此单不为已审核状态不可更改;
                obj.sErrCode = ((int)errorEr).ToString();
                obj.errMsg = "未查询到此单[" + models.master.sheet_no + "]";
                return obj;
            }
            #endregion
             
            
            #region 上传主表 srm_t_order_main表

            // The WHERE clause repeats trans_no 'P' and approve_flag '1', so the master update
            // changes no row if the sheet's approval changed between the check above and
            // execution.
            strSql = new StringBuilder();
            strSql.Append("UPDATE srm_t_order_main SET total_amount = @total_amount,  ");
            strSql.Append("affirm_flag = @affirm_flag, affirm_date = @affirm_date, ");
            strSql.Append("affirm_man = @affirm_man, affirm_idea = @affirm_idea,  ");
            strSql.Append("affirm_amt = @affirm_amt, order_man = @order_man , ");
            strSql.Append("oper_id =@oper_id  , sale_way = @sale_way , valid_date = @valid_date  ");
            strSql.Append("WHERE sheet_no =@sheet_no AND trans_no = 'P' AND approve_flag = '1' ;");



            // Assignments below use array positions, so the order here must match them: index 0 is
            // @total_amount and index 10 is @sheet_no.
            parameters = new SqlParameter[]{
						new SqlParameter("@total_amount",SqlDbType.Decimal,14),
						new SqlParameter("@affirm_flag", SqlDbType.VarChar,1),
						new SqlParameter("@affirm_date", SqlDbType.DateTime),
						new SqlParameter("@affirm_man", SqlDbType.VarChar,12),
						new SqlParameter("@affirm_idea", SqlDbType.VarChar,200),
						new SqlParameter("@affirm_amt",SqlDbType.Decimal,14),
						new SqlParameter("@order_man", SqlDbType.VarChar,4),
                        new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                        new SqlParameter("@sale_way",SqlDbType.VarChar,2),
                        new SqlParameter("@valid_date",SqlDbType.DateTime),
                        new SqlParameter("@sheet_no",SqlDbType.VarChar,14)
						};

            // Every value, including affirm_flag and affirm_date, is copied from the caller's
            // master unchanged; the method computes none of them.
            parameters[0].Value = models.master.total_amount;
            parameters[1].Value = models.master.affirm_flag;
            parameters[2].Value = models.master.affirm_date;
            parameters[3].Value = models.master.affirm_man;
            parameters[4].Value = models.master.affirm_idea;
            parameters[5].Value = models.master.affirm_amt;
            parameters[6].Value = models.master.order_man;
            parameters[7].Value = models.master.oper_id;    
            parameters[8].Value = models.master.sale_way;        
            parameters[9].Value = models.master.valid_date;
            parameters[10].Value = models.master.sheet_no;
            // The master command is queued first, ahead of the line commands.
            sqlList.Add(new MILELOR.DBUtility.CommandInfo(strSql.ToString(), parameters));
            Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_main表]新增 参数：sheet_no " + parameters[0].Value + ",sup_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
            #endregion

            #region 上传明细表 srm_t_order_child 表
            // Each uploaded line is checked through BizGoods().GetInfo. A missing item, or one
            // with a null item_subno, returns at once with bResult false, and since no command has
            // run yet, nothing is written.
            foreach (srm_t_order_childResult model in models.detail)
            {
                var item = new BizGoods().GetInfo(model.item_no);
                if (item == null || item.item_subno == null)
                {
                    obj.errMsg = "采购订货单号[" + models.master.sheet_no + "] 与其关联的商品ID:" + model.item_no + " 不存在!";
                    return obj;
                }

                // A line is found only when sheet_no, item_no, flow_id, sheet_sort, barcode,
                // color_no and cm_no all match. Under SQL equality a null in any of these matches
                // no row, so that line is left unchanged.
                strSql = new StringBuilder();
                strSql.Append("UPDATE srm_t_order_child set affirm_flag=@affirm_flag, affirm_qty=@affirm_qty,  ");
                strSql.Append("affirm_price=@affirm_price,affirm_memo=@affirm_memo, ");
                strSql.Append("sub_amount=@sub_amount,discount=@discount ");
                strSql.Append("WHERE sheet_no = @sheet_no AND item_no = @item_no ");
                strSql.Append("AND flow_id = @flow_id  AND sheet_sort = @sheet_sort   AND barcode = @barcode  ");
                strSql.Append("AND color_no = @color_no AND cm_no = @cm_no ;");     


                parameters = new SqlParameter[] {
                    new SqlParameter("@affirm_flag",SqlDbType.VarChar,1),			
			        new SqlParameter("@affirm_qty",SqlDbType.Decimal,14),
			        new SqlParameter("@affirm_price",SqlDbType.Decimal,14),
                    new SqlParameter("@affirm_memo",SqlDbType.VarChar,200),
                    new SqlParameter("@sub_amount",SqlDbType.Decimal,14),
                    new SqlParameter("@discount",SqlDbType.Decimal,14),

                    new SqlParameter("@sheet_no", SqlDbType.VarChar,14),			
			        new SqlParameter("@item_no", SqlDbType.VarChar,13),
			        new SqlParameter("@flow_id", SqlDbType.Decimal,14),
			        new SqlParameter("@sheet_sort", SqlDbType.Int),
			        new SqlParameter("@barcode", SqlDbType.VarChar,25),
                    new SqlParameter("@color_no", SqlDbType.VarChar,6),
                    new SqlParameter("@cm_no", SqlDbType.VarChar,6)
                    }; 

                parameters[0].Value = model.affirm_flag;
                parameters[1].Value = model.affirm_qty;
                parameters[2].Value = model.affirm_price;
                parameters[3].Value = model.affirm_memo;
                parameters[4].Value = model.sub_amount;
                parameters[5].Value = model.discount;
                // The sheet number comes from the master and not from the line, so every line
                // update targets the checked sheet.
                parameters[6].Value = models.master.sheet_no;
                // item_no is taken from the looked-up item rather than from the uploaded line.
                parameters[7].Value = item.item_no;
                parameters[8].Value = model.flow_id;
                parameters[9].Value = model.sheet_sort;
                parameters[10].Value = model.barcode;
                parameters[11].Value = model.color_no;
                parameters[12].Value = model.cm_no;

                sqlList.Add(new MILELOR.DBUtility.CommandInfo(strSql.ToString(), parameters));


                Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_child表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

            }

            #endregion

            // All queued commands go to DbHelperSQL.ExecuteSqlTranByUp in one call. The returned
            // value is converted with ToIntEx, and the upload counts as successful only when it is
            // greater than 0; otherwise bResult stays false with 失败！.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqlList)) > 0)
            {
                obj.errMsg = "成功！";
                obj.bResult = true;
            }
            else
            {
                obj.errMsg = "失败！";
            }

            return obj;
        }

        /// <summary>
        /// Turns null into an empty string; otherwise takes ToString() and doubles each single
        /// quote so the value stays inside a quoted SQL literal, e.g. ab'c becomes ab''c. Other
        /// characters, including LIKE wildcards, pass through unchanged.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }
    }
}
