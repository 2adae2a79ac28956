/*
 * Serves a mobile client's purchasing screens: it reads approved purchase orders (trans_no 'P'),
 * purchase receipts ('A') and return sheets ('F') from SQL Server, and it reprices sheets that the
 * client uploads. Each Select*Master method builds a filtered SQL string from PosOrderParam and
 * runs it through DbHelperSQL.QueryTable. It then maps the rows with its DataRowTo*Model helper
 * and places the list, serialized to JSON, in Result.oResult. Each Select*Detail method does the
 * same for one sheet number, mapping with its To*DetalModel helper. The three *MasterAndDetail
 * methods call Pr_GetTransPrice for every uploaded line, rewrite the price and line amount, total
 * them into the header and return the changed models. Every implemented query first checks that
 * softid is -31, and the remaining overrides throw NotImplementedException.
 */
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Mobile.BLL.SOLNERIA
{
    /// <summary>
    /// Every member is declared with override, so ICaiGouGuanLi is a base class whose members this
    /// class replaces, despite its interface-style name.
    /// </summary>
    public class BizCaiGouGuanLi:ICaiGouGuanLi
    {

        /// <summary>
        /// Written only in the no-data branches, where it is converted to Result.sErrCode at once.
        /// It is instance state shared by every method of one object, but no method reads a value
        /// left by an earlier call.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so that a value stays one literal between the quotes of
            // the built SQL, e.g. O'Neil becomes O''Neil. A null stays null, and string formatting
            // renders it as empty text, giving ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 查询订货单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPoMaster(PosOrderParam param)
        {
            // bResult starts false so that the softid guard below can return a failure without
            // setting anything else.
            Result result = new Result();
            DataTable dt = new DataTable();//加载返回值
            result.bResult = false;
            //判断企业Id 
            if (param == null || param.softid != -31)
            {
                // Only a non-null param whose softid is exactly -31 gets past here. Any other
                // value returns with only errMsg set.
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }


            // Selects order headers with trans_no 'P' whose approve_flag is '1'. A NULL flag is
            // treated as '0' and so is excluded.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT sheet_no,branch_no,sup_no,total_amount,approve_flag,oper_id,oper_date,valid_date,T1.memo,approve_date,order_man,T1.order_status ");
            sbSql.Append(" FROM co_t_order_main  T1 ");
            sbSql.Append(" WHERE T1.trans_no = 'P' AND ISNULL(T1.approve_flag,'0')='1'  ");
            // Drops an order only when some receipt (trans_no 'A') carries its sheet_no as
            // voucher_no and the order's own status is '2'. An order with any other status stays
            // in the list even when a receipt points at it.
            sbSql.Append(" AND NOT EXISTS(SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE T5.trans_no = 'A' and T1.sheet_no=T5.voucher_no and T1.order_status='2' ) ");
            //判断外键供应商编码
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // Each optional filter is ANDed on only when its value is not blank, so an empty
                // param apart from softid returns every approved order.
                sbSql.AppendFormat(" and T1.sup_no='{0}'", EscapeSql(param.sup_no));
            }
            //判断企业编码
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo = param.branchNo;
                // The branch filter is a prefix match, so branchNo "01" also matches branch_no
                // "0101" and "012".
                sbSql.AppendFormat(" and T1.branch_no like '{0}%'", EscapeSql(branchNo));
            }
            //判断单据单号
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sbSql.AppendFormat(" and T1.sheet_no='{0}'", EscapeSql(param.sheetNo));
            }
            //判断用户id
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sbSql.AppendFormat(" and T1.oper_id='{0}'", EscapeSql(param.oper_id));
            }
            //判断开始日期
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                // endDate is only read inside the beginDate check, so an end date sent without a
                // start date is ignored. Both bounds are inclusive, and the date text is passed as
                // a literal for SQL Server to convert.
                sbSql.AppendFormat(" and T1.[oper_date] >= '{0}'", EscapeSql(param.beginDate));
                //判断结束日期
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sbSql.AppendFormat(" and T1.[oper_date] <= '{0}'", EscapeSql(param.endDate));
                }
            }

            // The complete SQL text is logged at debug level before it runs, which helps when a
            // filter value is suspected.
            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 采购订货查询主表 参数sql： " + sbSql.ToString());
            dt = DBUtility.DbHelperSQL.QueryTable(sbSql.ToString());
            // A null table and a table with zero rows are handled the same way: oResult stays
            // unset and the no-data code and message are filled in.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = Utility.JsonHelp.ToString(DataRowToPoModel(dt));
            }
            else
            {
                errorEr = ErrorCode.CannotQueryButNoException;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }

            // Set in both branches, so "found nothing" still reports success. Callers must check
            // sErrCode to tell an empty result from data.
            result.bResult = true;


            return result;
        }
        /// <summary>
        /// 订货表数据转化
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<po_masterResult> DataRowToPoModel(DataTable dts)
        {

            // Builds one po_masterResult per row, in the order the query returned them, and stamps
            // every model with softid -31.
            List<po_masterResult> pt = new List<po_masterResult>();
            po_masterResult p = null;

            foreach (DataRow dr in dts.Rows)
            {

                p = new po_masterResult();
                p.softid = -31;
                // Uses the ToStringEx, ToDecimalEx and ToIntEx extension conversions from
                // MILELOR.Utility for every column.
                p.sheet_no = dr["sheet_no"].ToStringEx();
                p.branch_no = dr["branch_no"].ToStringEx();
                // The header total comes from total_amount and is exposed as sheet_amt.
                p.sheet_amt = dr["total_amount"].ToDecimalEx();
               
                p.oper_id = dr["oper_id"].ToStringEx();
                p.sup_no  = dr["sup_no"].ToStringEx();
                // A date is parsed only when its text is non-empty, and otherwise keeps the
                // model's default. DateTime.Parse follows the current culture and throws
                // FormatException on text it cannot read.
                if (dr["oper_date"] != null && dr["oper_date"].ToStringEx() != "")
                {
                    p.oper_date = DateTime.Parse(dr["oper_date"].ToStringEx());
                }
                if (dr["approve_date"] != null && dr["approve_date"].ToStringEx() != "")
                {
                    p.approve_date = DateTime.Parse(dr["approve_date"].ToStringEx());
                }
                if (dr["valid_date"] != null && dr["valid_date"].ToStringEx() != "")
                {
                    p.valid_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                // order_status and approve_flag are copied as raw text codes, with no translation.
                p.order_flag = dr["order_status"].ToStringEx();  //订货标志
                p.approve_flag = dr["approve_flag"].ToStringEx(); //审核标记
                p.m_memo = dr["memo"].ToStringEx(); //单据备注
                p.deal_man = dr["order_man"].ToStringEx();  //经手人
                pt.Add(p);
            }

            return pt;
        }

        /// <summary>
        /// 查询订货明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPoDetail(PosOrderParam param)
        {

            Result result = new Result();
            DataTable dt = new DataTable();//加载返回值
            result.bResult = false;
            //判断企业Id 
            if (param == null || param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder sbSql = new StringBuilder();
            // The outer select puts the letter S in front of the resolved item code in memo. It
            // also adds item_subno from bi_t_item_info.
            sbSql.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.unit_no,aa.unit_factor,aa.barcode,");
            sbSql.Append(" order_qnty,in_price,real_qty,sub_amount,valid_date,other1,discount,c.item_subno,aa.source_price,aa.cm_no,aa.color_no,aa.tax_rate ");

            sbSql.Append(" from (");
            // Resolves the item code from the matched unit row. When that row's memo is '基本单位',
            // its item_no is used; otherwise its memo is used. If no unit row matches, the left
            // join leaves memo NULL.
            sbSql.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end as memo,");
            // When the order header's approve_flag is '1', real_qty and order_qnty are divided by
            // unit_factor and cast to numeric(18,4). For example, order_qnty 24 with unit_factor
            // 12 becomes 2.0000. Unapproved sheets keep the raw quantities. On an approved sheet,
            // a unit_factor of 0 makes SQL Server raise a divide-by-zero error.
            sbSql.Append(" unit_no,a.unit_factor,a.discount,in_price,case approve_flag when '1' then   cast((real_qty/a.unit_factor) as numeric(18,4))  else real_qty  end as real_qty,sub_amount,c.[valid_date],a.[other1],a.barcode,");
            sbSql.Append(" case approve_flag when '1' then   cast((order_qnty/a.unit_factor) as numeric(18,4))  else order_qnty  end as order_qnty,a.source_price,a.cm_no,a.color_no,a.tax_rate ");

            // A unit row matches when either its item_no or its memo equals the child's item_no
            // and the pack factor is the same.
            sbSql.Append(
                " FROM co_t_order_child a left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor ");

            // sheetNo is not checked for blank here. A null becomes '' and so matches only rows
            // whose sheet_no is empty.
            sbSql.AppendFormat(" left join co_t_order_main c on a.sheet_no=c.sheet_no WHERE a.sheet_no='{0}'", EscapeSql(param.sheetNo));
            // The final left join uses the resolved code in aa.memo, so a line with no unit row
            // gets a NULL item_subno.
            sbSql.Append(
                " ) aa  left join bi_t_item_info c on c.item_no=aa.memo");


            Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购订货查询明细表 参数sql： " + sbSql.ToString());
            dt = DBUtility.DbHelperSQL.QueryTable(sbSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Rows are converted by ToPoDetalModel before JSON serialization, so the field
                // renames happen there.
                result.oResult = Utility.JsonHelp.ToString(ToPoDetalModel(dt));
            }
            else
            {
                errorEr = ErrorCode.CannotQueryButNoException;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }

            result.bResult = true;


            return result;
        }

        /// <summary>
        /// Maps each row of the detail query to a po_detailResult, stamping softid -31 and renaming
        /// columns to the mobile model's fields.
        /// </summary>
        public List<po_detailResult> ToPoDetalModel(DataTable dts)
        {

            List<po_detailResult> pt = new List<po_detailResult>();
            po_detailResult p = null;

            foreach (DataRow dr in dts.Rows)
            {

                p = new po_detailResult();
                p.softid = -31;
                p.sheet_no = dr["sheet_no"].ToStringEx();
                p.sheet_sort = dr["sheet_sort"].ToIntEx();  //序号
                //根据备注显示编码(如果编码等于备注去商品内码)
                p.item_id = dr["memo"].ToStringEx();
                // barcode is assigned again near the end of the loop with ToStringEx, and that
                // later value is the one kept.
                p.barcode =dr["barcode"].ToString();//如果有条码则显示条码(去消费品条码)
                p.input_bar = dr["item_subno"].ToStringEx();  //主条码
                // unit_factor is copied into both max_pack and curr_pack.
                p.max_pack = dr["unit_factor"].ToDecimalEx();
                p.unit_no = dr["unit_no"].ToStringEx();
                // order_qnty is already divided by unit_factor in SQL when the sheet is approved,
                // so sub_qty is in packs for approved sheets and in raw units otherwise.
                p.sub_qty = dr["order_qnty"].ToDecimalEx(); //订货数量
                p.real_prc = dr["in_price"].ToDecimalEx();  //进货价
                p.zk_rate = dr["discount"].ToDecimalEx(); //折扣
                p.sub_amt = dr["sub_amount"].ToDecimalEx(); //金额
                if (dr["valid_date"] != null && dr["valid_date"].ToStringEx() != "")
                {
                    p.valid_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                p.org_prc = dr["source_price"].ToDecimalEx(); //原价
                p.m_memo = dr["other1"].ToStringEx(); //明细备注
                // so_qty takes real_qty, which gets the same approved-sheet division as
                // order_qnty.
                p.so_qty = dr["real_qty"].ToDecimalEx(); //销售数量
                p.curr_pack = dr["unit_factor"].ToDecimalEx(); //整包装(有两个整包装)
                p.barcode = dr["barcode"].ToStringEx();
                p.cm_no=dr["cm_no"].ToStringEx();
                p.color_no=dr["color_no"].ToStringEx();
                p.tax_rate = dr["tax_rate"].ToDecimalEx();
                pt.Add(p);
            }

            return pt;
        }




        /// <summary>
        /// 查询采购入库单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPiMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();//加载返回值
            result.bResult = false;
            //判断企业Id 
            if (param == null || param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }


            // Selects approved receipt headers with trans_no 'A'. The supplier is held in
            // supcust_no, not sup_no.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT sheet_no,voucher_no,branch_no,supcust_no,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other1,approve_date ");
            sbSql.Append(" FROM ic_t_inout_store_master T1 ");
            sbSql.Append(" WHERE T1.trans_no = 'A' AND ISNULL(T1.approve_flag,'0')='1' ");
            // Unlike the order query, this drops a receipt as soon as any 'F' document names it as
            // voucher_no, whatever that receipt's status.
            sbSql.Append(" AND NOT EXISTS( SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE T5.trans_no = 'F' and T1.sheet_no=T5.voucher_no )");




            //判断外键供应商编码
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // sup_no from the request is compared with supcust_no, the supplier column of this
                // table.
                sbSql.AppendFormat(" and T1.supcust_no='{0}'", EscapeSql(param.sup_no));
            }
            //判断企业编码
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo = param.branchNo;
                sbSql.AppendFormat(" and T1.branch_no like '{0}%'", EscapeSql(branchNo));
            }
            //判断单据单号
            if (!string.IsNullOrWhiteSpace(param.sheetNo)) //sheet_no
            {
                sbSql.AppendFormat(" and T1.sheet_no='{0}'", EscapeSql(param.sheetNo));
            }
            //判断用户id
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sbSql.AppendFormat(" and T1.oper_id='{0}'", EscapeSql(param.oper_id));
            }
            //判断开始日期
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sbSql.AppendFormat(" and T1.[oper_date] >= '{0}'", EscapeSql(param.beginDate));
                //判断结束日期
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sbSql.AppendFormat(" and T1.[oper_date] <= '{0}'", EscapeSql(param.endDate));
                }
            }

            // The full SQL is logged before execution, as in the order query.
            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 采购入库查询主单 参数sql：" + sbSql.ToString());
            dt = DBUtility.DbHelperSQL.QueryTable(sbSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Rows are mapped by DataRowToPiModel before JSON serialization.
                result.oResult = Utility.JsonHelp.ToString(DataRowToPiModel(dt));
            }
            else
            {
                errorEr = ErrorCode.CannotQueryButNoException;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }

            result.bResult = true;


            return result;
        }

        /// <summary>
        /// 入库表数据转化
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<pi_masterResult> DataRowToPiModel(DataTable dts)
        {

            // Builds one pi_masterResult per row. The table's supcust_no becomes sup_no, and
            // other1 becomes the header memo.
            List<pi_masterResult> pt = new List<pi_masterResult>();
            pi_masterResult p = null;

            foreach (DataRow dr in dts.Rows)
            {

                p = new pi_masterResult();
                p.softid = -31;
                p.sheet_no = dr["sheet_no"].ToStringEx();
                p.branch_no = dr["branch_no"].ToStringEx();
                p.sheet_amt = dr["total_amount"].ToDecimalEx();
                p.oper_id = dr["oper_id"].ToStringEx();
                // Receipts keep the supplier code in supcust_no, which is exposed here under the
                // order model's name, sup_no.
                p.sup_no = dr["supcust_no"].ToStringEx();
                p.deal_man = dr["deal_man"].ToStringEx(); ;
                if (dr["oper_date"] != null && dr["oper_date"].ToStringEx() != "")
                {
                    p.oper_date = DateTime.Parse(dr["oper_date"].ToStringEx());
                }
                if (dr["approve_date"] != null && dr["approve_date"].ToStringEx() != "")
                {
                    p.approve_date = DateTime.Parse(dr["approve_date"].ToStringEx());
                }
                // pay_date is present only on receipt and return headers. It follows the same
                // empty-text rule as the other dates.
                if (dr["pay_date"] != null && dr["pay_date"].ToStringEx() != "")
                {
                    p.pay_date = DateTime.Parse(dr["pay_date"].ToStringEx());
                }
                // voucher_no links the receipt back to the order it fulfils. The order query's NOT
                // EXISTS checks the same link.
                p.voucher_no = dr["voucher_no"].ToStringEx();  //对应订货单号
                p.approve_flag = dr["approve_flag"].ToStringEx(); //审核标记
                p.m_memo = dr["other1"].ToStringEx(); //单据备注
                pt.Add(p);
            }

            return pt;
        }




        /// <summary>
        /// 查询采购入库明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPiDetail(PosOrderParam param)
        {

            Result result = new Result();
            DataTable dt = new DataTable();//加载返回值
            result.bResult = false;
            //判断企业Id 
            if (param == null || param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder sbSql = new StringBuilder();

            // The outer select works out cost_amt as cost_price × sale_qnty and org_amt as
            // source_price × sale_qnty, both numeric(18,4). For example, cost_price 3.5 with
            // sale_qnty 2 gives 7.0000.
            sbSql.Append(" SELECT aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty,source_price,");
            sbSql.Append("aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,discount,c.item_subno,cost_price,");
            sbSql.Append("cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4)) as org_amt,aa.cm_no,aa.color_no,aa.tax ");

            sbSql.Append("from (");
            // The item code is resolved through bi_t_item_unit with the same '基本单位' rule as the
            // order detail query.
            sbSql.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,");
            sbSql.Append(" barcode,unit_no,a.unit_factor,a.discount,a.valid_date,a.other1,a.voucher_no,cost_price,");
            // On approved sheets, in_qty is divided by unit_factor to give sale_qnty. ret_qnty is
            // passed through unchanged here, while the return detail query divides it too.
            sbSql.Append(" case approve_flag when '1' then cast((in_qty/a.unit_factor) as numeric(18,4))  else in_qty  end as sale_qnty,source_price,valid_price,ret_qnty,sub_amount,a.cm_no,a.color_no,a.tax ");

            // The inner join on a master with trans_no 'A' limits the rows to receipts, so a sheet
            // number of another type returns no data.
            sbSql.Append(
              " FROM ic_t_inout_store_detail a inner join ic_t_inout_store_master t on t.trans_no = 'A' and t.sheet_no=a.sheet_no left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.unit_factor=b.unit_factor ");

            // sheetNo is used without a blank check. A null turns into '' and matches nothing but
            // empty sheet numbers.
            sbSql.AppendFormat(" WHERE a.sheet_no='{0}' ", EscapeSql(param.sheetNo));
            sbSql.Append(
                " ) aa left join bi_t_item_info c on c.item_no=aa.memo");

            Log.WriteDebug(typeof(BizCaiGouGuanLi), "客户退货查询明细 参数sql： " + sbSql.ToString());
            dt = DBUtility.DbHelperSQL.QueryTable(sbSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Rows are mapped by ToPiDetalModel before JSON serialization.
                result.oResult = Utility.JsonHelp.ToString(ToPiDetalModel(dt));
            }
            else
            {
                errorEr = ErrorCode.CannotQueryButNoException;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }

            result.bResult = true;


            return result;
        }

        /// <summary>
        /// Maps receipt detail rows to pi_detailResult. sub_qty comes from sale_qnty, real_prc from
        /// valid_price, and in_qty from ret_qnty.
        /// </summary>
        public List<pi_detailResult> ToPiDetalModel(DataTable dts)
        {

            List<pi_detailResult> pt = new List<pi_detailResult>();
            pi_detailResult p = null;

            foreach (DataRow dr in dts.Rows)
            {

                p = new pi_detailResult();
                p.softid = -31;
                p.sheet_no = dr["sheet_no"].ToStringEx();
                p.sheet_sort = dr["sheet_sort"].ToIntEx();  //序号
                //根据备注显示编码(如果编码等于备注去商品内码)
                p.item_id = dr["memo"].ToStringEx();
                p.input_bar = dr["item_subno"].ToStringEx();  //主条码
                p.barcode = dr["barcode"].ToStringEx();//如果有条码则显示条码(去消费品条码)
                p.max_pack = dr["unit_factor"].ToDecimalEx();
                p.unit_no = dr["unit_no"].ToStringEx();
                // sale_qnty is in packs when the sheet is approved, because the SQL divided in_qty
                // by unit_factor.
                p.sub_qty = dr["sale_qnty"].ToDecimalEx(); //进货数量
                p.real_prc = dr["valid_price"].ToDecimalEx();  //进货价
                p.zk_rate = dr["discount"].ToDecimalEx(); //折扣
                p.sub_amt = dr["sub_amount"].ToDecimalEx(); //金额
                if (dr["valid_date"] != null && dr["valid_date"].ToStringEx() != "")
                {
                    p.valid_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                p.m_memo = dr["other1"].ToStringEx(); //明细备注
                // ret_qnty reaches this field in raw units, since this query does not convert it.
                p.in_qty = dr["ret_qnty"].ToDecimalEx(); //实进货数量
                p.curr_pack = dr["unit_factor"].ToDecimalEx(); //整包装(有两个整包装)
                p.voucher_no = dr["voucher_no"].ToStringEx(); //采购单对应的订货序号
                p.org_prc = dr["source_price"].ToDecimalEx(); //原价
                // org_amt and cost_amt are the products computed in SQL, not calculated here.
                p.org_amt = dr["org_amt"].ToDecimalEx();    //原价金额
                p.cost_prc = dr["cost_price"].ToDecimalEx();    //成本价
                p.cost_amt = dr["cost_amt"].ToDecimalEx();  //成本额
                p.cm_no=dr["cm_no"].ToStringEx(); //色码
                p.color_no=dr["color_no"].ToStringEx(); //颜色
                p.tax = dr["tax"].ToDecimalEx();    //税率
                pt.Add(p);
            }

            return pt;
        }

        /// <summary>
        /// 查询客户退货单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectRoMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();//加载返回值
            result.bResult = false;
            //判断企业Id 
            if (param == null || param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }


            // Selects approved return headers with trans_no 'F'. Unlike the other two master
            // queries, there is no exclusion clause.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT sheet_no,voucher_no,branch_no,supcust_no,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2,approve_date ");
            sbSql.Append(" FROM ic_t_inout_store_master T1 ");
            // Every approved 'F' sheet matching the filters is returned, whether or not another
            // document refers to it.
            sbSql.Append(" WHERE  T1.trans_no = 'F'  AND ISNULL(T1.approve_flag,'0')='1' ");

            //判断外键供应商编码
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // The customer or supplier filter again uses supcust_no.
                sbSql.AppendFormat(" and T1.supcust_no='{0}'", EscapeSql(param.sup_no));
            }
            //判断企业编码
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo = param.branchNo;
                sbSql.AppendFormat(" and T1.branch_no like '{0}%'", EscapeSql(branchNo));
            }
            //判断单据单号
            if (!string.IsNullOrWhiteSpace(param.sheetNo)) //sheet_no
            {
                sbSql.AppendFormat(" and T1.sheet_no='{0}'", EscapeSql(param.sheetNo));
            }
            //判断用户id
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sbSql.AppendFormat(" and T1.oper_id='{0}'", EscapeSql(param.oper_id));
            }
            //判断开始日期
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sbSql.AppendFormat(" and T1.[oper_date] >= '{0}'", EscapeSql(param.beginDate));
                //判断结束日期
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sbSql.AppendFormat(" and T1.[oper_date] <= '{0}'", EscapeSql(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 客户退货查询主单 参数sql： " + sbSql.ToString());
            dt = DBUtility.DbHelperSQL.QueryTable(sbSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Rows are mapped by DataRowToRoModel before JSON serialization.
                result.oResult = Utility.JsonHelp.ToString(DataRowToRoModel(dt));
            }
            else
            {
                errorEr = ErrorCode.CannotQueryButNoException;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }

            result.bResult = true;


            return result;
        }
        /// <summary>
        /// 数据转化
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<ro_masterResult> DataRowToRoModel(DataTable dts)
        {

            // Builds one ro_masterResult per row. supcust_no becomes cust_no, and the header memo
            // is read from other2 rather than other1.
            List<ro_masterResult> pt = new List<ro_masterResult>();
            ro_masterResult p = null;

            foreach (DataRow dr in dts.Rows)
            {

                p = new ro_masterResult();
                p.softid = -31;
                p.sheet_no = dr["sheet_no"].ToStringEx();
                p.branch_no = dr["branch_no"].ToStringEx();
                p.sheet_amt = dr["total_amount"].ToDecimalEx();
                p.oper_id = dr["oper_id"].ToStringEx();
                // Return headers expose the counterparty as cust_no, although the request filter
                // field is named sup_no.
                p.cust_no = dr["supcust_no"].ToStringEx();
                p.deal_man = dr["deal_man"].ToStringEx(); ;
                if (dr["oper_date"] != null && dr["oper_date"].ToStringEx() != "")
                {
                    p.oper_date = DateTime.Parse(dr["oper_date"].ToStringEx());
                }
                if (dr["approve_date"] != null && dr["approve_date"].ToStringEx() != "")
                {
                    p.approve_date = DateTime.Parse(dr["approve_date"].ToStringEx());
                }
                if (dr["pay_date"] != null && dr["pay_date"].ToStringEx() != "")
                {
                    p.pay_date = DateTime.Parse(dr["pay_date"].ToStringEx());
                }
                p.voucher_no = dr["voucher_no"].ToStringEx();  //对应单号
                p.approve_flag = dr["approve_flag"].ToStringEx(); //审核标记
                // This query selects other2, not other1, and the memo is taken from that column.
                p.m_memo = dr["other2"].ToStringEx(); //单据备注
                pt.Add(p);
            }

            return pt;
        }




        /// <summary>
        /// 查询客户退货明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectRoDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();//加载返回值
            result.bResult = false;
            //判断企业Id 
            if (param == null || param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            // Has the same shape as the receipt detail query, but the inner join requires trans_no
            // 'F'.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty,source_price,");
            sbSql.Append("aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,discount,c.item_subno,cost_price,");
            sbSql.Append("cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4)) as org_amt,aa.cm_no,aa.color_no,aa.tax  ");

            sbSql.Append("from (");
            sbSql.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case memo  when '基本单位' then b.item_no else memo end as memo,");
            sbSql.Append(" barcode,unit_no,a.unit_factor,a.discount,a.valid_date,a.other1,a.voucher_no,cost_price,");
            sbSql.Append(" case approve_flag when '1' then cast((in_qty/a.unit_factor) as numeric(18,4))  else in_qty  end as sale_qnty,source_price,valid_price, ");
            // For returns, ret_qnty is divided by unit_factor on approved sheets as well. For
            // example, ret_qnty 36 with unit_factor 12 gives 3.0000.
            sbSql.Append(" case approve_flag when '1' then cast((ret_qnty/a.unit_factor) as numeric(18,4))  else ret_qnty  end as ret_qnty,sub_amount,a.cm_no,a.color_no,a.tax ");


            // Restricting to 'F' masters means a receipt number passed here returns no rows.
            sbSql.Append(
              " FROM ic_t_inout_store_detail a inner join ic_t_inout_store_master t on t.trans_no = 'F' and t.sheet_no=a.sheet_no left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.unit_factor=b.unit_factor ");


            // sheetNo is not blank-checked here either.
            sbSql.AppendFormat(" WHERE a.sheet_no='{0}' ", EscapeSql(param.sheetNo));
            sbSql.Append(
                " ) aa  left join bi_t_item_info c on c.item_no=aa.memo");

            Log.WriteDebug(typeof(BizCaiGouGuanLi), "客户退货查询明细 参数sql： " + sbSql.ToString());
            dt = DBUtility.DbHelperSQL.QueryTable(sbSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Rows are mapped by ToRoDetalModel before JSON serialization.
                result.oResult = Utility.JsonHelp.ToString(ToRoDetalModel(dt));
            }
            else
            {
                errorEr = ErrorCode.CannotQueryButNoException;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }

            result.bResult = true;


            return result;
        }

        /// <summary>
        /// Maps return detail rows to ro_detailResult with the same field layout as the receipt
        /// detail mapper.
        /// </summary>
        public List<ro_detailResult> ToRoDetalModel(DataTable dts)
        {

            List<ro_detailResult> pt = new List<ro_detailResult>();
            ro_detailResult p = null;

            foreach (DataRow dr in dts.Rows)
            {

                p = new ro_detailResult();
                p.softid = -31;
                p.sheet_no = dr["sheet_no"].ToStringEx();
                p.sheet_sort = dr["sheet_sort"].ToIntEx();  //序号
                //根据备注显示编码(如果编码等于备注去商品内码)
                p.item_id = dr["memo"].ToStringEx();
                // Here barcode is assigned only once, using plain ToString.
                p.barcode = dr["barcode"].ToString();//如果有条码则显示条码(去消费品条码)
                p.input_bar = dr["item_subno"].ToStringEx();  //主条码
                p.max_pack = dr["unit_factor"].ToDecimalEx();
                p.unit_no = dr["unit_no"].ToStringEx();
                p.sub_qty = dr["sale_qnty"].ToDecimalEx(); //进货数量
                p.real_prc = dr["valid_price"].ToDecimalEx();  //进货价
                p.zk_rate = dr["discount"].ToDecimalEx(); //折扣
                p.sub_amt = dr["sub_amount"].ToDecimalEx(); //金额
                if (dr["valid_date"] != null && dr["valid_date"].ToStringEx() != "")
                {
                    p.valid_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                p.m_memo = dr["other1"].ToStringEx(); //明细备注
                // in_qty receives the converted ret_qnty, so it is in packs on approved return
                // sheets.
                p.in_qty = dr["ret_qnty"].ToDecimalEx(); //实退货数量
                p.curr_pack = dr["unit_factor"].ToDecimalEx(); //整包装(有两个整包装)
                p.voucher_no = dr["voucher_no"].ToStringEx(); //采购单对应的订货序号
                p.org_prc = dr["source_price"].ToDecimalEx(); //原价
                p.org_amt = dr["org_amt"].ToDecimalEx();    //原价金额
                p.cost_prc = dr["cost_price"].ToDecimalEx();    //成本价
                p.cost_amt = dr["cost_amt"].ToDecimalEx();  //成本额
                p.cm_no = dr["cm_no"].ToStringEx(); //色码
                p.color_no = dr["color_no"].ToStringEx(); //颜色
                p.tax = dr["tax"].ToDecimalEx();    //税率
                pt.Add(p);
            }

            return pt;
        }

        /// <summary>
        /// 供应商上传主表审核数据
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectPoMasterAndDetail(List<poUpdata> models)
        {
            // Nothing is written to the database here. The uploaded models are changed in memory
            // and sent back as JSON.
            Result result = new Result();  //返回结果
            SqlParameter[] parameters = null; //参数


            decimal summaryAmt;  //总金额
            string sale_cust;   //总店代码
            bi_t_item_infoResult modelItem;
            DataSet dsPrice;  //价格存储过程数据集
            DataTable dtPrice;

            //循环主表
            foreach (var model in models)
            {
                //判断企业Id 
                if (model.master == null || model.master.softid != -31)
                {
                    // A bad header on any sheet stops the whole batch. Sheets repriced before it
                    // are not returned, because oResult is never set on this path. A null models
                    // list makes the foreach throw NullReferenceException, and an empty list
                    // reaches the success path unchanged.
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizCaiGouGuanLi), "2 [co_t_order_main表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);

                // The total is reset for each sheet so that amounts from one header never carry
                // into the next.
                summaryAmt = 0;

                // The header's branch_no becomes the procedure's @ac_branch_no for every line of
                // this sheet.
                sale_cust = model.master.branch_no; //总店代码

                Log.WriteDebug(typeof(BizCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);
                //循环请求明细表，
                foreach (var modelSon in model.detail)
                {


                    // Each line creates a new BizGoods and looks up its item. A missing item, or
                    // one with a null item_subno, aborts the whole batch with this message.
                    modelItem = new BizGoods().GetInfo(modelSon.item_id);
                    if (modelItem == null || modelItem.item_subno == null)
                    {
                        result.errMsg = "采购订货单 与其关联的商品ID:" + modelSon.item_id + " 不存在!";
                        return result;
                    }


                    // A fresh parameter array is built for each line, and only the values change
                    // between lines.
                    parameters = new[]{
                        new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30), //    业务类型                                                                 
                        new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4), //    总店                                                                     
                        new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10), //   客户联营扣率客户代码                                                     
                        new SqlParameter("@ac_item_no",SqlDbType.VarChar,13), //         商品内码                                                                 
                        new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8), //      单位包装数量                                                             
                        new SqlParameter("@an_discount",SqlDbType.Decimal,18), //        折扣率                                                                   
                        new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100), //       其他参数                                                                 
                    };
                    // The business code sent to the procedure is "po" here. The receipt and return
                    // versions send "pi" and "ro".
                    parameters[0].Value = "po";   //业务类型                   
                    parameters[1].Value = sale_cust;        //总店
                    parameters[2].Value = model.master.sup_no;              //客户
                    parameters[3].Value = modelItem.item_no;                //商品内码
                    // The line's max_pack is the unit factor. The discount is fixed at 1, and the
                    // other argument is the fixed text "/1".
                    parameters[4].Value = modelSon.max_pack;     //包装
                    parameters[5].Value = 1;           //折扣
                    parameters[6].Value = "/1";        //其他参数

                    // The procedure's result comes back as a DataSet whose first table is named
                    // "table1".
                    dsPrice = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + modelSon.item_id + "; detail.real_prc =" + modelSon.real_prc);
                    //重新调用进价存储过程
                    if (dsPrice != null && dsPrice.Tables != null && dsPrice.Tables.Count > 0 && dsPrice.Tables[0].Rows.Count > 0)
                    {
                        // Only the first row is read, and from it only the second column (index
                        // 1), as the new price. decimal.Parse throws if that cell is empty or not
                        // numeric.
                        dtPrice = dsPrice.Tables[0];
                        modelSon.real_prc = decimal.Parse(dtPrice.Rows[0][1].ToStringEx());//进货价
                         
                        // The line amount is the new price times the uploaded quantity. For
                        // example, real_prc 2.50 with sub_qty 4 gives 10.00.
                        modelSon.sub_amt = modelSon.real_prc.ToDecimalEx() * modelSon.sub_qty.ToDecimalEx();  //金额
                        // Only repriced lines add to the total. A line for which the procedure
                        // returns no rows keeps its uploaded price and amount but adds nothing.
                        // The header sheet_amt is then overwritten with this sum: two priced lines
                        // of 10 and 5 give 15, whatever was uploaded.
                        summaryAmt += modelSon.sub_amt.ToDecimalEx();
                    }

                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "5 参数 item_id " + modelSon.item_id + "; detail.real_prc =" + modelSon.real_prc);
                }


                //更新主类总金额
                model.master.sheet_amt = summaryAmt;
            }

            // The whole list is serialized, including the rewritten prices, line amounts and
            // header totals.
            result.oResult = Utility.JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            result.bResult = true;
            return result;
        }


        /// <summary>
        /// Follows the same flow as the order upload. It sends "pi" to the procedure and reports a
        /// missing item with the receipt wording.
        /// </summary>
        public override Result SelectPiMasterAndDetail(List<piUpdata> models)
        {
            Result result = new Result();  //返回结果
            SqlParameter[] parameters = null; //参数


            decimal summaryAmt;  //总金额
            string sale_cust;   //总店代码
            bi_t_item_infoResult modelItem;
            DataSet dsPrice;  //价格存储过程数据集
            DataTable dtPrice;

            //循环主表
            foreach (var model in models)
            {
                //判断企业Id 
                if (model.master == null || model.master.softid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizCaiGouGuanLi), "2 [ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);

                summaryAmt = 0;

                sale_cust = model.master.branch_no; //总店代码

                Log.WriteDebug(typeof(BizCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);
                //循环请求明细表，
                foreach (var modelSon in model.detail)
                {


                    // The item lookup and the abort rule match the order version. One unknown item
                    // fails the entire upload.
                    modelItem = new BizGoods().GetInfo(modelSon.item_id);
                    if (modelItem == null || modelItem.item_subno == null)
                    {
                        result.errMsg = "采购入库验收单 与其关联的商品ID:" + modelSon.item_id + " 不存在!";
                        return result;
                    }


                    parameters = new[]{
                      new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30), //    业务类型                                                                 
                        new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4), //    总店                                                                     
                        new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10), //   客户联营扣率客户代码                                                     
                        new SqlParameter("@ac_item_no",SqlDbType.VarChar,13), //         商品内码                                                                 
                        new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8), //      单位包装数量                                                             
                        new SqlParameter("@an_discount",SqlDbType.Decimal,18), //        折扣率                                                                   
                        new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100), //       其他参数                                                                 
                    };
                    // "pi" is passed as the business code. The other parameters are filled exactly
                    // as in the order version.
                    parameters[0].Value = "pi";   //业务类型                   
                    parameters[1].Value = sale_cust;        //总店
                    parameters[2].Value = model.master.sup_no;              //客户
                    parameters[3].Value = modelItem.item_no;                //商品内码
                    parameters[4].Value = modelSon.max_pack;     //包装
                    parameters[5].Value = 1;           //折扣
                    parameters[6].Value = "/1";        //其他参数

                    dsPrice = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + modelSon.item_id + "; detail.real_prc =" + modelSon.real_prc);
                    //重新调用进价存储过程
                    if (dsPrice != null && dsPrice.Tables != null && dsPrice.Tables.Count > 0 && dsPrice.Tables[0].Rows.Count > 0)
                    {
                        dtPrice = dsPrice.Tables[0];
                         
                        // The new price is taken from column index 1 of the first returned row,
                        // and the line amount becomes price × quantity.
                        modelSon.real_prc = decimal.Parse(dtPrice.Rows[0][1].ToStringEx());//进货价
                         
                        modelSon.sub_amt = modelSon.real_prc.ToDecimalEx() * modelSon.sub_qty.ToDecimalEx();  //金额
                        // As in the order version, lines without a price row are left out of the
                        // header total.
                        summaryAmt += modelSon.sub_amt.ToDecimalEx();
                    }

                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "5 参数 item_id " + modelSon.item_id + "; detail.real_prc =" + modelSon.real_prc);
                }


                //更新主类总金额
                model.master.sheet_amt = summaryAmt;
            }

            // The changed receipt models are returned as JSON. No database write happens here.
            result.oResult = Utility.JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Follows the same flow again, passing "ro" to the procedure and using the return wording
        /// when an item is missing.
        /// </summary>
        public override Result SelectRoMasterAndDetail(List<roUpdata> models)
        {
            Result result = new Result();  //返回结果
            SqlParameter[] parameters = null; //参数


            decimal summaryAmt;  //总金额
            string sale_cust;   //总店代码
            bi_t_item_infoResult modelItem;
            DataSet dsPrice;  //价格存储过程数据集
            DataTable dtPrice;

            //循环主表
            foreach (var model in models)
            {
                //判断企业Id 
                if (model.master == null || model.master.softid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizCaiGouGuanLi), "2 [ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);

                summaryAmt = 0;

                sale_cust = model.master.branch_no; //总店代码

                Log.WriteDebug(typeof(BizCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);
                //循环请求明细表，
                foreach (var modelSon in model.detail)
                {


                    modelItem = new BizGoods().GetInfo(modelSon.item_id);
                    if (modelItem == null || modelItem.item_subno == null)
                    {
                        result.errMsg = "采购退货单 与其关联的商品ID:" + modelSon.item_id + " 不存在!";
                        return result;
                    }


                    parameters = new[]{
                      new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30), //    业务类型                                                                 
                        new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4), //    总店                                                                     
                        new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10), //   客户联营扣率客户代码                                                     
                        new SqlParameter("@ac_item_no",SqlDbType.VarChar,13), //         商品内码                                                                 
                        new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8), //      单位包装数量                                                             
                        new SqlParameter("@an_discount",SqlDbType.Decimal,18), //        折扣率                                                                   
                        new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100), //       其他参数                                                                 
                    };
                    // "ro" is passed as the business code. The branch, counterparty and pack
                    // factor come from the uploaded sheet as before.
                    parameters[0].Value = "ro";   //业务类型                   
                    parameters[1].Value = sale_cust;        //总店
                    parameters[2].Value = model.master.sup_no;              //客户
                    parameters[3].Value = modelItem.item_no;                //商品内码
                    parameters[4].Value = modelSon.max_pack;     //包装
                    parameters[5].Value = 1;           //折扣
                    parameters[6].Value = "/1";        //其他参数

                    dsPrice = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + modelSon.item_id + "; detail.real_prc =" + modelSon.real_prc);
                    //重新调用进价存储过程
                    if (dsPrice != null && dsPrice.Tables != null && dsPrice.Tables.Count > 0 && dsPrice.Tables[0].Rows.Count > 0)
                    {
                        dtPrice = dsPrice.Tables[0];
                        // decimal.Parse on the price cell throws when the procedure returns an
                        // empty or non-numeric value there.
                        modelSon.real_prc = decimal.Parse(dtPrice.Rows[0][1].ToStringEx());//进货价
                        modelSon.sub_amt = modelSon.real_prc.ToDecimalEx() * modelSon.sub_qty.ToDecimalEx();  //金额
                        // Only lines the procedure priced count toward the new sheet_amt.
                        summaryAmt += modelSon.sub_amt.ToDecimalEx();
                    }

                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "5 参数 item_id " + modelSon.item_id + "; detail.real_prc =" + modelSon.real_prc);
                }


                //更新主类总金额
                model.master.sheet_amt = summaryAmt;
            }

            // The changed return models are returned as JSON with the success message.
            result.oResult = Utility.JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            result.bResult = true;
            return result;
        }
        #region 无实现方法

        /// <summary>
        /// Each override below throws NotImplementedException with a short message. A caller gets
        /// an exception rather than a Result with bResult false.
        /// </summary>
        public override Result SelectJhMaster(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        public override Result SelectJhDetail(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        public override Result SelectPlanMaster(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");

        }

        public override Result SelectPlanDetail(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");

        }

        public override Result SelectDMperiods(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");

        }

        public override Result SelectDMQZZMaster(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");

        }

        public override Result SelectDMQZZDetail(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");

        }

        public override Result SelectTJBCBySup(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");

        }

        public override Result SelectTJBCMaster(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        public override Result SelectTJBCDetail(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        #region 联营扣率：查看联营扣率列表；联营扣率详情
        /// <summary>
        /// These three overrides throw with the message "不存在此接口", which differs from the text the
        /// others use.
        /// </summary>
        public override Result SelectPactItem(PosOrderParam param)
        {
            throw new NotImplementedException("不存在此接口");
        }
        public override Result SelectLYTJBCMaster(PosOrderParam param)
        {
            throw new NotImplementedException("不存在此接口");
        }
        public override Result SelectLYTJBCDetail(PosOrderParam param)
        {
            throw new NotImplementedException("不存在此接口");
        }
        #endregion

        /// <summary>
        /// Also throws, so purchase-receipt detail is only reachable through SelectPiDetail.
        /// </summary>
        public override Result SelectCGRKDetail(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }


        #endregion
    }
}
