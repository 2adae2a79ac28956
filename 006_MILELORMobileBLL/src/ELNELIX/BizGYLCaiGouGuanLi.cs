/*
 * Serves supplier-side purchase-order work over SQL Server. Two read methods list order headers
 * and the lines of one order, and PeAdd records a supplier's confirmation of an order. Every
 * method first requires the request's softid to equal -5, then builds SQL text. The reads splice
 * escaped values into that text through ToSqlText and return the resulting DataTable as a JSON
 * string in Result.oResult. PeAdd checks the header's current flags, queues parameterized UPDATEs
 * as CommandInfo items and runs them together through DbHelperSQL.ExecuteSqlTranByUp. The state
 * these methods share is the errorEr field, which failing paths overwrite before copying its
 * number into sErrCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using System.Data;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// 供应链-采购管理
    /// </summary>
    public class BizGYLCaiGouGuanLi : IGYLCaiGouGuanLi
    {
        /// <summary>
        /// This is an instance field, not a local, so a failing path in any method leaves its code
        /// here for later calls on the same object; successful paths never set it back to 成功.
        /// </summary>
        ErrorCode errorEr = ErrorCode.成功 ;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string ToSqlText(object value)
        {
            // Doubles every single quote so the value can sit inside a '...' literal in SQL text,
            // e.g. O'Neil becomes O''Neil. Null becomes an empty string, so an absent date or
            // filter turns into ''. The characters % and _ pass through unchanged, so inside LIKE
            // they still act as wildcards.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 企业ID + 采购订货单号+时间 查询采购订货单
        /// </summary>
        /// <param name="param">企业ID + 采购订货单号+时间 </param>
        /// <returns>查询采购订货单 返回值 Result  oResult 为List<srm_t_order_mainResult>  </returns>
        public override Result SelectPeMaster(CGItemOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            // bResult starts false so every early return reports failure. It becomes true once the
            // query has run, even when no rows come back.
            result.bResult = false;

            #region 参数校验
            // Only a softid of exactly -5 passes. A null param, a null softid or any other value
            // returns this message with bResult false and no sErrCode.
            if (param == null || param.softid == null || param.softid != -5 )
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #endregion

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select a.sheet_no,a.order_man,a.oper_id,a.valid_date,a.oper_date,a.total_amount,a.agree_inhand,");
            //订货及配送中心取还货状态处理 
            strSql.Append("                case when a.agree_inhand = '1' then '9' else a.order_status end as order_status,");
            // As with order_status on the line above, dh_status is forced to '9' when agree_inhand
            // is '1'; otherwise a NULL dh_status reads as '0'.
            strSql.Append("                case when a.agree_inhand = '1' then '9' else Isnull(a.dh_status,'0') end as dh_status,");
            strSql.Append("                a.sale_way,a.memo,b.branch_name,c.sup_name,a.approve_flag,a.cm_branch,a.other2,");
            strSql.Append("                a.other1,a.approve_man,a.approve_date,a.num1,a.num2,a.num3,a.ask_no,a.p_sheet_no,");
            strSql.Append("                a.sup_no,a.coin_code,a.branch_no,a.trans_no,a.paid_amount,a.cycle,a.approveed_id,");
            // last_date is the latest oper_date among store in/out records whose voucher_no equals
            // this sheet_no; it is NULL when no such record exists.
            strSql.Append("                last_date = (select max(oper_Date) from ic_t_inout_store_master where voucher_no = a.sheet_no),");
            strSql.Append("                a.cm_flag,dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,a.del_flag) as sheet_status,");
            strSql.Append("                a.del_flag,a.del_operid,a.affirm_flag,a.affirm_date,a.affirm_man,a.affirm_idea,   ");
            strSql.Append("                a.affirm_amt, a.del_date,b.[address],b.branch_tel,c.sale_no ");
            // The comma joins are filtered in the WHERE below, so a header whose branch or
            // supplier row is missing, or whose supplier lacks supcust_flag 'S', is dropped. Only
            // trans_no 'P' headers are listed.
            strSql.Append("   from srm_t_order_main a,bi_t_branch_info b,bi_t_supcust_info c");
            strSql.Append(" where ( a.branch_no = b.branch_no ) and( a.sup_no = c.supcust_no ) and( c.supcust_flag = 'S' ) and( a.trans_no = 'P' )");
            // The date window is inclusive at both ends and compares against the text of beginDate
            // and endDate. A header with agree_inhand '1' whose valid_date is today or later
            // matches whatever its oper_date is. For example, a valid_date of tomorrow gives a
            // datediff of 1, which is >= 0, so the header is kept.
            strSql.AppendFormat(" and   ((a.oper_date>='{0}' and a.oper_date<='{1}') or (a.agree_inhand = '1' and datediff(day,getdate(),a.valid_date) >=0))", ToSqlText(param.beginDate), ToSqlText(param.endDate));
            if (!string.IsNullOrEmpty(param.sheetNo))
            {
                // This is a partial match: a sheetNo of 123 keeps any sheet number that contains
                // 123.
                strSql.AppendFormat(" and a.sheet_no like '%{0}%'", ToSqlText(param.sheetNo));
            }
            if (!string.IsNullOrEmpty(param.sup_no))
            {
                strSql.AppendFormat(" and a.sup_no = '{0}'", ToSqlText(param.sup_no));
            }
            if (!string.IsNullOrEmpty(param.item_have_ok))
            {
                strSql.AppendFormat(" and a.affirm_flag ='{0}'", ToSqlText(param.item_have_ok));
            }
            if (!string.IsNullOrEmpty(param.branchNo))
            {
                // A two-character branchNo is treated as a prefix and compared with the first two
                // characters of branch_no. Any other length must match branch_no exactly. In both
                // cases the '*' entry also admits rows whose compared value is '*'.
                if (param.branchNo.Length == 2)
                {
                    strSql.AppendFormat(" and  left(a.branch_no,2) in ('{0}','*')", ToSqlText(param.branchNo));
                }
                else
                {
                    strSql.AppendFormat(" and a.branch_no in ('{0}','*')", ToSqlText(param.branchNo));
                }
            }
            // Exactly one of the three item filters applies, chosen by which of item_subno and
            // item_name are set. The chosen filter keeps a header only if at least one of its
            // child lines has an item matching in view_item_subno. When both are given, the name
            // must match item_name or item_subname, and the code must match item_subno,
            // item_barcode or barcode.
            if (!string.IsNullOrEmpty(param.item_subno) && !string.IsNullOrEmpty(param.item_name))
            {
                strSql.AppendFormat(" And Exists (select * from srm_t_order_child abc where abc.sheet_no = a.sheet_no and abc.item_no in ( select item_no from view_item_subno where  (item_name like '%{1}%' or item_subname like '%{1}%')  and (item_subno like '%{0}%' Or item_barcode like '%{0}%' Or barcode like '%{0}%')))", ToSqlText(param.item_subno), ToSqlText(param.item_name));
            }

            // A code alone is matched against item_subno, item_barcode or barcode.
            if (!string.IsNullOrEmpty(param.item_subno) && string.IsNullOrEmpty(param.item_name))
            {
                strSql.AppendFormat(" And Exists (select * from srm_t_order_child abc where abc.sheet_no = a.sheet_no and abc.item_no in ( select item_no from view_item_subno where (item_subno like '%{0}%' Or item_barcode like '%{0}%' Or barcode like '%{0}%')))", ToSqlText(param.item_subno));
            }

            // A name alone is matched against item_name or item_subname.
            if (string.IsNullOrEmpty(param.item_subno) && !string.IsNullOrEmpty(param.item_name))
            {
                strSql.AppendFormat(" And Exists (select * from srm_t_order_child abc where abc.sheet_no = a.sheet_no and abc.item_no in ( select item_no from view_item_subno where  (item_name like '%{0}%' or item_subname like '%{0}%')))", ToSqlText(param.item_name));
            }
            strSql.Append(" order by sheet_no ");
            MILELOR.Utility.Log.WriteDebug(typeof(BizCaiGouGuanLi), " 供应链采购订货查询主表 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());

            // JsonHelp maps the rows onto srm_t_order_mainResult and serializes the list, so
            // oResult holds a JSON string rather than objects. An empty result is not a failure:
            // sErrCode carries the no-data code and bResult still ends true.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<srm_t_order_mainResult> li = JsonHelp.DataTableChangeList<srm_t_order_mainResult>(dt);

                result.oResult = JsonHelp.ToString(li);
            }
            else
            {
                errorEr = ErrorCode.数据正常返回_但查无此数据;
                result.sErrCode = Convert.ToInt32(errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }

            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 采购订货单号 查询采购订货单详细
        /// </summary>
        /// <param name="param"> sheet_no采购订货单号</param>
        /// <returns>查询采购订货单详细 返回值 Result  oResult 为List<srm_t_order_childResult>  </returns>
        public override Result SelectPeDetail(CGItemOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            #region 参数校验
            // This is the same softid rule as SelectPeMaster. sheetNo is not checked, so a null or
            // empty sheetNo becomes sheet_no='' and yields the no-data result.
            if (param == null || param.softid == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #endregion
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select b.sheet_no, b.item_no,b.unit_no, b.unit_factor, b.source_price,b.in_price,   ");
            // Quantities are divided by unit_factor to express them in the line's unit. For
            // example, an order_qnty of 24 with a unit_factor of 12 returns 2. A NULL quantity
            // reads as 0 and a NULL factor as 1.
            strSql.Append(" isnull(b.order_qnty,0)/isnull(b.unit_factor,1) as order_qnty,   ");
            strSql.Append(" b.sub_amount, b.real_qty, b.tax_rate, b.other1, b.other2,   ");
            strSql.Append(" b.other3, b.flow_id, b.num1, b.num2, b.num3,b.sheet_sort,   ");
            strSql.Append(" b.discount,b.barcode, b.affirm_flag, isnull(b.affirm_qty,0)/isnull(b.unit_factor,1) as affirm_qty, b.affirm_memo,   ");
            strSql.Append(" b.affirm_price, b.birth_date,b.valid_date, c.item_subno,   ");
            strSql.Append(" c.item_name, c.item_subname, c.item_clsno, c.item_brand, c.item_brandname,   ");
            strSql.Append(" c.item_unit_no, c.item_size, c.item_product_area, c.item_price,   ");
            strSql.Append(" c.item_base_price, c.item_sale_price, c.item_vip_price, c.item_other1,   ");
            strSql.Append(" c.item_other2, c.item_other3, c.item_sup_no, c.item_counter_code,   ");
            strSql.Append(" c.item_num1, c.item_num2, c.item_num3, c.item_barcode, c.item_abc,   ");
            strSql.Append(" c.item_sn_flag, c.item_valid_day, c.item_base_price2, c.item_base_price3,   ");
            strSql.Append(" c.item_base_price4, c.item_base_price5, c.item_vip_price2,c.item_vip_price3,                            ");
            // bw_stock_qty is the branch stock converted with the same factor. item_stock_qty
            // keeps the raw stock_qty, and bw_storage is a blank 100-character column.
            strSql.Append(" isnull(e.stock_qty,0)/isnull(b.unit_factor,1)  as bw_stock_qty,");//配送中心库存
            strSql.Append(" e.stock_qty as item_stock_qty,space(100) as bw_storage,");
            strSql.Append(" d.max_qty,d.min_qty,b.real_nprice,b.tax_amt,b.sub_namt,c.item_sale_no,b.flow_id,b.color_no,b.cm_no ");
            // Stock-target and stock rows are joined on the header's branch_no, so they describe
            // the ordering branch. The left joins keep lines that have no stock records.
            // view_item_info is tied in through the WHERE, so a line whose item is absent from it
            // is dropped.
            strSql.Append("  from srm_t_order_child b left join srm_t_order_main a on a.sheet_no = b.sheet_no   ");
            strSql.Append("  left join ic_t_branch_stock_target d on b.item_no = d.item_no and a.branch_no = d.branch_No   ");
            strSql.Append("  left join ic_t_branch_stock e on b.item_no = e.item_no and a.branch_no = e.branch_no,view_item_info c ");
            strSql.Append(" where b.item_no = c.item_no");
            strSql.AppendFormat(" and  b.sheet_no='{0}' ", ToSqlText(param.sheetNo));
            // Lines come back in sheet_sort order, not item order.
            strSql.Append(" order by b.sheet_sort ");
            MILELOR.Utility.Log.WriteDebug(typeof(BizCaiGouGuanLi), "供应链采购订货查询明细表 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());

            // The no-data handling is the same as in SelectPeMaster: sErrCode is set and bResult
            // still ends true.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<srm_t_order_childResult> li = JsonHelp.DataTableChangeList<srm_t_order_childResult>(dt);

                result.oResult = JsonHelp.ToString(li);
            }
            else
            {
                errorEr = ErrorCode.数据正常返回_但查无此数据;
                result.sErrCode = Convert.ToInt32(errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 供应商确认修改采购订货单
        /// </summary>
        /// <param name="models"> </param>
        /// <returns> 修改是否成功  成功：data 不为空，失败：返回errMsg</returns>
        public override Result PeAdd(peUpdata models)
        {
            Result result = new Result();
            StringBuilder strb = null;
            SqlParameter[] sqlParams = null;
            result.bResult = false;
            List<CommandInfo> li = new List<CommandInfo>();
            #region 实体验证
            // models must be non-null, because this check reads models.master before anything
            // else. Only a null master or a softid other than -5 returns this message.
            if (models.master == null || models.master.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            #region 校验是否  已审核；未作废；未确认 才可以修改
            strb = new StringBuilder();
            // Reads the header's flags so that only an order with approve_flag '1', del_flag '0'
            // and affirm_flag '0' can be confirmed. The lookup also requires trans_no 'P', the
            // same filter the list query uses.
            strb.Append("select a.sheet_no,a.approve_flag,a.del_flag,a.affirm_flag  from srm_t_order_main a ");
            strb.Append(" where  a.trans_no = 'P' ");
            strb.AppendFormat(" and a.sheet_no ='{0}' ", ToSqlText(models.master.sheet_no));
            DataTable dt = DbHelperSQL.QueryTable(strb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                #region 判断订货单是否存在
                // Only the first returned row is inspected.
                List<srm_t_order_mainResult> li2 = JsonHelp.DataTableChangeList<srm_t_order_mainResult>(dt);
                if (li2 != null && li2.Count > 0)
                {
                    #region 此单已审核
                    srm_t_order_mainResult moel = li2[0];
                    // Each check returns at once with 单据不符合业务要求, so at most one reason is
                    // reported. Flags are compared as strings, so a NULL flag also fails its
                    // check.
                    if (moel.approve_flag != "1")
                    {
                        errorEr = ErrorCode.单据不符合业务要求;
                        result.sErrCode = Convert.ToInt32(errorEr).ToString();
                        result.errMsg = "此单[" + models.master.sheet_no + "]当前不是已审核状态，不可更改";
                        return result;
                    }
                    #endregion

                    #region 此单已作废
                    if (moel.del_flag != "0")
                    {
                        errorEr = ErrorCode.单据不符合业务要求;
                        result.sErrCode = Convert.ToInt32(errorEr).ToString();
                        result.errMsg = "此单[" + models.master.sheet_no + "]当前不是未作废状态，不可更改";
                        return result;
                    }
                    #endregion

                    #region 此单已确认
                    if (moel.affirm_flag != "0")
                    {
                        errorEr = ErrorCode.单据不符合业务要求;
                        result.sErrCode = Convert.ToInt32(errorEr).ToString();
                        result.errMsg = "此单[" + models.master.sheet_no + "]当前不是未未确认状态，不可更改";
                        return result;
                    }
                    #endregion
                }
                else
                {
                    // This branch covers mapping that yields an empty list even though rows came
                    // back; it reports the same message as an empty query result.
                    errorEr = ErrorCode.单据不符合业务要求;
                    result.sErrCode = Convert.ToInt32(errorEr).ToString();
                    result.errMsg = "未查询到此单[" + models.master.sheet_no + "]";
                    return result;
                }
                #endregion
            }
            else
            {
                // This branch is reached when no header with trans_no 'P' has this sheet_no.
                errorEr = ErrorCode.单据不符合业务要求;
                result.sErrCode = Convert.ToInt32(errorEr).ToString();
                result.errMsg = "未查询到此单[" + models.master.sheet_no + "]";
                return result;
            }
            #endregion
            #endregion
            #region 执行主干
            // Nothing runs yet. The header UPDATE is queued first in li, then one UPDATE per
            // detail line, and the whole list executes at the end.
            strb = new StringBuilder();
            strb.Append("UPDATE srm_t_order_main SET total_amount = @total_amount,  ");//金额
            strb.Append("affirm_flag = @affirm_flag, affirm_date = @affirm_date, ");//--已确认标志、确认日期
            strb.Append("affirm_man = @affirm_man, affirm_idea = @affirm_idea,  ");//--确认人、确认意见
            strb.Append("affirm_amt = @affirm_amt, order_man = @order_man , ");//--确认总金额,订货员
            strb.Append("oper_id =@oper_id  , sale_way = @sale_way, valid_date = @valid_date ");
            // The WHERE rechecks approve_flag = '1' but not del_flag or affirm_flag; those two
            // rest on the read above.
            strb.Append("WHERE sheet_no =@sheet_no AND trans_no = 'P' AND approve_flag = '1' ;");

            // Values are assigned by index below, so inserting a parameter means shifting every
            // index after it. The sizes bound the strings, e.g. order_man and oper_id are
            // VarChar(4) and sheet_no is VarChar(14).
            sqlParams = new SqlParameter[]{
                                 new SqlParameter("@total_amount",SqlDbType.Decimal,14),
                                 new SqlParameter("@affirm_flag",SqlDbType.VarChar,1),
                                 new SqlParameter("@affirm_date",SqlDbType.DateTime),                
                                 new SqlParameter("@affirm_man",SqlDbType.VarChar,12),
                                 new SqlParameter("@affirm_idea",SqlDbType.VarChar,200),
                                 new SqlParameter("@affirm_amt",SqlDbType.Decimal,14),
                                 new SqlParameter("@order_man",SqlDbType.VarChar,4),
                                 new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                                  new SqlParameter("@sale_way",SqlDbType.VarChar,2),
                                  new SqlParameter("@valid_date",SqlDbType.DateTime),
                                 new SqlParameter("@sheet_no",SqlDbType.VarChar,14)   
                             };
            sqlParams[0].Value = models.master.total_amount;
            sqlParams[1].Value = models.master.affirm_flag;
            sqlParams[2].Value = models.master.affirm_date;
            // affirm_man holds the confirming person's code, not a display name.
            sqlParams[3].Value = models.master.affirm_man; //确认人   编号
            sqlParams[4].Value = models.master.affirm_idea;
            sqlParams[5].Value = models.master.affirm_amt;
            sqlParams[6].Value = models.master.order_man;
            sqlParams[7].Value = models.master.oper_id;
            sqlParams[8].Value = models.master.sale_way;
            sqlParams[9].Value = models.master.valid_date;
            sqlParams[10].Value = models.master.sheet_no;
            li.Add(new CommandInfo(strb.ToString(), sqlParams));//表
            MILELOR.Utility.Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_main表]新增 参数：sheet_no " + sqlParams[0].Value + ",sup_no " + sqlParams[1].Value + " ；SQL语句：" + strb.ToString());
            #endregion

            #region 明细
            // models.detail must be non-null for this loop. An empty list queues only the header
            // update.
            foreach (srm_t_order_childResult model in models.detail)
            {

                // Each line's item must resolve through BizGoods.GetInfo. A missing item, or one
                // with a null item_subno, returns failure before anything executes, because the
                // queued commands have not run yet.
                bi_t_item_infoResult mod = new BizGoods().GetInfo(model.item_no);
                if (mod == null || mod.item_subno == null)
                {
                    result.errMsg = "采购订货单号[" + models.master.sheet_no + "] 与其关联的商品ID:" + model.item_no + " 不存在!";
                    return result;
                }

                // A line is identified by sheet, item, flow_id, sheet_sort, barcode, color_no and
                // cm_no together; a line with no exact match on all seven is left unchanged.
                strb = new StringBuilder();
                strb.Append("UPDATE srm_t_order_child set affirm_flag=@affirm_flag, affirm_qty=@affirm_qty,  ");
                strb.Append("affirm_price=@affirm_price,affirm_memo=@affirm_memo, ");
                strb.Append("sub_amount=@sub_amount,discount=@discount ");
                strb.Append("WHERE sheet_no = @sheet_no AND item_no = @item_no ");
                strb.Append("AND flow_id = @flow_id  AND sheet_sort = @sheet_sort   AND barcode = @barcode  ");
                strb.Append("AND color_no = @color_no AND cm_no = @cm_no ;");

                sqlParams = new SqlParameter[]{
                                 new SqlParameter("@affirm_flag",SqlDbType.VarChar,1),
                                 new SqlParameter("@affirm_qty",SqlDbType.Decimal,14),
                                 new SqlParameter("@affirm_price",SqlDbType.Decimal,14),                
                                 new SqlParameter("@affirm_memo",SqlDbType.VarChar,200),
                                 new SqlParameter("@sub_amount",SqlDbType.Decimal,14),
                                 new SqlParameter("@discount",SqlDbType.Decimal,14),
                                 new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                                 new SqlParameter("@item_no",SqlDbType.VarChar,13),
                                 new SqlParameter("@flow_id",SqlDbType.Decimal,14),
                                 new SqlParameter("@sheet_sort",SqlDbType.Int),
                                new SqlParameter("@barcode",SqlDbType.VarChar,25),
                                 new SqlParameter("@color_no",SqlDbType.VarChar,6),
                                  new SqlParameter("@cm_no",SqlDbType.VarChar,6)
                             };
                sqlParams[0].Value = model.affirm_flag;
                sqlParams[1].Value = model.affirm_qty; 
                sqlParams[2].Value = model.affirm_price; 
                sqlParams[3].Value = model.affirm_memo; 
                sqlParams[4].Value = model.sub_amount;
                sqlParams[5].Value = model.discount;
                // The line's sheet_no comes from the detail model, not from master.sheet_no.
                sqlParams[6].Value = model.sheet_no;
                // @item_no takes the item number returned by GetInfo rather than the incoming
                // model.item_no.
                sqlParams[7].Value = mod.item_no;
                sqlParams[8].Value = model.flow_id;
                sqlParams[9].Value = model.sheet_sort;
                sqlParams[10].Value = model.barcode;
                sqlParams[11].Value = model.color_no;
                sqlParams[12].Value = model.cm_no;
                li.Add(new CommandInfo(strb.ToString(), sqlParams));//表
                MILELOR.Utility.Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_child表]新增 参数：sheet_no " + sqlParams[0].Value + ",item_id " + sqlParams[1].Value + " ；SQL语句：" + strb.ToString());
            }
            #endregion

            // ExecuteSqlTranByUp runs the queued list and ToIntEx converts its result. Any value
            // above 0 counts as success. Zero or less reports 失败 with bResult false and no
            // sErrCode set.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(li)) > 0)
            {
                result.errMsg = "成功！";
                result.bResult = true;
                return result;
            }
            else
            {
                result.errMsg = "失败！";
                return result;
            }
        }
    }
}
