/*
 * Serves the wholesale side of a mobile client: it reprices uploaded sales sheets, wholesale
 * orders and customer returns, queries their headers and lines, works out gifts due on a pickup,
 * and lists items a customer is barred from buying. Each public method first checks the caller's
 * softid against ErrorCode.SoftID. Query methods build one SQL string, run it through
 * DbHelperSQL.QueryTable, map the rows with the matching DataRowTo…/To…DetalModel helper and
 * return the list as JSON in Result.oResult. The pricing methods run the Pr_GetTransPrice
 * procedure once per detail line, overwrite the line prices and the sheet total in the caller's
 * own objects, and then serialize the whole input back. The only shared state is the errorEr
 * field, which each query sets just before copying its number into sErrCode when no row comes
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// 批发销售
    /// </summary>
    public class BizPiFaXiaoShou : IPiFaXiaoShou
    {
        #region 变量定义
        /// <summary>
        /// Instance field shared by every query method; it is written only on the no-data path and
        /// its integer value is copied into Result.sErrCode right away, so it carries nothing from
        /// one call to the next.
        /// </summary>
        ErrorCode errorEr;
        #endregion

        /// <summary>
        /// SQL字符串转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlSafe(string value)
        {
            // Doubles every single quote, so a value placed between single quotes in the SQL text
            // built below stays one literal (O'Neil becomes O''Neil); null is passed back as null,
            // and no other character is changed.
            return value == null ? null : value.Replace("'", "''");
        }

        #region SO

        /// <summary>
        /// 通过价格传统 上传销售明细价格计算
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectSoMasterAndDetail(List<soUpdata> models)
        {
            // Every early return below hands back this result with only errMsg set; oResult is
            // filled only once every sheet has been repriced.
            Result result = new Result();
            SqlParameter[] parameters = null;
            decimal intial = 0;
            string branch_no = "";
            // Each uploaded sheet is checked on its own, so a bad softid on the second sheet
            // returns after the first sheet's lines have already been repriced in place, and
            // nothing is serialized.
            foreach (var model in models)
            {
                if (model.master == null || model.master.softid != (int)ErrorCode.SoftID)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "2 [so_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // Reset for each sheet so that sheet_amt holds the sum of that sheet's lines only.
                intial = 0;
                branch_no = model.master.branch_no;
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);
                // model.detail must not be null; each line is looked up and repriced in order, and
                // any failing line stops the whole call.
                foreach (var detail in model.detail)
                {
                    // A product that is missing, or that has no item_subno, ends the call with an
                    // error naming the uploaded item_id; lines already repriced keep their new
                    // values.
                    var good = new BizGoods().GetInfo(detail.item_id);
                    if (good == null || good.item_subno == null)
                    {
                        result.errMsg = "批发销售单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    // A fresh parameter array is built for each line because RunProcedure takes
                    // the array for that one call; the sizes given here limit what the provider
                    // sends for each value.
                    parameters = new SqlParameter[]{				
                        new SqlParameter("@ac_trans_no", SqlDbType.VarChar, 30),
                        new SqlParameter("@ac_branch_no", SqlDbType.VarChar, 4),
                        new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar, 10),
                        new SqlParameter("@ac_item_no", SqlDbType.VarChar, 13),
                        new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),
                        new SqlParameter("@an_discount", SqlDbType.Decimal,18),
                        new SqlParameter("@ac_otherarg", SqlDbType.VarChar, 100)
					    };
                    // The uploaded pack size becomes the unit factor: max_pack 12 sends 12, but an
                    // id such as "PK01" always sends 1; the length test keeps Substring from
                    // throwing on ids shorter than two characters.
                    var unit_factor = UtilityHandler.ToDecimalEx(detail.max_pack);
                    if (detail.item_id.Length >= 2 && detail.item_id.Substring(0, 2) == "PK")
                    {
                        unit_factor = 1;
                    }
                    // The first argument is "so" here, while the sibling methods send "ss" and
                    // "ri"; the other six values are filled the same way in all three.
                    parameters[0].Value = "so";
                    parameters[1].Value = branch_no;
                    parameters[2].Value = model.master.cust_no;
                    parameters[3].Value = detail.item_id;
                    parameters[4].Value = unit_factor;
                    parameters[5].Value = detail.zk_rate;
                    // The extra argument is passed through as the fixed text "/1".
                    parameters[6].Value = "/1";
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "4 参数 item_id " + detail.item_id + " ； detail.org_prc =" + detail.org_prc + "; detail.real_prc =" + detail.real_prc);
                    // Logs the call as a ready-to-run exec statement, with the same values written
                    // as text.
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "exec Pr_GetTransPrice 'so','" + branch_no + "','" + model.master.cust_no + "','" + detail.item_id + "'," + unit_factor + "," + detail.zk_rate + ",'/1'");
                    // When the procedure returns no table or no row, the line keeps its uploaded
                    // prices and sub_amt, and it adds nothing to the sheet total.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];

                        // Columns are read by position: column 0 becomes org_prc and column 1
                        // becomes real_prc, whatever their names; for example real_prc 2.5 with
                        // sub_qty 4 gives sub_amt 10, and 10 is added to the running total.
                        detail.org_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][0]);
                        detail.real_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][1]);
                        detail.sub_amt = UtilityHandler.ToDecimalEx(detail.real_prc) * UtilityHandler.ToDecimalEx(detail.sub_qty);
                        intial += UtilityHandler.ToDecimalEx(detail.sub_amt);
                    }
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + detail.item_id + " ； detail.org_prc =" + detail.org_prc + "; detail.real_prc =" + detail.real_prc);
                }
                // The uploaded sheet_amt is replaced by the sum of the repriced lines, e.g. lines
                // of 10 and 6 give 16; a sheet with no priced line gets 0.
                model.master.sheet_amt = intial;
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "6 参数  model.master.sheet_amt =" + model.master.sheet_amt);
            }
            // The caller's own list, now carrying the new prices and totals, is what goes back as
            // JSON.
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "查询成功！";
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 获取批发销售单头
        /// 1
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectSoMaster(PosOrderParam param)
        {
            // bResult is set to false first, so only a passing softid check can turn it true.
            Result result = new Result();
            DataTable odt = new DataTable();
            result.bResult = false;
            if (param != null && param.softid == (int)ErrorCode.SoftID)
            {
                string where = string.Empty;
                StringBuilder sqlParam = new StringBuilder();
                // Header columns come from sm_t_salesheet (alias T1); columns without a prefix
                // must be unique to one of the two joined tables.
                sqlParam.Append(" SELECT T1.sheet_no,T1.voucher_no,T1.branch_no,cust_no,real_amount,total_amount,T1.approve_flag,T1.del_flag, ");
                // pay_status is '' for a sheet that is not approved; '2' when sheet_amount minus
                // (paid_amount + free_money) × pay_type is under 0.01, for example 100 − 100×1 =
                // 0; '1' when anything was paid or waived, for example 60 of 100; otherwise '0'. A
                // sheet with no flow row gets '0', because the null sum fails the first test and
                // isnull turns the second into 0.
                sqlParam.Append("pay_status = case when T1.approve_flag <> '1' then '' when b.sheet_amount - isnull(b.paid_amount,0)*b.pay_type - isnull(b.free_money,0)*b.pay_type < 0.01 then '2' when isnull(b.paid_amount,0) + isnull(b.free_money,0) <> 0 then '1' else '0' end,");
                sqlParam.Append(" T1.oper_id,T1.sale_man,T1.oper_date,T1.pay_date,coin_no,T1.discount,T1.approve_date,T1.other1,startpick_flag,b.paid_amount,b.free_money,picksheet_no ");
                // The left join keeps sheets that have no payment flow; a sheet that matches
                // several flow rows by voucher_no comes back once per row.
                sqlParam.Append(" FROM sm_t_salesheet  T1   left join Rp_T_Accout_Payrec_Flow b on (T1.sheet_no = b.voucher_no) ");
                // With startpick_flag "1", only started-pick sheets are listed, and an empty
                // approve_flag then means unapproved sheets only; with any other startpick_flag,
                // an empty approve_flag applies no approval filter.
                if (!string.IsNullOrWhiteSpace(param.startpick_flag) && param.startpick_flag == "1")
                {
                    sqlParam.Append(" WHERE  ISNULL(T1.startpick_flag,'0')='1'   ");
                    if (!string.IsNullOrWhiteSpace(param.approve_flag))
                    {
                        sqlParam.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlSafe(param.approve_flag));
                    }
                    else
                    {
                        sqlParam.Append("  and  ISNULL(T1.approve_flag,'0')='0'   ");
                    }
                }
                else
                {
                    // The always-true condition lets every later filter start with AND, whichever
                    // branch was taken.
                    sqlParam.Append(" WHERE 1=1 ");
                    if (!string.IsNullOrWhiteSpace(param.approve_flag))
                    {
                        sqlParam.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlSafe(param.approve_flag));
                    }
                }
                // Drops any sale sheet that appears as the voucher of an inout master with
                // trans_no 'D', the same kind of record SelectRiMaster lists.
                sqlParam.Append(" AND NOT EXISTS( SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE T5.trans_no = 'D' and T1.sheet_no=T5.voucher_no ) ");
                if (!string.IsNullOrWhiteSpace(param.branchNo))
                {
                    var branch_no = param.branchNo;
                    // branchNo is a prefix, so "01" matches branch "01" and also "0105".
                    sqlParam.AppendFormat(" and T1.branch_no like '{0}%'", SqlSafe(branch_no));
                }
                if (!string.IsNullOrWhiteSpace(param.deal_man))
                {
                    // The request's deal_man is matched against the sheet's sale_man column.
                    sqlParam.AppendFormat(" and T1.sale_man='{0}'", SqlSafe(param.deal_man));
                }
                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    sqlParam.AppendFormat(" and T1.oper_id='{0}'", SqlSafe(param.oper_id));
                }
                if (!string.IsNullOrWhiteSpace(param.sup_no))
                {
                    // The request's sup_no is matched against the sheet's cust_no column.
                    sqlParam.AppendFormat(" and T1.cust_no='{0}'", SqlSafe(param.sup_no));
                }
                if (!string.IsNullOrWhiteSpace(param.sheetNo))
                {
                    sqlParam.AppendFormat(" and T1.sheet_no='{0}'", SqlSafe(param.sheetNo));
                }
                // endDate is applied only when beginDate is also given; an endDate on its own is
                // ignored. Both are sent as quoted text for SQL Server to convert.
                if (!string.IsNullOrEmpty(param.beginDate))
                {
                    sqlParam.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlSafe(param.beginDate));
                    if (!string.IsNullOrEmpty(param.endDate))
                    {
                        sqlParam.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlSafe(param.endDate));
                    }
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShou), " 批发销售查询主单 参数sql： " + sqlParam.ToString());
                odt = DbHelperSQL.QueryTable(sqlParam.ToString());
                // An empty result still ends with bResult true; callers tell "no data" apart by
                // the NoData code in sErrCode and the absence of oResult.
                if (odt != null && odt.Rows != null && odt.Rows.Count > 0)
                {

                    result.oResult = JsonHelp.ToString(DataRowToSoModel(odt));

                }
                else
                {
                    errorEr = ErrorCode.NoData;
                    result.sErrCode = ((int)errorEr).ToString();

                }
                result.bResult = true;
            }
            else
            {
                // Reached for a null param as well as for a wrong softid; bResult stays false.
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }
        /// <summary>
        /// 销售单头
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<so_masterResult> DataRowToSoModel(DataTable dts)
        {
            // Builds one header model per row, in row order, so duplicate rows from the join give
            // duplicate models.
            var typeList = new List<so_masterResult>();
            so_masterResult model = null;
            foreach (DataRow dt in dts.Rows)
            {
                model = new so_masterResult();
                // softid is stamped with the expected constant instead of being read from the row.
                model.softid = (int)ErrorCode.SoftID;
                model.sheet_no = UtilityHandler.ToStringEx(dt["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dt["branch_no"]);
                // The sheet amount comes from real_amount, not total_amount, although both are
                // selected.
                model.sheet_amt = UtilityHandler.ToDecimalEx(dt["real_amount"]);
                model.oper_id = UtilityHandler.ToStringEx(dt["oper_id"]);
                model.cust_no = UtilityHandler.ToStringEx(dt["cust_no"]);
                model.deal_man = UtilityHandler.ToStringEx(dt["sale_man"]);
                model.startpick_flag = UtilityHandler.ToStringEx(dt["startpick_flag"]);
                // Each date is converted to text and parsed with DateTime.Parse under the current
                // culture; blank text leaves the property untouched, and text that cannot be
                // parsed throws.
                if (dt["oper_date"] != null && UtilityHandler.ToStringEx(dt["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dt["oper_date"]));
                }
                if (dt["approve_date"] != null && UtilityHandler.ToStringEx(dt["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dt["approve_date"]));
                }
                if (dt["pay_date"] != null && UtilityHandler.ToStringEx(dt["pay_date"]) != "")
                {
                    model.pay_date = DateTime.Parse(UtilityHandler.ToStringEx(dt["pay_date"]));
                }
                model.approve_flag = UtilityHandler.ToStringEx(dt["approve_flag"]);
                model.picksheet_no = UtilityHandler.ToStringEx(dt["picksheet_no"]);
                model.m_memo = UtilityHandler.ToStringEx(dt["other1"]);
                model.del_flag = UtilityHandler.ToStringEx(dt["del_flag"]);
                // These three values come from the CASE expression and the left-joined payment
                // flow, so a sheet with no flow row gets whatever ToDecimalEx returns for a null
                // cell.
                model.pay_status = UtilityHandler.ToStringEx(dt["pay_status"]);//预付款处理状态
                model.paid_amount = UtilityHandler.ToDecimalEx(dt["paid_amount"]);//预付款使用金额  
                model.free_money = UtilityHandler.ToDecimalEx(dt["free_money"]);//预付款免抹金额
                // Every header from this query is marked with ret_flag "0".
                model.ret_flag = "0";
                typeList.Add(model);
            }
            return typeList;
        }
        #endregion

        #region SO明细
        /// <summary>
        /// 获取批发销售明细
        /// 2
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectSoDetail(PosOrderParam param)
        {
            // Same softid check and result pattern as the header query; the only filter is the
            // sheet number.
            Result result = new Result();
            DataTable odt = new DataTable();
            result.bResult = false;
            if (param != null && param.softid == (int)ErrorCode.SoftID)
            {
                string where = string.Empty;
                StringBuilder sqlParam = new StringBuilder();
                // The outer query adds the prefix 'S' to the unit memo. Under SQL Server's default
                // null concatenation, a line with no matching unit row yields a null memo, and
                // ToSoDetalModel then builds the id from item_no instead.
                sqlParam.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty,aa.sale_price,ret_qnty,");
                sqlParam.Append("real_price,sale_money,valid_date,other1,voucher_no,voucher_sheet_sort,approve_date,discount,c.item_subno,gif_qty,cost_price,");
                // Cost and original amounts are computed from the already converted quantity, e.g.
                // cost_price 1.5 × sale_qnty 2 gives cost_amt 3.0000.
                sqlParam.Append(" cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.sale_price*sale_qnty) as numeric(18,4)) as org_amt,real_nprice,sub_namt,tax_amt,sale_tax  ");
                sqlParam.Append(" from (");
                // When the unit row's memo is the literal '基本单位', the unit's own item_no stands in
                // for it; otherwise the memo itself becomes the item code.
                sqlParam.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case b.memo  when '基本单位' then b.item_no else b.memo end as memo,barcode,unit_no,a.unit_factor, ");
                // On approved sheets, the sold and returned quantities are divided by unit_factor
                // and cast to numeric(18,4), e.g. 24 ÷ 12 = 2.0000; unapproved sheets return the
                // stored quantity unchanged.
                sqlParam.Append(" a.discount,case approve_flag when '1' then   cast((sale_qnty/a.unit_factor) as numeric(18,4))  else sale_qnty  end as sale_qnty , sale_price, ");
                sqlParam.Append(" case approve_flag when '1' then  cast((ret_qnty/a.unit_factor) as numeric(18,4))  else ret_qnty  end as ret_qnty, real_price,sale_money,");
                sqlParam.Append(" a.valid_date,a.other1,a.voucher_no,voucher_sheet_sort,a.approve_date ,gif_qty ,cost_price,a.real_nprice,a.sub_namt,a.tax_amt,a.sale_tax ");
                // A unit row matches when the line's item_no equals either its item_no or its
                // memo, with the same unit_factor; a line that matches several unit rows comes
                // back once per row.
                sqlParam.Append(" FROM sm_t_salesheet_detail a inner join sm_t_salesheet t on t.sheet_no=a.sheet_no  left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo)  and a.[unit_factor]=b.unit_factor  ");
                sqlParam.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlSafe(param.sheetNo));
                // item_subno is found by joining on the derived memo without its 'S' prefix, and a
                // missing item leaves it null.
                sqlParam.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo");
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "批发销售查询明细 参数sql： " + sqlParam.ToString());
                odt = DbHelperSQL.QueryTable(sqlParam.ToString());
                if (odt != null && odt.Rows != null && odt.Rows.Count > 0)
                {

                    result.oResult = JsonHelp.ToString(ToSoDetalModel(odt));
                }
                else
                {
                    errorEr = ErrorCode.NoData;
                    result.sErrCode = ((int)errorEr).ToString();
                }
                result.bResult = true;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }

        /// <summary>
        /// 批发销售明细
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<so_detailResult> ToSoDetalModel(DataTable dts)
        {
            // One detail model per row; several result fields are filled from computed columns of
            // SelectSoDetail, so both must keep the same column names.
            var typeList = new List<so_detailResult>();
            so_detailResult model = null;
            foreach (DataRow dt in dts.Rows)
            {
                model = new so_detailResult();
                model.softid = (int)ErrorCode.SoftID;
                model.sheet_no = UtilityHandler.ToStringEx(dt["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(dt["sheet_sort"]);
                // The id is the prefixed memo; when it is blank, "S" plus item_no is used, so item
                // 123 becomes "S123".
                model.item_id = UtilityHandler.ToStringEx(dt["memo"]);
                if (string.IsNullOrWhiteSpace(model.item_id))
                {
                    model.item_id = "S" + UtilityHandler.ToStringEx(dt["item_no"]);
                }
                model.barcode = UtilityHandler.ToStringEx(dt["barcode"]);
                model.input_bar = UtilityHandler.ToStringEx(dt["item_subno"]);
                // The same unit_factor column fills both max_pack and curr_pack.
                model.max_pack = UtilityHandler.ToDecimalEx(dt["unit_factor"]);
                model.give_qty = UtilityHandler.ToDecimalEx(dt["gif_qty"]);
                model.unit_no = UtilityHandler.ToStringEx(dt["unit_no"]);
                model.sub_qty = UtilityHandler.ToDecimalEx(dt["sale_qnty"]);
                // org_prc takes sale_price and org_amt takes the computed sale_price × qty, while
                // real_prc and sub_amt take the stored real_price and sale_money.
                model.org_prc = UtilityHandler.ToDecimalEx(dt["sale_price"]);  //原价
                model.org_amt = UtilityHandler.ToDecimalEx(dt["org_amt"]);    //原价金额
                model.real_prc = UtilityHandler.ToDecimalEx(dt["real_price"]);  //原售价
                model.zk_rate = UtilityHandler.ToDecimalEx(dt["discount"]);   //折扣          
                model.sub_amt = UtilityHandler.ToDecimalEx(dt["sale_money"]); //现售金额
                // A blank valid_date leaves the property unset; any other text must parse as a
                // date.
                if (dt["valid_date"] != null && UtilityHandler.ToStringEx(dt["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dt["valid_date"]));
                }
                model.m_memo = UtilityHandler.ToStringEx(dt["other1"]);
                model.ro_qty = UtilityHandler.ToDecimalEx(dt["ret_qnty"]);
                model.voucher_no = UtilityHandler.ToStringEx(dt["voucher_no"]);
                model.voucher_sort = UtilityHandler.ToIntEx(dt["voucher_sheet_sort"]);
                model.curr_pack = UtilityHandler.ToDecimalEx(dt["unit_factor"]);
                model.cost_amt = UtilityHandler.ToDecimalEx(dt["cost_amt"]);   //成本金额
                model.cost_prc = UtilityHandler.ToDecimalEx(dt["cost_price"]); //成本价格
                model.real_nprice = UtilityHandler.ToDecimalEx(dt["real_nprice"]);  //未税价格
                model.sub_namt = UtilityHandler.ToDecimalEx(dt["sub_namt"]);
                model.tax_amt = UtilityHandler.ToDecimalEx(dt["tax_amt"]);
                model.sale_tax = UtilityHandler.ToDecimalEx(dt["sale_tax"]);
                typeList.Add(model);
            }
            return typeList;

        }
        #endregion

        #region SS
        /// <summary>
        /// 通过价格传统 上传批发单价格计算
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectSsMasterAndDetail(List<ssUpdata> models)
        {
            // Same flow as SelectSoMasterAndDetail, but with transaction code "ss" and an error
            // text for order sheets; prices and totals are overwritten in the passed models.
            Result result = new Result();
            SqlParameter[] parameters = null;
            decimal intial = 0;
            string branch_no = "";
            foreach (var model in models)
            {
                // A null master or a wrong softid on any sheet ends the call; sheets handled
                // before it are already modified.
                if (model.master == null || model.master.softid != (int)ErrorCode.SoftID)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "2 [ss_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                intial = 0;
                branch_no = model.master.branch_no;
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);
                // model.detail must not be null; each line needs a product that has an item_subno
                // before it is priced.
                foreach (var detail in model.detail)
                {
                    var good = new BizGoods().GetInfo(detail.item_id);
                    if (good == null || good.item_subno == null)
                    {
                        result.errMsg = "批发订货单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    parameters = new SqlParameter[]{				
                        new SqlParameter("@ac_trans_no", SqlDbType.VarChar, 30),
                        new SqlParameter("@ac_branch_no", SqlDbType.VarChar, 4),
                        new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar, 10),
                        new SqlParameter("@ac_item_no", SqlDbType.VarChar, 13),
                        new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),
                        new SqlParameter("@an_discount", SqlDbType.Decimal,18),
                        new SqlParameter("@ac_otherarg", SqlDbType.VarChar, 100)
					    };
                    // An id starting with "PK" is priced with unit factor 1; any other id uses its
                    // max_pack, e.g. 6.
                    var unit_factor = UtilityHandler.ToDecimalEx(detail.max_pack);
                    if (detail.item_id.Length >= 2 && detail.item_id.Substring(0, 2) == "PK")
                    {
                        unit_factor = 1;
                    }
                    // Only this first argument differs from the sales-sheet version of the call.
                    parameters[0].Value = "ss";
                    parameters[1].Value = branch_no;
                    parameters[2].Value = model.master.cust_no;
                    parameters[3].Value = detail.item_id;
                    parameters[4].Value = unit_factor;
                    parameters[5].Value = detail.zk_rate;
                    parameters[6].Value = "/1";
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "4 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc);
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "exec Pr_GetTransPrice 'ss','" + branch_no + "','" + model.master.cust_no + "','" + detail.item_id + "'," + unit_factor + "," + detail.zk_rate + ",'/1'");
                    // With no price row, the line keeps its uploaded values and adds nothing to
                    // the order total.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        // Column 0 becomes org_prc and column 1 becomes real_prc; sub_amt is
                        // real_prc × sub_qty, e.g. 3 × 5 = 15, and that amount is added to the
                        // total.
                        detail.org_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][0]);
                        detail.real_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][1]);
                        detail.sub_amt = UtilityHandler.ToDecimalEx(detail.real_prc) * UtilityHandler.ToDecimalEx(detail.sub_qty);
                        intial += UtilityHandler.ToDecimalEx(detail.sub_amt);
                    }
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc);
                }
                // The order's sheet_amt is replaced by the sum of its priced lines.
                model.master.sheet_amt = intial;
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "6 参数  model.master.sheet_amt =" + model.master.sheet_amt);
            }
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "查询成功！";
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 获取批发订货单头
        /// 1
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectSsMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable odt = new DataTable();
            result.bResult = false;
            if (param != null && param.softid == (int)ErrorCode.SoftID)
            {
                string where = string.Empty;
                StringBuilder sqlParam = new StringBuilder();
                // Wholesale orders are read from co_t_order_main; the fixed trans_no 'S' condition
                // below starts the WHERE clause, so every later filter can begin with AND.
                sqlParam.Append(" SELECT sheet_no,sup_no,order_man,oper_id,valid_date,oper_date,total_amount,coin_code,branch_no,discount,approve_flag,memo,order_status,approve_date,send_addr,send_date,del_flag  ");
                sqlParam.Append(" FROM co_t_order_main  T1 ");
                sqlParam.Append(" WHERE  T1.trans_no = 'S'  ");
                // Hides an order only when its own order_status is '2' and a sales sheet names it
                // as voucher_no; orders in any other status are listed even when a sheet
                // references them.
                sqlParam.Append(" AND NOT EXISTS( SELECT voucher_no FROM sm_t_salesheet T5 WHERE  T1.sheet_no=T5.voucher_no and T1.order_status ='2') ");
                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                    // A given approve_flag is compared with a null approval read as '0'; when none
                    // is given, no approval filter applies.
                    sqlParam.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlSafe(param.approve_flag));
                }
                if (!string.IsNullOrWhiteSpace(param.branchNo))
                {
                    var branch_no = param.branchNo;
                    sqlParam.AppendFormat(" and T1.branch_no like '{0}%'", SqlSafe(branch_no));
                }
                if (!string.IsNullOrWhiteSpace(param.deal_man))
                {
                    // deal_man is matched against order_man, and sup_no below against sup_no.
                    sqlParam.AppendFormat(" and T1.order_man='{0}'", SqlSafe(param.deal_man));
                }
                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    sqlParam.AppendFormat(" and T1.oper_id='{0}'", SqlSafe(param.oper_id));
                }
                if (!string.IsNullOrWhiteSpace(param.sup_no))
                {
                    sqlParam.AppendFormat(" and T1.sup_no='{0}'", SqlSafe(param.sup_no));
                }
                if (!string.IsNullOrWhiteSpace(param.sheetNo))
                {
                    sqlParam.AppendFormat(" and T1.sheet_no='{0}'", SqlSafe(param.sheetNo));
                }
                // As with the sales headers, endDate takes effect only together with beginDate.
                if (!string.IsNullOrEmpty(param.beginDate))
                {
                    sqlParam.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlSafe(param.beginDate));
                    if (!string.IsNullOrEmpty(param.endDate))
                    {
                        sqlParam.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlSafe(param.endDate));
                    }
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShou), " 批发订货查询主单 参数sql： " + sqlParam.ToString());
                odt = DbHelperSQL.QueryTable(sqlParam.ToString());
                // No rows gives bResult true with the NoData code and no oResult.
                if (odt != null && odt.Rows != null && odt.Rows.Count > 0)
                {

                    result.oResult = JsonHelp.ToString(DataRowToSsModel(odt));

                }
                else
                {
                    errorEr = ErrorCode.NoData;
                    result.sErrCode = ((int)errorEr).ToString();

                }
                result.bResult = true;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }

        /// <summary>
        /// 批发订货单头
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<ss_masterResult> DataRowToSsModel(DataTable dts)
        {
            // Maps order headers onto the shared header shape: sup_no becomes cust_no, order_man
            // becomes deal_man, and total_amount becomes sheet_amt.
            var typeList = new List<ss_masterResult>();
            ss_masterResult model = null;
            foreach (DataRow dt in dts.Rows)
            {
                model = new ss_masterResult();
                model.softid = (int)ErrorCode.SoftID;
                model.sheet_no = UtilityHandler.ToStringEx(dt["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dt["branch_no"]);
                model.sheet_amt = UtilityHandler.ToDecimalEx(dt["total_amount"]);
                model.oper_id = UtilityHandler.ToStringEx(dt["oper_id"]);
                model.cust_no = UtilityHandler.ToStringEx(dt["sup_no"]);
                model.deal_man = UtilityHandler.ToStringEx(dt["order_man"]);
                // Blank dates are skipped; other text is parsed with DateTime.Parse and throws if
                // it is not a date.
                if (dt["oper_date"] != null && UtilityHandler.ToStringEx(dt["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dt["oper_date"]));
                }
                if (dt["approve_date"] != null && UtilityHandler.ToStringEx(dt["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dt["approve_date"]));
                }
                if (dt["send_date"] != null && UtilityHandler.ToStringEx(dt["send_date"]) != "")
                {
                    model.send_date = DateTime.Parse(UtilityHandler.ToStringEx(dt["send_date"]));
                }
                model.send_addr = UtilityHandler.ToStringEx(dt["send_addr"]);
                // Every order from this query gets order_type "00", while order_flag carries the
                // stored order_status.
                model.order_type = "00";

                model.order_flag = UtilityHandler.ToStringEx(dt["order_status"]);
                model.approve_flag = UtilityHandler.ToStringEx(dt["approve_flag"]);
                model.m_memo = UtilityHandler.ToStringEx(dt["memo"]);
                model.del_flag = UtilityHandler.ToStringEx(dt["del_flag"]);
                typeList.Add(model);
            }
            return typeList;
        }
        #endregion

        #region SS明细
        /// <summary>
        /// 获取批发订货明细
        /// 2
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectSsDetail(PosOrderParam param)
        {
            // Reads the lines of one wholesale order by sheetNo, using the same empty-result and
            // softid rules as the header query.
            Result result = new Result();
            DataTable odt = new DataTable();
            result.bResult = false;
            if (param != null && param.softid == (int)ErrorCode.SoftID)
            {
                string where = string.Empty;
                StringBuilder sqlParam = new StringBuilder();
                // Memo gets the 'S' prefix here; a null memo from an unmatched unit row stays null
                // and is replaced in ToSsDetalModel.
                sqlParam.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.unit_no,aa.unit_factor,aa.barcode,");
                sqlParam.Append(" order_qnty,in_price,real_qty,sub_amount,valid_date,other1,discount,c.item_subno,aa.source_price,aa.real_nprice,aa.sub_namt,aa.tax_amt,aa.tax_rate ");
                sqlParam.Append(" from (");
                sqlParam.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end as memo,");
                sqlParam.Append(" unit_no,a.unit_factor,a.discount,in_price,sub_amount,a.valid_date,a.other1,a.barcode,a.source_price,a.real_nprice,a.sub_namt,");
                // On approved orders, the ordered and delivered quantities are divided by
                // unit_factor to four decimals, e.g. 36 ÷ 12 = 3.0000.
                sqlParam.Append("  case approve_flag when '1' then   cast((real_qty/a.unit_factor) as numeric(18,4))  else real_qty  end as real_qty,");
                sqlParam.Append(" case approve_flag when '1' then   cast((order_qnty/a.unit_factor) as numeric(18,4))  else order_qnty  end as order_qnty,a.tax_amt,a.tax_rate ");
                // The inner join to a trans_no 'S' header limits the lines to wholesale orders,
                // even if another kind of order used the same sheet number.
                sqlParam.Append(" FROM co_t_order_child a inner join co_t_order_main t on t.trans_no = 'S' and t.sheet_no=a.sheet_no ");
                // Unit rows match on item_no or memo together with unit_factor, the same rule the
                // sales detail query uses.
                sqlParam.AppendFormat(" left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  WHERE a.sheet_no='{0}' ", SqlSafe(param.sheetNo));
                sqlParam.Append(" ) aa left join bi_t_item_info c on c.item_no=aa.memo");
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "批发订货查询明细 参数sql： " + sqlParam.ToString());
                odt = DbHelperSQL.QueryTable(sqlParam.ToString());
                if (odt != null && odt.Rows != null && odt.Rows.Count > 0)
                {

                    result.oResult = JsonHelp.ToString(ToSsDetalModel(odt));
                }
                else
                {
                    errorEr = ErrorCode.NoData;
                    result.sErrCode = ((int)errorEr).ToString();
                }
                result.bResult = true;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }

        /// <summary>
        /// 批发订货明细
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<ss_detailResult> ToSsDetalModel(DataTable dts)
        {
            // One model per order line; the "S" + item_no fallback covers lines with no matching
            // unit memo.
            var typeList = new List<ss_detailResult>();
            ss_detailResult model = null;
            foreach (DataRow dt in dts.Rows)
            {
                model = new ss_detailResult();
                model.softid = (int)ErrorCode.SoftID;
                model.sheet_no = UtilityHandler.ToStringEx(dt["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(dt["sheet_sort"]);
                model.item_id = UtilityHandler.ToStringEx(dt["memo"]);
                if (string.IsNullOrWhiteSpace(model.item_id))
                {
                    model.item_id = "S" + UtilityHandler.ToStringEx(dt["item_no"]);
                }
                model.barcode = UtilityHandler.ToStringEx(dt["barcode"]);
                model.input_bar = UtilityHandler.ToStringEx(dt["item_subno"]);
                model.max_pack = UtilityHandler.ToDecimalEx(dt["unit_factor"]);
                model.unit_no = UtilityHandler.ToStringEx(dt["unit_no"]);
                // sub_qty takes the ordered quantity and so_qty takes real_qty, both already
                // converted for approved orders.
                model.sub_qty = UtilityHandler.ToDecimalEx(dt["order_qnty"]);

                // real_prc is the stored in_price, org_prc is source_price, and sub_amt is
                // sub_amount.
                model.real_prc = UtilityHandler.ToDecimalEx(dt["in_price"]);     // 现价

                model.zk_rate = UtilityHandler.ToDecimalEx(dt["discount"]);   //折扣

                model.sub_amt = UtilityHandler.ToDecimalEx(dt["sub_amount"]);     //金额
                model.org_prc = UtilityHandler.ToDecimalEx(dt["source_price"]);
                // Only non-blank valid_date text is parsed.
                if (dt["valid_date"] != null && UtilityHandler.ToStringEx(dt["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dt["valid_date"]));
                }
                model.m_memo = UtilityHandler.ToStringEx(dt["other1"]);
                model.so_qty = UtilityHandler.ToDecimalEx(dt["real_qty"]);
                model.curr_pack = UtilityHandler.ToDecimalEx(dt["unit_factor"]);
                model.real_nprice = UtilityHandler.ToDecimalEx(dt["real_nprice"]);
                model.sub_namt = UtilityHandler.ToDecimalEx(dt["sub_namt"]);
                model.tax_amt = UtilityHandler.ToDecimalEx(dt["tax_amt"]);
                model.tax_rate = UtilityHandler.ToDecimalEx(dt["tax_rate"]);
                typeList.Add(model);
            }
            return typeList;

        }
        #endregion

        #region RI 客户退货
        /// <summary>
        /// 通过价格传统 上传客户退货明细价格计算
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectRiMasterAndDetail(List<riUpdata> models)
        {
            // Same repricing flow with transaction code "ri" and a customer-return error text; the
            // return models are changed in place.
            Result result = new Result();
            SqlParameter[] parameters = null;
            decimal intial = 0;
            string branch_no = "";
            foreach (var model in models)
            {
                // Each return must carry a master whose softid matches; otherwise the call ends
                // with that error.
                if (model.master == null || model.master.softid != (int)ErrorCode.SoftID)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "2 [ri_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                intial = 0;
                branch_no = model.master.branch_no;
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);
                foreach (var detail in model.detail)
                {
                    // A product that is missing, or that has no item_subno, stops the whole call
                    // and names the offending item_id.
                    var good = new BizGoods().GetInfo(detail.item_id);
                    if (good == null || good.item_subno == null)
                    {
                        result.errMsg = "客户退货单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    parameters = new SqlParameter[]{
                        new SqlParameter("@ac_trans_no", SqlDbType.VarChar, 30),
                        new SqlParameter("@ac_branch_no", SqlDbType.VarChar, 4),
                        new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar, 10),
                        new SqlParameter("@ac_item_no", SqlDbType.VarChar, 13),
                        new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),
                        new SqlParameter("@an_discount", SqlDbType.Decimal,18),
                        new SqlParameter("@ac_otherarg", SqlDbType.VarChar, 100)
                        };
                    // An id starting with "PK" uses factor 1, and any other id uses max_pack.
                    var unit_factor = UtilityHandler.ToDecimalEx(detail.max_pack);
                    if (detail.item_id.Length >= 2 && detail.item_id.Substring(0, 2) == "PK")
                    {
                        unit_factor = 1;
                    }
                    parameters[0].Value = "ri";
                    parameters[1].Value = branch_no;
                    parameters[2].Value = model.master.cust_no;
                    parameters[3].Value = detail.item_id;
                    parameters[4].Value = unit_factor;
                    parameters[5].Value = detail.zk_rate;
                    parameters[6].Value = "/1";
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "4 参数 item_id " + detail.item_id + " ； detail.org_prc =" + detail.org_prc + "; detail.real_prc =" + detail.real_prc);
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "exec Pr_GetTransPrice 'ri','" + branch_no + "','" + model.master.cust_no + "','" + detail.item_id + "'," + unit_factor + "," + detail.zk_rate + ",'/1'");
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];

                        // Unlike the so and ss versions, the cell text is parsed with
                        // decimal.Parse under the current culture, so a blank or non-numeric cell
                        // throws instead of being converted.
                        detail.org_prc = decimal.Parse(UtilityHandler.ToStringEx(dt.Rows[0][0]));
                        detail.real_prc = decimal.Parse(UtilityHandler.ToStringEx(dt.Rows[0][1]));
                        // sub_amt is real_prc × sub_qty, e.g. 4 × 2.5 = 10, and the amount is
                        // added to the return total.
                        detail.sub_amt = UtilityHandler.ToDecimalEx(detail.real_prc) * UtilityHandler.ToDecimalEx(detail.sub_qty);
                        intial += UtilityHandler.ToDecimalEx(detail.sub_amt);
                    }
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + detail.item_id + " ； detail.org_prc =" + detail.org_prc + "; detail.real_prc =" + detail.real_prc);
                }
                // The return's sheet_amt is replaced by the sum of its priced lines, or 0 if none
                // were priced.
                model.master.sheet_amt = intial;
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "6 参数  model.master.sheet_amt =" + model.master.sheet_amt);
            }
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "查询成功！";
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 获取退货单头
        /// 1 客户退货
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectRiMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable odt = new DataTable();
            result.bResult = false;
            if (param != null && param.softid == (int)ErrorCode.SoftID)
            {
                string where = string.Empty;
                StringBuilder sqlParam = new StringBuilder();
                // Return headers are inout master records with trans_no 'D'; this query has no
                // voucher-based exclusion.
                sqlParam.Append(" SELECT sheet_no,voucher_no,branch_no,supcust_no,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2,approve_date,del_flag  ");
                sqlParam.Append(" FROM ic_t_inout_store_master  T1 ");
                sqlParam.Append(" WHERE T1.trans_no = 'D' ");
                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                    sqlParam.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlSafe(param.approve_flag));
                }
                if (!string.IsNullOrWhiteSpace(param.branchNo))
                {
                    var branch_no = param.branchNo;
                    sqlParam.AppendFormat(" and T1.branch_no like '{0}%'", SqlSafe(branch_no));
                }
                if (!string.IsNullOrWhiteSpace(param.deal_man))
                {
                    // deal_man is matched against deal_man, and sup_no below against supcust_no.
                    sqlParam.AppendFormat(" and T1.deal_man='{0}'", SqlSafe(param.deal_man));
                }
                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    sqlParam.AppendFormat(" and T1.oper_id='{0}'", SqlSafe(param.oper_id));
                }
                if (!string.IsNullOrWhiteSpace(param.sup_no))
                {
                    sqlParam.AppendFormat(" and T1.supcust_no='{0}'", SqlSafe(param.sup_no));
                }
                if (!string.IsNullOrWhiteSpace(param.sheetNo))
                {
                    sqlParam.AppendFormat(" and T1.sheet_no='{0}'", SqlSafe(param.sheetNo));
                }
                // The date range is applied only when beginDate is present; endDate alone is
                // ignored.
                if (!string.IsNullOrEmpty(param.beginDate))
                {
                    sqlParam.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlSafe(param.beginDate));
                    if (!string.IsNullOrEmpty(param.endDate))
                    {
                        sqlParam.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlSafe(param.endDate));
                    }
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShou), " 客户退货查询主单 参数sql： " + sqlParam.ToString());
                odt = DbHelperSQL.QueryTable(sqlParam.ToString());
                // Empty results are flagged with NoData in sErrCode while bResult is still set
                // true.
                if (odt != null && odt.Rows != null && odt.Rows.Count > 0)
                {

                    result.oResult = JsonHelp.ToString(DataRowToRiModel(odt));

                }
                else
                {
                    errorEr = ErrorCode.NoData;
                    result.sErrCode = ((int)errorEr).ToString();

                }
                result.bResult = true;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }
        /// <summary>
        /// 退货单头
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<ri_masterResult> DataRowToRiModel(DataTable dts)
        {
            // supcust_no becomes cust_no, total_amount becomes sheet_amt, and the memo is taken
            // from other2.
            var typeList = new List<ri_masterResult>();
            ri_masterResult model = null;
            foreach (DataRow dt in dts.Rows)
            {
                model = new ri_masterResult();
                model.softid = (int)ErrorCode.SoftID;
                model.sheet_no = UtilityHandler.ToStringEx(dt["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dt["branch_no"]);
                model.sheet_amt = UtilityHandler.ToDecimalEx(dt["total_amount"]);
                model.oper_id = UtilityHandler.ToStringEx(dt["oper_id"]);
                model.cust_no = UtilityHandler.ToStringEx(dt["supcust_no"]);
                model.deal_man = UtilityHandler.ToStringEx(dt["deal_man"]);
                // Each date is parsed only when its text is non-blank, and unparsable text throws.
                if (dt["oper_date"] != null && UtilityHandler.ToStringEx(dt["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dt["oper_date"]));
                }
                if (dt["approve_date"] != null && UtilityHandler.ToStringEx(dt["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dt["approve_date"]));
                }
                if (dt["pay_date"] != null && UtilityHandler.ToStringEx(dt["pay_date"]) != "")
                {
                    model.pay_date = DateTime.Parse(UtilityHandler.ToStringEx(dt["pay_date"]));
                }
                model.voucher_no = UtilityHandler.ToStringEx(dt["voucher_no"]);
                model.approve_flag = UtilityHandler.ToStringEx(dt["approve_flag"]);
                model.m_memo = UtilityHandler.ToStringEx(dt["other2"]);
                model.del_flag = UtilityHandler.ToStringEx(dt["del_flag"]);
                typeList.Add(model);
            }
            return typeList;
        }
        #endregion

        #region RI明细 客户退货
        /// <summary>
        /// 获取退货单明细
        /// 2
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectRiDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable odt = new DataTable();
            result.bResult = false;
            if (param != null && param.softid == (int)ErrorCode.SoftID)
            {
                string where = string.Empty;
                StringBuilder sqlParam = new StringBuilder();
                // In the outer select, sale_qnty is the inner alias for in_qty, and cost_amt and
                // org_amt are computed from it.
                sqlParam.Append(" SELECT aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty,source_price,");
                sqlParam.Append("aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,discount,c.item_subno ,cost_price, ");
                sqlParam.Append(" cast((cost_price*sale_qnty) as numeric(18,4))  as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4)) as org_amt,aa.real_nprice,aa.sub_namt,aa.tax_amt,aa.tax   ");
                sqlParam.Append("from (  ");
                // Memo resolves to the unit's item_no when the unit memo is '基本单位'; otherwise the
                // memo itself is used.
                sqlParam.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end  as  memo,");
                sqlParam.Append(" barcode,unit_no,a.unit_factor,a.discount,a.valid_date,a.other1,a.voucher_no,voucher_sheet_sort,cost_price, ");
                // On approved returns, in_qty is divided by unit_factor to four decimals, e.g. 10
                // ÷ 5 = 2.0000; ret_qnty is returned as stored.
                sqlParam.Append("  case approve_flag when '1' then   cast((in_qty/a.unit_factor) as numeric(18,4))  else in_qty  end as sale_qnty,source_price,valid_price,ret_qnty,sub_amount,a.real_nprice,a.sub_namt,a.tax_amt,a.tax ");
                // Lines are limited to inout masters with trans_no 'D', and unit rows match on
                // item_no or memo together with unit_factor.
                sqlParam.Append(" FROM ic_t_inout_store_detail a inner join ic_t_inout_store_master t on t.trans_no = 'D' and a.sheet_no=t.sheet_no left join  bi_t_item_unit  b  on (a.item_no=b.item_no or a.item_no=b.memo)  and a.[unit_factor]=b.unit_factor  ");
                sqlParam.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlSafe(param.sheetNo));
                sqlParam.Append("  ) aa  left join bi_t_item_info c on c.item_no=aa.memo");
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "客户退货查询明细 参数sql： " + sqlParam.ToString());
                odt = DbHelperSQL.QueryTable(sqlParam.ToString());
                if (odt != null && odt.Rows != null && odt.Rows.Count > 0)
                {

                    result.oResult = JsonHelp.ToString(ToRiDetalModel(odt));
                }
                else
                {
                    errorEr = ErrorCode.NoData;
                    result.sErrCode = ((int)errorEr).ToString();
                }
                result.bResult = true;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }

        /// <summary>
        /// 客户退货明细
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<ri_detailResult> ToRiDetalModel(DataTable dts)
        {
            // One model per return line; an item_id that is blank after the 'S' prefix step falls
            // back to "S" + item_no.
            var typeList = new List<ri_detailResult>();
            ri_detailResult model = null;
            foreach (DataRow dt in dts.Rows)
            {
                model = new ri_detailResult();
                model.softid = (int)ErrorCode.SoftID;
                model.sheet_no = UtilityHandler.ToStringEx(dt["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(dt["sheet_sort"]);
                model.item_id = UtilityHandler.ToStringEx(dt["memo"]);
                if (string.IsNullOrWhiteSpace(model.item_id))
                {
                    model.item_id = "S" + UtilityHandler.ToStringEx(dt["item_no"]);
                }
                model.barcode = UtilityHandler.ToStringEx(dt["barcode"]);
                model.input_bar = UtilityHandler.ToStringEx(dt["item_subno"]);
                model.max_pack = UtilityHandler.ToDecimalEx(dt["unit_factor"]);
                model.unit_no = UtilityHandler.ToStringEx(dt["unit_no"]);
                model.sub_qty = UtilityHandler.ToDecimalEx(dt["sale_qnty"]);
                // real_prc takes valid_price and org_prc takes source_price, with org_amt being
                // source_price × converted quantity.
                model.real_prc = UtilityHandler.ToDecimalEx(dt["valid_price"]);  //原售价
                model.zk_rate = UtilityHandler.ToDecimalEx(dt["discount"]);   //折扣          
                model.sub_amt = UtilityHandler.ToDecimalEx(dt["sub_amount"]); //现售金额
                if (dt["valid_date"] != null && UtilityHandler.ToStringEx(dt["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dt["valid_date"]));
                }
                model.m_memo = UtilityHandler.ToStringEx(dt["other1"]);
                // in_qty is filled from ret_qnty, while sub_qty holds the converted in_qty aliased
                // as sale_qnty.
                model.in_qty = UtilityHandler.ToDecimalEx(dt["ret_qnty"]);
                model.curr_pack = UtilityHandler.ToDecimalEx(dt["unit_factor"]);
                model.voucher_no = UtilityHandler.ToStringEx(dt["voucher_no"]);
                model.voucher_sort = UtilityHandler.ToIntEx(dt["voucher_sheet_sort"]);
                model.org_prc = UtilityHandler.ToDecimalEx(dt["source_price"]);
                model.org_amt = UtilityHandler.ToDecimalEx(dt["org_amt"]);
                model.cost_prc = UtilityHandler.ToDecimalEx(dt["cost_price"]);
                model.cost_amt = UtilityHandler.ToDecimalEx(dt["cost_amt"]);
                model.real_nprice = UtilityHandler.ToDecimalEx(dt["real_nprice"]);
                model.sub_namt = UtilityHandler.ToDecimalEx(dt["sub_namt"]);
                model.tax_amt = UtilityHandler.ToDecimalEx(dt["tax_amt"]);
                model.tax = UtilityHandler.ToDecimalEx(dt["tax"]);
                typeList.Add(model);
            }
            return typeList;

        }
        #endregion

        #region 销售约定
        /// <summary>
        /// 计算提货赠与业务
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectSaleGive(SaleGiveParam param)
        {
            // bResult starts true here, unlike the query methods, so only a procedure error or a
            // softid failure clears it.
            Result result = new Result();
            List<pos_giftResult> list = new List<pos_giftResult>();
            result.bResult = true;
            StringBuilder str = new StringBuilder();
            List<SaleGiveItemResult> yihuilist = new List<SaleGiveItemResult>();
            SaleGiveItemResult giveRoul = null;
            GiveItemInfo giveItem = null;
            if (param != null && param.softid == (int)ErrorCode.SoftID)
            {
                // param.give_item must not be null; each item is sent to pr_sale_give_move on its
                // own with the request's branch and customer.
                foreach (var m in param.give_item)
                {
                    SqlParameter[] parameters = {
					    new SqlParameter("@v_branch", SqlDbType.VarChar, 6),
					    new SqlParameter("@v_cust_no", SqlDbType.VarChar, 8),
					    new SqlParameter("@v_item_no", SqlDbType.VarChar, 13),
					    new SqlParameter("@v_sale_qty", SqlDbType.Decimal,14)};
                    parameters[0].Value = param.branch_no;
                    parameters[1].Value = param.cust_no;
                    parameters[2].Value = m.item_no;
                    parameters[3].Value = m.qty;
                    String errmsg = String.Empty;
                    // The overload with an out error message reports a procedure failure as text;
                    // a non-blank errmsg is treated as failure.
                    DataSet ds = DbHelperSQL.RunProcedure("pr_sale_give_move", parameters, "table1", out errmsg);
                    if (string.IsNullOrWhiteSpace(errmsg))
                    {
                        if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                        {
                            DataTable dt = ds.Tables[0];
                            // An item whose procedure call returns no row adds nothing, so
                            // yihuilist holds only the items that earn gifts.
                            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                            {
                                // Each qualifying item gets one entry carrying the name and number
                                // sent by the caller, plus every gift row the procedure returned.
                                giveRoul = new SaleGiveItemResult();
                                giveRoul.item_name = m.item_name;
                                giveRoul.item_no = m.item_no;
                                giveRoul.give_item_list = new List<GiveItemInfo>();
                                foreach (DataRow dr in dt.Rows)
                                {
                                    giveItem = new GiveItemInfo();
                                    giveItem.item_name = UtilityHandler.ToStringEx(dr["item_name"]);
                                    giveItem.item_no = UtilityHandler.ToStringEx(dr["item_no"]);
                                    giveItem.give_price = UtilityHandler.ToDecimalEx(dr["give_price"]);
                                    giveItem.give_qty = UtilityHandler.ToDecimalEx(dr["give_qty"]);
                                    giveItem.base_num = UtilityHandler.ToDecimalEx(dr["base_num"]);
                                    giveItem.select_num = UtilityHandler.ToDecimalEx(dr["select_num"]);
                                    giveItem.detail_addout_amt = UtilityHandler.ToDecimalEx(dr["detail_addout_amt"]);
                                    giveRoul.give_item_list.Add(giveItem);
                                }
                                yihuilist.Add(giveRoul);
                            }
                        }
                    }
                    else
                    {
                        // The loop goes on after a failure; bResult turns false and a later error
                        // message replaces an earlier one.
                        result.bResult = false;
                        result.errMsg = errmsg;
                    }

                }
                // oResult is set whenever any gifts were found, even after an error, but the
                // success message is written only when no call failed; with no gifts and no error,
                // the result is true with neither oResult nor errMsg.
                if (yihuilist != null && yihuilist.Count > 0)
                {
                    result.oResult = JsonHelp.ToString(yihuilist);
                    if (result.bResult)
                    {
                        result.bResult = true;
                        result.errMsg = "获取完成";
                    }
                }
            }
            else
            {
                // Reached for a null param as well as for a wrong softid.
                result.bResult = false;
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }

        #endregion

        #region 客户管理
        /// <summary>
        /// 查询客户账款，此处不提供
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result CheckCustCreditamt(CheckCustCreditamtParam param)
        {
            // Every call throws NotImplementedException, so this operation cannot be served by
            // this class.
            throw new NotImplementedException("不存在此接口");
        }
        #endregion

        #region 客户个性化信息

        /// <summary>
        /// 获取客户的个性化信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPfCustNotSale(CustNotSaleParam param)
        {
            // bResult starts false and turns true only after the query runs.
            Result result = new Result();
            DataTable odt = new DataTable();
            result.bResult = false;
           
            if (param != null && param.softid == (int)ErrorCode.SoftID)
            {
                string where = string.Empty;
                StringBuilder sqlParam = new StringBuilder();
                sqlParam.Append(" select a.cust_id,a.item_no,c.item_name,c.item_subno from  bi_t_cust_not_sale  a ");
                sqlParam.Append("  left join bi_t_item_info c on c.item_no=a.item_no ");
                // The request's sup_no is matched against cust_id in the not-for-sale table.
                sqlParam.AppendFormat(" WHERE a.cust_id ='{0}' ", SqlSafe(param.sup_no));
                // param.item_no must not be null; each code is quoted and joined, so ["A1","B'2"]
                // becomes in('A1','B''2').
                sqlParam.AppendFormat(" and  a.item_no in('{0}') ", string.Join("','", param.item_no.Select(x => SqlSafe(x))));
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "客户退货查询明细 参数sql： " + sqlParam.ToString());
                odt = DbHelperSQL.QueryTable(sqlParam.ToString());
                // Rows are turned into a CustNotSaleResult list and sent back as JSON; no rows
                // leaves the NoData code in sErrCode with bResult still true.
                if (odt != null && odt.Rows != null && odt.Rows.Count > 0)
                {
                    var list = JsonHelp.DataTableChangeList<CustNotSaleResult>(odt);
                    result.oResult = JsonHelp.ToString(list);
                }
                else
                {
                    errorEr = ErrorCode.NoData;
                    result.sErrCode = ((int)errorEr).ToString();
                }
                result.bResult = true;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }

        #endregion

    }
}
