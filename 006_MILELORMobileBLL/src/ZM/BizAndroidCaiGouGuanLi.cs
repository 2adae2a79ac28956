/*
 * Builds SQL queries over the purchasing tables and returns order, goods-receipt and return sheets
 * and their lines as JSON. It also recalculates line prices and sheet totals for uploaded sheets
 * through a stored procedure. The six query methods share one shape: they reject a missing or
 * wrong softid, build a SELECT from fixed text plus optional filters whose values pass through
 * SqlEscape, log the SQL, run it with DbHelperSQL.QueryTable, and map the rows to model lists that
 * JsonHelp serialises into Result.oResult. The three price methods walk each uploaded master and
 * its detail lines, look up each item with BizGoods and call Pr_GetTransPrice once per line. They
 * write the returned price, the line amount and the new sheet total back onto the passed-in
 * objects and then serialise the whole list. The only state kept between calls is the errorEr
 * field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using MILELOR.Utility;


namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// Every public method here is marked override, so IAndroidCaiGouGuanLi is a base class with
    /// virtual or abstract members, and callers reach this logic through that type.
    /// </summary>
    public class BizAndroidCaiGouGuanLi : IAndroidCaiGouGuanLi
    {
        /// <summary>
        /// Holds the ErrorCode chosen by the method that ran last; each method reads it only on the
        /// line right after setting it, to produce the numeric string stored in Result.sErrCode.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// Doubles each single quote so a value stays inside the quoted SQL literal it is formatted
        /// into, for example ab'c becomes ab''c; null comes back as null, and AppendFormat then
        /// inserts an empty string for it.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        //采购订货查询主表
        public override Result SelectPoMaster(PosOrderParam param)
        {
            // The result starts as failed and becomes bResult true only after the query has run; a
            // query that returns rows and one that returns none both end with bResult true and are
            // told apart by sErrCode.
            Result Result = new Result
            {
                bResult = false
            };
            DataTable dt = new DataTable();

            //软件名称代号，用于版本管理
            if ((param == null) || (param.softid == null) || (Convert.ToInt32(param.softid) != -4))
            {
                // The check short-circuits, so a null param or softid returns here, as does any
                // softid that converts to a number other than -4; a value Convert.ToInt32 cannot
                // convert throws instead of reaching this message.
                Result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return Result;
            }
            StringBuilder sb = new StringBuilder();

            // Every row reports softid as the constant -4 and exposes the header's other2 column
            // under the name other1, so the mapped rows carry other2's value as other1.
            sb.Append(" SELECT -4 as softid,sheet_no,branch_no,sup_no,order_man,total_amount,approve_flag,oper_id,oper_date,valid_date,other2 as other1,approve_date,T1.order_status,T1.del_flag ");
            sb.Append(" FROM co_t_order_main T1 ");
            // Only headers whose trans_no is 'P' are read; each later filter is appended with AND
            // only when its parameter has content.
            sb.Append(" WHERE T1.trans_no = 'P'  ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                // A NULL approve_flag is treated as '0', so asking for '0' also returns headers
                // whose flag was never set.
                sb.AppendFormat("  AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlEscape(param.approve_flag));
            }

            // When is_quote is blank, headers with order_status '2' that already appear as
            // voucher_no on an ic_t_inout_store_master row are dropped; headers with any other
            // status stay even if referenced, and any non-blank is_quote removes this filter
            // entirely.
            if (string.IsNullOrWhiteSpace(param.is_quote))
            {
                sb.Append(" AND NOT EXISTS( SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE T1.sheet_no=T5.voucher_no and T1.order_status='2' ) ");
            }

            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                sb.AppendFormat(" and T1.sup_no='{0}'", SqlEscape(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branch = param.branchNo;
                // branchNo is matched as a prefix: "01" matches branch_no values "01", "010" and
                // "0123".
                sb.AppendFormat(" and T1.branch_no like '{0}%'", SqlEscape(branch));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sb.AppendFormat(" and T1.sheet_no='{0}'", SqlEscape(param.sheetNo));//订单号
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sb.AppendFormat(" and T1.oper_id='{0}'", SqlEscape(param.oper_id));
            }
            // The end bound is appended only inside this block, so an endDate sent without a
            // beginDate is ignored; both bounds are inclusive.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlEscape(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sb.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlEscape(param.endDate));
                }
            }
            // The full SQL text, filter values included, goes to the debug log before it runs.
            Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), " 采购订货查询主表 参数sql： " + sb.ToString());
            dt = DbHelperSQL.QueryTable(sb.ToString());
            // A null table and an empty table both fall into the else branch, which sets the "no
            // data" code and message but still reports bResult true.
            if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
            {
                var modelss = JsonHelp
                    .DataTableChangeList<co_t_order_main>(dt);
                // sErrCode is not assigned on this path, so it keeps whatever default Result gives
                // it.
                Result.oResult = JsonHelp.ToString(modelss);
            }
            else
            {
                errorEr = ErrorCode.数据正常返回但查无此数据;
                Result.sErrCode = ((int)errorEr).ToString();
                Result.errMsg = "数据正常返回，但查无此数据";
            }
            Result.bResult = true;
            return Result;
        }
        //采购订货查询明细
        public override Result SelectPoDetail(PosOrderParam param)
        {
            // Returns the lines of one purchase order chosen by sheetNo, with no other filter; a
            // blank sheetNo formats as '' and matches only lines whose sheet_no is empty.
            Result Result = new Result
            {
                bResult = false
            };
            DataTable dt = new DataTable();

            //软件名称代号，用于版本管理
            if ((param == null) || (param.softid == null) || (Convert.ToInt32(param.softid) != -4))
            {
                Result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return Result;
            }
            StringBuilder sb = new StringBuilder();
            // The outer select exposes the resolved item number (the inner memo column) as item_no
            // and takes item_subno from bi_t_item_info joined on that number; valid_date comes
            // from the order header c joined in the inner query, not from the line.
            sb.Append(" select -4 as softid,aa.sheet_no,sheet_sort,memo as item_no,aa.unit_no,aa.unit_factor,aa.barcode,");
            sb.Append(" order_qnty,in_price,real_qty,sub_amount,valid_date,other1,discount,c.item_subno,aa.source_price ");
            sb.Append(" from ( ");
            // The CASE picks the item number for each line. When the matching bi_t_item_unit row's
            // memo is the literal '基本单位', that row's item_no is used; otherwise its memo is used.
            // With no matching unit row the CASE yields NULL, and the line comes back with null
            // item_no and item_subno.
            sb.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end as memo,");
            sb.Append(" unit_no,a.unit_factor,a.discount,in_price,real_qty,sub_amount,c.valid_date,a.other1,a.barcode,");
            // order_qnty is divided by the line's unit_factor and kept to four decimals, for
            // example 24 with factor 12 becomes 2.0000; a zero unit_factor makes SQL Server raise
            // a divide-by-zero error under default settings.
            sb.Append(" cast((order_qnty/a.unit_factor) as numeric(18,4)) as order_qnty,a.source_price ");
            // A line joins a unit row when its item_no equals either that row's item_no or its
            // memo and the factors agree, so several matching unit rows repeat the same line in
            // the output.
            sb.Append(" FROM co_t_order_child a left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor ");
            sb.AppendFormat(" left join co_t_order_main c on a.sheet_no=c.sheet_no WHERE a.sheet_no='{0}' ", SqlEscape(param.sheetNo));
            sb.Append(" )aa left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "采购订货查询明细表 参数sql： " + sb.ToString());

            dt = DbHelperSQL.QueryTable(sb.ToString());
            if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
            {
                var modelss = JsonHelp
                    .DataTableChangeList<co_t_order_child>(dt);
                Result.oResult = JsonHelp.ToString(modelss);
            }
            else
            {
                errorEr = ErrorCode.数据正常返回但查无此数据;
                Result.sErrCode = ((int)errorEr).ToString();
                Result.errMsg = "数据正常返回，但查无此数据";
            }
            Result.bResult = true;
            return Result;
        }

        //采购入库查询主单
        public override Result SelectPiMaster(PosOrderParam param)
        {
            // Follows the same flow as SelectPoMaster for goods-receipt headers in
            // ic_t_inout_store_master, limited to trans_no 'A' and del_flag '0'. It returns
            // supcust_no, voucher_no, deal_man, inout_amount and pay_date and offers no supplier
            // filter.
            Result Result = new Result
            {
                bResult = false
            };
            DataTable dt = new DataTable();
            if ((param == null) || (param.softid == null) || (Convert.ToInt32(param.softid) != -4))
            {
                Result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return Result;
            }
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT -4 as softid,sheet_no,voucher_no,branch_no,supcust_no,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2 as other1,approve_date,del_flag ");
            sb.Append(" FROM ic_t_inout_store_master T1 ");
            sb.Append(" WHERE T1.trans_no = 'A'   and del_flag='0' ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sb.AppendFormat("  AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlEscape(param.approve_flag));
            }
            if (string.IsNullOrWhiteSpace(param.is_quote))
            {
                // With a blank is_quote, a header is dropped when its sheet_no is the voucher_no
                // of any ic_t_inout_store_master row, whatever that row's trans_no or del_flag;
                // unlike the order query, no status condition applies.
                sb.Append(" AND NOT EXISTS(SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE T1.sheet_no=T5.voucher_no) ");
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branch = param.branchNo;
                sb.AppendFormat(" and T1.branch_no like '{0}%'", SqlEscape(branch));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sb.AppendFormat(" and T1.sheet_no='{0}'", SqlEscape(param.sheetNo));//订单号
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sb.AppendFormat(" and T1.oper_id='{0}'", SqlEscape(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlEscape(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sb.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlEscape(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), " 采购入库查询主单 参数sql： " + sb.ToString());
            dt = DbHelperSQL.QueryTable(sb.ToString());
            if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
            {
                var modelss = JsonHelp
                    .DataTableChangeList<ic_t_inout_store_master>(dt);
                Result.oResult = JsonHelp.ToString(modelss);
            }
            else
            {
                errorEr = ErrorCode.数据正常返回但查无此数据;
                Result.sErrCode = ((int)errorEr).ToString();
                Result.errMsg = "数据正常返回，但查无此数据";
            }
            Result.bResult = true;
            return Result;
        }
        //采购入库查询明细
        public override Result SelectPiDetail(PosOrderParam param)
        {
            // Returns the lines of one receipt chosen by sheetNo; the inner query converts in_qty
            // into the line's unit and the outer query derives two amounts from that converted
            // quantity.
            Result Result = new Result
            {
                bResult = false
            };
            DataTable dt = new DataTable();

            if ((param == null) || (param.softid == null) || (Convert.ToInt32(param.softid) != -4))
            {
                Result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return Result;
            }
            StringBuilder sb = new StringBuilder();
            // The converted quantity sale_qnty is returned under the original name in_qty, so
            // callers see quantities in the line's unit rather than base quantities.
            sb.Append(" SELECT -4 as softid,aa.sheet_no,sheet_sort,memo as item_no,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty as in_qty,source_price,");
            sb.Append("aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,discount,c.item_subno,cost_price,");
            // Both amounts use the converted quantity: in_qty 24, unit_factor 12, cost_price 3.5
            // and source_price 4 give in_qty 2.0000, cost_amt 7.0000 and org_amt 8.0000.
            sb.Append("cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4)) as org_amt ");
            sb.Append("from ( ");
            // Resolves the item number the same way as the order-line query: the unit row's
            // item_no for '基本单位' rows, its memo otherwise, and NULL when no unit row matches.
            sb.Append(" SELECT sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,");
            sb.Append(" barcode,unit_no,a.unit_factor,discount,valid_date,other1,voucher_no,voucher_sheet_sort,cost_price,");
            sb.Append(" cast((in_qty/a.unit_factor) as numeric(18,4)) as sale_qnty,source_price,valid_price,ret_qnty,sub_amount ");
            sb.Append(" FROM ic_t_inout_store_detail a  left join  bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo)  and a.[unit_factor]=b.unit_factor ");
            // No header join is made here; the sheetNo filter applies in the inner query, before
            // the item-info join.
            sb.AppendFormat(" WHERE sheet_no='{0}'", SqlEscape(param.sheetNo));
            sb.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "采购入库查询明细 参数sql： " + sb.ToString());

            dt = DbHelperSQL.QueryTable(sb.ToString());
            if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
            {
                var modelss = JsonHelp
                    .DataTableChangeList<ic_t_inout_store_detail>(dt);
                Result.oResult = JsonHelp.ToString(modelss);
            }
            else
            {
                errorEr = ErrorCode.数据正常返回但查无此数据;
                Result.sErrCode = ((int)errorEr).ToString();
                Result.errMsg = "数据正常返回，但查无此数据";
            }
            Result.bResult = true;
            return Result;
        }

        //客户退货查询主单
        public override Result SelectRoMaster(PosOrderParam param)
        {
            // Has the same shape as SelectPiMaster but selects trans_no 'F' headers and applies
            // neither the is_quote exclusion nor a supplier filter, so referenced sheets are
            // always returned.
            Result Result = new Result
            {
                bResult = false
            };
            DataTable dt = new DataTable();
            if ((param == null) || (param.softid == null) || (Convert.ToInt32(param.softid) != -4))
            {
                Result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return Result;
            }
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT -4 as softid,sheet_no,voucher_no,branch_no,supcust_no,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2 as other1,approve_date,del_flag ");
            sb.Append(" FROM ic_t_inout_store_master T1 ");
            sb.Append(" WHERE T1.trans_no='F'  and del_flag='0' ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sb.AppendFormat("  AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlEscape(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branch = param.branchNo;
                sb.AppendFormat(" and T1.branch_no like '{0}%'", SqlEscape(branch));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sb.AppendFormat(" and T1.sheet_no='{0}'", SqlEscape(param.sheetNo));//订单号
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sb.AppendFormat(" and T1.oper_id='{0}'", SqlEscape(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlEscape(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sb.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlEscape(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), " 客户退货查询主单 参数sql： " + sb.ToString());
            dt = DbHelperSQL.QueryTable(sb.ToString());
            if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
            {
                var modelss = JsonHelp
                    .DataTableChangeList<ic_t_inout_store_master>(dt);
                Result.oResult = JsonHelp.ToString(modelss);
            }
            else
            {
                errorEr = ErrorCode.数据正常返回但查无此数据;
                Result.sErrCode = ((int)errorEr).ToString();
                Result.errMsg = "数据正常返回，但查无此数据";
            }
            Result.bResult = true;
            return Result;
        }
        //客户退货查询明细
        public override Result SelectRoDetail(PosOrderParam param)
        {
            // The SQL below matches SelectPiDetail's apart from spacing, so the same unit
            // conversion, item-number resolution and amount formulas apply; changing one query
            // without the other makes the two results diverge.
            Result Result = new Result
            {
                bResult = false
            };
            DataTable dt = new DataTable();

            if ((param == null) || (param.softid == null) || (Convert.ToInt32(param.softid) != -4))
            {
                Result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return Result;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT -4 as softid,aa.sheet_no,sheet_sort,memo as item_no,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty as in_qty,source_price,");
            sb.Append("aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,discount,c.item_subno,cost_price,");
            sb.Append("cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4)) as org_amt ");
            sb.Append("from ( ");
            sb.Append(" SELECT sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,");
            sb.Append("barcode,unit_no,a.unit_factor,discount,valid_date,other1,voucher_no,voucher_sheet_sort,cost_price,");
            sb.Append("cast((in_qty/a.unit_factor) as numeric(18,4)) as sale_qnty,source_price,valid_price,ret_qnty,sub_amount ");
            sb.Append(" FROM ic_t_inout_store_detail a left join  bi_t_item_unit b  on (a.item_no=b.item_no or a.item_no=b.memo) and a.unit_factor=b.unit_factor ");
            sb.AppendFormat(" WHERE sheet_no='{0}' ", SqlEscape(param.sheetNo));
            sb.Append(") aa  left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "客户退货查询明细 参数sql： " + sb.ToString());

            dt = DbHelperSQL.QueryTable(sb.ToString());
            if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
            {
                var modelss = JsonHelp
                    .DataTableChangeList<ic_t_inout_store_detail>(dt);
                Result.oResult = JsonHelp.ToString(modelss);
            }
            else
            {
                errorEr = ErrorCode.数据正常返回但查无此数据;
                Result.sErrCode = ((int)errorEr).ToString();
                Result.errMsg = "数据正常返回，但查无此数据";
            }
            Result.bResult = true;
            return Result;
        }

        //POS采购订货单价格核销
        public override Result SelectPoPrice(List<poHXUpdata> models)
        {
            // Recalculates purchase-order prices in place: every line of each uploaded sheet gets
            // a new in_price from Pr_GetTransPrice, sub_amount becomes in_price times order_qnty,
            // and the header total_amount is replaced by the sum. A null models list or detail
            // collection throws in its foreach. Validation and lookup failures return mid-loop
            // without setting bResult or oResult, and sheets processed earlier keep the values
            // already written into them.
            Result Result = new Result();

            //软件名称代号，用于版本管理
            SqlParameter[] parameters =null;
            foreach (poHXUpdata model in models)
            {
                // softid is compared as a number without conversion, and the check is made per
                // sheet, so a bad sheet later in the list stops processing at that point.
                if (model.master == null || model.master.softid != -4)
                {
                    Result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return Result;
                }
                Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "2 [co_t_order_main表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                decimal totalamt = 0;//处理过后的总金额
                string branch = model.master.branch_no;
                // Logs the header total as received, before it is overwritten at the end of this
                // sheet's loop.
                Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + model.master.total_amount);
                foreach (co_t_order_child item in model.detail)
                {
                    // A new BizGoods is created for each line; a missing item, or one whose
                    // item_subno is null, ends the whole call with a message naming the line's
                    // item_no.
                    bi_t_item_infoResult biinfo1 = new BizGoods().GetInfo(item.item_no);
                    if (biinfo1 == null || biinfo1.item_subno == null)
                    {
                        Result.errMsg = "采购订货单 与其关联的商品ID:" + item.item_no + " 不存在!";
                        return Result;
                    }
                    // Only lines sent with unit_factor 1 whose item_no starts with "PK" get their
                    // factor from BizGoods.GetItemUnit; every other factor goes to the procedure
                    // as sent.
                    if (item.unit_factor == 1)
                    {
                        if (item.item_no.Length >= 2 && item.item_no.Substring(0, 2) == "PK")
                        {
                            item.unit_factor = new BizGoods().GetItemUnit(item.item_no);
                        }
                    }
                    // A fresh parameter array is built for each line and holds only that line's
                    // values.
                    parameters = new SqlParameter[]{
                       new SqlParameter("@ac_trans_no", SqlDbType.VarChar, 30),
                       new SqlParameter("@ac_branch_no", SqlDbType.VarChar, 4),
                       new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar, 10),
                       new SqlParameter("@ac_item_no", SqlDbType.VarChar, 13),
                       new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),
                       new SqlParameter("@an_discount", SqlDbType.Decimal,18),
                       new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)};
                    // The transaction code is "po" here, and "pi" and "ro" in the other two price
                    // methods. The item number sent is the one returned by GetInfo, not the one on
                    // the line, and the last argument is always the fixed text "/1".
                    parameters[0].Value = "po";
                    parameters[1].Value = branch;
                    parameters[2].Value = model.master.sup_no;
                    parameters[3].Value = biinfo1.item_no;
                    parameters[4].Value = item.unit_factor;
                    parameters[5].Value = item.discount;
                    parameters[6].Value = "/1";
                    Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "4 参数 item_no " + item.item_no + "; in_price =" + item.in_price + ",unit_factor=" + item.unit_factor);
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    // If no table comes back, the line keeps its old price and sub_amount and is
                    // left out of totalamt, so the header total then covers only the lines that
                    // were priced.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        // Reads column index 1 of the first row of the first table as the new
                        // price; an empty first table throws on Rows[0], and text that
                        // Decimal.Parse rejects throws FormatException.
                        item.in_price = Decimal.Parse(UtilityHandler.ToStringEx(dt.Rows[0][1]));
                        // Example: a returned price of 2.5 with order_qnty 4 gives sub_amount 10,
                        // which is added to this sheet's running total.
                        item.sub_amount = UtilityHandler.ToDecimalEx(item.in_price) * UtilityHandler.ToDecimalEx(item.order_qnty);
                        totalamt += UtilityHandler.ToDecimalEx(item.sub_amount);
                    }
                }
                // The recalculated sum replaces the total the client sent; a sheet with an empty
                // detail list ends with total_amount 0.
                model.master.total_amount = totalamt;
            }
            // The same list that came in, now carrying the new prices, amounts and totals, is
            // serialised as the result; this method issues no insert or update statement of its
            // own.
            Result.oResult = JsonHelp.ToString(models);
            Result.errMsg = "上传成功！";
            errorEr = ErrorCode.保存和修改成功;
            Result.sErrCode = ((int)errorEr).ToString();
            Result.bResult = true;
            return Result;
        }

        //POS采购入库单价格核销
        public override Result SelectPiPrice(List<piHXUpdata> models)
        {
            // Repeats SelectPoPrice for receipt sheets with "pi" as the transaction code. The
            // supplier comes from supcust_no, and the price is written to valid_price and
            // multiplied by in_qty to give sub_amount.
            Result Result = new Result();

            //软件名称代号，用于版本管理
            SqlParameter[] parameters = null;
            foreach (piHXUpdata model in models)
            {
                if (model.master == null || model.master.softid != -4)
                {
                    Result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return Result;
                }
                Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "2 [ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                decimal totalamt = 0;//处理过后的总金额
                string branch = model.master.branch_no;
                Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + model.master.total_amount);
                foreach (ic_t_inout_store_detail item in model.detail)
                {
                    bi_t_item_infoResult biinfo1 = new BizGoods().GetInfo(item.item_no);
                    if (biinfo1 == null || biinfo1.item_subno == null)
                    {
                        Result.errMsg = "采购入库验收单 与其关联的商品ID:" + item.item_no + " 不存在!";
                        return Result;
                    }
                    // The same "PK" rule applies: only a unit_factor of exactly 1 on such items is
                    // replaced before pricing.
                    if (item.unit_factor == 1)
                    {
                        if (item.item_no.Length >= 2 && item.item_no.Substring(0, 2) == "PK")
                        {
                            item.unit_factor = new BizGoods().GetItemUnit(item.item_no);
                        }
                    }
                    parameters = new SqlParameter[]{
                       new SqlParameter("@ac_trans_no", SqlDbType.VarChar, 30),
                       new SqlParameter("@ac_branch_no", SqlDbType.VarChar, 4),
                       new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar, 10),
                       new SqlParameter("@ac_item_no", SqlDbType.VarChar, 13),
                       new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),
                       new SqlParameter("@an_discount", SqlDbType.Decimal,18),
                       new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)};
                    parameters[0].Value = "pi";
                    parameters[1].Value = branch;
                    parameters[2].Value = model.master.supcust_no;
                    parameters[3].Value = biinfo1.item_no;
                    parameters[4].Value = item.unit_factor;
                    parameters[5].Value = item.discount;
                    parameters[6].Value = "/1";
                    Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "4 参数 item_no " + item.item_no + "; valid_price =" + item.valid_price + ",unit_factor=" + item.unit_factor);
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        item.valid_price = Decimal.Parse(UtilityHandler.ToStringEx(dt.Rows[0][1]));
                        // in_qty is used as uploaded, with no unit conversion: valid_price 3 with
                        // in_qty 5 gives sub_amount 15.
                        item.sub_amount = UtilityHandler.ToDecimalEx(item.valid_price) * UtilityHandler.ToDecimalEx(item.in_qty);
                        totalamt += UtilityHandler.ToDecimalEx(item.sub_amount);
                    }
                }
                // The header total becomes the sum of the priced lines only, as in the order
                // method.
                model.master.total_amount = totalamt;
            }
            Result.oResult = JsonHelp.ToString(models);
            Result.errMsg = "上传成功！";
            errorEr = ErrorCode.保存和修改成功;
            Result.sErrCode = ((int)errorEr).ToString();
            Result.bResult = true;
            return Result;
        }

        //POS采购退货单价格核销
        public override Result SelectRoPrice(List<roHXUpdata> models)
        {
            // Repeats SelectPiPrice for return sheets with "ro" passed to the procedure; line
            // prices, amounts and header totals are computed the same way and written back onto
            // the passed-in objects.
            Result Result = new Result();

            //软件名称代号，用于版本管理
            SqlParameter[] parameters = null;
            foreach (roHXUpdata model in models)
            {
                if (model.master == null || model.master.softid != -4)
                {
                    Result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return Result;
                }
                Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "2 [ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                decimal totalamt = 0;//处理过后的总金额
                string branch = model.master.branch_no;
                Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + model.master.total_amount);
                foreach (ic_t_inout_store_detail item in model.detail)
                {
                    bi_t_item_infoResult biinfo1 = new BizGoods().GetInfo(item.item_no);
                    if (biinfo1 == null || biinfo1.item_subno == null)
                    {
                        Result.errMsg = "采购退货单 与其关联的商品ID:" + item.item_no + " 不存在!";
                        return Result;
                    }
                    if (item.unit_factor == 1)
                    {
                        if (item.item_no.Length >= 2 && item.item_no.Substring(0, 2) == "PK")
                        {
                            // Lines with factor 1 whose item_no starts with "PK" get their unit
                            // factor from BizGoods.GetItemUnit before the procedure call, as in
                            // the other price methods.
                            item.unit_factor = new BizGoods().GetItemUnit(item.item_no);
                        }
                    }
                    parameters = new SqlParameter[]{
                       new SqlParameter("@ac_trans_no", SqlDbType.VarChar, 30),
                       new SqlParameter("@ac_branch_no", SqlDbType.VarChar, 4),
                       new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar, 10),
                       new SqlParameter("@ac_item_no", SqlDbType.VarChar, 13),
                       new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),
                       new SqlParameter("@an_discount", SqlDbType.Decimal,18),
                       new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)};
                    parameters[0].Value = "ro";
                    parameters[1].Value = branch;
                    parameters[2].Value = model.master.supcust_no;
                    parameters[3].Value = biinfo1.item_no;
                    parameters[4].Value = item.unit_factor;
                    parameters[5].Value = item.discount;
                    parameters[6].Value = "/1";
                    Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "4 参数 item_no " + item.item_no + "; valid_price =" + item.valid_price + ",unit_factor=" + item.unit_factor);
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        item.valid_price = Decimal.Parse(UtilityHandler.ToStringEx(dt.Rows[0][1]));
                        // The line amount is the returned valid_price times the uploaded in_qty,
                        // for example 2 times 6 gives 12.
                        item.sub_amount = UtilityHandler.ToDecimalEx(item.valid_price) * UtilityHandler.ToDecimalEx(item.in_qty);
                        totalamt += UtilityHandler.ToDecimalEx(item.sub_amount);
                    }
                }
                // As in the other price methods, lines for which the procedure returned no table
                // are excluded from this total.
                model.master.total_amount = totalamt;
            }
            Result.oResult = JsonHelp.ToString(models);
            Result.errMsg = "上传成功！";
            errorEr = ErrorCode.保存和修改成功;
            Result.sErrCode = ((int)errorEr).ToString();
            Result.bResult = true;
            return Result;
        }

    }
}
