/*
 * Serves mobile queries and price recalculation for chain distribution documents in SQL Server:
 * purchase requests in co_t_order_main/co_t_order_child, and the MO, MI and ZP kinds of
 * ic_t_dist_inout_master/ic_t_dist_inout_detail. Each query method checks softid, builds one
 * SELECT from the optional filters with every input passed through EscapeSql, runs it with
 * DbHelperSQL.QueryTable and returns the mapped rows as JSON in Result.oResult. The three upload
 * methods instead walk the submitted documents, price each line through Pr_GetTransPrice and write
 * the line sum into the master. The only shared state is errorEr.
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

namespace MILELOR.Mobile.BLL.V10SY
{
    /// <summary>
    /// 业务-联锁管理
    /// </summary>
    public class BizLianSuoGuanLi : ILianSuoGuanLi
    {
        /// <summary>
        /// Error code picked by a query method when it finds no rows; each method assigns it right
        /// before copying its numeric value into Result.sErrCode, so a value left from an earlier
        /// call never reaches the output.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so a value can sit inside the '...' literals these
            // queries build: O'Brien becomes O''Brien. A null value comes back as null, which
            // AppendFormat then writes as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 要货申请单 查询
        /// </summary>
        /// <param name="param">查询条件</param>
        /// <returns>结果集</returns>
        public override Result SelectBnMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            // Starts as failure; only the softid check below returns while bResult is still false.
            result.bResult = false;

            // Rejects a missing parameter object or any softid other than -2 before any SQL is
            // built; an exception aside, this is the only path that returns bResult false.
            if (param == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            string strSQL = string.Empty;

            StringBuilder sb = new StringBuilder();

            #region 组append语句
            // Lists only purchase-request headers with trans_no 'N' that are approved; ISNULL
            // turns a NULL approve_flag into '0', so unset rows are excluded. sup_no is returned
            // under the alias d_branch_no, the name ToBnMasterModel reads.
            sb.Append(" SELECT T1.sheet_no,T1.oper_id,T1.order_man,T1.valid_date,T1.oper_date,T1.approve_date,T1.total_amount,");
            sb.Append("T1.approve_flag,T1.branch_no,T1.order_status,T1.del_flag,T1.sup_no as d_branch_no ");
            sb.Append(" FROM co_t_order_main T1  ");
            sb.Append(" WHERE T1.trans_no = 'N'  AND ISNULL(T1.approve_flag,'0')='1'  ");
            // Each filter below is added only when its parameter has non-blank text, so a
            // parameter with every filter empty lists all approved headers.
            if (!string.IsNullOrWhiteSpace(param.order_status))
            {
                sb.AppendFormat(" AND  T1.order_status = '{0}' ", EscapeSql(param.order_status));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string mshopNo = param.branchNo;
                // Branch filters match by prefix: branchNo '01' matches branch_no '01', '0101' and
                // '01A'.
                sb.AppendFormat(" and T1.branch_no like '{0}%'", EscapeSql(mshopNo));
            }

            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string sshopNo = param.d_branchNo;
                sb.AppendFormat(" AND T1.sup_no like '{0}%' ", EscapeSql(sshopNo));
            }
            //单号
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sb.AppendFormat(" and T1.sheet_no='{0}'", EscapeSql(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sb.AppendFormat(" and T1.oper_id='{0}'", EscapeSql(param.oper_id));
            }
            // The end date is applied only together with a begin date, so an endDate given alone
            // is ignored. Both bounds are inclusive and are written as text literals that SQL
            // Server converts for the comparison with oper_date.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and T1.[oper_date] >= '{0}'", EscapeSql(param.beginDate));

                if (!string.IsNullOrEmpty(param.endDate))
                    sb.AppendFormat(" and T1.[oper_date] <= '{0}'", EscapeSql(param.endDate));
            }

            #endregion

            Log.WriteDebug(typeof(BizLianSuoGuanLi), "要货申请 查询主单 参数sql： " + sb.ToStringEx());

            dt = DbHelperSQL.QueryTable(sb.ToStringEx());

            // An empty or missing table is not a failure: bResult is still set to true and oResult
            // stays unset, while sErrCode gets the numeric value of ErrorCode.XS5001. Callers must
            // check sErrCode to tell "no rows" from data.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = ToBnMasterModel(dt).ToJson();
            }
            else
            {
                errorEr = ErrorCode.XS5001;

                result.sErrCode = ((int)errorEr).ToString();//错误编号

            }

            result.bResult = true;
            return result;
        }
        /// <summary>
        /// datatable此处得出方法
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<bn_masterResult> ToBnMasterModel(DataTable dts)
        {
            // Builds one bn_masterResult per row in row order and reads columns by name, so the
            // table must hold every column SelectBnMaster selects or the indexer throws.
            List<bn_masterResult> models = new List<bn_masterResult>();
            bn_masterResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new bn_masterResult();
                // Every model gets softid -2, the same value SelectBnMaster demands on input.
                model.softid = -2;//自定义软件编号
                model.sheet_no = dr["sheet_no"].ToStringEx();
                model.branch_no = dr["branch_no"].ToStringEx();
                model.d_branch_no = dr["d_branch_no"].ToStringEx();
                // total_amount is exposed as sheet_amt and order_man as deal_man.
                model.sheet_amt = dr["total_amount"].ToDecimalEx();
                model.oper_id = dr["oper_id"].ToStringEx();
                model.deal_man = dr["order_man"].ToStringEx();
                // A date is parsed only when the column's ToStringEx text is non-empty; otherwise
                // the model keeps its default. Text that DateTime.Parse cannot read throws and
                // aborts the whole conversion.
                if (dr["oper_date"] != null && dr["oper_date"].ToStringEx() != "")
                {
                    model.oper_date = DateTime.Parse(dr["oper_date"].ToStringEx());
                }
                if (dr["approve_date"] != null && dr["approve_date"].ToStringEx() != "")
                {
                    model.approve_date = DateTime.Parse(dr["approve_date"].ToStringEx());
                }
                // order_status is exposed as order_flag.
                model.order_flag = dr["order_status"].ToStringEx();
                model.approve_flag = dr["approve_flag"].ToStringEx();
                model.del_flag = dr["del_flag"].ToStringEx();
                models.Add(model);
            }
            return models;
        }

        /// <summary>
        /// 要货单 明细
        /// </summary>
        /// <param name="param">查询条件</param>
        /// <returns>结果集</returns>
        public override Result SelectBnDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;

            // Same softid rule as SelectBnMaster: anything but -2 returns bResult false with the
            // message.
            if (param == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            string strSQL = string.Empty;

            StringBuilder sb = new StringBuilder();

            #region 组append语句
            // The inner query joins each child line to bi_t_item_unit on unit_factor and accepts a
            // unit row whose item_no or memo equals the line's item_no. The CASE replaces a memo
            // of '基本单位' with that unit row's own item_no, and the outer query looks up item_subno
            // in bi_t_item_info by the resulting code.
            sb.Append(" select aa.[sheet_no],sheet_sort,aa.item_no,memo,aa.barcode,aa.unit_no,aa.unit_factor,order_qnty,in_price,sub_amount,dh_qty,valid_date,other1,");
            // org_amt is computed in the outer query from the already converted order_qnty and
            // cast to numeric(18,4): in_price 3.5 × order_qnty 2.0000 gives 7.0000.
            sb.Append(" approve_date,discount,c.item_subno,cast(([in_price]*[order_qnty]) as numeric(18,4)) as org_amt,out_qty  ");
            sb.Append(" from( ");
            sb.Append(" select a.sheet_no,a.sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end as memo,barcode,unit_no,a.unit_factor,a.discount, ");
            // For approved sheets (approve_flag '1') out_qty and order_qnty are divided by
            // unit_factor and cast to numeric(18,4): order_qnty 24 with unit_factor 12 gives
            // 2.0000. Other sheets keep the stored quantities. A unit_factor of zero on an
            // approved line makes SQL Server raise a divide-by-zero error.
            sb.Append("   case approve_flag when '1' then   cast((out_qty/a.unit_factor) as numeric(18,4))  else out_qty  end as out_qty, ");
            sb.Append(" case approve_flag when '1' then   cast((order_qnty/a.unit_factor) as numeric(18,4))  else order_qnty  end as order_qnty,in_price,a.sub_amount,dh_qty,a.valid_date,a.other1,a.approve_date ");
            // The inner join with the header limits lines to sheets whose trans_no is 'N'; the
            // unit join is a left join, so a line with no matching unit row stays in the result
            // with a NULL memo.
            sb.Append(" FROM co_t_order_child  a inner join co_t_order_main t on t.trans_no = 'N' and a.sheet_no=t.sheet_no left join  bi_t_item_unit  b  on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor ");
            // sheetNo is not checked for blanks here: a null value is written as sheet_no=''.
            sb.AppendFormat(" WHERE a.sheet_no='{0}'", EscapeSql(param.sheetNo));
            // The outer left join keeps lines that have no bi_t_item_info match; their item_subno
            // is NULL.
            sb.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo ");
            #endregion

            Log.WriteDebug(typeof(BizLianSuoGuanLi), "要货申请 查询明细 参数sql： " + sb.ToStringEx());

            dt = DbHelperSQL.QueryTable(sb.ToStringEx());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = ToBnDetalModel(dt).ToJson();
            }
            else
            {
                errorEr = ErrorCode.XS5001;

                result.sErrCode = ((int)errorEr).ToString();//错误编号

            }

            result.bResult = true;
            return result;
        }

        /// <summary>
        /// datatable此处得出方法
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<bn_detailResult> ToBnDetalModel(DataTable dts)
        {
            List<bn_detailResult> models = new List<bn_detailResult>();
            bn_detailResult model = null;
            // One bn_detailResult per row, in row order; each column is read by the name
            // SelectBnDetail gives it.
            foreach (DataRow dr in dts.Rows)
            {
                model = new bn_detailResult();
                model.softid = -2;//自定义软件编号
                model.sheet_no = dr["sheet_no"].ToStringEx();
                // sheet_sort goes through int.Parse, so an empty or non-integer value throws,
                // whereas the other detail mappers use ToIntEx.
                model.sheet_sort = int.Parse(dr["sheet_sort"].ToStringEx());
                // item_id takes the memo code resolved through the unit table and falls back to
                // the line's own item_no when that code is blank.
                model.item_id = dr["memo"].ToStringEx();
                if (string.IsNullOrWhiteSpace(model.item_id))
                {
                    model.item_id = dr["item_no"].ToStringEx();
                }
                model.input_bar = dr["item_subno"].ToStringEx();
                // unit_factor fills both max_pack and curr_pack.
                model.max_pack = dr["unit_factor"].ToDecimalEx();
                model.unit_no = dr["unit_no"].ToStringEx();
                // base_qty and sub_qty both get the same converted order_qnty.
                model.base_qty = dr["order_qnty"].ToDecimalEx();
                model.sub_qty = dr["order_qnty"].ToDecimalEx();
                // out_qty is exposed as mo_qty and dh_qty as mo_give_qty.
                model.mo_qty = dr["out_qty"].ToDecimalEx();
                model.mo_give_qty = dr["dh_qty"].ToDecimalEx();
                model.real_prc = dr["in_price"].ToDecimalEx();
                model.zk_rate = dr["discount"].ToDecimalEx();
                model.sub_amt = dr["sub_amount"].ToDecimalEx();
                if (dr["valid_date"] != null && dr["valid_date"].ToStringEx() != "")
                {
                    model.valid_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                model.m_memo = dr["other1"].ToStringEx();
                model.curr_pack=dr["unit_factor"].ToDecimalEx();
                models.Add(model);
            }
            return models;
        }

        /// <summary>
        /// 配送出库 主单
        /// </summary>
        /// <param name="param">查询条件</param>
        /// <returns>结果集</returns>
        public override Result SelectMoMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            string strSQL = string.Empty;

            StringBuilder sb = new StringBuilder();

            #region 组append语句

            sb.Append(" SELECT T1.approve_date,T1.valid_date,T1.approve_flag,T1.oper_date,T1.sheet_no,T1.oper_id,t1.voucher_no,t1.deal_man,");
            sb.Append(" (T1.d_branch_no) as d_branch_no,T1.total_amount,T1.del_flag,(T1.branch_no) as  branch_no ");
            sb.Append("  FROM ic_t_dist_inout_master T1  ");
            // Reads only 'MO' headers from ic_t_dist_inout_master.
            sb.Append(" WHERE T1.trans_no = 'MO'  ");
            // Unlike the purchase-request query, the approval and deletion filters are optional. A
            // NULL approve_flag is compared as '0', so approve_flag '0' also matches rows where it
            // is unset.
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sb.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", EscapeSql(param.approve_flag));
            }
            // Drops every MO sheet whose sheet_no already appears as voucher_no on an 'MI' header,
            // so only sheets with no MI header pointing at them are listed.
            sb.Append(" AND NOT EXISTS( SELECT voucher_no FROM ic_t_dist_inout_master T5 WHERE T5.trans_no = 'MI' and T1.sheet_no=T5.voucher_no ) ");
            if (!string.IsNullOrWhiteSpace(param.del_flag))
            {
                sb.AppendFormat("   and T1.del_flag='{0}' ", EscapeSql(param.del_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string mshopNo = param.branchNo;
                sb.AppendFormat(" and T1.branch_no like '{0}%'", EscapeSql(mshopNo));
            }

            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string sshopNo = param.d_branchNo;
                sb.AppendFormat(" AND T1.d_branch_no like '{0}%' ", EscapeSql(sshopNo));
            }
            //单号
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sb.AppendFormat(" and T1.sheet_no='{0}'", EscapeSql(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sb.AppendFormat(" and T1.oper_id='{0}'", EscapeSql(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and T1.[oper_date] >= '{0}'", EscapeSql(param.beginDate));

                if (!string.IsNullOrEmpty(param.endDate))
                    sb.AppendFormat(" and T1.[oper_date] <= '{0}'", EscapeSql(param.endDate));
            }

            #endregion

            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送出库查询主单 参数sql： " + sb.ToString());

            dt = DbHelperSQL.QueryTable(sb.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = DataRowToModel(dt).ToJson();
            }
            else
            {
                errorEr = ErrorCode.XS5001;

                result.sErrCode = ((int)errorEr).ToString();//错误编号

            }

            result.bResult = true;
            return result;
        }

        /// <summary>
        /// datatable此处得出方法
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<mo_masterResult> DataRowToModel(DataTable dts)
        {
            // Builds one mo_masterResult per row, in row order, from the columns SelectMoMaster
            // selects.
            List<mo_masterResult> models = new List<mo_masterResult>();
            mo_masterResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new mo_masterResult();
                model.softid = -2;//自定义软件编号
                model.sheet_no = dr["sheet_no"].ToStringEx();
                model.branch_no = dr["branch_no"].ToStringEx();
                model.d_branch_no = dr["d_branch_no"].ToStringEx();

                // voucher_no is exposed as bn_sheet.
                model.bn_sheet = dr["voucher_no"].ToStringEx();
                // Set to "00" for every row. The value holds because SelectMoMaster returns only
                // sheets that no 'MI' header references.
                model.mi_flag = "00";//未入库
                model.sheet_amt = dr["total_amount"].ToDecimalEx();
                model.oper_id = dr["oper_id"].ToStringEx();
                // deal_man uses plain ToString, so a DBNull column gives an empty string.
                model.deal_man = dr["deal_man"].ToString();
                if (dr["oper_date"] != null && dr["oper_date"].ToStringEx() != "")
                {
                    model.oper_date = DateTime.Parse(dr["oper_date"].ToStringEx());
                }
                if (dr["approve_date"] != null && dr["approve_date"].ToStringEx() != "")
                {
                    model.approve_date = DateTime.Parse(dr["approve_date"].ToStringEx());
                }
                // valid_date is exposed as pay_date.
                if (dr["valid_date"] != null && dr["valid_date"].ToStringEx() != "")
                {
                    model.pay_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                model.approve_flag = dr["approve_flag"].ToStringEx();
                model.del_flag = dr["del_flag"].ToStringEx();
                models.Add(model);
            }
            return models;
        }

        /// <summary>
        /// 配送出库  明细
        /// </summary>
        /// <param name="param">查询条件</param>
        /// <returns>结果集</returns>
        public override Result SelectMoDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;

            // Same softid rule as the other MO query: only -2 passes.
            if (param == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            string strSQL = string.Empty;

            StringBuilder sb = new StringBuilder();

            #region 组append语句

            // The outer select prefixes memo with 'S'. Under SQL Server's default NULL
            // concatenation a NULL memo stays NULL, and ToDetalModel then falls back to "S" plus
            // item_no.
            sb.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,other1,");
            // Buying and sale prices come from view_item_price when it has a row for the item and
            // branch, otherwise from view_item_info.
            sb.Append(" ISNULL(e.price,d.item_price) item_price,ISNULL(e.sale_price,d.item_sale_price) item_sale_price,d.item_subno, ");
            sb.Append(" order_freeqty,voucher_no,voucher_sheet_sort,approve_date,discount, cast(([in_price]*[inout_qty]) as numeric(18,4))  as org_amt ");
            sb.Append(" from ( ");
            sb.Append(" SELECT a.[sheet_no],sheet_sort,a.[item_no], (case memo  when '基本单位' then b.item_no else memo end ) as  memo,barcode,unit_no,a.unit_factor,a.discount,");
            // Quantity conversion here has two conditions: a line is divided by unit_factor only
            // when its sheet is approved and the line has no voucher_no. Approved, no voucher,
            // inout_qty 36, unit_factor 12 gives 3.0000; the same line with a voucher_no stays 36,
            // and lines of unapproved sheets stay as stored.
            sb.Append(" case approve_flag when '1' then  (  case isnull( a.voucher_no,'') when ''  then cast((inout_qty/a.unit_factor) as numeric(18,4)) else inout_qty end)  else inout_qty  end inout_qty, ");
            // This inner org_amt applies the same conversion; the outer query computes its own
            // org_amt from aa.inout_qty, which holds the same converted quantity.
            sb.Append(" cast(([in_price]*case approve_flag when '1' then  (  case isnull( a.voucher_no,'') when ''  then cast((inout_qty/a.unit_factor) as numeric(18,4)) else inout_qty end)  else inout_qty  end) as numeric(18,4)) as org_amt,  ");
            sb.Append("  in_price,out_price,sub_amount,a.valid_date,a.other1,order_freeqty,a.voucher_no,voucher_sheet_sort,c.approve_date,c.branch_no  ");
            sb.Append(" FROM ic_t_dist_inout_detail  a left join  bi_t_item_unit  b  on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            // The header is left-joined for approve_flag, approve_date and branch_no. A line with
            // no header gets a NULL approve_flag and therefore keeps its raw quantity.
            sb.Append("  left join ic_t_dist_inout_master c on a.sheet_no = c.sheet_no  ");
            sb.AppendFormat(" WHERE a.sheet_no='{0}' ", EscapeSql(param.sheetNo));
            // view_item_price is matched on the memo without its 'S' prefix and on the first two
            // characters of the header's branch_no: branch '0105' looks up price rows for branch
            // '01'. The comma join with view_item_info plus the WHERE works as an inner join, so
            // lines whose item_no is missing from view_item_info are dropped.
            sb.Append(" ) aa  left join view_item_price e ON e.item_no=aa.memo AND e.branch_no = left(aa.branch_no,2),  view_item_info d  WHERE aa.item_no=d.item_no ");

            #endregion

            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送出库查询明细 参数sql： " + sb.ToString());

            dt = DbHelperSQL.QueryTable(sb.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = ToDetalModel(dt).ToJson();
            }
            else
            {
                errorEr = ErrorCode.XS5001;

                result.sErrCode = ((int)errorEr).ToString();//错误编号

            }

            result.bResult = true;
            return result;
        }
        /// <summary>
        /// datatable此处得出方法
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<mo_detailResult> ToDetalModel(DataTable dts)
        {
            // Builds one mo_detailResult per row, in row order, from the columns SelectMoDetail
            // selects.
            List<mo_detailResult> models = new List<mo_detailResult>();
            mo_detailResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new mo_detailResult();
                model.softid = -2;//自定义软件编号
                model.sheet_no = dr["sheet_no"].ToStringEx();
                model.sheet_sort = dr["sheet_sort"].ToIntEx();
                model.item_id = dr["memo"].ToStringEx();
                // Used when the query's 'S'+memo came back NULL; the same 'S' prefix is then
                // applied to the raw item_no, so item_id has the same form in both cases.
                if (string.IsNullOrWhiteSpace(model.item_id))
                {
                    model.item_id = "S" + dr["item_no"].ToStringEx();
                }
                model.input_bar = dr["item_subno"].ToStringEx();
                model.max_pack = dr["unit_factor"].ToDecimalEx();
                model.unit_no = dr["unit_no"].ToStringEx();
                model.base_qty = dr["inout_qty"].ToDecimalEx();
                model.sub_qty = dr["inout_qty"].ToDecimalEx();
                // in_price fills org_prc and out_price fills real_prc, so each line carries both
                // prices next to org_amt.
                model.org_prc = dr["in_price"].ToDecimalEx();
                model.org_amt = dr["org_amt"].ToDecimalEx();//原金额
                model.real_prc = dr["out_price"].ToDecimalEx();
                model.zk_rate = dr["discount"].ToDecimalEx();
                model.sub_amt = dr["sub_amount"].ToDecimalEx();
                if (dr["valid_date"] != null && dr["valid_date"].ToStringEx() != "")
                {
                    model.valid_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                model.m_memo = dr["other1"].ToStringEx();
                // order_freeqty is exposed as mi_qty, and voucher_sheet_sort as voucher_sort.
                model.mi_qty = dr["order_freeqty"].ToDecimalEx();
                model.voucher_no = dr["voucher_no"].ToStringEx();
                model.voucher_sort = dr["voucher_sheet_sort"].ToIntEx();
                model.curr_pack = dr["unit_factor"].ToDecimalEx();
                model.item_sale_price = dr["item_sale_price"].ToDecimalEx();
                models.Add(model);
            }
            return models;
        }

        /// <summary>
        /// 配送入库 主单
        /// </summary>
        /// <param name="param">查询条件</param>
        /// <returns>结果集</returns>
        public override Result SelectMiMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;

            // This method and SelectMiDetail accept only softid -4; the other query methods accept
            // only -2.
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            string strSQL = string.Empty;

            StringBuilder sb = new StringBuilder();

            #region 组append语句

            // The query emits softid -4 as a literal column and keeps the table's column names. No
            // hand-written mapping renames anything, so these names are what
            // JsonHelp.DataTableChangeList receives.
            sb.Append(" SELECT -4 as softid,T1.approve_date,T1.valid_date,T1.approve_flag,T1.oper_date,T1.sheet_no,T1.oper_id,t1.voucher_no, ");
            sb.Append(" t1.deal_man,T1.d_branch_no,T1.total_amount,T1.branch_no,startpick_flag,picksheet_no,T1.approve_man,T1.other1,T1.del_flag ");
            // Reads only 'MI' headers. startpick_flag and picksheet_no come from the same table
            // even though they are written without the T1 alias.
            sb.Append(" FROM ic_t_dist_inout_master T1   WHERE  T1.trans_no = 'MI' ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sb.AppendFormat("  AND ISNULL(T1.approve_flag,'0')='{0}' ", EscapeSql(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string mshopNo = param.branchNo;
                sb.AppendFormat(" and T1.branch_no like '{0}%'", EscapeSql(mshopNo));
            }

            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string sshopNo = param.d_branchNo;
                sb.AppendFormat(" AND T1.d_branch_no like '{0}%' ", EscapeSql(sshopNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sb.AppendFormat(" and T1.sheet_no='{0}'", EscapeSql(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sb.AppendFormat(" and T1.oper_id='{0}'", EscapeSql(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and T1.[oper_date] >= '{0}'", EscapeSql(param.beginDate));

                if (!string.IsNullOrEmpty(param.endDate))
                    sb.AppendFormat(" and T1.[oper_date] <= '{0}'", EscapeSql(param.endDate));
            }

            #endregion

            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送入库查询主单 参数sql： " + sb.ToString());

            dt = DbHelperSQL.QueryTable(sb.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Rows go straight through JsonHelp.DataTableChangeList into
                // ic_t_dist_inout_masterResult, so the output fields follow the selected column
                // names.
                List<ic_t_dist_inout_masterResult> models = JsonHelp.DataTableChangeList<ic_t_dist_inout_masterResult>(dt);
                result.oResult = models.ToJson();
            }
            else
            {
                errorEr = ErrorCode.XS5001;

                result.sErrCode = ((int)errorEr).ToString();//错误编号

            }

            result.bResult = true;
            return result;
        }
        /// <summary>
        ///  配送入库 明细
        /// </summary>
        /// <param name="param">查询条件</param>
        /// <returns>结果集</returns>
        public override Result SelectMiDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;

            // Only softid -4 passes, matching SelectMiMaster.
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            string strSQL = string.Empty;

            StringBuilder sb = new StringBuilder();

            #region 组append语句

            // item_no is 'S' plus the resolved memo, or 'S' plus the line's own item_no when memo
            // is NULL. The query does here the same fallback that ToDetalModel does in C# for MO
            // lines.
            sb.Append(" select -4 as softid,aa.sheet_no,sheet_sort,ISNULL('S'+memo,'S'+aa.item_no) as item_no,aa.barcode,aa.unit_no,aa.unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,other1,");
            sb.Append(" order_freeqty,voucher_no,voucher_sheet_sort,approve_date,discount,c.item_subno,cast(([in_price]*[inout_qty]) as numeric(18,4)) as org_amt ");
            sb.Append(" from( ");
            sb.Append(" SELECT sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,barcode,unit_no,a.unit_factor,discount,");
            // Every line's inout_qty is divided by unit_factor, whatever its approval or voucher:
            // inout_qty 48 with unit_factor 24 gives 2.0000. The outer org_amt multiplies in_price
            // by this converted quantity, and a unit_factor of zero makes SQL Server raise a
            // divide-by-zero error.
            sb.Append(" cast(([inout_qty]/a.[unit_factor]) as numeric(18,4)) as inout_qty,in_price,out_price,sub_amount,valid_date,other1,order_freeqty,voucher_no,voucher_sheet_sort,approve_date  ");
            sb.Append(" FROM ic_t_dist_inout_detail a left join  bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            sb.AppendFormat(" WHERE sheet_no='{0}'", EscapeSql(param.sheetNo));
            // item_subno is looked up by the memo without its 'S' prefix; the left join keeps
            // lines that have no match.
            sb.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo ");

            #endregion

            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送入库查询明细 参数sql： " + sb.ToString());

            dt = DbHelperSQL.QueryTable(sb.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // The generic conversion fills ic_t_dist_inout_detailResult from the selected
                // column names, including the literal softid and the prefixed item_no.
                List<ic_t_dist_inout_detailResult> models = JsonHelp.DataTableChangeList<ic_t_dist_inout_detailResult>(dt);
                result.oResult = models.ToJson();
            }
            else
            {
                errorEr = ErrorCode.XS5001;

                result.sErrCode = ((int)errorEr).ToString();//错误编号

            }

            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 拣货单(配送) 主单
        /// </summary>
        /// <param name="param">查询条件</param>
        /// <returns>结果集</returns>
        public override Result SelectIcMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;

            // Only softid -2 passes, as in the other ZP query.
            if (param == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            string strSQL = string.Empty;

            StringBuilder sb = new StringBuilder();

            #region 组append语句

            sb.Append(" SELECT sheet_no,trans_no,branch_no,d_branch_no,voucher_no,deal_man,oper_id,oper_date ");
            sb.Append(" ,approve_flag,approve_man,approve_date, other1 ,order_status,total_amount,valid_date,del_flag ");
            sb.Append("  FROM ic_t_dist_inout_master T1 ");
            // Lists only 'ZP' headers; the selected columns are exactly the names
            // DataRowToIcLhModel reads.
            sb.Append(" WHERE T1.trans_no = 'ZP'   ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sb.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", EscapeSql(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string mshopNo = param.branchNo;
                sb.AppendFormat(" and T1.branch_no like '{0}%'", EscapeSql(mshopNo));
            }

            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string sshopNo = param.d_branchNo;
                sb.AppendFormat(" AND T1.d_branch_no like '{0}%' ", EscapeSql(sshopNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sb.AppendFormat(" and T1.sheet_no='{0}'", EscapeSql(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sb.AppendFormat(" and T1.oper_id='{0}'", EscapeSql(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and T1.oper_date >= '{0}'", EscapeSql(param.beginDate));

                if (!string.IsNullOrEmpty(param.endDate))
                    sb.AppendFormat(" and T1.oper_date <= '{0}'", EscapeSql(param.endDate));
            }

            #endregion

            Log.WriteDebug(typeof(BizLianSuoGuanLi), " 直配单主表 参数sql： " + sb.ToString());

            dt = DbHelperSQL.QueryTable(sb.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = DataRowToIcLhModel(dt).ToJson();
            }
            else
            {
                errorEr = ErrorCode.XS5001;

                result.sErrCode = ((int)errorEr).ToString();//错误编号

            }

            result.bResult = true;
            return result;
        }
        /// <summary>
        /// datatable此处得出方法
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<ic_t_dist_inout_masterResult> DataRowToIcLhModel(DataTable dts)
        {
            // Builds one ic_t_dist_inout_masterResult per row, in row order, from the columns
            // SelectIcMaster selects.
            List<ic_t_dist_inout_masterResult> models = new List<ic_t_dist_inout_masterResult>();
            ic_t_dist_inout_masterResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new ic_t_dist_inout_masterResult();
                // softid is set to -2 here, while SelectMiMaster, which returns the same model
                // type, gets -4 from its SQL.
                model.softid = -2;//自定义软件编号
                model.sheet_no = dr["sheet_no"].ToStringEx();
                model.branch_no = dr["branch_no"].ToStringEx();
                model.d_branch_no = dr["d_branch_no"].ToStringEx();
                model.trans_no = dr["trans_no"].ToStringEx();
                model.voucher_no = dr["voucher_no"].ToStringEx();
                model.total_amount = dr["total_amount"].ToDecimalEx();
                model.oper_id = dr["oper_id"].ToStringEx();
                model.deal_man = dr["deal_man"].ToStringEx();
                model.approve_man = dr["approve_man"].ToStringEx();
                model.approve_flag = dr["approve_flag"].ToStringEx();
                // These checks use plain ToString, which gives an empty string for DBNull, so NULL
                // dates are skipped and keep the model default.
                if (dr["oper_date"] != null && dr["oper_date"].ToString() != "")
                {
                    model.oper_date = DateTime.Parse(dr["oper_date"].ToStringEx());
                }
                if (dr["approve_date"] != null && dr["approve_date"].ToString() != "")
                {
                    model.approve_date = DateTime.Parse(dr["approve_date"].ToStringEx());
                }
                if (dr["valid_date"] != null && dr["valid_date"].ToString() != "")
                {
                    model.valid_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                model.order_status = dr["order_status"].ToStringEx();
                model.other1 = dr["other1"].ToStringEx();
                model.del_flag = dr["del_flag"].ToStringEx();
                models.Add(model);
            }
            return models;
        }

        /// <summary>
        /// 拣货单(配送) 明细
        /// </summary>
        /// <param name="param">查询条件</param>
        /// <returns>结果集</returns>
        public override Result SelectIcDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;

            // Only softid -2 passes.
            if (param == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            string strSQL = string.Empty;

            StringBuilder sb = new StringBuilder();

            #region 组append语句

            // memo is prefixed with 'S'. A NULL memo stays NULL, and ToIcLhDetalModel then falls
            // back to "S" plus item_no.
            sb.Append(" select aa.sheet_no,sheet_sort,voucher_no,voucher_sheet_sort,aa.item_no,aa.barcode,('S'+memo) as memo,");
            sb.Append("aa.unit_no,aa.unit_factor,inout_qty,order_freeqty,c.item_subno,chest_no,sub_amount,aa.in_price,aa.out_price,aa.discount,aa.other1  ");
            sb.Append(" from ( ");
            sb.Append(" SELECT a.sheet_no,sheet_sort,a.voucher_no,a.voucher_sheet_sort,a.item_no,a.barcode,a.sub_amount,a.in_price,a.out_price,");
            sb.Append(" case b.memo  when '基本单位' then b.item_no else b.memo end as  memo,unit_no,a.unit_factor,chest_no,");
            // Quantities of approved sheets are divided by unit_factor: inout_qty 10 with
            // unit_factor 5 gives 2.0000. order_freeqty, prices and sub_amount pass through
            // unconverted.
            sb.Append(" order_freeqty,case approve_flag when '1' then  cast((inout_qty/a.[unit_factor]) as numeric(18,4) ) else inout_qty end as inout_qty,a.discount,a.other1  ");
            // The inner join keeps only lines whose header is a 'ZP' sheet, so a sheetNo of
            // another document kind returns no rows.
            sb.Append(" FROM ic_t_dist_inout_detail  a inner join ic_t_dist_inout_master t on t.trans_no = 'ZP'  and a.sheet_no=t.sheet_no  left join bi_t_item_unit  b  on (a.item_no=b.item_no or a.item_no=b.memo)  and  a.[unit_factor]=b.unit_factor  ");
            sb.AppendFormat(" WHERE a.sheet_no='{0}' ", EscapeSql(param.sheetNo));
            sb.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo");

            #endregion

            Log.WriteDebug(typeof(BizLianSuoGuanLi), "拣货单(配送) 明细 参数sql： " + sb.ToString());

            dt = DbHelperSQL.QueryTable(sb.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = ToIcLhDetalModel(dt).ToJson();
            }
            else
            {
                errorEr = ErrorCode.XS5001;

                result.sErrCode = ((int)errorEr).ToString();//错误编号

            }

            result.bResult = true;
            return result;
        }
        /// <summary>
        /// datatable此处得出方法
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<ic_t_dist_inout_detailResult> ToIcLhDetalModel(DataTable dts)
        {
            // Builds one ic_t_dist_inout_detailResult per row, in row order; no softid is set on
            // these models.
            List<ic_t_dist_inout_detailResult> models = new List<ic_t_dist_inout_detailResult>();
            ic_t_dist_inout_detailResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new ic_t_dist_inout_detailResult();
                model.sheet_no = dr["sheet_no"].ToStringEx();
                // item_no takes the 'S'-prefixed memo and falls back to "S" plus the raw item_no
                // when that is blank.
                model.item_no = dr["memo"].ToStringEx();
                if (string.IsNullOrWhiteSpace(model.item_no))
                {
                    model.item_no = "S" + dr["item_no"].ToStringEx();
                }
                model.unit_no = dr["unit_no"].ToStringEx();
                model.unit_factor = dr["unit_factor"].ToDecimalEx();
                model.inout_qty = dr["inout_qty"].ToDecimalEx();
                model.in_price = dr["in_price"].ToDecimalEx();
                model.out_price = dr["out_price"].ToDecimalEx();
                model.sub_amount = dr["sub_amount"].ToDecimalEx();
                model.barcode = dr["barcode"].ToStringEx();
                // cost_price is optional: it is read only when the table has that column,
                // otherwise the model keeps its default.
                if (dts.Columns.Contains("cost_price"))
                {
                    model.cost_price = dr["cost_price"].ToDecimalEx();
                }
                model.other1 = dr["other1"].ToStringEx();
                model.sheet_sort = dr["sheet_sort"].ToIntEx();
                model.voucher_no = dr["voucher_no"].ToStringEx();
                model.order_freeqty = dr["order_freeqty"].ToDecimalEx();
                model.chest_no = dr["chest_no"].ToStringEx();
                model.discount = dr["discount"].ToDecimalEx();
                model.voucher_sheet_sort = dr["voucher_sheet_sort"].ToIntEx();
                models.Add(model);
            }
            return models;
        }
        /// <summary>
        /// 获取商品库存（最大批次价+是否启用批次管理）
        /// </summary>
        /// <param name="itemNo">商品编码</param>
        /// <returns></returns>
        public override Result GetInfoMaxPrice(itemPriceParam itemNo)
        {
            Result result = new Result();

            // Starts as failure with the message 失败; both are replaced only after the price query
            // has run.
            result.bResult = false;//默认是失败
            result.errMsg = "失败";

            decimal maxprice = 0.0m;

            if (itemNo == null || itemNo.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            // The item must be found by BizGoods.GetInfo with a non-null item_subno. Otherwise the
            // method returns failure with a message naming the requested item_no.
            bi_t_item_infoResult itemModel = new BizGoods().GetInfo(itemNo.item_no);

            if (itemModel == null || itemModel.item_subno == null)
            {
                result.errMsg = "商品ID:" + itemNo.item_no + " 不存在!";
                return result;
            }

            // Picks the highest in_prc among the item's 'PI_IN' rows in jxc_v_indata, or the
            // item's item_price when there are none: in_prc 5.20 and 6.00 give 6.00, and no rows
            // give item_price. The query uses the item_no that GetInfo returned, and the GROUP BY
            // yields one row per distinct item_price.
            string maxSql = string.Format("select isnull(max(a.in_prc),b.item_price) as max_price  from view_item_info b" +
                " left join jxc_v_indata a on b.item_no=a.item_no" +
                "  and a.trans_type='PI_IN'"
            + "  where  b.item_no='{0}' group by b.item_price ", EscapeSql(itemModel.item_no))
            ;

            Log.WriteDebug(typeof(BizGoods), "直配单批次最高价：" + maxSql);
            // The first value of the result is converted with UtilityHandler.ToDecimalEx, and the
            // decimal itself, not JSON, is put into oResult.
            maxprice = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(maxSql));

            result.oResult = maxprice;//批次管理

            result.bResult = true;

            result.errMsg = "成功";

            return result;
        }

        /// <summary>
        /// 要货申请上传
        /// </summary>
        /// <param name="models">实体</param>
        /// <returns>结果</returns>
        public override Result SelectBnMasterAndDetail(List<bnUpdata> models)
        {
            Result result = new Result();
            SqlParameter[] parameters = null;

            decimal master_sheet_amt;
            string master_branch_no;
            // Documents are handled in list order and changed in place; the JSON returned at the
            // end is the same list with recalculated line prices and master totals.
            foreach (bnUpdata updata in models)
            {
                #region 非空校验
                // A failing softid on any document ends the whole call with only errMsg set.
                // Documents earlier in the list have already been repriced in memory but are not
                // returned.
                if (updata.master == null || updata.master.softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizLianSuoGuanLi), "2 [bn_master表] 企业ID："+ updata.master.softid+",单号："+ updata.master.sheet_no);
                #endregion

                // Reset for each document so its total covers only its own lines.
                master_sheet_amt = 0;
                master_branch_no = updata.master.branch_no;

                foreach (bn_detail detail in updata.detail)
                {
                    //商品ID 不存在
                    bi_t_item_infoResult itemModel = new BizGoods().GetInfo(detail.item_id);
                    // Each line's item must be found by BizGoods.GetInfo. The first unknown item
                    // ends the call, and the item_no that GetInfo returns is the one sent to the
                    // procedure.
                    if (itemModel == null || itemModel.item_subno == null)
                    {
                        result.errMsg = "要货申请单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    #region 调用存储过程计算并更新[批发单价]和[析扣]

                    // A new parameter array is built for each line. It passes document kind 'bn',
                    // the master's branch_no and d_branch_no, the item, max_pack as the unit
                    // factor and zk_rate as the discount.
                    parameters = new SqlParameter[]{
                            new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30),//单据类型
                            new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),//门店
                            new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10),//供应商
                            new SqlParameter("@ac_item_no", SqlDbType.VarChar,13),//商品编码
                            new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),//换算系数
                            new SqlParameter("@an_discount", SqlDbType.Decimal,18),//折扣
                            new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)//附加参数
                    };

                    parameters[0].Value = "bn";
                    parameters[1].Value = master_branch_no;
                    parameters[2].Value = updata.master.d_branch_no;//供应商
                    parameters[3].Value = itemModel.item_no;//商品编码
                    parameters[4].Value = detail.max_pack;//换算系数
                    parameters[5].Value = detail.zk_rate;//折扣
                    parameters[6].Value = "/1"; //供应商大小码系统附加参数

                    DataSet returnDs = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "4 参数 " +"item_id "+ detail.item_id + "; detail.real_prc =" + detail.real_prc);
                    // When the procedure returns a table, the second column of its first row
                    // becomes real_prc. decimal.Parse throws if that value is empty or not a
                    // number, and a table with no rows throws on Rows[0].
                    if (returnDs != null && returnDs.Tables != null && returnDs.Tables.Count > 0)
                    {
                        DataTable dtRes = returnDs.Tables[0];
                        detail.real_prc = decimal.Parse(dtRes.Rows[0][1].ToStringEx());
                        // Line amount is price × quantity: real_prc 3.50 × sub_qty 10 gives 35.00,
                        // which is added to the master total. When no table comes back, the line
                        // keeps its uploaded price and amount and adds nothing to the total.
                        detail.sub_amt = detail.real_prc.ToDecimalEx() * detail.sub_qty.ToDecimalEx();
                        master_sheet_amt += detail.sub_amt.ToDecimalEx();//批发金额
                    }
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "5 参数 " + "item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc);
                    #endregion
                }

                // sheet_amt is overwritten with the sum of repriced lines only; it is 0 when the
                // document has no lines or none were priced.
                updata.master.sheet_amt = master_sheet_amt;

                Log.WriteDebug(typeof(BizLianSuoGuanLi), "6 参数  model.master.sheet_amt =" + updata.master.sheet_amt);
            }

            result.oResult = models.ToJson();

            result.errMsg = "查询成功！"; result.bResult = true;
            return result;
        }

        /// <summary>
        /// 配送出库上传
        /// </summary>
        /// <param name="models">实体</param>
        /// <returns>结果</returns>
        public override Result SelectMoMasterAndDetail(List<moUpdata> models)
        {
            Result result = new Result();
            SqlParameter[] parameters = null;

            decimal master_sheet_amt;
            string master_branch_no;
            foreach (moUpdata updata in models)
            {
                #region 非空校验
                // Same check as the purchase-request upload: a missing master or a softid other
                // than -2 ends the call with only errMsg set.
                if (updata.master == null || updata.master.softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizLianSuoGuanLi), "2 [sm_t_salesheet表] 企业ID：" + updata.master.softid + ",单号：" + updata.master.sheet_no);
                #endregion

                // Reset for each document; the logged sheet_amt below is still the uploaded value.
                master_sheet_amt = 0;
                master_branch_no = updata.master.branch_no;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "3 参数  model.master.sheet_amt =" + updata.master.sheet_amt);
                foreach (mo_detail detail in updata.detail)
                {
                    //商品ID 不存在
                    bi_t_item_infoResult itemModel = new BizGoods().GetInfo(detail.item_id);
                    if (itemModel == null || itemModel.item_subno == null)
                    {
                        result.errMsg = "配送出库 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    #region 调用存储过程计算并更新[批发单价]和[析扣]

                    parameters = new SqlParameter[]{
                            new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30),//单据类型
                            new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),//门店
                            new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10),//供应商
                            new SqlParameter("@ac_item_no", SqlDbType.VarChar,13),//商品编码
                            new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),//换算系数
                            new SqlParameter("@an_discount", SqlDbType.Decimal,18),//折扣
                            new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)//附加参数
                    };

                    // Document kind 'mo'; the other parameters are taken the same way as in the
                    // purchase-request upload.
                    parameters[0].Value = "mo";
                    parameters[1].Value = master_branch_no;
                    parameters[2].Value = updata.master.d_branch_no;//供应商
                    parameters[3].Value = itemModel.item_no;//商品编码
                    parameters[4].Value = detail.max_pack;//换算系数
                    parameters[5].Value = detail.zk_rate;//折扣
                    parameters[6].Value = "/1"; //供应商大小码系统附加参数

                    DataSet returnDs = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "4 参数 " + "item_id " + detail.item_id + " ； detail.org_prc =" + detail.org_prc + "; detail.real_prc =" + detail.real_prc);
                    if (returnDs != null && returnDs.Tables != null && returnDs.Tables.Count > 0)
                    {
                        DataTable dtRes = returnDs.Tables[0];
                        // Unlike the purchase-request upload, the price is read from the first
                        // column and converted with ToDecimalEx instead of decimal.Parse.
                        detail.real_prc = dtRes.Rows[0][0].ToDecimalEx();
                        // sub_amt = real_prc × sub_qty, e.g. 4.00 × 12 = 48.00, added to the
                        // master total. A line with no returned table keeps its uploaded values
                        // and adds nothing.
                        detail.sub_amt = detail.real_prc.ToDecimalEx() * detail.sub_qty.ToDecimalEx();
                        master_sheet_amt += detail.sub_amt.ToDecimalEx();//批发金额
                    }
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "5 参数 " + "item_id " + detail.item_id + " ； detail.org_prc =" + detail.org_prc + "; detail.real_prc =" + detail.real_prc);
                    #endregion
                }

                // Only repriced lines make up the master total.
                updata.master.sheet_amt = master_sheet_amt;

                Log.WriteDebug(typeof(BizLianSuoGuanLi), "6 参数  model.master.sheet_amt =" + updata.master.sheet_amt);
            }

            result.oResult = models.ToJson();

            result.errMsg = "上传成功！";
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 直配单
        /// </summary>
        /// <param name="models">实体</param>
        /// <returns>结果</returns>
        public override Result SelectZpMasterAndDetail(List<icUpdata> models)
        {
            Result result = new Result();
            SqlParameter[] parameters = null;

            decimal master_sheet_amt;
            string master_branch_no;
            foreach (icUpdata updata in models)
            {
                #region 非空校验
                if (updata.master == null || updata.master.softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizLianSuoGuanLi), "2 [sm_t_salesheet表] 企业ID：" + updata.master.softid + ",单号：" + updata.master.sheet_no);
                #endregion

                master_sheet_amt = 0;
                master_branch_no= updata.master.branch_no;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "3 参数  model.master.total_amount =" + updata.master.total_amount);
                // Lines here are ic_t_dist_inout_detail models, so the item comes from item_no,
                // the unit factor from unit_factor and the discount from discount, instead of
                // item_id, max_pack and zk_rate.
                foreach (ic_t_dist_inout_detail detail in updata.detail)
                {
                    //商品ID 不存在
                    bi_t_item_infoResult itemModel = new BizGoods().GetInfo(detail.item_no);
                    if (itemModel == null || itemModel.item_subno == null)
                    {
                        result.errMsg = "配送出库 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return result;
                    }
                    #region 调用存储过程计算并更新[批发单价]和[析扣]

                    parameters = new SqlParameter[]{
                            new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30),//单据类型
                            new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),//门店
                            new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10),//供应商
                            new SqlParameter("@ac_item_no", SqlDbType.VarChar,13),//商品编码
                            new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),//换算系数
                            new SqlParameter("@an_discount", SqlDbType.Decimal,18),//折扣
                            new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)//附加参数
                    };

                    // Document kind 'zp'; branch and d_branch_no again come from the master.
                    parameters[0].Value = "zp";
                    parameters[1].Value = master_branch_no;
                    parameters[2].Value = updata.master.d_branch_no;//供应商
                    parameters[3].Value = itemModel.item_no;//商品编码
                    parameters[4].Value = detail.unit_factor;//换算系数
                    parameters[5].Value = detail.discount;//折扣
                    parameters[6].Value = "/1"; //供应商大小码系统附加参数

                    DataSet returnDs = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "4 参数 " +  "item_no " + detail.item_no + "; detail.out_price =" + detail.out_price);
                    if (returnDs != null && returnDs.Tables != null && returnDs.Tables.Count > 0)
                    {
                        DataTable dtRes = returnDs.Tables[0];
                        // The first column of the first row becomes out_price, and sub_amount =
                        // out_price × inout_qty, e.g. 2.40 × 25 = 60.00, added to the master
                        // total.
                        detail.out_price =dtRes.Rows[0][0].ToDecimalEx();
                        detail.sub_amount = detail.out_price.ToDecimalEx() * detail.inout_qty.ToDecimalEx();
                        master_sheet_amt += detail.sub_amount.ToDecimalEx();//批发金额
                    }
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "5 参数 " + "item_no " + detail.item_no + "; detail.out_price =" + detail.out_price);
                    #endregion
                }

                // The sum goes into total_amount, the total field of the distribution master
                // model, and covers only lines the procedure priced.
                updata.master.total_amount = master_sheet_amt;

                Log.WriteDebug(typeof(BizLianSuoGuanLi), "6 参数  model.master.total_amount =" + updata.master.total_amount);
            }

            result.oResult = models.ToJson();

            result.errMsg = "上传成功！";
            result.bResult = true;
            return result;
        }

    }
}
