/*
 * Prices uploaded wholesale documents and reads stored ones back for a mobile client over SQL
 * Server. The upload methods take return (ri), wholesale sale (so) and order (ss) batches. Each
 * checks every master and each line's goods record, prices every line through the shared
 * Pr_GetTransPrice procedure and recomputes the sheet total. The whole batch then goes back as
 * JSON. The query methods build SELECT text from PosOrderParam filters, with each text value
 * passed through SqlText, then turn the rows into result models through the paired row-mapping
 * helpers. SelectSaleGive and SelectPfCustNotSale look up promotion gifts and blocked items for
 * one customer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using System.Data;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// 批发销售业务处理
    /// </summary>
    public class BizPiFaXiaoShou : IPiFaXiaoShou
    {
        #region 上传处理
        /// <summary>
        /// 新增退货
        /// </summary>
        public override Result SelectRiMasterAndDetail(List<riUpdata> models)
        {
            // This method sets bResult to true only at the very end, after every sheet has passed
            // its checks, so an early return never carries the success flag from here.
            Result result = new Result();
            // Reassigned with a fresh SqlParameter array for every detail line, so no parameter
            // object is shared between two procedure calls.
            SqlParameter[] parameters = null;
            // Sheets are handled in list order. A rejection on any sheet returns at once, and the
            // sheets before it have already had their line prices and sheet_amt rewritten in place
            // on the caller's objects.
            foreach (var model in models)
            {
                // The master must exist and carry softid -5. Otherwise the whole batch is refused
                // with the same message the query methods use, and nothing is serialized.
                if (model.master == null || model.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // Debug steps 2 to 6 trace one sheet: its number, the total the device sent, each
                // line's prices before and after pricing, and the recomputed total.
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "2 [ri_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);

                // Running sum of repriced line amounts. It restarts at 0 for every sheet, so
                // totals never leak from one sheet into the next.
                decimal sheetAmt = 0;
                //门店程序修改批发价区分会员
                string branchNO = model.master.branch_no;

                // This is the last place the device's own sheet_amt is seen; the loop below
                // replaces it.
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);

                // Each line costs one goods lookup and one Pr_GetTransPrice call, made one after
                // another.
                foreach (var mm in model.detail)
                {
                    // The goods check runs before pricing, so an unknown item never reaches the
                    // procedure. A missing record, or one whose item_subno is null, stops the
                    // whole batch, and the message names the offending item_id.
                    var goodsModel = new BizGoods().GetInfo(mm.item_id);
                    if (goodsModel == null || goodsModel.item_subno == null)
                    {
                        result.errMsg = "客户退货单 与其关联的商品ID:" + mm.item_id + " 不存在!";
                        return result;
                    }

                    // Named parameters for the pricing procedure: document code, branch, customer,
                    // item, unit factor, discount and an extra argument. The declared sizes limit
                    // what is sent, e.g. branch to 4 characters and item to 13.
                    parameters = new SqlParameter[]{
                                                new SqlParameter("@ac_trans_no", SqlDbType.VarChar, 30),
                                                new SqlParameter("@ac_branch_no", SqlDbType.VarChar, 4),
                                                new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar, 10),
                                                new SqlParameter("@ac_item_no", SqlDbType.VarChar, 13),
                                                new SqlParameter("@an_unit_factor", SqlDbType.Decimal, 8),
                                                new SqlParameter("@an_discount", SqlDbType.Decimal, 18),
                                                new SqlParameter("@ac_otherarg", SqlDbType.VarChar, 100)};

                    // The unit factor starts from the line's max_pack as converted by ToDecimalEx.
                    decimal _maxPack = UtilityHandler.ToDecimalEx(mm.max_pack);
                    // Item IDs starting with PK are priced at unit factor 1 whatever max_pack
                    // says. The length test keeps Substring from throwing on shorter IDs: a
                    // one-character ID such as P skips the test and keeps its max_pack.
                    if (mm.item_id.Length >= 2 && mm.item_id.Substring(0, 2) == "PK")
                    {
                        _maxPack = 1;
                    }

                    // "ri" is the only argument that differs from the so and ss upload methods,
                    // which pass "so" and "ss" in this slot.
                    parameters[0].Value = "ri";
                    // Branch and customer come from the master, not the line, so every line of a
                    // sheet is priced for the same branch and customer.
                    parameters[1].Value = branchNO;
                    parameters[2].Value = model.master.cust_no;
                    parameters[3].Value = mm.item_id;
                    parameters[4].Value = _maxPack;
                    // The discount goes to the procedure as the line's zk_rate value, without the
                    // ToDecimalEx conversion used for max_pack.
                    parameters[5].Value = mm.zk_rate;
                    parameters[6].Value = "/1";
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");

                    // Writes a readable form of the call to the debug log. The quoting in this
                    // text is for reading only and plays no part in the real call, which uses the
                    // parameters above.
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "exec Pr_GetTransPrice 'ri','" + branchNO + "','" + model.master.cust_no + "','" + mm.item_id + "'," + _maxPack + "," + mm.zk_rate + ",'/1'");


                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "4 参数 item_id " + mm.item_id + " ； detail.org_prc =" + mm.org_prc + "; detail.real_prc =" + mm.real_prc);

                    // When the procedure returns no table or no rows, the line keeps the prices
                    // the device sent and adds nothing to the sheet total. Only row 0 is read.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        var dt = ds.Tables[0];
                        // Columns are read by position: column 0 becomes org_prc and column 1
                        // real_prc. If the procedure's first two columns changed order, the two
                        // prices would swap here.
                        mm.org_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][0]);
                        mm.real_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][1]);
                        // The line amount is rebuilt from the new actual price and the uploaded
                        // quantity. For example, real_prc 12.50 and sub_qty 4 give sub_amt 50.00,
                        // and any amount the device sent for the line is overwritten.
                        mm.sub_amt = UtilityHandler.ToDecimalEx(mm.real_prc) * UtilityHandler.ToDecimalEx(mm.sub_qty);

                        // Only lines that received a price row add to the running sum, so the
                        // sheet total counts exactly the repriced lines.
                        sheetAmt += UtilityHandler.ToDecimalEx(mm.sub_amt);
                    }

                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + mm.item_id + " ； detail.org_prc =" + mm.org_prc + "; detail.real_prc =" + mm.real_prc);
                }

                // The uploaded total is replaced with the sum. Lines of 50.00 and 30.00 give
                // 80.00, and a sheet where no line got a price row ends with 0.
                model.master.sheet_amt = sheetAmt;

                Log.WriteDebug(typeof(BizPiFaXiaoShou), "6 参数  model.master.sheet_amt =" + model.master.sheet_amt);
            }

            // The whole batch goes back, including the rewritten prices and totals. The caller
            // gets the repriced sheets themselves rather than a count.
            result.oResult = JsonHelp.ToString<List<riUpdata>>(models);
            result.errMsg = "查询成功！";
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 新增批发销售
        /// </summary>
        public override Result SelectSoMasterAndDetail(List<soUpdata> models)
        {
            // Same flow as the return upload, using the "so" document code; the extra step is the
            // empty-list check below.
            Result result = new Result();
            SqlParameter[] parameters = null;
            // A null or empty list is refused before the loop. The ri and ss upload methods have
            // no such check, and an empty list there reaches the success result with an empty JSON
            // list.
            if (models == null || models.Count <= 0)
            {
                result.errMsg = "批发数据为0";
                return result;
            }
            foreach (var model in models)
            {
                // Same master check as the other uploads; the first failing sheet ends the call,
                // and earlier sheets are already repriced in place.
                if (model.master == null || model.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizPiFaXiaoShou), "2 [so_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);

                // Restarts at 0 for each sheet, so each master's total covers only its own lines.
                decimal sheetAmt = 0;

                //门店程序修改批发价区分会员
                string branchNO = model.master.branch_no;

                Log.WriteDebug(typeof(BizPiFaXiaoShou), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);

                foreach (var mm in model.detail)
                {
                    // The goods record is needed only for this existence check; none of its fields
                    // flows into the price call.
                    MILELOR.Mobile.Model.bi_t_item_infoResult goodsModel = new BizGoods().GetInfo(mm.item_id);
                    if (goodsModel == null || goodsModel.item_subno == null)
                    {
                        // The whole batch fails on the first unknown item. Lines already priced in
                        // this and earlier sheets keep their new values on the caller's objects.
                        result.errMsg = "批发销售单 与其关联的商品ID:" + mm.item_id + " 不存在!";
                        return result;
                    }

                    parameters = new SqlParameter[]{
                                                new SqlParameter("@ac_trans_no", SqlDbType.VarChar, 30),
                                                new SqlParameter("@ac_branch_no", SqlDbType.VarChar, 4),
                                                new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar, 10),
                                                new SqlParameter("@ac_item_no", SqlDbType.VarChar, 13),
                                                new SqlParameter("@an_unit_factor", SqlDbType.Decimal, 8),
                                                new SqlParameter("@an_discount", SqlDbType.Decimal, 18),
                                                new SqlParameter("@ac_otherarg", SqlDbType.VarChar, 100)};

                    decimal _maxPack = UtilityHandler.ToDecimalEx(mm.max_pack);
                    // Same PK rule as the return upload: an item PK0001 with max_pack 6 reaches
                    // the procedure with unit factor 1.
                    if (mm.item_id.Length >= 2 && mm.item_id.Substring(0, 2) == "PK")
                    {
                        _maxPack = 1;
                    }

                    // Only this code differs from the ri and ss calls; the other six arguments are
                    // filled the same way.
                    parameters[0].Value = "so";
                    parameters[1].Value = branchNO;
                    parameters[2].Value = model.master.cust_no;
                    parameters[3].Value = mm.item_id;
                    parameters[4].Value = _maxPack;
                    parameters[5].Value = mm.zk_rate;
                    parameters[6].Value = "/1";
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");

                    // Logs the device's prices before the replacement below; step 5 logs the same
                    // fields afterwards, so the pair shows what pricing changed.
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "4 参数 item_id " + mm.item_id + " ； detail.org_prc =" + mm.org_prc + "; detail.real_prc =" + mm.real_prc);



                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "exec Pr_GetTransPrice 'so','" + branchNO + "','" + model.master.cust_no + "','" + mm.item_id + "'," + _maxPack + "," + mm.zk_rate + ",'/1'");

                    // A line with no price row keeps its uploaded amount yet adds nothing to the
                    // sum. Lines uploaded at 20 and 30 where only the first is priced, at 25, give
                    // sheet_amt 25.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        var dt = ds.Tables[0];
                        mm.org_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][0]);
                        mm.real_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][1]);
                        // Both factors pass through ToDecimalEx, so the product is a decimal
                        // multiply with no rounding applied here.
                        mm.sub_amt = UtilityHandler.ToDecimalEx(mm.real_prc) * UtilityHandler.ToDecimalEx(mm.sub_qty);

                        sheetAmt += UtilityHandler.ToDecimalEx(mm.sub_amt);
                    }

                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + mm.item_id + " ； detail.org_prc =" + mm.org_prc + "; detail.real_prc =" + mm.real_prc);
                }

                // Overwrites the uploaded total. The value logged at step 3 is the last trace of
                // what the device sent.
                model.master.sheet_amt = sheetAmt;

                Log.WriteDebug(typeof(BizPiFaXiaoShou), "6 参数  model.master.sheet_amt =" + model.master.sheet_amt);
            }

            // Serializes the full list of sheets, including every master's new sheet_amt.
            result.oResult = JsonHelp.ToString<List<soUpdata>>(models);
            result.errMsg = "查询成功！";
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 新增会员销售单
        /// </summary>
        public override Result SelectSsMasterAndDetail(List<ssUpdata> models)
        {
            // Same flow as the return upload, using the "ss" document code; the goods message
            // below names the order sheet.
            Result result = new Result();
            SqlParameter[] parameters = null;
            // No empty-list check comes before this loop, so an empty list goes straight to the
            // success result with an empty JSON list.
            foreach (var model in models)
            {
                // Masters are checked one by one inside the loop, so a bad master late in the list
                // still leaves earlier sheets repriced.
                if (model.master == null || model.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizPiFaXiaoShou), "2 [ss_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);

                // Per-sheet running sum, reset for every master.
                decimal sheetAmt = 0;

                //门店程序修改批发价区分会员
                string branchNO = model.master.branch_no;

                Log.WriteDebug(typeof(BizPiFaXiaoShou), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);

                foreach (var mm in model.detail)
                {
                    // Same goods existence test as the other uploads; only the error text differs.
                    var goodsModel = new BizGoods().GetInfo(mm.item_id);
                    if (goodsModel == null || goodsModel.item_subno == null)
                    {
                        result.errMsg = "批发订货单 与其关联的商品ID:" + mm.item_id + " 不存在!";
                        return result;
                    }

                    parameters = new SqlParameter[]{
                                                new SqlParameter("@ac_trans_no", SqlDbType.VarChar, 30),
                                                new SqlParameter("@ac_branch_no", SqlDbType.VarChar, 4),
                                                new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar, 10),
                                                new SqlParameter("@ac_item_no", SqlDbType.VarChar, 13),
                                                new SqlParameter("@an_unit_factor", SqlDbType.Decimal, 8),
                                                new SqlParameter("@an_discount", SqlDbType.Decimal, 18),
                                                new SqlParameter("@ac_otherarg", SqlDbType.VarChar, 100)};

                    decimal _maxPack = UtilityHandler.ToDecimalEx(mm.max_pack);
                    if (mm.item_id.Length >= 2 && mm.item_id.Substring(0, 2) == "PK")
                    {
                        _maxPack = 1;
                    }

                    // Order lines are priced through the same procedure, told apart only by this
                    // code.
                    parameters[0].Value = "ss";
                    parameters[1].Value = branchNO;
                    parameters[2].Value = model.master.cust_no;
                    parameters[3].Value = mm.item_id;
                    parameters[4].Value = _maxPack;
                    parameters[5].Value = mm.zk_rate;
                    parameters[6].Value = "/1";
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");

                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "exec Pr_GetTransPrice 'ss','" + branchNO + "','" + model.master.cust_no + "','" + mm.item_id + "'," + _maxPack + "," + mm.zk_rate + ",'/1'");



                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "4 参数 item_id " + mm.item_id + "; detail.real_prc =" + mm.real_prc);

                    // Only row 0 of the first table is read. A line without a price row keeps its
                    // uploaded values and adds nothing to sheetAmt.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        var dt = ds.Tables[0];
                        mm.org_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][0]);
                        mm.real_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][1]);
                        // For example, a procedure price of 8.00 and sub_qty 3 give sub_amt 24.00,
                        // which is then added to the sheet sum.
                        mm.sub_amt = UtilityHandler.ToDecimalEx(mm.real_prc) * UtilityHandler.ToDecimalEx(mm.sub_qty);

                        sheetAmt += UtilityHandler.ToDecimalEx(mm.sub_amt);
                    }

                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + mm.item_id + "; detail.real_prc =" + mm.real_prc);
                }

                // The uploaded total is replaced by the sum of the priced lines.
                model.master.sheet_amt = sheetAmt;

                Log.WriteDebug(typeof(BizPiFaXiaoShou), "6 参数  model.master.sheet_amt =" + model.master.sheet_amt);
            }

            // The reply carries the edited batch and a success message; nothing else about the
            // sheets changes here.
            result.oResult = JsonHelp.ToString<List<ssUpdata>>(models);
            result.errMsg = "查询成功！";
            result.bResult = true;
            return result;
        }
        #endregion

        #region 查询处理

        /// <summary>
        /// Lists wholesale sales sheets from sm_t_salesheet that match the optional filters, adds a
        /// computed payment status and returns them as so_masterResult JSON.
        /// </summary>
        public override Result SelectSoMaster(PosOrderParam param)
        {
            Result result = new Result();
            // Replaced by the table QueryTable returns. The check below treats a null result the
            // same as zero rows.
            DataTable dtt = new DataTable();
            // Stays false only when the softid check fails; any query that runs ends with true,
            // rows or not.
            result.bResult = false;
            // A null param or a softid other than -5 skips the query, leaving bResult false and
            // the message below.
            if (param != null && param.softid == -5)
            {
                string sql = string.Empty;
                var strBulid = new StringBuilder();
                strBulid.Append(" SELECT T1.sheet_no,T1.voucher_no,T1.branch_no,cust_no,real_amount,total_amount,T1.del_flag, ");
                // pay_status rules: unapproved gives ''; outstanding under 0.01 gives '2'; any
                // paid or free amount gives '1'; otherwise '0'. With sheet_amount 100, pay_type 1:
                // paid 100 leaves 0 and gives '2', paid 60 leaves 40 and gives '1'. A NULL
                // approve_flag skips the first case, since NULL <> '1' is not true.
                strBulid.Append("pay_status = case when T1.approve_flag <> '1' then '' when b.sheet_amount - isnull(b.paid_amount,0)*b.pay_type - isnull(b.free_money,0)*b.pay_type < 0.01 then '2' when isnull(b.paid_amount,0) + isnull(b.free_money,0) <> 0 then '1' else '0' end,");
                strBulid.Append(" T1.approve_flag,T1.oper_id,sale_man,T1.oper_date,T1.pay_date,coin_no,T1.discount,T1.approve_date,T1.other1,b.paid_amount,b.free_money,startpick_flag ");
                // The left join keeps sheets with no payment flow row. Then b.sheet_amount is
                // NULL, the outstanding test is not true, paid plus free is 0, and an approved
                // sheet reads '0'.
                strBulid.Append(" FROM sm_t_salesheet  T1   left join Rp_T_Accout_Payrec_Flow b on (T1.sheet_no = b.voucher_no) ");
                strBulid.Append(" WHERE ");
                // Leaves out any sales sheet already named as voucher_no on a 'D' record in
                // ic_t_inout_store_master, the same records SelectRiMaster lists as customer
                // returns.
                strBulid.Append("   NOT EXISTS( SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE T5.trans_no = 'D' and T1.sheet_no=T5.voucher_no ) ");
                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                    // The flag is compared with NULL read as '0', so asking for '0' also returns
                    // sheets whose approve_flag was never set.
                    strBulid.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlText(param.approve_flag));
                }
                if (!string.IsNullOrWhiteSpace(param.branchNo))
                {
                    var _branchNo = param.branchNo;
                    // Prefix match: branchNo 01 returns branches 01, 0101, 012 and so on. SqlText
                    // doubles quotes only, so a % or _ inside branchNo still acts as a LIKE
                    // wildcard.
                    strBulid.AppendFormat(" and T1.branch_no like '{0}%'", SqlText(_branchNo));
                }
                if (!string.IsNullOrWhiteSpace(param.deal_man))
                {
                    // The deal_man filter is matched against the sheet's sale_man column.
                    strBulid.AppendFormat(" and T1.sale_man='{0}'", SqlText(param.deal_man));
                }
                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    strBulid.AppendFormat(" and T1.oper_id='{0}'", SqlText(param.oper_id));
                }
                if (!string.IsNullOrWhiteSpace(param.sup_no))
                {
                    // The sup_no filter is matched against the sheet's cust_no column.
                    strBulid.AppendFormat(" and T1.cust_no='{0}'", SqlText(param.sup_no));
                }
                if (!string.IsNullOrWhiteSpace(param.sheetNo))
                {
                    strBulid.AppendFormat(" and T1.sheet_no='{0}'", SqlText(param.sheetNo));
                }
                // The end date counts only together with a begin date; an endDate on its own adds
                // no condition. Both go in as quoted text, so their format must be one SQL Server
                // can convert for oper_date.
                if (!string.IsNullOrEmpty(param.beginDate))
                {
                    strBulid.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlText(param.beginDate));
                    if (!string.IsNullOrEmpty(param.endDate))
                    {
                        strBulid.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlText(param.endDate));
                    }
                }
                sql = strBulid.ToString();
                Log.WriteDebug(typeof(BizPiFaXiaoShou), " 批发销售查询主单 参数sql： " + UtilityHandler.ToStringEx(sql));

                dtt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(sql));
                // No rows is not an error. bResult still becomes true, sErrCode carries
                // ErrorCode.NoData as its integer text, and oResult stays unset.
                if (dtt != null && dtt.Rows != null && dtt.Rows.Count > 0)
                {
                    result.oResult = JsonHelp.ToString<List<so_masterResult>>(DataRowToSoModel(dtt));
                }
                else
                {
                    var code = ErrorCode.NoData;
                    result.sErrCode = (((int)code)).ToString();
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
        /// Maps rows from the SelectSoMaster query. Every column named here must be present in the
        /// table, or the DataRow indexer throws for that name.
        /// </summary>
        public List<so_masterResult> DataRowToSoModel(DataTable dts)
        {
            List<so_masterResult> Items = new List<so_masterResult>();
            so_masterResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new so_masterResult();
                model.softid = -5;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                // The sheet amount comes from real_amount, whereas the ss and ri master mappers
                // use total_amount.
                model.sheet_amt = UtilityHandler.ToDecimalEx(row["real_amount"]);
                model.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                model.cust_no = UtilityHandler.ToStringEx(row["cust_no"]);
                model.deal_man = UtilityHandler.ToStringEx(row["sale_man"]);    //业务员
                model.startpick_flag = UtilityHandler.ToStringEx(row["startpick_flag"]);    //拣货标示
                // A date is filled only when its string form is non-empty; otherwise the model
                // keeps its default. The text from ToStringEx is parsed back with DateTime.Parse
                // under the current culture.
                if (row["oper_date"] != null && UtilityHandler.ToStringEx(row["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(row["oper_date"]));
                }
                if (row["approve_date"] != null && UtilityHandler.ToStringEx(row["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(row["approve_date"]));
                }
                if (row["pay_date"] != null && UtilityHandler.ToStringEx(row["pay_date"]) != "")
                {
                    model.pay_date = DateTime.Parse(UtilityHandler.ToStringEx(row["pay_date"]));
                }
                model.approve_flag = UtilityHandler.ToStringEx(row["approve_flag"]);
                model.m_memo = UtilityHandler.ToStringEx(row["other1"]);
                // ret_flag and softid are constants here, never read from the row.
                model.ret_flag = "0";
                model.del_flag = UtilityHandler.ToStringEx(row["del_flag"]);//删除标记
                // pay_status is the code computed in the SQL CASE, copied as text.
                model.pay_status = UtilityHandler.ToStringEx(row["pay_status"]);//付款状态
                model.paid_amount = UtilityHandler.ToDecimalEx(row["paid_amount"]); //已付金额
                model.free_money = UtilityHandler.ToDecimalEx(row["free_money"]); //应再金额
                Items.Add(model);
            }
            return Items;
        }

        /// <summary>
        /// Returns the lines of one sales sheet, named by sheetNo, as so_detailResult JSON; the
        /// other filters in param are not used.
        /// </summary>
        public override Result SelectSoDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dtt = new DataTable();
            result.bResult = false;
            if (param != null && param.softid == -5)
            {
                string sql = string.Empty;
                var strBulid = new StringBuilder();
                // The outer select prefixes the resolved item code with S. item_subno comes from
                // the join on the code before that prefix is added.
                strBulid.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty,aa.sale_price,ret_qnty,");
                strBulid.Append("real_price,sale_money,valid_date,other1,voucher_no,voucher_sheet_sort,approve_date,discount,c.item_subno,gif_qty,cost_price,");
                // cost_amt and org_amt use the already converted quantity, rounded to
                // numeric(18,4). An approved quantity of 2 at sale_price 35 gives org_amt 70.0000.
                strBulid.Append(" cast((cost_price*sale_qnty) as numeric(18,4))  as cost_amt,cast((aa.sale_price*sale_qnty) as numeric(18,4)) as org_amt,cm_no,color_no,real_nprice,sub_namt,tax_amt,sale_tax  ");
                strBulid.Append(" from (  ");
                // Resolves each line's item code through bi_t_item_unit: the unit row must share
                // unit_factor and match on item_no or memo, and a memo of 基本单位 is replaced by the
                // unit row's item_no.
                strBulid.Append(" SELECT a.sheet_no,sheet_sort,a.item_no, case memo when '基本单位' then b.item_no else memo end as memo,barcode,unit_no,a.unit_factor, ");
                // On approved sheets the stored quantity is divided by unit_factor. For example,
                // sale_qnty 24 with unit_factor 12 returns 2.0000, while an unapproved sheet
                // returns 24 unchanged. ret_qnty follows the same rule.
                strBulid.Append(" a.discount,case approve_flag when '1' then   cast((sale_qnty/a.unit_factor) as numeric(18,4))  else sale_qnty  end as sale_qnty,sale_price, ");
                strBulid.Append(" case approve_flag when '1' then  cast((ret_qnty/a.unit_factor) as numeric(18,4))  else ret_qnty  end as ret_qnty,real_price,sale_money,");
                strBulid.Append(" a.valid_date,a.other1,a.voucher_no,voucher_sheet_sort,a.approve_date,gif_qty,cost_price,a.cm_no,a.color_no,a.real_nprice,a.sub_namt,a.tax_amt,a.sale_tax ");
                strBulid.Append(" FROM sm_t_salesheet_detail a inner join sm_t_salesheet t on t.sheet_no=a.sheet_no  left join  bi_t_item_unit  b  on (a.item_no=b.item_no or a.item_no=b.memo)  and a.[unit_factor]=b.unit_factor  ");
                // Only the sheet number filters. A null sheetNo comes back from SqlText as null,
                // which AppendFormat writes as empty text, giving sheet_no=''.
                strBulid.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlText(param.sheetNo));
                strBulid.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo");
                sql = strBulid.ToString();
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "批发销售查询明细 参数sql： " + UtilityHandler.ToStringEx(sql));

                dtt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(sql));
                if (dtt != null && dtt.Rows != null && dtt.Rows.Count > 0)
                {
                    // Rows become so_detailResult through ToSoDetalModel before serialization; no
                    // rows sets the NoData code instead.
                    result.oResult = JsonHelp.ToString<List<so_detailResult>>(ToSoDetalModel(dtt));
                }
                else
                {
                    var code = ErrorCode.NoData;
                    result.sErrCode = (((int)code)).ToString();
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
        /// Maps rows from the SelectSoDetail query into so_detailResult, one model per row in table
        /// order.
        /// </summary>
        public List<so_detailResult> ToSoDetalModel(DataTable dts)
        {
            List<so_detailResult> Items = new List<so_detailResult>();
            so_detailResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new so_detailResult();
                model.softid = -5;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(row["sheet_sort"]);
                // Under SQL Server's default null concatenation, 'S'+memo is NULL when no code
                // resolved. Such a row falls back to S plus item_no, so either branch yields an ID
                // starting with S.
                if (!string.IsNullOrWhiteSpace(UtilityHandler.ToStringEx(row["memo"])))
                {
                    model.item_id = UtilityHandler.ToStringEx(row["memo"]);
                }
                else
                {
                    // 'S' is a char, and char plus string concatenates, so item_no 10023 becomes
                    // S10023.
                    model.item_id = 'S' + UtilityHandler.ToStringEx(row["item_no"]);
                }
                model.barcode = UtilityHandler.ToStringEx(row["barcode"]);
                model.input_bar = UtilityHandler.ToStringEx(row["item_subno"]);
                // max_pack and curr_pack both take unit_factor, so they always carry the same
                // value.
                model.max_pack = UtilityHandler.ToDecimalEx(row["unit_factor"]);
                model.give_qty = UtilityHandler.ToDecimalEx(row["gif_qty"]);
                model.unit_no = UtilityHandler.ToStringEx(row["unit_no"]);
                // On approved sheets this is the quantity already divided by unit_factor in SQL.
                model.sub_qty = UtilityHandler.ToDecimalEx(row["sale_qnty"]);
                model.org_prc = UtilityHandler.ToDecimalEx(row["sale_price"]);
                model.org_amt = UtilityHandler.ToDecimalEx(row["org_amt"]);
                model.real_prc = UtilityHandler.ToDecimalEx(row["real_price"]);
                model.zk_rate = UtilityHandler.ToDecimalEx(row["discount"]);
                model.sub_amt = UtilityHandler.ToDecimalEx(row["sale_money"]);
                if (row["valid_date"] != null && UtilityHandler.ToStringEx(row["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(row["valid_date"]));
                }
                model.m_memo = UtilityHandler.ToStringEx(row["other1"]);
                // ro_qty carries ret_qnty, which the query converts the same way as sale_qnty.
                model.ro_qty = UtilityHandler.ToDecimalEx(row["ret_qnty"]);
                model.voucher_no = UtilityHandler.ToStringEx(row["voucher_no"]); //反馈订货单号
                model.voucher_sort = UtilityHandler.ToIntEx(row["voucher_sheet_sort"]);
                model.curr_pack = UtilityHandler.ToDecimalEx(row["unit_factor"]);
                model.cost_amt = UtilityHandler.ToDecimalEx(row["cost_amt"]);
                model.cost_prc = UtilityHandler.ToDecimalEx(row["cost_price"]);
                model.cm_no = UtilityHandler.ToStringEx(row["cm_no"]);
                model.color_no = UtilityHandler.ToStringEx(row["color_no"]);
                model.real_nprice = UtilityHandler.ToDecimalEx(row["real_nprice"]);
                model.sub_namt = UtilityHandler.ToDecimalEx(row["sub_namt"]);
                model.tax_amt = UtilityHandler.ToDecimalEx(row["tax_amt"]);
                model.sale_tax = UtilityHandler.ToDecimalEx(row["sale_tax"]);
                Items.Add(model);
            }
            return Items;
        }
        /// <summary>
        /// Lists order sheets from co_t_order_main with trans_no 'S' that match the optional
        /// filters, as ss_masterResult JSON.
        /// </summary>
        public override Result SelectSsMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dtt = new DataTable();
            result.bResult = false;
            if (param != null && param.softid == -5)
            {
                string sql = string.Empty;
                var strBulid = new StringBuilder();

                strBulid.Append(" SELECT sheet_no,sup_no,order_man,oper_id,valid_date,oper_date,total_amount,coin_code,branch_no,discount,approve_flag,memo,order_status,approve_date,send_addr,send_date,del_flag  ");
                strBulid.Append(" FROM co_t_order_main  T1 ");
                strBulid.Append(" WHERE T1.trans_no = 'S' ");
                // An order is left out only when a sales sheet names it as voucher_no and its own
                // order_status is '2'. A linked order with any other status still appears.
                strBulid.Append(" AND NOT EXISTS( SELECT voucher_no FROM sm_t_salesheet T5 WHERE T1.sheet_no=T5.voucher_no  and T1.order_status ='2') ");
                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                    // NULL approve flags count as '0', as in the sales query.
                    strBulid.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlText(param.approve_flag));
                }
                if (!string.IsNullOrWhiteSpace(param.branchNo))
                {
                    var _branchNo = param.branchNo;
                    strBulid.AppendFormat(" and T1.branch_no like '{0}%'", SqlText(_branchNo));
                }
                if (!string.IsNullOrWhiteSpace(param.deal_man))
                {
                    // The deal_man filter is matched against order_man on orders.
                    strBulid.AppendFormat(" and T1.order_man='{0}'", SqlText(param.deal_man));
                }
                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    strBulid.AppendFormat(" and T1.oper_id='{0}'", SqlText(param.oper_id));
                }
                if (!string.IsNullOrWhiteSpace(param.sup_no))
                {
                    // On orders the customer column is sup_no, not cust_no.
                    strBulid.AppendFormat(" and T1.sup_no='{0}'", SqlText(param.sup_no));
                }
                if (!string.IsNullOrWhiteSpace(param.sheetNo))
                {
                    strBulid.AppendFormat(" and T1.sheet_no='{0}'", SqlText(param.sheetNo));
                }
                // As in the other master queries, endDate is ignored unless beginDate is given.
                if (!string.IsNullOrEmpty(param.beginDate))
                {
                    strBulid.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlText(param.beginDate));
                    if (!string.IsNullOrEmpty(param.endDate))
                    {
                        strBulid.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlText(param.endDate));
                    }
                }
                sql = strBulid.ToString();
                Log.WriteDebug(typeof(BizPiFaXiaoShou), " 批发订货查询主单 参数sql： " + UtilityHandler.ToStringEx(sql));

                dtt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(sql));
                if (dtt != null && dtt.Rows != null && dtt.Rows.Count > 0)
                {
                    result.oResult = JsonHelp.ToString<List<ss_masterResult>>(DataRowToSsModel(dtt));
                }
                else
                {
                    var code = ErrorCode.NoData;
                    result.sErrCode = (((int)code)).ToString();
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
        /// Maps rows from the SelectSsMaster query into ss_masterResult.
        /// </summary>
        public List<ss_masterResult> DataRowToSsModel(DataTable dts)
        {
            List<ss_masterResult> Items = new List<ss_masterResult>();
            ss_masterResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ss_masterResult();
                model.softid = -5;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                // The order amount comes from total_amount, and the customer from sup_no.
                model.sheet_amt = UtilityHandler.ToDecimalEx(row["total_amount"]);
                model.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                model.cust_no = UtilityHandler.ToStringEx(row["sup_no"]);
                model.deal_man = UtilityHandler.ToStringEx(row["order_man"]);
                if (row["oper_date"] != null && UtilityHandler.ToStringEx(row["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(row["oper_date"]));
                }
                if (row["approve_date"] != null && UtilityHandler.ToStringEx(row["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(row["approve_date"]));
                }
                if (row["send_date"] != null && UtilityHandler.ToStringEx(row["send_date"]) != "")
                {
                    model.send_date = DateTime.Parse(UtilityHandler.ToStringEx(row["send_date"]));
                }
                model.send_addr = UtilityHandler.ToStringEx(row["send_addr"]);//送货地址
                // order_type is always the constant 00, and order_flag is the order_status text as
                // stored.
                model.order_type = "00";
                model.order_flag = UtilityHandler.ToStringEx(row["order_status"]);
                model.approve_flag = UtilityHandler.ToStringEx(row["approve_flag"]);
                model.m_memo = UtilityHandler.ToStringEx(row["memo"]);
                model.del_flag = UtilityHandler.ToStringEx(row["del_flag"]);//删除标记
                Items.Add(model);
            }
            return Items;
        }

        /// <summary>
        /// Returns the lines of one order sheet, named by sheetNo, as ss_detailResult JSON.
        /// </summary>
        public override Result SelectSsDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dtt = new DataTable();
            result.bResult = false;
            if (param != null && param.softid == -5)
            {
                string sql = string.Empty;
                var strBulid = new StringBuilder();
                strBulid.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.unit_no,aa.unit_factor,aa.barcode,");
                strBulid.Append(" order_qnty,in_price,real_qty,sub_amount,valid_date,other1,discount,c.item_subno,cm_no,color_no,aa.source_price,aa.real_nprice,aa.sub_namt,aa.tax_amt,aa.tax_rate ");
                strBulid.Append(" from (  ");
                // Here the code comes from the unit row's memo, so a line with no matching unit
                // row gets a NULL code and later falls back to S plus item_no.
                strBulid.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end  as  memo,");
                strBulid.Append(" unit_no,a.unit_factor,a.discount,in_price, sub_amount,a.valid_date,a.other1,a.barcode,a.source_price,a.real_nprice,a.sub_namt,");
                // On approved orders both real_qty and order_qnty are divided by unit_factor.
                // real_qty 36 with factor 12 reads as 3.0000.
                strBulid.Append("  case approve_flag when '1' then   cast((real_qty/a.unit_factor) as numeric(18,4))  else real_qty  end as real_qty,");
                strBulid.Append("  case approve_flag when '1' then   cast((order_qnty/a.unit_factor) as numeric(18,4))  else order_qnty  end as order_qnty,a.cm_no,a.color_no,a.tax_amt,a.tax_rate ");
                // The inner join with trans_no 'S' limits lines to order sheets, so a sheet number
                // of another document type returns no lines.
                strBulid.Append(" FROM co_t_order_child a inner join co_t_order_main t on t.trans_no = 'S' and t.sheet_no=a.sheet_no   ");
                strBulid.AppendFormat(" left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor WHERE a.sheet_no='{0}' ", SqlText(param.sheetNo));
                strBulid.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo");
                sql = strBulid.ToString();
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "批发订货查询明细 参数sql： " + UtilityHandler.ToStringEx(sql));

                dtt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(sql));
                if (dtt != null && dtt.Rows != null && dtt.Rows.Count > 0)
                {
                    result.oResult = JsonHelp.ToString<List<ss_detailResult>>(ToSsDetalModel(dtt));
                }
                else
                {
                    var code = ErrorCode.NoData;
                    result.sErrCode = (((int)code)).ToString();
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
        /// Maps rows from the SelectSsDetail query into ss_detailResult.
        /// </summary>
        public List<ss_detailResult> ToSsDetalModel(DataTable dts)
        {
            List<ss_detailResult> Items = new List<ss_detailResult>();
            ss_detailResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ss_detailResult();
                model.softid = -5;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(row["sheet_sort"]);
                if (!string.IsNullOrWhiteSpace(UtilityHandler.ToStringEx(row["memo"])))
                {
                    model.item_id = UtilityHandler.ToStringEx(row["memo"]);
                }
                else
                {
                    model.item_id = 'S' + UtilityHandler.ToStringEx(row["item_no"]);
                }
                model.barcode = UtilityHandler.ToStringEx(row["barcode"]);
                model.input_bar = UtilityHandler.ToStringEx(row["item_subno"]);
                model.max_pack = UtilityHandler.ToDecimalEx(row["unit_factor"]);
                model.unit_no = UtilityHandler.ToStringEx(row["unit_no"]);
                // The line quantity is the ordered quantity; the shipped quantity goes to so_qty
                // below.
                model.sub_qty = UtilityHandler.ToDecimalEx(row["order_qnty"]);
                // real_prc takes in_price, while org_prc below takes source_price.
                model.real_prc = UtilityHandler.ToDecimalEx(row["in_price"]);
                model.zk_rate = UtilityHandler.ToDecimalEx(row["discount"]);
                model.sub_amt = UtilityHandler.ToDecimalEx(row["sub_amount"]);
                model.org_prc = UtilityHandler.ToDecimalEx(row["source_price"]);
              
               
                if (row["valid_date"] != null && UtilityHandler.ToStringEx(row["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(row["valid_date"]));
                }
                model.m_memo = UtilityHandler.ToStringEx(row["other1"]);
                // so_qty carries real_qty, which is also unit-converted on approved orders.
                model.so_qty = UtilityHandler.ToDecimalEx(row["real_qty"]);
                model.curr_pack = UtilityHandler.ToDecimalEx(row["unit_factor"]);
                model.cm_no = UtilityHandler.ToStringEx(row["cm_no"]);
                model.color_no = UtilityHandler.ToStringEx(row["color_no"]);
                model.real_nprice = UtilityHandler.ToDecimalEx(row["real_nprice"]);
                model.sub_namt = UtilityHandler.ToDecimalEx(row["sub_namt"]);
                model.tax_amt = UtilityHandler.ToDecimalEx(row["tax_amt"]);
                model.tax_rate = UtilityHandler.ToDecimalEx(row["tax_rate"]);
                Items.Add(model);
            }
            return Items;
        }

        /// <summary>
        /// Lists customer return sheets, records with trans_no 'D' in ic_t_inout_store_master, as
        /// ri_masterResult JSON.
        /// </summary>
        public override Result SelectRiMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dtt = new DataTable();
            result.bResult = false;
            if (param != null && param.softid == -5)
            {
                string sql = string.Empty;
                var strBulid = new StringBuilder();
                strBulid.Append(" SELECT sheet_no,voucher_no,branch_no,supcust_no,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2,approve_date,del_flag  ");
                strBulid.Append(" FROM ic_t_inout_store_master  T1 ");
                // Unlike the sales and order master queries, no sheets are excluded beyond the
                // trans_no match and the filters below.
                strBulid.Append(" WHERE  T1.trans_no = 'D'  ");
                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                    strBulid.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlText(param.approve_flag));
                }
                if (!string.IsNullOrWhiteSpace(param.branchNo))
                {
                    var _branchNo = param.branchNo;
                    strBulid.AppendFormat(" and T1.branch_no like '{0}%'", SqlText(_branchNo));
                }
                if (!string.IsNullOrWhiteSpace(param.deal_man))
                {
                    // On returns the deal_man filter matches the deal_man column directly.
                    strBulid.AppendFormat(" and T1.deal_man='{0}'", SqlText(param.deal_man));
                }
                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    strBulid.AppendFormat(" and T1.oper_id='{0}'", SqlText(param.oper_id));
                }
                if (!string.IsNullOrWhiteSpace(param.sup_no))
                {
                    // The customer on a return is stored in supcust_no.
                    strBulid.AppendFormat(" and T1.supcust_no='{0}'", SqlText(param.sup_no));
                }
                if (!string.IsNullOrWhiteSpace(param.sheetNo))
                {
                    strBulid.AppendFormat(" and T1.sheet_no='{0}'", SqlText(param.sheetNo));
                }
                if (!string.IsNullOrEmpty(param.beginDate))
                {
                    strBulid.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlText(param.beginDate));
                    if (!string.IsNullOrEmpty(param.endDate))
                    {
                        strBulid.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlText(param.endDate));
                    }
                }
                sql = strBulid.ToString();
                Log.WriteDebug(typeof(BizPiFaXiaoShou), " 客户退货查询主单 参数sql： " + UtilityHandler.ToStringEx(sql));

                dtt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(sql));
                if (dtt != null && dtt.Rows != null && dtt.Rows.Count > 0)
                {
                    result.oResult = JsonHelp.ToString<List<ri_masterResult>>(DataRowToRiModel(dtt));
                }
                else
                {
                    var code = ErrorCode.NoData;
                    result.sErrCode = (((int)code)).ToString();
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
        /// Maps rows from the SelectRiMaster query into ri_masterResult.
        /// </summary>
        public List<ri_masterResult> DataRowToRiModel(DataTable dts)
        {
            List<ri_masterResult> Items = new List<ri_masterResult>();
            ri_masterResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ri_masterResult();
                model.softid = -5;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                // The amount comes from total_amount, not inout_amount, which is selected but not
                // read here.
                model.sheet_amt = UtilityHandler.ToDecimalEx(row["total_amount"]);
                model.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                model.cust_no = UtilityHandler.ToStringEx(row["supcust_no"]);
                model.deal_man = UtilityHandler.ToStringEx(row["deal_man"]);
                if (row["oper_date"] != null && UtilityHandler.ToStringEx(row["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(row["oper_date"]));
                }
                if (row["approve_date"] != null && UtilityHandler.ToStringEx(row["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(row["approve_date"]));
                }
                if (row["pay_date"] != null && UtilityHandler.ToStringEx(row["pay_date"]) != "")
                {
                    model.pay_date = DateTime.Parse(UtilityHandler.ToStringEx(row["pay_date"]));
                }
                model.voucher_no = UtilityHandler.ToStringEx(row["voucher_no"]);
                model.approve_flag = UtilityHandler.ToStringEx(row["approve_flag"]);
                // The master note comes from other2; the return detail mapper uses other1 for line
                // notes.
                model.m_memo = UtilityHandler.ToStringEx(row["other2"]);
                model.del_flag = UtilityHandler.ToStringEx(row["del_flag"]);//删除标记
                Items.Add(model);
            }
            return Items;
        }

        /// <summary>
        /// Returns the lines of one return sheet, named by sheetNo, as ri_detailResult JSON.
        /// </summary>
        public override Result SelectRiDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dtt = new DataTable();
            result.bResult = false;
            if (param != null && param.softid == -5)
            {
                string sql = string.Empty;
                var strBulid = new StringBuilder();

                strBulid.Append(" SELECT aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty, source_price,");
                strBulid.Append("aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,discount,c.item_subno ,cost_price,  ");
                // org_amt multiplies source_price by the converted quantity. Source price 5 times
                // 3.0000 gives 15.0000.
                strBulid.Append(" cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4)) as org_amt,cm_no,color_no,aa.real_nprice,aa.sub_namt,aa.tax_amt,aa.tax  ");
                strBulid.Append("from ( ");
                strBulid.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end as  memo,");
                strBulid.Append(" barcode,unit_no,a.unit_factor,a.discount,a.valid_date,a.other1,a.voucher_no,voucher_sheet_sort,cost_price, ");
                // in_qty is unit-converted on approved returns and renamed sale_qnty, while
                // ret_qnty is passed through unchanged.
                strBulid.Append(" case approve_flag when '1' then   cast((in_qty/a.unit_factor) as numeric(18,4))  else in_qty  end as sale_qnty,source_price, valid_price,ret_qnty,sub_amount,a.cm_no,a.color_no,a.real_nprice,a.sub_namt,a.tax_amt,a.tax  ");
                // The inner join on trans_no 'D' keeps lines from other document types out even
                // when sheet numbers collide.
                strBulid.Append(" FROM ic_t_inout_store_detail a  inner join ic_t_inout_store_master t on t.trans_no = 'D' and a.sheet_no=t.sheet_no left join  bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo)  and a.[unit_factor]=b.unit_factor  ");
                strBulid.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlText(param.sheetNo));
                strBulid.Append("  ) aa left join bi_t_item_info c on c.item_no=aa.memo");
                sql = strBulid.ToString();
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "客户退货查询明细 参数sql： " + UtilityHandler.ToStringEx(sql));

                dtt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(sql));
                if (dtt != null && dtt.Rows != null && dtt.Rows.Count > 0)
                {
                    result.oResult = JsonHelp.ToString<List<ri_detailResult>>(ToRiDetalModel(dtt));
                }
                else
                {
                    var code = ErrorCode.NoData;
                    result.sErrCode = (((int)code)).ToString();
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
        /// Maps rows from the SelectRiDetail query into ri_detailResult.
        /// </summary>
        public List<ri_detailResult> ToRiDetalModel(DataTable dts)
        {
            List<ri_detailResult> Items = new List<ri_detailResult>();
            ri_detailResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ri_detailResult();
                model.softid = -5;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(row["sheet_sort"]);
                if (!string.IsNullOrWhiteSpace(UtilityHandler.ToStringEx(row["memo"])))
                {
                    model.item_id = UtilityHandler.ToStringEx(row["memo"]);
                }
                else
                {
                    model.item_id = 'S' + UtilityHandler.ToStringEx(row["item_no"]);
                }
                model.barcode = UtilityHandler.ToStringEx(row["barcode"]);
                model.input_bar = UtilityHandler.ToStringEx(row["item_subno"]);
                model.max_pack = UtilityHandler.ToDecimalEx(row["unit_factor"]);
                model.unit_no = UtilityHandler.ToStringEx(row["unit_no"]);
                // sub_qty takes the converted in_qty, exposed by the query as sale_qnty.
                model.sub_qty = UtilityHandler.ToDecimalEx(row["sale_qnty"]);
                // The actual line price on returns is valid_price.
                model.real_prc = UtilityHandler.ToDecimalEx(row["valid_price"]);
                model.zk_rate = UtilityHandler.ToDecimalEx(row["discount"]);
                model.sub_amt = UtilityHandler.ToDecimalEx(row["sub_amount"]);
                if (row["valid_date"] != null && UtilityHandler.ToStringEx(row["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(row["valid_date"]));
                }
                model.m_memo = UtilityHandler.ToStringEx(row["other1"]);
                // in_qty here receives the row's ret_qnty, while the converted in_qty went to
                // sub_qty above.
                model.in_qty = UtilityHandler.ToDecimalEx(row["ret_qnty"]);
                model.curr_pack = UtilityHandler.ToDecimalEx(row["unit_factor"]);
                model.voucher_no = UtilityHandler.ToStringEx(row["voucher_no"]); //反馈批发销售单号
                model.voucher_sort = UtilityHandler.ToIntEx(row["voucher_sheet_sort"]);
                model.org_prc = UtilityHandler.ToDecimalEx(row["source_price"]);
                model.org_amt = UtilityHandler.ToDecimalEx(row["org_amt"]);
                model.cost_prc = UtilityHandler.ToDecimalEx(row["cost_price"]);
                model.cost_amt = UtilityHandler.ToDecimalEx(row["cost_amt"]);
                model.cm_no = UtilityHandler.ToStringEx(row["cm_no"]);
                model.color_no = UtilityHandler.ToStringEx(row["color_no"]);
                model.real_nprice = UtilityHandler.ToDecimalEx(row["real_nprice"]);
                model.sub_namt = UtilityHandler.ToDecimalEx(row["sub_namt"]);
                model.tax_amt = UtilityHandler.ToDecimalEx(row["tax_amt"]);
                model.tax = UtilityHandler.ToDecimalEx(row["tax"]);
                Items.Add(model);
            }
            return Items;
        }

        

        /// <summary>
        /// 获取促销赠送奖励数据
        /// </summary>
        /// <param name="param"></param>
        public override Result SelectSaleGive(SaleGiveParam param)
        {
            Result result = new Result();
            List<pos_giftResult> pos_giftResultList = new List<pos_giftResult>();
            // Starts as true; only a message from the procedure for some item, or a bad softid,
            // turns it false.
            result.bResult = true;
            StringBuilder selectSql = new StringBuilder();
            if (param != null && param.softid == -5)
            {
                // One result entry per source item that yields at least one gift row.
                List<SaleGiveItemResult> plist = new List<SaleGiveItemResult>();
                SaleGiveItemResult slist = null;
                GiveItemInfo list = null;
                // Each requested item gets its own pr_sale_give_move call with the same branch and
                // customer.
                foreach (SaleGiveItem ss in param.give_item)
                {
                    SqlParameter[] parameters = {
					                new SqlParameter("@v_branch", SqlDbType.VarChar,6),			
					                new SqlParameter("@v_cust_no", SqlDbType.VarChar,8),			
					                new SqlParameter("@v_item_no", SqlDbType.VarChar,13),	
                                    new SqlParameter("@v_sale_qty", SqlDbType.Decimal,14)		};
                    parameters[0].Value = param.branch_no;
                    parameters[1].Value = param.cust_no;
                    parameters[2].Value = ss.item_no;
                    parameters[3].Value = ss.qty;
                    string sResult = string.Empty;

                    // sResult is filled through the out argument; the code treats any non-blank
                    // text as the error for this item.
                    DataSet sDs = DbHelperSQL.RunProcedure("pr_sale_give_move", parameters, "table1", out sResult);

                    // A non-empty message from the procedure marks the result failed, but the loop
                    // goes on. A later item that yields gifts does not clear that failure.
                    if (string.IsNullOrWhiteSpace(sResult))
                    {
                        if (sDs != null && sDs.Tables != null && sDs.Tables.Count > 0)
                        {
                            DataTable sDt = sDs.Tables[0];
                            if (sDt != null && sDt.Rows != null && sDt.Rows.Count > 0)
                            {
                                // All gift rows for one source item go under a single entry. Items
                                // with no rows are omitted, so the output can be shorter than
                                // give_item.
                                slist = new SaleGiveItemResult();
                                slist.item_name = ss.item_name;
                                slist.item_no = ss.item_no;
                                slist.give_item_list = new List<GiveItemInfo>();
                                foreach (DataRow row in sDt.Rows)
                                {
                                    list = new GiveItemInfo();
                                    list.item_name = UtilityHandler.ToStringEx(row["item_name"]);
                                    list.item_no = UtilityHandler.ToStringEx(row["item_no"]);
                                    list.give_price = UtilityHandler.ToDecimalEx(row["give_price"]);
                                    list.give_qty = UtilityHandler.ToDecimalEx(row["give_qty"]);
                                    list.base_num = UtilityHandler.ToDecimalEx(row["base_num"]);
                                    list.select_num = UtilityHandler.ToDecimalEx(row["select_num"]);
                                    list.detail_addout_amt = UtilityHandler.ToDecimalEx(row["detail_addout_amt"]);
                                    slist.give_item_list.Add(list);
                                }
                                plist.Add(slist);
                            }
                        }
                    }
                    else
                    {
                        result.bResult = false;
                        // Each failing item overwrites errMsg, so when several fail only the last
                        // message remains.
                        result.errMsg = sResult;
                    }
                }

                // oResult is set only when some item produced gifts. With none and no failure, the
                // caller gets bResult true with no oResult and no message.
                if (plist != null && plist.Count > 0)
                {
                    result.oResult = JsonHelp.ToString<List<SaleGiveItemResult>>(plist);
                    // The completion message is set only when no item failed. Otherwise the gift
                    // list is returned along with the last procedure message.
                    if (result.bResult)
                    {
                        result.bResult = true;
                        result.errMsg = "获取完成";
                    }
                }
            }
            else
            {
                result.bResult = false;
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }

        /// <summary>
        /// 根据客户编号查询客户欠款额度
        /// </summary>
        /// <param name="param"></param>
        public override Result CheckCustCreditamt(CheckCustCreditamtParam param)
        {
            throw new NotImplementedException("不存在此接口");
        }


        /// <summary>
        /// 检查禁止的商品是否销售
        /// </summary>
        public override Result SelectPfCustNotSale(CustNotSaleParam param)
        {
            // Returns which of the requested items appear in bi_t_cust_not_sale for the customer
            // given in sup_no.
            Result result = new Result();
            DataTable dtt = new DataTable();
            result.bResult = false;
            if (param != null && param.softid == -5)
            {
                string sql = string.Empty;
                #region 获取数据

                var strBulid = new StringBuilder();
                strBulid.Append(" select a.cust_id,a.item_no,c.item_name,c.item_subno from  bi_t_cust_not_sale  a ");
                strBulid.Append("  left join bi_t_item_info c on c.item_no=a.item_no ");
                // The customer is matched through the table's cust_id column.
                strBulid.AppendFormat(" WHERE a.cust_id ='{0}' ", SqlText(param.sup_no));
                // Each item number is escaped and the list is joined with ',' inside one quoted IN
                // list. Items A1 and B'2 give in('A1','B''2'), and an empty list gives in(''),
                // which matches only an empty item_no.
                strBulid.AppendFormat(" and  a.item_no in('{0}') ", string.Join("','", param.item_no.Select(i => SqlText(i))));
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "客户退货查询明细 参数sql： " + strBulid.ToString());
                dtt = DbHelperSQL.QueryTable(strBulid.ToString());
                List<CustNotSaleResult> list;
                if (dtt != null && dtt.Rows != null && dtt.Rows.Count > 0)
                {
                    // Rows are turned into CustNotSaleResult objects by JsonHelp, then serialized;
                    // each row names one requested item listed for the customer.
                    list = JsonHelp.DataTableChangeList<CustNotSaleResult>(dtt);
                    result.oResult = JsonHelp.ToString<List<CustNotSaleResult>>(list);
                }
                else
                {
                    var code = ErrorCode.NoData;
                    result.sErrCode = (((int)code)).ToString();
                }
                // Set for both outcomes, so callers tell "no blocked items" apart by the NoData
                // code, not by bResult.
                result.bResult = true;
                #endregion 
                
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }

            return result;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles every single quote and passes null through, so it's becomes it''s and stays
            // one literal inside the '...' the callers wrap around it.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion
    }
}
