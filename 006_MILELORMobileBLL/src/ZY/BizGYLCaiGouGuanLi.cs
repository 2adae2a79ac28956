/*
 * Serves purchase-order queries and confirmations against SQL Server. The two read methods build
 * SELECT text in a StringBuilder and append filters taken from the request. They run it through
 * DbHelperSQL.QueryTable, map the rows to model lists with JsonHelp and return them as JSON in
 * Result.oResult. PeAdd first checks the sheet's current flags, then queues one parameterized
 * UPDATE for the master row and one per detail line, and runs them together through
 * ExecuteSqlTranByUp. Each public method returns at once, with bResult false, unless the request's
 * softid equals -7.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// Implements IGYLCaiGouGuanLi through overrides. The only state is errorEr, so a code set by
    /// one call stays in the field for later calls on the same instance, though each method reads
    /// it only right after setting it.
    /// </summary>
    public  class BizGYLCaiGouGuanLi : IGYLCaiGouGuanLi
    {
        /// <summary>
        /// Starts as succeed; the methods assign NoResult or ZY抱歉 to it and then copy its integer
        /// value into Result.sErrCode.
        /// </summary>
        private MILELOR.Mobile.Model.ErrorCode errorEr = MILELOR.Mobile.Model.ErrorCode.succeed;

        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        private static string EscapeSql(object value)
        {
            // Doubling each single quote keeps a value inside the quoted SQL literal it is
            // formatted into; for example O'Brien becomes O''Brien. A null stays null, and
            // AppendFormat writes null arguments as empty text.
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 采购订货查询主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectPeMaster(MILELOR.Mobile.Model.CGItemOrderParam param)
        {
            MILELOR.Mobile.Model.Result result = new MILELOR.Mobile.Model.Result();
            System.Data.DataTable resultTable = new DataTable();
            // bResult is set false first so that the early return below reports failure; it
            // becomes true only after the query has run.
            result.bResult = false;
            // Rejects a null param or any softid other than -7 before any SQL is built or run.
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();


            // When agree_inhand is '1', both order_status and dh_status are reported as '9'
            // whatever is stored; otherwise a null dh_status is reported as '0'. last_date is the
            // latest oper_Date among store in/out master rows whose voucher_no is this sheet, and
            // is null when there are none.
            strSql.Append("select a.sheet_no,a.order_man,a.oper_id,a.valid_date,a.oper_date,a.total_amount,a.agree_inhand,\r\n                                " +
                          "case when a.agree_inhand = '1' then '9' else a.order_status end as order_status,\r\n                                " +
                          "case when a.agree_inhand = '1' then '9' else Isnull(a.dh_status,'0') end as dh_status,\r\n                                " +
                          "a.sale_way,a.memo,b.branch_name,c.sup_name,a.approve_flag,a.cm_branch,a.other2,\r\n                                a.other1,a.approve_man,a.approve_date,a.num1,a.num2,a.num3,a.ask_no,a.p_sheet_no,\r\n                                " +
                          "a.sup_no,a.coin_code,a.branch_no,a.trans_no,a.paid_amount,a.cycle,a.approveed_id,\r\n                                " +
                          "last_date = (select max(oper_Date) from ic_t_inout_store_master where voucher_no = a.sheet_no),\r\n                                " +
                          "a.cm_flag,dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,a.del_flag) as sheet_status,\r\n                                " +
                          "a.del_flag,a.del_operid,a.affirm_flag,a.affirm_date,a.affirm_man,a.affirm_idea,   \r\n                                " +
                          "a.affirm_amt, a.del_date,b.[address],b.branch_tel,c.sale_no "); 

            // Comma joins; the WHERE clause below turns them into inner joins, so an order without
            // a matching branch or supplier row is left out.
            strSql.Append("   from srm_t_order_main a,bi_t_branch_info b,bi_t_supcust_info c");

            // Keeps only suppliers (supcust_flag 'S') and sheets whose trans_no is 'P'.
            strSql.Append(" where ( a.branch_no = b.branch_no ) and( a.sup_no = c.supcust_no ) and( c.supcust_flag = 'S' ) and( a.trans_no = 'P' )");

            // The date range includes both ends. The OR also keeps any order with agree_inhand '1'
            // whose valid_date is today or later, whatever its oper_date. For example, an order
            // created before beginDate with agree_inhand '1' and valid_date tomorrow still
            // appears.
            strSql.AppendFormat(" and   ((a.oper_date>='{0}' and a.oper_date<='{1}') or (a.agree_inhand = '1' and datediff(day,getdate(),a.valid_date) >=0))",
                                  EscapeSql(param.beginDate), EscapeSql(param.endDate));

            if (!string.IsNullOrEmpty(param.sheetNo))
            {
                // Substring match, so a partial sheet number finds every sheet that contains it.
                strSql.AppendFormat(" and a.sheet_no like '%{0}%'", EscapeSql(param.sheetNo));
            }

            if (!string.IsNullOrEmpty(param.sup_no))
            {
                strSql.AppendFormat(" and a.sup_no = '{0}'",EscapeSql(param.sup_no));
            }

            if (!string.IsNullOrEmpty(param.item_have_ok))
            {
                strSql.AppendFormat(" and a.affirm_flag ='{0}'",EscapeSql(param.item_have_ok));
            }

            // The branch filter always lets sheets whose branch_no is '*' through as well.
            if (!string.IsNullOrEmpty(param.branchNo))
            {
                // A two-character branchNo is compared with the first two characters of branch_no;
                // for example '01' matches '0105', '0199' and '*'. Any other length must match
                // branch_no exactly.
                if (param.branchNo.Length == 2)
                {
                    //连锁管理分店进入采购订货查询显示总部的订货单
                    strSql.AppendFormat(" and  left(a.branch_no,2) in ('{0}','*')", EscapeSql(param.branchNo));
                }
                else
                {
                    strSql.AppendFormat(" and a.branch_no in ('{0}','*')", EscapeSql(param.branchNo));
                }
            }

            // These three blocks are mutually exclusive. When both item_subno and item_name are
            // given, a sheet must contain a line whose item matches on both the name fields and
            // the code or barcode fields.
            if (!string.IsNullOrEmpty(param.item_subno) && !string.IsNullOrEmpty(param.item_name))
            {
                strSql.AppendFormat(" And Exists (select * from srm_t_order_child abc where abc.sheet_no = a.sheet_no and abc.item_no in ( select item_no from view_item_subno where  (item_name like '%{1}%' or item_subname like '%{1}%')  and (item_subno like '%{0}%' Or item_barcode like '%{0}%' Or barcode like '%{0}%')))", EscapeSql(param.item_subno) ,EscapeSql(param.item_name) );
              
            }

            // Only a code is given: any child line whose item_subno, item_barcode or barcode
            // contains it selects the sheet.
            if (!string.IsNullOrEmpty(param.item_subno) && string.IsNullOrEmpty(param.item_name))
            {
                strSql.AppendFormat(" And Exists (select * from srm_t_order_child abc where abc.sheet_no = a.sheet_no and abc.item_no in ( select item_no from view_item_subno where (item_subno like '%{0}%' Or item_barcode like '%{0}%' Or barcode like '%{0}%')))", EscapeSql(param.item_subno));
                
            }

            // Only a name is given: any child line whose item_name or item_subname contains it
            // selects the sheet.
            if (string.IsNullOrEmpty(param.item_subno) && !string.IsNullOrEmpty(param.item_name))
            {
                strSql.AppendFormat(" And Exists (select * from srm_t_order_child abc where abc.sheet_no = a.sheet_no and abc.item_no in ( select item_no from view_item_subno where  (item_name like '%{0}%' or item_subname like '%{0}%')))", EscapeSql(param.item_name));
                
            }

            // Sorting by sheet_no gives a stable order for the list sent to the client.
            strSql.Append(" order by sheet_no ");
            // Writes the full SQL text at debug level before it runs.
            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 供应链采购订货查询主表 参数sql： " + strSql.ToString());
            resultTable = DbHelperSQL.QueryTable(strSql.ToString());

            // An empty result is not a failure: bResult still ends true, and only sErrCode
            // (NoResult) and errMsg show that nothing matched.
            if (resultTable != null && resultTable.Rows != null && resultTable.Rows.Count > 0)
            {
                List<MILELOR.Mobile.Model.srm_t_order_mainResult> list =
                    JsonHelp.DataTableChangeList<MILELOR.Mobile.Model.srm_t_order_mainResult>(resultTable);
                result.oResult = JsonHelp.ToString(list);
            }
            else
            {
                errorEr = ErrorCode.NoResult;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            // Reached on both branches, so true means the query ran, not that rows were found.
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 采购订货查询明细表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectPeDetail(MILELOR.Mobile.Model.CGItemOrderParam param)
        {
            MILELOR.Mobile.Model.Result result = new MILELOR.Mobile.Model.Result();
            System.Data.DataTable resultTable = new DataTable();
            result.bResult = false;
            // Same softid gate as SelectPeMaster; nothing runs for a rejected request.
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();

            // Quantities are divided by unit_factor to give them in the line's unit, with null
            // factors treated as 1 and null quantities as 0. For example, order_qnty 24 with
            // unit_factor 12 gives 2. bw_stock_qty applies the same division to branch stock,
            // while item_stock_qty returns the raw stock_qty. bw_storage is a column of 100
            // spaces.
            strSql.Append("select b.sheet_no, b.item_no,b.unit_no, b.unit_factor, b.source_price,b.in_price,   \r\n                            " +
                "isnull(b.order_qnty,0)/isnull(b.unit_factor,1) as order_qnty,   \r\n                            " +
                "b.sub_amount, b.real_qty, b.tax_rate, b.other1, b.other2,   \r\n                            " +
                "b.other3, b.flow_id, b.num1, b.num2, b.num3,b.sheet_sort,   \r\n                            " +
                "b.discount,b.barcode, b.affirm_flag, isnull(b.affirm_qty,0)/isnull(b.unit_factor,1) as affirm_qty, b.affirm_memo,   \r\n                            " +
                "b.affirm_price, b.birth_date,b.valid_date, c.item_subno,   \r\n                            " +
                "c.item_name, c.item_subname, c.item_clsno, c.item_brand, c.item_brandname,   \r\n                            " +
                "c.item_unit_no, c.item_size, c.item_product_area, c.item_price,   \r\n                            " +
                "c.item_base_price, c.item_sale_price, c.item_vip_price, c.item_other1,   \r\n                            " +
                "c.item_other2, c.item_other3, c.item_sup_no, c.item_counter_code,   \r\n                            " +
                "c.item_num1, c.item_num2, c.item_num3, c.item_barcode, c.item_abc,   \r\n                            " +
                "c.item_sn_flag, c.item_valid_day, c.item_base_price2, c.item_base_price3,   \r\n                            " +
                "c.item_base_price4, c.item_base_price5, c.item_vip_price2,c.item_vip_price3,                            \r\n                            " +
                "isnull(e.stock_qty,0)/isnull(b.unit_factor,1)  as bw_stock_qty,\r\n" +
                "                            e.stock_qty as item_stock_qty,space(100) as bw_storage,\r\n                            " +
                "d.max_qty,d.min_qty,b.real_nprice,b.tax_amt,b.sub_namt,c.item_sale_no,b.flow_id,b.color_no,b.cm_no ");
            // Left joins keep every child line even when its main, stock-target or stock row is
            // missing; max_qty, min_qty and the stock columns are then null.
            strSql.Append("  from srm_t_order_child b left join srm_t_order_main a on a.sheet_no = b.sheet_no   ");
            strSql.Append("  left join ic_t_branch_stock_target d on b.item_no = d.item_no and a.branch_no = d.branch_No   ");
            // Stock rows are matched on both item and the sheet's branch, so they show that
            // branch's stock only.
            strSql.Append("  left join ic_t_branch_stock e on b.item_no = e.item_no and a.branch_no = e.branch_no,view_item_info c ");

            // This turns view_item_info into an inner join: lines whose item_no is not in the view
            // are dropped.
            strSql.Append(" where b.item_no = c.item_no");
            // Exact match on one sheet number, unlike the substring match in SelectPeMaster.
            strSql.AppendFormat(" and  b.sheet_no='{0}' ",EscapeSql(param.sheetNo));
            // sheet_sort keeps the lines in their order on the sheet.
            strSql.Append(" order by b.sheet_sort ");

            Log.WriteDebug(typeof(BizCaiGouGuanLi), "供应链采购订货查询明细表 参数sql： " + strSql.ToString());

            resultTable = DbHelperSQL.QueryTable(strSql.ToString());

            if (resultTable != null && resultTable.Rows != null && resultTable.Rows.Count > 0)
            {
                List<MILELOR.Mobile.Model.srm_t_order_childResult> list1 =
                    JsonHelp.DataTableChangeList<MILELOR.Mobile.Model.srm_t_order_childResult>(resultTable);
                result.oResult = JsonHelp.ToString(list1);
            }
            else
            {
                errorEr = ErrorCode.NoResult;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 采购订货确认
        /// </summary>
        /// <param name="models">处理信息与商品信息</param>
        /// <returns></returns>

        public override MILELOR.Mobile.Model.Result PeAdd(MILELOR.Mobile.Model.peUpdata models)
        {
            Model.Result result = new Model.Result();
            StringBuilder strSql = null;
            SqlParameter[] parameter = null;
            result.bResult = false;
            
            // Collects the master UPDATE first and then one UPDATE per detail line. Nothing
            // reaches the database until ExecuteSqlTranByUp at the end, so every early return
            // below leaves the data unchanged.
            List<MILELOR.DBUtility.CommandInfo> cmdlist = new List<MILELOR.DBUtility.CommandInfo>();
         
            // Only models.master is checked here; the softid must be -7 as in the query methods.
            if (models.master == null || models.master.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
          
            //验证单据是否满足确认条件
            strSql = new StringBuilder();
            // Reads the sheet's current flags so the state rules below can be checked before any
            // change is queued.
            strSql.Append("select a.sheet_no,a.approve_flag,a.del_flag,a.affirm_flag  from srm_t_order_main a ");
            strSql.Append(" where  a.trans_no = 'P' ");
            strSql.AppendFormat(" and a.sheet_no ='{0}' ", EscapeSql(models.master.sheet_no));

            DataTable resultTable = DbHelperSQL.QueryTable(strSql.ToString());

            if (resultTable != null && resultTable.Rows != null && resultTable.Rows.Count > 0)
            {
                List<MILELOR.Mobile.Model.srm_t_order_mainResult> list =
                    JsonHelp.DataTableChangeList<MILELOR.Mobile.Model.srm_t_order_mainResult>(resultTable);
                if (list != null && list.Count > 0)
                {
                    // Only the first row is used; the sheet_no filter is expected to select one
                    // sheet.
                    MILELOR.Mobile.Model.srm_t_order_mainResult model = list[0];
                    // The rules are checked in this order: approve_flag must be "1", del_flag "0"
                    // and affirm_flag "0". The first one that fails returns ZY抱歉 with its own
                    // message.
                    if (model.approve_flag != "1")
                    {
                        errorEr = ErrorCode.ZY抱歉;
                        result.sErrCode = ((int)errorEr).ToString();
                        result.errMsg = "此单[" + models.master.sheet_no + "]当前不是已审核状态，不可更改";
                        return result;
                    }

                    if (model.del_flag != "0")
                    {
                        errorEr = ErrorCode.ZY抱歉;
                        result.sErrCode = ((int)errorEr).ToString();
                        result.errMsg = "此单[" + models.master.sheet_no + "]当前不是未作废状态，不可更改";
                        return result;
                    }

                    if (model.affirm_flag != "0")
                    {
                        errorEr = ErrorCode.ZY抱歉;
                        result.sErrCode = ((int)errorEr).ToString();
                        result.errMsg = "此单[" + models.master.sheet_no + "]当前不是未未确认状态，不可更改";
                        return result;
                    }
                  
                }
                else //查询单据失败
                {
                    // Both this branch and the one below give the same not-found message, whether
                    // the table was empty or the row mapping returned no items.
                    errorEr = ErrorCode.ZY抱歉;
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = "未查询到此单[" + models.master.sheet_no + "]";
                    return result;
                }
            }
            else //查询单据失败
            {
                errorEr = ErrorCode.ZY抱歉;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "未查询到此单[" + models.master.sheet_no + "]";
                return result;
            }

            strSql = new StringBuilder();
            // The WHERE clause repeats the trans_no 'P' and approve_flag '1' conditions, so the
            // master row is not updated if its approval changed after the check above.
            strSql.Append("UPDATE srm_t_order_main SET total_amount = @total_amount,  ");
            strSql.Append("affirm_flag = @affirm_flag, affirm_date = @affirm_date, ");
            strSql.Append("affirm_man = @affirm_man, affirm_idea = @affirm_idea,  ");
            strSql.Append("affirm_amt = @affirm_amt, order_man = @order_man , ");
            strSql.Append("oper_id =@oper_id  , sale_way = @sale_way, valid_date = @valid_date ");
            strSql.Append("WHERE sheet_no =@sheet_no AND trans_no = 'P'   AND approve_flag = '1'  ;");


            // Values are assigned by index in the lines below, so this array order must stay the
            // same as those assignments.
            parameter = new SqlParameter[]{
					  new SqlParameter("@total_amount", SqlDbType.Decimal, 14),
					  new SqlParameter("@affirm_flag", SqlDbType.VarChar,   1	),
					  new SqlParameter("@affirm_date", SqlDbType.DateTime),
					  new SqlParameter("@affirm_man", SqlDbType.VarChar,   12	),
					  new SqlParameter("@affirm_idea", SqlDbType.VarChar,  200	),
					  new SqlParameter("@affirm_amt", SqlDbType.Decimal, 14),
                      new SqlParameter("@order_man", SqlDbType.VarChar,   4	),
					  new SqlParameter("@oper_id", SqlDbType.VarChar,   4),
                      new SqlParameter("@sale_way", SqlDbType.VarChar,   2	),
						  new SqlParameter("@valid_date", SqlDbType.DateTime),
					  new SqlParameter("@sheet_no", SqlDbType.VarChar,  14)};

            parameter[0].Value = models.master.total_amount;
            parameter[1].Value = models.master.affirm_flag;
            parameter[2].Value = models.master.affirm_date;
            parameter[3].Value = models.master.affirm_man;
            parameter[4].Value = models.master.affirm_idea;
            parameter[5].Value = models.master.affirm_amt;
            parameter[6].Value = models.master.order_man;
            parameter[7].Value = models.master.oper_id;
            parameter[8].Value = models.master.sale_way;
            parameter[9].Value = models.master.valid_date;
            parameter[10].Value = models.master.sheet_no;

            // Queued, not executed; it runs together with the detail updates.
            cmdlist.Add(new MILELOR.DBUtility.CommandInfo(strSql.ToString(), parameter));
            Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_main表]新增 参数：sheet_no " + parameter[0].Value + ",sup_no " + parameter[1].Value + " ；SQL语句：" + strSql.ToString());

            //验证商品是否存在
            foreach (MILELOR.Mobile.Model.srm_t_order_childResult dmodel in models.detail)
            {
                //验证条码是否存在
                MILELOR.Mobile.Model.bi_t_item_infoResult bModel;
                // Each detail's item must exist through BizGoods.GetInfo with a non-null
                // item_subno. One missing item aborts the whole confirmation before anything is
                // executed.
                bModel = new BizGoods().GetInfo(dmodel.item_no);
                if (bModel == null || bModel.item_subno == null)
                {
                    result.errMsg = "采购订货单号[" + models.master.sheet_no + "] 与其关联的商品ID:" + dmodel.item_no + " 不存在!";
                    return result;
                }

                strSql = new StringBuilder();
                // A line is found by sheet_no, item_no, flow_id, sheet_sort, barcode, color_no and
                // cm_no together; if any value differs from the stored row, that statement updates
                // nothing.
                strSql.Append("UPDATE srm_t_order_child set affirm_flag=@affirm_flag, affirm_qty=@affirm_qty,  ");
                strSql.Append("affirm_price=@affirm_price,affirm_memo=@affirm_memo, ");
                strSql.Append("sub_amount=@sub_amount,discount=@discount ");
                strSql.Append("WHERE sheet_no = @sheet_no AND item_no = @item_no ");
                strSql.Append("AND flow_id = @flow_id  AND sheet_sort = @sheet_sort   AND barcode = @barcode  ");
                strSql.Append("AND color_no = @color_no AND cm_no = @cm_no ;");

                // A new array is built for each line because each CommandInfo keeps its own
                // parameters until the batch runs.
                parameter = new SqlParameter[]{
					  new SqlParameter("@affirm_flag", SqlDbType.VarChar,   1	),
					  new SqlParameter("@affirm_qty", SqlDbType.Decimal, 14),
					  new SqlParameter("@affirm_price", SqlDbType.Decimal, 14),
					  new SqlParameter("@affirm_memo", SqlDbType.VarChar,  200	),
					  new SqlParameter("@sub_amount", SqlDbType.Decimal, 14),
					  new SqlParameter("@discount", SqlDbType.Decimal, 14),
					  new SqlParameter("@sheet_no", SqlDbType.VarChar,  14),
					  new SqlParameter("@item_no", SqlDbType.VarChar,   13	),
					  new SqlParameter("@flow_id", SqlDbType.Decimal, 14),
					  new SqlParameter("@sheet_sort", SqlDbType.Int),
					  new SqlParameter("@barcode", SqlDbType.VarChar,   25	),
                    new SqlParameter("@color_no", SqlDbType.VarChar, 6),
                    new SqlParameter("@cm_no", SqlDbType.VarChar, 6)
                    
                };

                parameter[0].Value = dmodel.affirm_flag;
                parameter[1].Value = dmodel.affirm_qty;
                parameter[2].Value = dmodel.affirm_price;
                parameter[3].Value = dmodel.affirm_memo;
                parameter[4].Value = dmodel.sub_amount;
                parameter[5].Value = dmodel.discount;
                parameter[6].Value = dmodel.sheet_no;
                // item_no comes from the record returned by GetInfo, not from the request's detail
                // line.
                parameter[7].Value = bModel.item_no;
                parameter[8].Value = dmodel.flow_id;
                parameter[9].Value = dmodel.sheet_sort;
                parameter[10].Value = dmodel.barcode;
                parameter[11].Value = dmodel.color_no;
                parameter[12].Value = dmodel.cm_no;

                // One command per detail line, added after the master UPDATE, so the batch runs
                // master first and then the lines in request order.
                cmdlist.Add(new MILELOR.DBUtility.CommandInfo(strSql.ToString(), parameter));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_child表]新增 参数：sheet_no " + parameter[0].Value + ",item_id " + parameter[1].Value + " ；SQL语句：" + strSql.ToString());

            }

            //执行SQL
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdlist)) > 0)
            {
                //成功 
                result.errMsg = "成功！";
                // Success requires the ExecuteSqlTranByUp result, converted by
                // UtilityHandler.ToIntEx, to be greater than zero; otherwise errMsg is "失败！" and
                // bResult stays false.
                result.bResult = true;
            }
            else
            {
                //失败
                result.errMsg = "失败！";
            }
            // Returned on every path that passes the checks; bResult true only when the batch
            // result was positive.
            return result;
        }
    }
}
