using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// 拣货单（要货主表）
    /// </summary>
    public class BizPosOrderInfo : IPosOrderInfo
    {
        /// <summary>
        /// Scratch slot for the ErrorCode a method has just chosen. Each method assigns it and
        /// immediately copies its integer value into result.sErrCode, so it means nothing between
        /// calls. Being an instance field, it is shared by every call made on the same object.
        /// </summary>
        ErrorCode errorEr;

        /// <summary>
        /// Created once with the object and reused by ApproveLs and ApprovePf for CheckOrderByAll.
        /// ApproveSheetAll creates a fresh BizQianTaiShangChuan for each call instead of using this
        /// one.
        /// </summary>
        BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();
        #region 销售单据

        /// <summary>
        /// 查询前台单品销售(根据sku查询是否是组合包)
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public override Result SelectSale(biUpdata model)
        {
            Result result = new Result();
            // Reassigned for each procedure attempt, because the first call sends four parameters
            // and the later fallback calls send three.
            SqlParameter[] parameters = null;
            // Only softid -7 is accepted. Any other value returns at once with the message set and
            // bResult not set to true, before any database access.
            if (model.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // branchNo is captured once so that the first call, the fallback call and the catch
            // block all query the same branch.
            string branchNo = model.branchNo;
            // The item must resolve through BizGoods.GetInfo and carry a non-null item_subno.
            // Otherwise the method returns a "does not exist" message that names the requested
            // item id, and no price lookup is made.
            bi_t_item_infoResult itemInfo = new BizGoods().GetInfo(model.item_id);
            if (itemInfo == null || itemInfo.item_subno == null)
            {
                result.errMsg = "前台销售 与其关联的商品ID:" + model.item_id + " 不存在!";
                return result;
            }
            Log.WriteDebug(this.GetType(), "4 参数 itemInfo.item_id " + itemInfo.item_no);
            try
            {
                // First attempt: pr_getspec_2018 is called with branch, item, quantity and member
                // number, through the RunProcedure overload that also hands back an output string
                // in strPar. That string later decides whether the three-parameter fallback runs.
                parameters = new SqlParameter[]{
					new SqlParameter("@branchJg",SqlDbType.VarChar,20),// 机构号
					new SqlParameter("@item_no",SqlDbType.VarChar,20),// 商品ID
					new SqlParameter("@sale_qty",SqlDbType.Decimal,24),// 销售数量
					new SqlParameter("@vip_no",SqlDbType.VarChar,20)};
                parameters[0].Value = branchNo;
                parameters[1].Value = model.item_id;
                // The quantity sent is always 1, whatever the caller is actually selling.
                parameters[2].Value = 1;
                parameters[3].Value = model.vipno;
                string strPar = string.Empty;
                // The logged exec text is for reading only. The procedure itself is run with the
                // bound parameters below, not with this string.
                Log.WriteDebug(this.GetType(), "前台取价：" + "exec pr_getspec_2018 '" + branchNo + "','"
                    + model.item_id + "',1,'" + model.vipno + "'");
                DataSet ds = DbHelperSQL.RunProcedure("pr_getspec_2018", parameters, "table1", out strPar);
                // A result set from the four-parameter call is read by column position from the
                // first row: column 5 is the sale price, column 3 the special-price type and
                // column 6 the integral flag. If the first table has no rows, Rows[0] throws and
                // control moves to the catch block.
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    //商品单价
                    model.sale_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][5]);
                    //商品特价类型 
                    model.spec_type = UtilityHandler.ToStringEx(dt.Rows[0][3]);
                    //积分标志 
                    model.is_integral = UtilityHandler.ToStringEx(dt.Rows[0][6]);
                    Log.WriteDebug(this.GetType(), "4 ： " + JsonHelp.ToString(model));

                }
                else   //主要针对时价商品
                {
                    // Reached when the first call returned no tables. The three-parameter retry
                    // without sale_qty runs only if strPar came back non-blank. With a blank
                    // strPar, the model keeps the price fields it arrived with, and success is
                    // still reported below.
                    if (!string.IsNullOrWhiteSpace(strPar))
                    {
                        parameters = new SqlParameter[]{
					new SqlParameter("@branchJg",SqlDbType.VarChar,20),// 机构号
					new SqlParameter("@item_no",SqlDbType.VarChar,20),// 商品ID
					new SqlParameter("@vip_no",SqlDbType.VarChar,20)};
                        parameters[0].Value = branchNo;
                        parameters[1].Value = model.item_id;
                        parameters[2].Value = model.vipno;
                        // As with the first call, strSql is only logged and the call goes through
                        // parameters. This overload has no output string.
                        string strSql = "exec pr_getspec_2018 '" + branchNo + "','" + model.item_id + "','" + model.vipno + "'";
                        Log.WriteDebug(this.GetType(), strSql);
                        DataSet ds1 = DbHelperSQL.RunProcedure("pr_getspec_2018", parameters, "table1");
                        if (ds1 != null && ds1.Tables != null && ds1.Tables.Count > 0)
                        {
                            // With several tables, each table whose first cell is not the
                            // member-info label overwrites the model in turn, so the last such
                            // table wins. The three-parameter layout uses different positions from
                            // the four-parameter one: column 3 is the price, 8 the member price, 2
                            // the special type and 6 the integral flag.
                            if (ds1.Tables.Count > 1)
                            {
                                foreach (DataTable da in ds1.Tables)
                                {
                                    DataTable dt = da;
                                    // This path has no row-count check, so a table with no rows
                                    // throws here and the catch block repeats the whole
                                    // three-parameter lookup.
                                    string str = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                                    if (str != "会员信息")
                                    {
                                        //商品单价
                                        model.sale_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][3]);
                                        //会员价
                                        model.vip_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][8]);
                                        //商品特价类型 
                                        model.spec_type = UtilityHandler.ToStringEx(dt.Rows[0][2]);
                                        //积分标志 
                                        model.is_integral = UtilityHandler.ToStringEx(dt.Rows[0][6]);
                                    }
                                }
                            }
                            else
                            {
                                // With exactly one table, its first row is used directly, without
                                // looking at the label in column 0.
                                DataTable dt = ds1.Tables[0];
                                //商品单价
                                model.sale_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][3]);
                                //会员价
                                model.vip_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][8]);
                                //商品特价类型 
                                model.spec_type = UtilityHandler.ToStringEx(dt.Rows[0][2]);
                                //积分标志 
                                model.is_integral = UtilityHandler.ToStringEx(dt.Rows[0][6]);
                            }
                        }
                        Log.WriteDebug(this.GetType(), "5 ： " + JsonHelp.ToString(model));
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception from the lookups above lands here, including an index error from
                // an empty table. It is logged, and the three-parameter call is made again, this
                // time skipping empty tables. An exception thrown inside this catch is not handled
                // and leaves the method.
                Log.WriteLog(this.GetType(), e);
                // 针对时价商品没有参数返回，导致的错误 取表类型
                parameters = new SqlParameter[]{
					new SqlParameter("@branchJg",SqlDbType.VarChar,20),// 机构号
					new SqlParameter("@item_no",SqlDbType.VarChar,20),// 商品ID
					new SqlParameter("@vip_no",SqlDbType.VarChar,20)};
                parameters[0].Value = branchNo;
                parameters[1].Value = model.item_id;
                parameters[2].Value = model.vipno;
                string strSql = "exec pr_getspec_2018 '" + branchNo + "','" + model.item_id + "','" + model.vipno + "'";
                Log.WriteDebug(this.GetType(), strSql);
                DataSet ds1 = DbHelperSQL.RunProcedure("pr_getspec_2018", parameters, "table1");
                if (ds1 != null && ds1.Tables != null && ds1.Tables.Count > 0)
                {
                    if (ds1.Tables.Count > 1)
                    {
                        foreach (DataTable da in ds1.Tables)
                        {
                            DataTable dt = da;
                            // Empty tables are skipped here, unlike in the try block, so a result
                            // mixing empty and filled tables can still fill the model.
                            if (dt.Rows.Count == 0) continue;
                            string str = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                            if (str != "会员信息")
                            {
                                //商品单价
                                model.sale_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][3]);
                                //会员价
                                model.vip_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][8]);
                                //商品特价类型 
                                model.spec_type = UtilityHandler.ToStringEx(dt.Rows[0][2]);
                                //积分标志 
                                model.is_integral = UtilityHandler.ToStringEx(dt.Rows[0][6]);
                            }
                        }
                    }
                    else if (ds1.Tables[0].Rows.Count > 0)
                    {
                        // In the single-table case, a table with no rows leaves the model
                        // untouched rather than throwing.
                        DataTable dt = ds1.Tables[0];
                        //商品单价
                        model.sale_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][3]);
                        //会员价
                        model.vip_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][8]);
                        //商品特价类型 
                        model.spec_type = UtilityHandler.ToStringEx(dt.Rows[0][2]);
                        //积分标志 
                        model.is_integral = UtilityHandler.ToStringEx(dt.Rows[0][6]);
                    }
                }
                Log.WriteDebug(this.GetType(), "5 ： " + JsonHelp.ToString(model));
            }
            // Success is reported whichever branch ran, even when no lookup changed the prices.
            // The caller gets the whole model back as JSON, with sale_prc, vip_prc, spec_type and
            // is_integral as the last branch left them.
            result.oResult = JsonHelp.ToString(model);
            result.errMsg = "查询成功！";
            result.bResult = true;
            return result;
        }

        #endregion

        #region 连锁要货主表
        /// <summary>
        /// 查询 拣货单（配送）主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectLsLhMaster(PosOrderParam param)
        {
            Result result = new Result();
            // This placeholder is replaced by the table QueryTable returns.
            DataTable dt = new DataTable();
            result.bResult = false;
            // A null param is rejected together with a wrong softid, so the filters below can read
            // param safely.
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Only rows from ls_t_pick_out_master with pick_type 'BZ' and approve_flag '1' are
            // listed. A null approve_flag is read as '0' and so excluded.
            StringBuilder str = new StringBuilder();
            str.Append(" SELECT sheet_no,pick_type,branch_no,to_sheet,pick_man,pick2_man,oper_id,oper_date");
            str.Append(",approve_flag,approve_man,approve_date,memo,other1,create_branch,ps_transtype   ");
            str.Append("  FROM ls_t_pick_out_master  T1 ");
            str.Append(" WHERE T1.pick_type = 'BZ' AND ISNULL(T1.approve_flag,'0')='1' ");
            // The branch filter is a prefix match: branchNo '01' matches branch_no '01', '0101',
            // '01A' and so on.
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                str.AppendFormat(" and T1.branch_no like '{0}%'", SqlText(param.branchNo));
            }
            // A sheet number narrows the result to that one sheet. A blank value lists every
            // approved BZ sheet that the other filters allow.
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                str.AppendFormat(" and T1.sheet_no='{0}'", SqlText(param.sheetNo));
            }

            // endDate is applied only when beginDate is also given, so an endDate sent alone is
            // ignored. Both bounds are inclusive literals and must be text the oper_date column
            // can be compared with.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                str.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlText(param.beginDate));

                if (!string.IsNullOrEmpty(param.endDate))
                {
                    str.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlText(param.endDate));
                }
            }

            Log.WriteDebug(this.GetType(), " 拣货单(配送)主表 参数sql： " + str.ToString());
            dt = DbHelperSQL.QueryTable(str.ToString());
            // No rows still ends with bResult true: sErrCode carries the no-data code and oResult
            // stays unset. Callers must read sErrCode, not bResult, to tell an empty list from a
            // found one.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToLsLhModel(dt));
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.无单数据;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 拣货单（配送）主表类型转换
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<ls_t_pick_out_masterResult> DataRowToLsLhModel(DataTable dts)
        {
            // Builds one ls_t_pick_out_masterResult per row with softid fixed at -7. Columns are
            // read by name, so the table needs every column copied here. pick_type and
            // create_branch are selected by the query but are not copied into the model.
            List<ls_t_pick_out_masterResult> planList = new List<ls_t_pick_out_masterResult>();
            ls_t_pick_out_masterResult plan = null;
            foreach (DataRow dr in dts.Rows)
            {
                plan = new ls_t_pick_out_masterResult();
                plan.softid = -7;
                plan.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                plan.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                plan.to_sheet = UtilityHandler.ToStringEx(dr["to_sheet"]);
                plan.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                plan.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                // A null value, or one whose text form is empty, leaves the date at its default.
                // Otherwise DateTime.Parse reads the text with the current culture and throws on
                // text it cannot parse.
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                    plan.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                if (dr["approve_date"] != null && UtilityHandler.ToStringEx(dr["approve_date"]) != "")
                    plan.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                plan.approve_man = UtilityHandler.ToStringEx(dr["approve_man"]);
                plan.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                plan.pick_man = UtilityHandler.ToStringEx(dr["pick_man"]);
                plan.memo = UtilityHandler.ToStringEx(dr["memo"]);
                plan.pick2_man = UtilityHandler.ToStringEx(dr["pick2_man"]);
                plan.ps_transtype = UtilityHandler.ToStringEx(dr["ps_transtype"]);
                // remote_flag is read only when the table has that column. SelectLsLhMaster does
                // not select it, so on that path the property is not set.
                if (dts.Columns.Contains("remote_flag"))
                    plan.remote_flag = UtilityHandler.ToStringEx(dr["remote_flag"]);
                planList.Add(plan);
            }
            return planList;
        }
        #endregion

        #region 连锁要货明细表
        /// <summary>
        /// 连锁要货详细表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectLsLhDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // The outer select re-exposes the inner derived table aa. Here memo gains a leading
            // 'S' and item_subno comes from the item-info join; the other columns pass through
            // unchanged.
            StringBuilder str = new StringBuilder();
            str.Append(" select aa.sheet_no,sheet_sort,voucher_no,voucher_sort,voucher_type,aa.item_no,aa.barcode,");
            // The 'S' prefix is applied only in this outer select. The join to bi_t_item_info
            // below still uses the unprefixed aa.memo.
            str.Append(" ('S'+memo) as memo,aa.unit_no,aa.unit_factor,old_qty,real_qty,c.item_subno,chest_no ");
            str.Append(" from (");
            str.Append(" SELECT a.sheet_no,sheet_sort,a.voucher_no,a.voucher_sort,a.voucher_type,a.item_no,a.barcode,");
            // memo takes the unit row's item_no when the unit memo is '基本单位' (base unit), and the
            // unit memo itself otherwise. That value is the item code later joined to
            // bi_t_item_info.
            str.Append(" case b.memo when '基本单位' then b.item_no else b.memo end as memo,unit_no,a.unit_factor,chest_no,");
            // Quantities are changed from base units into the row's unit and cast to four
            // decimals: real_qty 24 with unit_factor 12 becomes 2.0000, and old_qty 30 with
            // unit_factor 12 becomes 2.5000.
            str.Append(" cast((real_qty/a.[unit_factor]) as numeric(18,4)) as real_qty,cast((old_qty/a.[unit_factor]) as numeric(18,4)) as old_qty  ");
            // The unit join matches on either the unit's item_no or its memo, together with an
            // equal unit_factor. More than one matching unit row repeats the detail line in the
            // result.
            str.Append(" FROM ls_t_pick_out_detail a left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and " +
                " a.[unit_factor]=b.unit_factor  ");
            // The sheet number is the only filter. All detail lines of that sheet are returned,
            // with no approval condition.
            str.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlText(param.sheetNo));

            // The left join keeps detail lines whose memo has no matching item-info row, and gives
            // them a null item_subno.
            str.Append(" ) aa left join bi_t_item_info c on c.item_no=aa.memo");

            Log.WriteDebug(this.GetType(), "拣货单(配送) 明细 参数sql： " + str.ToString());
            dt = DbHelperSQL.QueryTable(str.ToString());
            // As with the master query, an empty result gives bResult true plus the no-data
            // sErrCode.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToLsLhDetalModel(dt));
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.无单数据;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;
            return result;
        }
        #region 小工具
        /// <summary>
        /// Turns each detail row into ls_t_pick_out_detailResult with softid -7. item_no is taken
        /// from the 'S'-prefixed memo column, not from the raw item_no column, and the quantities
        /// arrive already divided by unit_factor.
        /// </summary>
        public List<ls_t_pick_out_detailResult> ToLsLhDetalModel(DataTable dts)
        {
            List<ls_t_pick_out_detailResult> planList = new List<ls_t_pick_out_detailResult>();
            ls_t_pick_out_detailResult plan = null;
            foreach (DataRow dr in dts.Rows)
            {
                plan = new ls_t_pick_out_detailResult();
                plan.softid = -7;
                plan.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                // The sort columns go through ToIntEx and the quantities through ToDecimalEx, so
                // the models keep numeric types rather than text.
                plan.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);
                plan.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                plan.voucher_sort = UtilityHandler.ToIntEx(dr["voucher_sort"]);
                plan.voucher_type = UtilityHandler.ToStringEx(dr["voucher_type"]);
                plan.item_no = UtilityHandler.ToStringEx(dr["memo"]);
                plan.item_subno = UtilityHandler.ToStringEx(dr["item_subno"]);
                plan.barcode = UtilityHandler.ToStringEx(dr["barcode"]);
                plan.unit_factor = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                plan.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                plan.old_qty = UtilityHandler.ToDecimalEx(dr["old_qty"]);
                plan.real_qty = UtilityHandler.ToDecimalEx(dr["real_qty"]);
                plan.chest_no = UtilityHandler.ToStringEx(dr["chest_no"]);
                planList.Add(plan);
            }
            return planList;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // Null becomes an empty string. Any other value is turned into text with each single
            // quote doubled, so a'b becomes a''b and stays inside the quoted SQL literal it is
            // placed in.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 判断文件路径是否直接位于指定目录下
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private static bool IsInFolder(string folder, string filePath)
        {
            // Both paths are made absolute and trailing separators are removed. The file's parent
            // directory is then compared with the folder, ignoring case. For example,
            // root/Temp/pic/x.png against root/Temp/pic is true, but root/Temp/pic/a/x.png is
            // false. A path whose directory name comes back null is also false.
            char[] seps = new char[] { System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar };
            string baseDir = System.IO.Path.GetFullPath(folder).TrimEnd(seps);
            string fileDir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(filePath));
            return fileDir != null && string.Equals(fileDir.TrimEnd(seps), baseDir, StringComparison.OrdinalIgnoreCase);
        }
        #endregion
        #endregion

        #region 批发收货主表
        /// <summary>
        /// Batch (pf) counterpart of SelectLsLhMaster. It reads pf_t_pick_out_master with pick_type
        /// 'SZ' and leaves out ps_transtype. The softid check, the branch-prefix, sheet and date
        /// filters, and the no-data handling all follow the same rules.
        /// </summary>
        public override Result SelectPfLhMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder str = new StringBuilder();
            str.Append(" SELECT sheet_no,pick_type,branch_no,to_sheet,pick_man,pick2_man,oper_id,oper_date");
            str.Append(",approve_flag,approve_man,approve_date,memo,other1 ,create_branch   ");
            str.Append("  FROM pf_t_pick_out_master  T1 ");
            // As in the chain-store query, only approved rows are listed, and a null approve_flag
            // counts as unapproved.
            str.Append(" WHERE T1.pick_type = 'SZ' AND  ISNULL(T1.approve_flag,'0')='1'   ");
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                str.AppendFormat(" and T1.branch_no like '{0}%'", SqlText(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                str.AppendFormat(" and T1.sheet_no='{0}'", SqlText(param.sheetNo));
            }

            // Here too, endDate takes effect only when beginDate is present.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                str.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlText(param.beginDate));

                if (!string.IsNullOrEmpty(param.endDate))
                {
                    str.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlText(param.endDate));
                }
            }

            Log.WriteDebug(this.GetType(), " 拣货单(批发)主表 参数sql： " + str.ToString());
            dt = DbHelperSQL.QueryTable(str.ToString());
            // An empty table returns bResult true with the no-data sErrCode and no oResult.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToPfLhModel(dt));
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.无单数据;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 批发收货主表
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<pf_t_pick_out_masterResult> DataRowToPfLhModel(DataTable dts)
        {
            // Maps each batch master row with softid -7. Unlike the chain-store mapper, it copies
            // pick_type and has no ps_transtype. remote_flag is read only when the column exists,
            // which the SelectPfLhMaster query does not supply.
            List<pf_t_pick_out_masterResult> planList = new List<pf_t_pick_out_masterResult>();
            pf_t_pick_out_masterResult plan = null;
            foreach (DataRow dr in dts.Rows)
            {
                plan = new pf_t_pick_out_masterResult();
                plan.softid = -7;
                plan.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                plan.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                plan.to_sheet = UtilityHandler.ToStringEx(dr["to_sheet"]);
                plan.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                plan.approve_man = UtilityHandler.ToStringEx(dr["approve_man"]);
                plan.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                // The dates follow the same rule as the chain-store mapper: they are parsed only
                // when non-empty, with culture-dependent DateTime.Parse.
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                    plan.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                if (dr["approve_date"] != null && UtilityHandler.ToStringEx(dr["approve_date"]) != "")
                    plan.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                plan.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                plan.pick_man = UtilityHandler.ToStringEx(dr["pick_man"]);
                plan.memo = UtilityHandler.ToStringEx(dr["memo"]);
                plan.pick_type = UtilityHandler.ToStringEx(dr["pick_type"]);
                plan.pick2_man = UtilityHandler.ToStringEx(dr["pick2_man"]);
                if (dts.Columns.Contains("remote_flag"))
                    plan.remote_flag = UtilityHandler.ToStringEx(dr["remote_flag"]);
                planList.Add(plan);
            }
            return planList;
        }
        #endregion

        #region 批发收货明细表

        /// <summary>
        /// Batch detail query with the same unit join, 'S' prefix and item-info lookup as
        /// SelectLsLhDetail. It adds cust_no and the gift quantities old_gif and real_gif, which
        /// are divided by unit_factor to four decimals like the other quantities.
        /// </summary>
        public override Result SelectPfLhDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder str = new StringBuilder();
            str.Append(" select aa.sheet_no,sheet_sort,voucher_no,voucher_sort,cust_no,aa.item_no,aa.barcode,");
            str.Append("('S'+memo) as memo,aa.unit_no,aa.unit_factor,old_qty,real_qty,old_gif,real_gif,c.item_subno,chest_no ");
            str.Append(" from( ");
            str.Append(" SELECT a.sheet_no,sheet_sort,a.voucher_no,a.voucher_sort,a.cust_no,a.item_no,a.barcode,");
            str.Append(" case b.memo when '基本单位' then b.[item_no] else b.memo end as memo,[unit_no],a.[unit_factor],");
            // Gift and regular quantities use the same conversion: real_gif 6 with unit_factor 6
            // becomes 1.0000.
            str.Append(" cast((real_qty/a.[unit_factor]) as numeric(18,4)) as real_qty,cast((real_gif/a.[unit_factor]) as numeric(18,4)) as real_gif,");
            str.Append(" cast((old_gif/a.[unit_factor]) as numeric(18,4)) as old_gif,cast((old_qty/a.[unit_factor]) as numeric(18,4)) as old_qty,chest_no ");
            str.Append(" FROM pf_t_pick_out_detail a  left join  bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            // All lines of the one requested sheet are returned, with no approval filter on the
            // detail table.
            str.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlText(param.sheetNo));
            str.Append(" )aa  left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(this.GetType(), "拣货单(配送) 明细 参数sql： " + str.ToString());
            dt = DbHelperSQL.QueryTable(str.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToPfLhDetalModel(dt));
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.无单数据;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Maps batch detail rows with softid -7, including cust_no and the two gift quantities.
        /// The 'S'-prefixed memo again becomes item_no.
        /// </summary>
        public List<pf_t_pick_out_detailResult> ToPfLhDetalModel(DataTable dts)
        {
            List<pf_t_pick_out_detailResult> planList = new List<pf_t_pick_out_detailResult>();
            pf_t_pick_out_detailResult plan = null;
            foreach (DataRow dr in dts.Rows)
            {
                plan = new pf_t_pick_out_detailResult();
                plan.softid = -7;
                plan.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                plan.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);
                plan.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                plan.voucher_sort = UtilityHandler.ToIntEx(dr["voucher_sort"]);
                // Here memo is read through plain ToString, so a DBNull memo becomes an empty
                // string through DBNull.ToString. A null cell reference would throw instead.
                plan.item_no = dr["memo"].ToString();
                plan.item_subno = UtilityHandler.ToStringEx(dr["item_subno"]);
                plan.barcode = UtilityHandler.ToStringEx(dr["barcode"]);
                plan.cust_no = UtilityHandler.ToStringEx(dr["cust_no"]);
                plan.unit_factor = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                plan.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                plan.old_qty = UtilityHandler.ToDecimalEx(dr["old_qty"]);
                plan.old_gif = UtilityHandler.ToDecimalEx(dr["old_gif"]);
                plan.real_qty = UtilityHandler.ToDecimalEx(dr["real_qty"]);
                plan.real_gif = UtilityHandler.ToDecimalEx(dr["real_gif"]);
                plan.chest_no = UtilityHandler.ToStringEx(dr["chest_no"]);
                planList.Add(plan);
            }
            return planList;
        }
        #endregion
        #region 订单锁定

        /// <summary>
        /// 查询拣货单据锁定
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectOrderLock(PosOrderLockParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // A lock is identified by softid, sheet_no and branch_no, the same three keys the
            // update and delete statements use.
            StringBuilder str = new StringBuilder();
            str.Append("SELECT softid,sheet_no,branch_no,oper_id,oper_name,deal_id,deal_name,oper_date,devices_id ");
            str.Append(" FROM yd_pos_jh_order_lock ");
            str.AppendFormat(" WHERE  softid='{0}' and sheet_no='{1}' and branch_no='{2}' ", param.softid, SqlText(param.sheet_no), SqlText(param.branch_no));
            Log.WriteDebug(this.GetType(), "查询拣货单据锁定 参数sql： " + str.ToString());
            // One object collects the lock. It is only serialised when rows were found.
            yd_pos_jh_order_lock forder = new yd_pos_jh_order_lock();
            dt = DbHelperSQL.QueryTable(str.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // If several rows match the key, each overwrites the same object, so only the last
                // row's values are returned. oper_date is passed through as text.
                foreach (DataRow row in dt.Rows)//遍历行的集合
                {
                    forder.softid = UtilityHandler.ToIntEx(row["softid"]);//读取相应值
                    forder.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                    forder.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                    forder.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                    forder.oper_name = UtilityHandler.ToStringEx(row["oper_name"]);
                    forder.deal_id = UtilityHandler.ToStringEx(row["deal_id"]);
                    forder.deal_name = UtilityHandler.ToStringEx(row["deal_name"]);
                    forder.oper_date = UtilityHandler.ToStringEx(row["oper_date"]);
                    forder.devices_id = UtilityHandler.ToStringEx(row["devices_id"]);
                }
                // The lock is returned as a single JSON object, not as a list.
                result.oResult = JsonHelp.ToString(forder);
                result.errMsg = "查询成功！";
            }
            else
            {
                // No lock row gives bResult true and the no-data sErrCode. Callers can use this to
                // see that the sheet is not locked.
                errorEr = ErrorCode.无单数据;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 新增拣货单据锁定
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result InsertOrderLock(PosOrderLockParam param)
        {
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Every field is written as a quoted literal, oper_date included, so its text must be
            // convertible to the column's type. softid is spliced unquoted because it has already
            // been checked to be -7.
            StringBuilder str = new StringBuilder();
            str.Append("insert into yd_pos_jh_order_lock(softid,sheet_no,branch_no,oper_id,oper_name,deal_id,deal_name,oper_date,devices_id) ");
            str.Append(" values  ");
            str.AppendFormat("({0},'{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}') ",
                param.softid, SqlText(param.sheet_no), SqlText(param.branch_no), SqlText(param.oper_id), SqlText(param.oper_name),
                SqlText(param.deal_id), SqlText(param.deal_name), SqlText(param.oper_date), SqlText(param.devices_id));
            // The single statement still goes through ExecuteSqlTran, which takes a list. Its
            // integer return decides between the success and failure codes.
            List<string> strList = new List<string>();
            strList.Add(str.ToString());
            Log.WriteDebug(this.GetType(), "新增拣货单据锁定 参数sql： " + str.ToString());
            yd_pos_jh_order_lock forder = new yd_pos_jh_order_lock();
            int num = DbHelperSQL.ExecuteSqlTran(strList);
            // Both outcomes end with bResult true. Only sErrCode tells a written lock from a
            // failed insert.
            if (num > 0)
            {
                errorEr = ErrorCode.成功;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            else
            {
                errorEr = ErrorCode.操作失败;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 修改拣货单据锁定
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateOrderLock(PosOrderLockParam param)
        {
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // The operator, handler, date and device of the lock are overwritten. The keys softid,
            // sheet_no and branch_no stay the same and select the row.
            StringBuilder str = new StringBuilder();
            str.AppendFormat("update yd_pos_jh_order_lock set  oper_id='{0}',oper_name='{1}',deal_id='{2}',",
                SqlText(param.oper_id), SqlText(param.oper_name), SqlText(param.deal_id));
            str.AppendFormat(" deal_name='{0}',oper_date='{1}',devices_id='{2}' ",
                SqlText(param.deal_name), SqlText(param.oper_date), SqlText(param.devices_id));
            str.AppendFormat(" where softid={0} and sheet_no='{1}' and branch_no='{2}' ",
               param.softid, SqlText(param.sheet_no), SqlText(param.branch_no));
            List<string> strList = new List<string>();
            strList.Add(str.ToString());
            Log.WriteDebug(this.GetType(), "修改拣货单据锁定 参数sql： " + str.ToString());
            yd_pos_jh_order_lock forder = new yd_pos_jh_order_lock();
            // A non-positive return, for example when no lock matched the keys, sets the failure
            // code. bResult is still true.
            int num = DbHelperSQL.ExecuteSqlTran(strList);
            if (num > 0)
            {
                errorEr = ErrorCode.成功;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            else
            {
                errorEr = ErrorCode.操作失败;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 删除拣货单据锁定
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DeleteOrderLock(PosOrderLockParam param)
        {
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Removes the lock identified by the three keys. Deleting a lock that does not exist
            // reports the failure code rather than an error message.
            StringBuilder str = new StringBuilder();
            str.Append("delete from yd_pos_jh_order_lock  where  ");
            str.AppendFormat("softid={0} and sheet_no='{1}' and branch_no='{2}' ",
               param.softid, SqlText(param.sheet_no), SqlText(param.branch_no));
            List<string> strList = new List<string>();
            strList.Add(str.ToString());
            Log.WriteDebug(this.GetType(), "删除拣货单据锁定 参数sql： " + str.ToString());
            // As with insert and update, only sErrCode tells success from failure; bResult is set
            // to true either way.
            int num = DbHelperSQL.ExecuteSqlTran(strList);
            if (num > 0)
            {
                errorEr = ErrorCode.成功;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            else
            {
                errorEr = ErrorCode.操作失败;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;
            return result;
        }
        #endregion
        #region

        /// <summary>
        /// 查询上传客户价格表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectCustPrice(biCustUpdataParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Builds a parenthesised IN list of quoted item numbers: items A and B give ('A','B').
            // With no items, itemList stays empty and the item filter is left out, so every price
            // row for the party is returned.
            string itemList = string.Empty;
            if (param.itemList != null && param.itemList.Count > 0)
            {
                foreach (string str in param.itemList)
                {
                    itemList += "'" + SqlText(str) + "',";
                }
                itemList = "(" + itemList.TrimEnd(',') + ")";
            }
            StringBuilder str1 = new StringBuilder();

            // query_type '1' reads customer prices, with new_price as the price. '2' reads
            // supplier item prices from bi_t_sup_item. Any other value, null included, reads
            // branch item prices, with yd_price as the price. Each branch renames its key to
            // cust_id and its price column to price, so one mapper serves all three.
            if (param.query_type == "1")
            {
                str1.Append(" select cust_id,item_no,bottom_price,top_price,last_price,new_price as price from bi_t_cust_price ");
                str1.AppendFormat(" where cust_id='{0}'", SqlText(param.cust_no));
                if (!string.IsNullOrWhiteSpace(itemList))
                    str1.AppendFormat(" and  item_no in{0}", itemList);
                Log.WriteDebug(this.GetType(), " 查询客户价格表 参数sql： " + str1.ToString());
            }
            else if (param.query_type == "2")
            {
                str1.Append(" select sup_id as cust_id,item_no,top_price,bottom_price,last_price,price from bi_t_sup_item ");
                str1.AppendFormat(" where sup_id='{0}'", SqlText(param.cust_no));
                if (!string.IsNullOrWhiteSpace(itemList))
                    str1.AppendFormat(" and  item_no in{0}", itemList);
                Log.WriteDebug(this.GetType(), " 查询采购 参数sql： " + str1.ToString());
            }
            else
            {
                str1.Append("select branch_no as cust_id,item_no,top_price,bottom_price,last_price,yd_price as price  from bi_t_branch_item ");
                str1.AppendFormat(" where branch_no='{0}'", SqlText(param.cust_no));
                if (!string.IsNullOrWhiteSpace(itemList))
                    str1.AppendFormat(" and  item_no in{0}", itemList);
                Log.WriteDebug(this.GetType(), " 查询连锁配送 参数sql： " + str1.ToString());
            }

            dt = DbHelperSQL.QueryTable(str1.ToString());
            // An empty price table gives bResult true with the no-data code, the same convention
            // as the sheet queries.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToCustPrice(dt));
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.无单数据;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Copies the six aliased columns of each row into biCustPrice. cust_no holds whichever key
        /// the query used: customer, supplier or branch.
        /// </summary>
        public List<biCustPrice> DataRowToCustPrice(DataTable dts)
        {
            List<biCustPrice> ppList = new List<biCustPrice>();
            biCustPrice pp = null;
            foreach (DataRow dr in dts.Rows)
            {
                pp = new biCustPrice();
                pp.cust_no = UtilityHandler.ToStringEx(dr["cust_id"]);
                pp.item_id = UtilityHandler.ToStringEx(dr["item_no"]);
                pp.bottom_price = UtilityHandler.ToDecimalEx(dr["bottom_price"]);
                pp.top_price = UtilityHandler.ToDecimalEx(dr["top_price"]);
                pp.last_price = UtilityHandler.ToDecimalEx(dr["last_price"]);
                pp.price = UtilityHandler.ToDecimalEx(dr["price"]);
                ppList.Add(pp);
            }
            return ppList;
        }
        #endregion
        #region 单据审核
        /// <summary>
        /// 单据审核 采购（入库验收单）-- 现在只用做 (配送 和 批发)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result ApproveSheet(ApproveParam param)
        {
            Result result = new Result();
            result.bResult = false;
            try
            {
                // type is lower-cased and trimmed: 'LS' goes to ApproveLs and 'PF' to ApprovePf.
                // Any other type falls through and returns the initial result, with bResult false
                // and no message. softid is not checked here, and a null param or type throws,
                // which the catch reports as a data-access error.
                switch (param.type.ToLower().Trim())
                {
                    case "ls":
                        result = ApproveLs(param.sheet_no, param.approve_man, param.oper_id, param.branch_no, param.computer_name, param.appr_text);
                        break;
                    case "pf":
                        result = ApprovePf(param.sheet_no, param.approve_man, param.oper_id, param.branch_no, param.computer_name, param.appr_text);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from either approval path are logged and reported with the
                // data-access error code and message.
                Log.WriteLog(this.GetType(), ex);
                errorEr = ErrorCode.数据访问层异常;
                result.errMsg = "数据访问层异常";
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            // Whatever result was produced, including a routing failure, is logged as JSON before
            // it is returned.
            Log.WriteDebug(this.GetType(), "单据审核返回：" + JsonHelp.ToString(result));
            return result;
        }
        /// <summary>
        /// 配送审核
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="approveMan"></param>
        /// <param name="oper_id"></param>
        /// <param name="branch"></param>
        /// <param name="computer_name"></param>
        /// <returns></returns>
        public Result ApproveLs(string sheetNo, string approveMan, string oper_id, string branch, string computer_name, string appr_text)
        {
            Result result = new Result();
            result.bResult = false;
            // The generic failure message is set first, so every early return below keeps it in
            // errMsg.
            result.errMsg = "单据审核失败！";
            SaveReturnResult model = new SaveReturnResult();
            string strProName = "pr_sheet_appr_pb";
            // When an object named pr_sheet_appr_pb exists in SQL Server's sysobjects, approval
            // goes through CheckOrderByAll with sheet type 'BZ' on ls_t_pick_out_master. Otherwise
            // the older BizLianSuoUpload.ApproveLs is used. Neither path uses approveMan; oper_id
            // is passed as the approver.
            if (DbHelperSQL.GetCount("sysobjects", " name = '" + strProName + "'") > 0)
            {
                Log.WriteDebug(this.GetType(), "使用新的审核方式2");
                model = qtup.CheckOrderByAll("BZ", sheetNo,
                    "ls_t_pick_out_master", "approve_flag",
                    oper_id, branch, computer_name, "配送拣货单", appr_text);
                // On failure, the callee's message goes into approveErr, while errMsg keeps the
                // generic failure text.
                if (!model.boolReturn)
                {
                    result.approveErr = model.errmessage;
                    errorEr = ErrorCode.执行失败;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    return result;
                }
            }
            else
            {
                Log.WriteDebug(this.GetType(), "使用当前的审核方式1");
                // The older path takes only branch, sheet and operator, so computer_name and
                // appr_text are dropped on this route.
                model = new BizLianSuoUpload().ApproveLs(branch, sheetNo, oper_id);
                if (!model.boolReturn)
                {
                    result.approveErr = model.errmessage;
                    errorEr = ErrorCode.执行失败;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    return result;
                }
            }

            // Only when the chosen path reports success do bResult and the message switch to the
            // approved state.
            result.bResult = true;
            result.errMsg = "审核成功！";
            return result;
        }

        /// <summary>
        /// 批发审核
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="approveMan"></param>
        /// <param name="oper_id"></param>
        /// <param name="branch"></param>
        /// <param name="computer_name"></param>
        /// <returns></returns>
        public Result ApprovePf(string sheetNo, string approveMan, string oper_id, string branch, string computer_name, string appr_text)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "单据审核失败！";
            SaveReturnResult model = new SaveReturnResult();
            string strProName = "pr_sheet_appr_pb";
            // Same choice as ApproveLs, based on pr_sheet_appr_pb, but with sheet type 'SZ' on
            // pf_t_pick_out_master. The fallback is BizPiFaXiaoShouUpload.ApprovePf.
            if (DbHelperSQL.GetCount("sysobjects", " name = '" + strProName + "'") > 0)
            {
                Log.WriteDebug(this.GetType(), "使用新的审核方式2");
                model = qtup.CheckOrderByAll("SZ", sheetNo,
                    "pf_t_pick_out_master", "approve_flag",
                    oper_id, branch, computer_name, "批发拣货单", appr_text);
                // A failed batch approval copies the callee's message into approveErr and keeps
                // the generic errMsg.
                if (!model.boolReturn)
                {
                    result.approveErr = model.errmessage;
                    errorEr = ErrorCode.执行失败;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    return result;
                }
            }
            else
            {
                Log.WriteDebug(this.GetType(), "使用当前的审核方式1");
                model = new BizPiFaXiaoShouUpload().ApprovePf(branch, sheetNo, oper_id);
                if (!model.boolReturn)
                {
                    result.approveErr = model.errmessage;
                    errorEr = ErrorCode.执行失败;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    return result;
                }
            }

            result.bResult = true;
            result.errMsg = "审核成功！";

            return result;
        }

        #endregion

        #region  由bizykt类继承
        public override Result SelQianTaiSaleSumReport_Item(QianTaiSelParam param)
        {
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // strCount holds the outer aggregate and the inner grouped query up to "where". Each
            // window's date clause in str follows right after it, and str1 supplies the extra
            // conditions and the GROUP BY. The three pieces must be joined in exactly that order.
            StringBuilder strCount = new StringBuilder();
            // page_count counts grouped rows, one per two-character branch prefix, sale day and
            // item, not raw sales. Without a GROUP BY, the outer aggregate always yields one row,
            // and ISNULL turns empty sums into 0.
            strCount.Append(" select count(rowNum) as page_count,ISNULL(sum(sale_qty),0) as sale_qty,ISNULL(sum(sale_amt),0) as sale_amt from (  ");
            strCount.Append("select ROW_NUMBER() Over(order by a.sale_date,a.item_no ) as rowNum,");
            strCount.Append("sum(a.sale_qty) as sale_qty,sum(a.sale_amt) as sale_amt ");
            strCount.Append(" FROM pos_t_daysum_item a  where ");
            StringBuilder str1 = new StringBuilder();
            // A branch number longer than two characters matches that branch or '*'. Two
            // characters or fewer match on the first two characters of branch_no: directly
            // together with '*' when branch_type is '1', and through the branch list returned by
            // fn_branch_area otherwise.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    str1.AppendFormat(" and  a.branch_no in('{0}','*')", SqlText(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        str1.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                    }
                    else
                    {
                        str1.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                    }
                }
            }
            // sech_key is matched as one exact item number, not as a pattern.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                str1.AppendFormat(" and a.item_no in('{0}')", SqlText(param.sech_key));
            }
            // Grouping by the first two characters of branch_no folds every branch under one
            // prefix into the same group.
            str1.Append(" GROUP by left(a.branch_no,2), a.sale_date, a.item_no )aa");
            QianTaiXiaoShouSumResult<QianTaiPayDailyReportResult> qianTaiSel = new QianTaiXiaoShouSumResult<QianTaiPayDailyReportResult>();

            // The caller's beginDate and endDate are overwritten, so any dates in param are
            // ignored. The end stays at today 23:59:59.900 for all four windows, and after the
            // method ends param holds the 30-day start.
            param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            StringBuilder str = new StringBuilder();
            //==============================查询当天=================================
            str.AppendFormat("  (a.sale_date >= '{0}') ", param.beginDate);
            str.AppendFormat("And (a.sale_date <= '{0}') ", param.endDate);
            DataTable dts = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strCount) + str.ToString() + UtilityHandler.ToStringEx(str1));
            // The aggregate yields a single row, and that row becomes the today figures.
            if (dts != null && dts.Rows != null && dts.Rows.Count > 0)
            {
                List<QianTaiPayDailyReportResult> ppList = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dts);
                qianTaiSel.qianTaiSel1 = ppList[0];
            }
            //==============================查询3天=================================
            param.beginDate = DateTime.Now.AddDays(-3).Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            str = new StringBuilder();
            str.AppendFormat("   (a.sale_date >= '{0}') ", param.beginDate);
            str.AppendFormat("And (a.sale_date <= '{0}') ", param.endDate);
            Log.WriteDebug(this.GetType(), "前台销售汇总-按商品销售汇总3天:" + UtilityHandler.ToStringEx(strCount) + str.ToString() + UtilityHandler.ToStringEx(str1));
            DataTable dts3Day = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strCount) + str.ToString() + UtilityHandler.ToStringEx(str1));
            if (dts3Day != null && dts3Day.Rows != null && dts3Day.Rows.Count > 0)
            {
                List<QianTaiPayDailyReportResult> ppList = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dts3Day);
                qianTaiSel.qianTaiSel3 = ppList[0];
            }
            //==============================查询7天=================================
            param.beginDate = DateTime.Now.Date.AddDays(-7).Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            str = new StringBuilder();
            str.AppendFormat(" (a.sale_date >= '{0}') ", param.beginDate);
            str.AppendFormat("And (a.sale_date <= '{0}') ", param.endDate);
            DataTable dts7Day = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strCount) + str.ToString() + UtilityHandler.ToStringEx(str1));
            if (dts7Day != null && dts7Day.Rows != null && dts7Day.Rows.Count > 0)
            {
                List<QianTaiPayDailyReportResult> ppList = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dts7Day);
                qianTaiSel.qianTaiSel7 = ppList[0];
            }
            //==============================查询30天=================================
            param.beginDate = DateTime.Now.Date.AddDays(-30).Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            str = new StringBuilder();
            str.AppendFormat("  (a.sale_date >= '{0}') ", param.beginDate);
            str.AppendFormat("And (a.sale_date <= '{0}') ", param.endDate);
            DataTable dts30Day = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strCount) + str.ToString() + UtilityHandler.ToStringEx(str1));
            if (dts30Day != null && dts30Day.Rows != null && dts30Day.Rows.Count > 0)
            {
                List<QianTaiPayDailyReportResult> ppList = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dts30Day);
                qianTaiSel.qianTaiSel30 = ppList[0];
            }
            // All four windows go back together in one JSON object, and success is reported
            // without checking their contents.
            result.oResult = JsonHelp.ToString(qianTaiSel);
            result.errMsg = "成功";
            result.bResult = true;
            return result;
        }
        #region 总部专用
        /// <summary>
        /// 单据审核通用
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result ApproveSheetAll(ApproveParam param)
        {
            Result result = new Result();
            result.bResult = false;
            try
            {
                // The softid check sits inside the try, so a null param is rejected here rather
                // than thrown.
                if (param == null || param.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                string table = string.Empty;
                string strProceName = string.Empty;
                // type is upper-cased and trimmed, then mapped to the master table and the
                // document name handed to the approval procedures. JH and JT share the
                // purchase-plan table. An unmapped type leaves table empty.
                switch (param.type.ToUpper().Trim())
                {
                    case "BN":
                        table = "co_t_order_main";
                        strProceName = "要货申请";
                        break;
                    case "BT":
                        table = "co_t_order_main";
                        strProceName = "退仓申请单";
                        break;
                    case "TQ":
                        table = "ic_t_dist_inout_master";
                        strProceName = "退仓单";
                        break;
                    case "PO":
                        table = "co_t_order_main";
                        strProceName = "采购订货";
                        break;
                    case "SS":
                        table = "co_t_order_main";
                        strProceName = "批发订货";
                        break;
                    case "SO":
                        table = "sm_t_salesheet";
                        strProceName = "批发销售";
                        break;
                    case "ZP":
                        table = "ic_t_dist_inout_master";
                        strProceName = "直配单";
                        break;
                    case "MI":
                        table = "ic_t_dist_inout_master";
                        strProceName = "配送入库";
                        break;
                    case "MO":
                        table = "ic_t_dist_inout_master";
                        strProceName = "连锁配送出库";
                        break;
                    case "PI":
                        table = "ic_t_inout_store_master";
                        strProceName = "采购入库验收";
                        break;
                    case "RO":
                        table = "ic_t_inout_store_master";
                        strProceName = "采购退货";
                        break;
                    case "RI":
                        table = "ic_t_inout_store_master";
                        strProceName = "批发退货";
                        break;
                    case "FH":
                        table = "tz_t_master";
                        strProceName = "连锁发货通知";
                        break;
                    case "FK":
                        table = "rp_t_recpay_neet_master";
                        strProceName = "付款单";
                        break;
                    case "KZ":
                        table = "bank_t_cash_master";
                        strProceName = "现金支出单";
                        break;
                    case "SR":
                        table = "bank_t_cash_master";
                        strProceName = "现金收入单";
                        break;
                    case "BK":
                        table = "bank_t_cash_master";
                        strProceName = "银行转账单";
                        break;
                    case "JH":
                    case "JT":
                        table = "cg_t_plan_master";
                        strProceName = "采购计划单";
                        break;
                    case "PC":
                        table = "ic_t_check_init";
                        strProceName = "快速盘点单";
                        break;
                    case "TI":
                        table = "pm_t_flow_main";
                        strProceName = "商品品态调整单";
                        break;
                    case "OO":
                        table = "ic_t_inout_store_master";
                        strProceName = "其他出入库单";
                        break;
                    case "IG":
                        table = "ic_t_inout_store_master";
                        strProceName = "平价调拨单";
                        break;
                    case "IO":
                        table = "ic_t_inout_store_master";
                        strProceName = "异价调拨单";
                        break;
                    default:
                        break;
                }
                // An empty table means the type is not handled here. The method returns the
                // not-supported message with bResult false.
                if (string.IsNullOrWhiteSpace(table))
                {
                    result.errMsg = "当前 软件版本 不存在该审核处理过程，需要在软件后台处理";
                    return result;
                }
                SaveReturnResult model;
                // approve_style '1' selects reverse approval through ReCheckOrderByAll, which
                // needs pr_sheet_reappr_pb. Any other value approves through CheckOrderByAll,
                // which needs pr_sheet_appr_pb. Both pass approve_man as the approver, whereas
                // ApproveLs and ApprovePf pass oper_id.
                if (param.approve_style == "1")
                {
                    // If the reverse-approval procedure is missing from sysobjects, the method
                    // returns with a message telling the caller that the back-office software must
                    // be upgraded.
                    if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_reappr_pb'") <= 0)
                    {
                        result.errMsg = "当前连锁专卖(后台管理)软件版本太低，不存在该返审核处理过程，需要进行升级之后才可使用";
                        return result;
                    }
                    model = new BizQianTaiShangChuan().ReCheckOrderByAll(param.type.ToUpper().Trim(), param.sheet_no,
                        table, "approve_flag", param.approve_man, param.branch_no, param.computer_name, strProceName, param.appr_text);
                    // The procedure's own message replaces errMsg on failure, and no sErrCode is
                    // set on this path.
                    if (!model.boolReturn)
                    {
                        result.errMsg = model.errmessage;
                        return result;
                    }
                    result.bResult = true;
                    errorEr = ErrorCode.成功;
                    result.errMsg = "返审核成功";
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                }
                else
                {
                    // Forward approval likewise stops with an upgrade message when
                    // pr_sheet_appr_pb is absent.
                    if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                    {
                        result.errMsg = "当前连锁专卖(后台管理)软件版本太低，不存在该审核处理过程，需要进行升级之后才可使用";
                        return result;
                    }
                    model = new BizQianTaiShangChuan().CheckOrderByAll(param.type.ToUpper().Trim(), param.sheet_no,
                        table, "approve_flag", param.approve_man, param.branch_no, param.computer_name, strProceName, param.appr_text);
                    if (!model.boolReturn)
                    {
                        result.errMsg = model.errmessage;
                        return result;
                    }
                    // A signature is stored only after a successful approval and only when its
                    // picture text is not blank. UpPic then replaces the whole result, so a
                    // signature failure reports bResult false even though the sheet has already
                    // been approved.
                    if (param.signature != null && !string.IsNullOrWhiteSpace(param.signature.picture))
                    {
                        // message and message2 from the approval result become UpPic's apprvoe and
                        // approveFirst, which shape the image file name.
                        result = UpPic(param.signature, model.message, model.message2);
                    }
                    else
                    {
                        result.bResult = true;
                        errorEr = ErrorCode.成功;
                        result.errMsg = "审核成功";
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, from the routing, the procedure checks or the approval calls,
                // gives the data-access error code. The final log line still records the result.
                Log.WriteLog(this.GetType(), ex);
                errorEr = ErrorCode.数据访问层异常;
                result.errMsg = "数据访问层异常";
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            Log.WriteDebug(this.GetType(), "单据审核返回：" + JsonHelp.ToString(result));
            return result;
        }

        /// <summary>
        /// 查询 单据审核
        /// </summary>
        /// <param name="trans_no"></param>
        /// <param name="sheetno"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public Result ChkApproveSheetNo(string trans_no, string sheetno, string tableName)
        {
            Result result = new Result();
            result.bResult = false;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // tableName is inserted as a bare identifier without quoting; ExecSheetAll takes it
            // from its fixed switch. A null approve_flag is read as '0'.
            sb.AppendFormat("select isnull(approve_flag,'0') as approve_flag from {0} where sheet_no='{1}' ", tableName, SqlText(sheetno));
            // trans_no narrows the query only when it is non-blank. Types that ExecSheetAll maps
            // to a blank code are checked by sheet number alone.
            if (!string.IsNullOrWhiteSpace(trans_no))
            {
                sb.AppendFormat(" and trans_no='{0}'", SqlText(trans_no));
            }
            // Whatever GetSingle returns for the flag query is handed back raw in oResult. Success
            // is reported even when no row matches.
            result.oResult = DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(sb));
            result.bResult = true;
            result.errMsg = "成功";
            errorEr = ErrorCode.成功;
            result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            return result;
        }

        public Result DelSheetNo(string trans_no, string sheetno, string tableName, string detailName, string threeName)
        {
            Result result = new Result();
            result.bResult = false;
            // The failure message is preset, so a failed transaction returns it unchanged.
            result.errMsg = "删除失败";

            int count = 0;
            SqlParameter[] pars = null;
            List<CommandInfo> listMS = new List<CommandInfo>();
            List<CommandInfo> listDetail = new List<CommandInfo>();
            // The master delete touches only a row with this sheet number whose approve_flag is
            // null or '0', so an approved master row is never deleted by this statement.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("delete from {0}", tableName);
            sb.Append(" where sheet_no=@sheet_no and isnull(approve_flag,'0')='0' ");
            if (!string.IsNullOrWhiteSpace(trans_no))
            {
                sb.AppendFormat(" and trans_no='{0}'", SqlText(trans_no));
            }
            // sheet_no is bound as a VarChar(14) parameter, while trans_no and the table names are
            // spliced into the text.
            pars = new SqlParameter[]{
				new SqlParameter("@sheet_no",SqlDbType.VarChar,14)};
            pars[0].Value = sheetno;
            // The master command carries the ExcuteEffectRows flag and sits in its own list. The
            // detail deletes go in a second list, and both lists are passed together to
            // ExecuteSqlTranByUp.
            listMS.Add(new CommandInfo(sb.ToString(), pars, EffentNextType.ExcuteEffectRows));
            Log.WriteDebug(this.GetType(), "[" + tableName + "表]删除未审核 参数：sheet_no " + pars[0].Value + " ；SQL语句：" + sb.ToString());


            // The detail delete has no approval condition and removes every detail row with the
            // sheet number.
            sb = new StringBuilder();
            sb.AppendFormat("delete from {0}", detailName);
            sb.Append(" where sheet_no=@sheet_no  ");
            pars = new SqlParameter[]{
				new SqlParameter("@sheet_no",SqlDbType.VarChar,14)};
            pars[0].Value = sheetno;
            listDetail.Add(new CommandInfo(sb.ToString(), pars));
            Log.WriteDebug(this.GetType(), "[" + detailName + "表]删除未审核 参数：sheet_no " + pars[0].Value + " ；SQL语句：" + sb.ToString());

            // The third table is optional: a blank threeName adds no third delete.
            if (!string.IsNullOrWhiteSpace(threeName))
            {
                sb = new StringBuilder();
                sb.AppendFormat("delete from {0}", threeName);
                sb.Append(" where sheet_no=@sheet_no  ");
                pars = new SqlParameter[]{
				new SqlParameter("@sheet_no",SqlDbType.VarChar,14)};
                pars[0].Value = sheetno;
                listDetail.Add(new CommandInfo(sb.ToString(), pars));
                Log.WriteDebug(this.GetType(), "[" + threeName + "表]删除未审核 参数：sheet_no " + pars[0].Value + " ；SQL语句：" + sb.ToString());
            }
            // A non-positive transaction result gives the operation-failed code with the preset
            // "delete failed" message. Anything positive is reported as success.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(listMS, listDetail)) <= 0)
            {
                errorEr = ErrorCode.操作失败;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                return result;
            }
            result.bResult = true;
            result.errMsg = "成功";
            errorEr = ErrorCode.成功;
            result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            return result;
        }
        /// <summary>
        /// 电子签章一字段
        /// </summary>
        /// <param name="item"></param>
        /// <param name="apprvoe"></param>
        /// <param name="approveFirst"></param>
        /// <returns></returns>
        public Result UpPic(sys_t_imageResult item, string apprvoe, string approveFirst)
        {
            Result result = new Result();
            try
            {
                Log.WriteDebug(this.GetType(), "上传图片apprvoe:" + apprvoe + ",approveFirst:" + approveFirst);
                // With no first value ('0' or blank), an apprvoe of '1' becomes the suffix 'A',
                // and any other numeric apprvoe is passed through GetIntToString. Non-numeric text
                // other than '1' is kept as it is.
                if (approveFirst == "0" || string.IsNullOrWhiteSpace(approveFirst))
                {
                    if (apprvoe == "1")
                    {
                        apprvoe = "A";
                    }
                    else
                    {
                        if (UtilityHandler.IsNumberString(apprvoe))
                        {
                            apprvoe = UtilityHandler.GetIntToString(apprvoe);
                        }
                    }
                }
                else
                {
                    // With a first value present, an apprvoe of '1' derives the suffix from
                    // approveFirst. A numeric approveFirst plus one goes through GetIntToString,
                    // so '2' sends '3'. Non-numeric text goes through GetLetterString. Other
                    // numeric apprvoe values again go through GetIntToString.
                    if (apprvoe == "1")
                    {
                        if (UtilityHandler.IsNumberString(approveFirst))
                        {
                            apprvoe = UtilityHandler.GetIntToString(UtilityHandler.ToStringEx(UtilityHandler.ToIntEx(approveFirst) + 1));
                        }
                        else
                        {
                            apprvoe = UtilityHandler.GetLetterString(approveFirst);
                        }
                    }
                    else
                    {
                        if (UtilityHandler.IsNumberString(apprvoe))
                        {
                            apprvoe = UtilityHandler.GetIntToString(apprvoe);
                        }
                    }

                }
                Log.WriteDebug(this.GetType(), "上传图片apprvoe2:" + apprvoe);
                List<CommandInfo> listMS = new List<CommandInfo>();
                byte[] buffer = new byte[0];
                string md5Str = string.Empty;
                // 把base64转换为bytes[]

                string hello = item.picture.Replace("%2B", "+");
                // '%2B' sequences are turned back into '+' first, because a URL-encoded plus is
                // not valid base64. Text that still fails to decode throws FormatException, which
                // the catch reports as a signature failure.
                buffer = Convert.FromBase64String(hello);
                // 物理路径保存

                string strSavePath = @"Temp//pic//";
                // Images are stored in the Temp//pic// folder under the application base
                // directory. The folder is created when it is missing.
                string root = AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(root + strSavePath))
                    System.IO.Directory.CreateDirectory(root + strSavePath);

                // The file name is image_id, an underscore, the computed suffix and .png: image_id
                // S001 with suffix A gives S001_A.png. The same name is also the database key
                // pic_name.
                item.pic_name = item.image_id + "_" + apprvoe + ".png";
                string fileSavePath = root + strSavePath + item.pic_name;
                // The built path must resolve directly inside the picture folder, so an image_id
                // or suffix that moves it elsewhere is refused. A true result from IsServerScript
                // is refused too. The ArgumentException ends in the catch as a signature failure.
                if (!IsInFolder(root + strSavePath, fileSavePath) || Command.BLFile.IsServerScript(fileSavePath))
                {
                    throw new ArgumentException("图片名称不合法");
                }
                // An existing file with the same name is deleted first, so the new image fully
                // replaces it.
                if (System.IO.File.Exists(fileSavePath))
                {
                    FileHandler.FileDel(fileSavePath);
                }
                System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer);
                // FileMode.Create would also truncate an existing file. The bytes are written once
                // from the memory stream, and both streams are then closed.
                System.IO.FileStream fs = new System.IO.FileStream(fileSavePath,
                    System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                ms.WriteTo(fs);
                ms.Close();
                fs.Close();
                // The MD5 is computed from the file just written and stored with the row as
                // pic_md5.
                md5Str = FileHandler.GetFileMD5(fileSavePath);
                // 上传到数据库
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from sys_t_image");
                strSql.AppendFormat(" where pic_name='{0}' and model_id='{1}' and image_id='{2}' ", SqlText(item.pic_name), SqlText(item.model_id), SqlText(item.image_id));
                Log.WriteDebug(this.GetType(), "上传图片strSql:" + strSql.ToString());
                // A row with the same pic_name, model_id and image_id is updated in place.
                // Otherwise a new row is inserted.
                if (DbHelperSQL.Exists(strSql.ToString()))
                {
                    strSql = new StringBuilder();
                    strSql.Append("update sys_t_image set ");
                    strSql.Append("picture=@picture,other=@other, ");
                    strSql.Append("pic_md5=@pic_md5,local_date=@local_date ");
                    strSql.Append(" where model_id=@model_id and image_id=@image_id and pic_name=@pic_name ");
                    SqlParameter[] parameters = {
						new SqlParameter("@picture", SqlDbType.Image),
						new SqlParameter("@other", SqlDbType.VarChar,255),
                        new SqlParameter("@pic_md5", SqlDbType.VarChar,50),
                        new SqlParameter("@local_date", SqlDbType.DateTime),
                        new SqlParameter("@model_id", SqlDbType.VarChar,2),
						new SqlParameter("@image_id", SqlDbType.VarChar,50),
						new SqlParameter("@pic_name", SqlDbType.VarChar,60)
		    			};
                    parameters[0].Value = buffer;
                    // The other column receives the full server path of the saved file.
                    parameters[1].Value = fileSavePath;
                    parameters[2].Value = md5Str;
                    // local_date is sent as "yyyy-MM-dd HH:mm:ss" text in a DateTime parameter, so
                    // the time has second precision.
                    parameters[3].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    parameters[4].Value = item.model_id;
                    parameters[5].Value = item.image_id;
                    parameters[6].Value = item.pic_name;
                    listMS.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(this.GetType(), "上传图片strSql2:" + strSql.ToString());
                }
                else
                {
                    strSql = new StringBuilder();
                    strSql.Append("select  max(flow_id)  from sys_t_image");
                    strSql.AppendFormat(" where  model_id='{0}' and image_id='{1}' ", SqlText(item.model_id), SqlText(item.image_id));
                    Log.WriteDebug(this.GetType(), "获取图片strSql1:" + strSql.ToString());
                    // The new flow_id is the current maximum for this model_id and image_id plus
                    // one: existing flows 1 to 3 give 4.
                    int flow_id = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(strSql.ToString())) + 1;
                    strSql = new StringBuilder();
                    strSql.Append("insert into sys_t_image(");
                    strSql.Append("model_id,image_id,picture,other,flow_id,pic_name,pic_md5,local_change,local_date)");
                    strSql.Append(" values (");
                    strSql.Append("@model_id,@image_id,@picture,@other,@flow_id,@pic_name,@pic_md5,@local_change,@local_date)");
                    SqlParameter[] parameters = {
						new SqlParameter("@model_id", SqlDbType.VarChar,2),
						new SqlParameter("@image_id", SqlDbType.VarChar,50),
						new SqlParameter("@picture", SqlDbType.Image),
						new SqlParameter("@other", SqlDbType.VarChar,255),
						new SqlParameter("@flow_id", SqlDbType.Decimal,9),
						new SqlParameter("@pic_name", SqlDbType.VarChar,60),
                        new SqlParameter("@pic_md5", SqlDbType.VarChar,50),
                        new SqlParameter("@local_change", SqlDbType.Decimal,13),
                        new SqlParameter("@local_date", SqlDbType.DateTime)
		    			};
                    parameters[0].Value = item.model_id;
                    parameters[1].Value = item.image_id;
                    parameters[2].Value = buffer;
                    parameters[3].Value = fileSavePath;
                    parameters[4].Value = flow_id;
                    parameters[5].Value = item.pic_name;
                    parameters[6].Value = md5Str;
                    // local_change is set to 1 only on insert. The update path leaves it
                    // untouched.
                    parameters[7].Value = 1;
                    parameters[8].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    listMS.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(this.GetType(), "上传图片strSql3:" + strSql.ToString());
                }
                if (listMS.Count > 0)
                {
                    // A non-positive transaction result leaves the file on disk but returns
                    // bResult false, with a message saying the upload succeeded and the signature
                    // failed.
                    if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(listMS)) > 0)
                    {
                        result.errMsg = "上传成功！";
                        result.bResult = true;
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "上传成功！电子签章失败!";
                    }
                }
                else
                {
                    result.bResult = true;
                    result.errMsg = "上传成功！！";
                }
            }
            catch (Exception ex)
            {
                // Every exception here, such as bad base64 or a refused file name, returns code
                // 8001 with the exception text appended. It is not logged.
                result.bResult = false;
                result.sErrCode = UtilityHandler.ToStringEx(8001);
                result.errMsg = "上传成功！电子签章失败，" + ex.Message;
                return result;
            }
            return result;
        }
        /// <summary>
        /// 查询电子签章
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelSignature(ApproveParam param)
        {
            Result result = new Result();
            try
            {
                // The softid check sits inside the try, so a null param gives the softid message
                // rather than an exception.
                if (param == null || param.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select picture,flow_id,pic_name from sys_t_image");
                // type is matched to model_id and sheet_no to image_id, the columns UpPic keys its
                // rows on. Every stored flow for the sheet is returned.
                strSql.AppendFormat(" where  model_id='{0}' and image_id='{1}' ", SqlText(param.type), SqlText(param.sheet_no));
                Log.WriteDebug(this.GetType(), "查询图片strSql:" + strSql.ToString());
                DataTable dts = DbHelperSQL.QueryTable(strSql.ToString());
                // No image rows give bResult true with the no-data code, matching the other
                // queries.
                if (dts != null && dts.Rows != null && dts.Rows.Count > 0)
                {
                    List<sys_t_imageResult> planList = DataRowToPic(dts);
                    result.oResult = JsonHelp.ToString(planList);
                    result.errMsg = "查询成功！";
                }
                else
                {
                    errorEr = ErrorCode.无单数据;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                }
                result.bResult = true;
            }
            catch (Exception ex)
            {
                // A failing query returns code 8001 with the exception message. Unlike UpPic's
                // caller paths, nothing is logged.
                result.bResult = false;
                result.sErrCode = UtilityHandler.ToStringEx(8001);
                result.errMsg = "查询 电子签章失败，" + ex.Message;
                return result;
            }
            return result;
        }
        /// <summary>
        /// Each row gives flow_id and pic_name as text, and the picture as base64 text.
        /// </summary>
        public List<sys_t_imageResult> DataRowToPic(DataTable dts)
        {
            List<sys_t_imageResult> planList = new List<sys_t_imageResult>();
            sys_t_imageResult plan = null;
            foreach (DataRow dr in dts.Rows)
            {
                plan = new sys_t_imageResult();
                plan.flow_id = UtilityHandler.ToStringEx(dr["flow_id"]);
                plan.pic_name = UtilityHandler.ToStringEx(dr["pic_name"]);
                try
                {
                    // A null or DBNull picture leaves the property unset. A value that is not a
                    // byte array throws on the cast, is logged, and the row is still added without
                    // its picture.
                    if (!object.Equals(dr["picture"], null) && !object.Equals(dr["picture"], DBNull.Value))
                    {
                        plan.picture = Convert.ToBase64String((byte[])dr["picture"]);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                    Log.WriteLog(this.GetType(), "查询图片:" + ex.Message);
                }

                planList.Add(plan);
            }
            return planList;
        }

        /// <summary>
        /// 单据练货
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result PickSheet(PickParam param)
        {
            Result result = new Result();
            result.bResult = false;
            try
            {
                if (param == null || param.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // 'MO' goes to PickLs and 'ZP' to PickZP, and both update ic_t_dist_inout_master
                // in the same way. Other types return the initial result with bResult false and no
                // message.
                switch (param.type.ToLower().Trim())
                {
                    case "mo":
                        result = PickLs(param.sheet_no, param.deal_man, param.oper_id, param.startpick_flag);
                        break;
                    case "zp":
                        result = PickZP(param.sheet_no, param.deal_man, param.oper_id, param.startpick_flag);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions, such as a null type, are logged and given the data-access error
                // code.
                Log.WriteLog(this.GetType(), ex);
                errorEr = ErrorCode.数据访问层异常;
                result.errMsg = "数据访问层异常";
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            Log.WriteDebug(this.GetType(), "单据审核返回：" + JsonHelp.ToString(result));
            return result;
        }
        /// <summary>
        /// 配送练货操作 更新主表单
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="dealMan"></param>
        /// <param name="operId"></param>
        /// <param name="startpickFlag"></param>
        /// <returns></returns>
        public Result PickLs(string sheetNo, string dealMan, string operId, string startpickFlag)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "单据练货失败！";
            // The sheet must exist in ic_t_dist_inout_master. Otherwise the method returns a
            // not-found message that names the sheet number as sent.
            if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
            {
                result.errMsg = "要拣货的单据[" + sheetNo + "]不存在!";
                return result;
            }
            List<string> strList = new List<string>();
            StringBuilder str = new StringBuilder();
            // startpick_flag is always written, as an empty literal when startpickFlag is null.
            // deal_man and oper_id change only when non-blank values are given, so blank ones keep
            // the stored values.
            str.AppendFormat("update ic_t_dist_inout_master set startpick_flag = '{0}'   ", SqlText(startpickFlag));
            if (!string.IsNullOrWhiteSpace(dealMan))
                str.AppendFormat(" ,deal_man = '{0}'  ", SqlText(dealMan));
            if (!string.IsNullOrWhiteSpace(operId))
                str.AppendFormat(" ,oper_id = '{0}'   ", SqlText(operId));
            str.AppendFormat("  where sheet_no='{0}' ", SqlText(sheetNo));
            Log.WriteDebug(this.GetType(), "练货修改:" + UtilityHandler.ToStringEx(str));
            strList.Add(str.ToString());
            string strEx = string.Empty;
            // Success is judged only by the error text that ExecuteSqlTran hands back through
            // strEx. The returned count in aa is not checked, so an update that changes nothing
            // still reports completion.
            int aa = DbHelperSQL.ExecuteSqlTran(strList, out strEx);
            if (!string.IsNullOrWhiteSpace(strEx))
            {
                // The database error text is passed straight to the caller in errMsg, together
                // with the execution-failed code.
                result.errMsg = strEx;
                //参数序号：	91
				//错误代码：	1025
				//错误描述：	执行失败 
                errorEr = ErrorCode.执行失败;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                return result;
            }
            result.bResult = true;
            result.errMsg = "完成！";
            return result;
        }
        /// <summary>
        /// 直配练货操作 更新主表单
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="dealMan"></param>
        /// <param name="operId"></param>
        /// <param name="startpickFlag"></param>
        /// <returns></returns>
        public Result PickZP(string sheetNo, string dealMan, string operId, string startpickFlag)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "单据练货失败！";
            // PickZP performs the same existence check and update as PickLs, on the same table;
            // only the entry from PickSheet differs.
            if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
            {
                result.errMsg = "要拣货的单据[" + sheetNo + "]不存在!";
                return result;
            }
            List<string> strList = new List<string>();
            StringBuilder str = new StringBuilder();
            str.AppendFormat("update ic_t_dist_inout_master set startpick_flag = '{0}'   ", SqlText(startpickFlag));
            if (!string.IsNullOrWhiteSpace(dealMan))
                str.AppendFormat(" ,deal_man = '{0}'  ", SqlText(dealMan));
            if (!string.IsNullOrWhiteSpace(operId))
                str.AppendFormat(" ,oper_id = '{0}'   ", SqlText(operId));
            str.AppendFormat("  where sheet_no='{0}' ", SqlText(sheetNo));
            Log.WriteDebug(this.GetType(), "练货修改:" + UtilityHandler.ToStringEx(str));
            strList.Add(str.ToString());
            string strEx = string.Empty;
            // As in PickLs, only a non-blank strEx counts as failure.
            int aa = DbHelperSQL.ExecuteSqlTran(strList, out strEx);
            if (!string.IsNullOrWhiteSpace(strEx))
            {
                result.errMsg = strEx;
                //参数序号：	91
                //错误代码：	1025
                //错误描述：	执行失败 
                errorEr = ErrorCode.执行失败;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                return result;
            }
            result.bResult = true;
            result.errMsg = "完成！";
            return result;
        }
        /// <summary>
        /// 报表专用
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result ExecSheetAll(ApproveParam param)
        {
            Result result = new Result();
            result.bResult = false;
            try
            {
                if (param == null || param.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                string table = string.Empty;
                string three = string.Empty;
                string frour = string.Empty;
                string strProceName = string.Empty;
                string type_no = string.Empty;
                // Each type maps to a master table, a detail table (three), an optional extra
                // table (frour) and a trans_no code. Only table and type_no are passed on to
                // ChkApproveSheetNo.
                switch (param.type.ToUpper().Trim())
                {
                    // type_no becomes the trans_no filter. BT, JA, DZ, GP, LP, PC, TI, OO and PM
                    // set it blank, and SO never sets it, so those types are checked by sheet
                    // number alone. JH and JT use the upper-cased type itself.
                    case "BN": //要货（门店申请）
                        table = "co_t_order_main";
                        three = "co_t_order_child";
                        strProceName = "要货申请";
                        type_no = "N";
                        break;
                    case "ZP": //直配单
                        table = "ic_t_dist_inout_master";
                        three = "ic_t_dist_inout_detail";
                        strProceName = "直配单";
                        type_no = "ZP";
                        break;
                    case "MI": //配送入库
                        table = "ic_t_dist_inout_master";
                        three = "ic_t_dist_inout_detail";
                        strProceName = "配送入库";
                        type_no = "MI";
                        break;
                    case "MO": //配送出库
                        table = "ic_t_dist_inout_master";
                        three = "ic_t_dist_inout_detail";
                        strProceName = "连锁配送出库";
                        type_no = "MO";
                        break;
                    case "FH":
                        table = "tz_t_master";
                        three = "tz_t_detail";
                        strProceName = "连锁发货通知";
                        type_no = "FH";
                        break;
                    case "BT": //退仓申请单
                        table = "co_t_order_main";
                        three = "co_t_order_child";
                        strProceName = "退仓申请单";
                        type_no = string.Empty;
                        break;
                    case "TQ":
                        table = "ic_t_dist_inout_master";
                        three = "ic_t_dist_inout_detail";
                        strProceName = "退仓单";
                        type_no = "TQ";
                        break;
                    case "JH":
                    case "JT"://采购计划变动或者库存变动
                        table = "cg_t_plan_master";
                        three = "cg_t_plan_detail";
                        strProceName = "采购计划单";
                        type_no = param.type.ToUpper();
                        break;
                    case "PO"://采购订货
                        table = "co_t_order_main";
                        three = "co_t_order_child";
                        strProceName = "采购订货";
                        type_no = "P";
                        break;
                    case "PI"://采购验收
                        table = "ic_t_inout_store_master";
                        three = "ic_t_inout_store_detail";
                        strProceName = "采购入库验收";
                        type_no = "A";
                        break;
                    case "RO"://采购退货
                        table = "ic_t_inout_store_master";
                        three = "ic_t_inout_store_detail";
                        strProceName = "采购退货";
                        type_no = "F";
                        break;
                    case "JA"://采购退货计划
                        table = "th_t_plan_master";
                        three = "th_t_plan_detail";
                        strProceName = "采购退货计划单";
                        type_no = "";
                        break;
                    case "DZ":
                        table = "pm_t_dmspec_master";
                        three = "pm_t_dmspec_detail";
                        strProceName = "DM期制作单";
                        type_no = "";
                        break;
                    case "GP"://购销调价单
                        table = "ic_t_supspec_master";
                        three = "ic_t_supspec_detail";
                        frour = "pm_t_sheet_branch";
                        strProceName = "购销特价补差单";
                        type_no = "";
                        break;
                    case "LP"://t连锁特价补差单
                        table = "ic_t_supspec_master";
                        three = "ic_t_supspec_detail";
                        frour = "pm_t_sheet_branch";
                        strProceName = "购销特价补差单";
                        type_no = "";
                        break;
                    case "SS"://批发订货
                        table = "co_t_order_main";
                        three = "co_t_order_child";
                        frour = "sys_t_print_job";
                        strProceName = "批发订货";
                        type_no = "S";
                        break;
                    case "SO"://批发销售
                        table = "sm_t_salesheet";
                        three = "sm_t_salesheet_detail";
                        frour = "sys_t_print_job";
                        strProceName = "批发销售";
                        break;
                    case "RI"://批发退货
                        table = "ic_t_inout_store_master";
                        three = "ic_t_inout_store_detail";
                        frour = "sys_t_print_job";
                        strProceName = "批发退货";
                        type_no = "D";
                        break;
                    case "PC":
                        table = "ic_t_check_init";
                        three = "ic_t_check_finish";
                        strProceName = "快速盘点单";
                        type_no = string.Empty;
                        break;
                    case "TI":
                        table = "pm_t_flow_main";
                        three = "pm_t_price_flow_detial";
                        strProceName = "商品品态调整单";
                        type_no = string.Empty;
                        break;
                    case "OO":
                        table = "ic_t_inout_store_master";
                        three = "ic_t_inout_store_detail";
                        strProceName = "其他出入库单";
                        type_no = string.Empty;
                        break;
                    case "IG":
                        table = "ic_t_inout_store_master";
                        three = "ic_t_inout_store_detail";
                        strProceName = "平价调拨单";
                        type_no = "G2";
                        break;
                    case "IO":
                        table = "ic_t_inout_store_master";
                        three = "ic_t_inout_store_detail";
                        strProceName = "异价调拨单";
                        type_no = "G";
                        break;
                    case "PM":
                        table = "pm_t_flow_main";
                        three = "pm_t_price_flow_detial";
                        frour = "pm_t_sheet_branch";
                        strProceName = "综合调价单";
                        type_no = string.Empty;
                        break;
                    default:
                        break;
                }
                // An unmapped type returns the not-supported message without querying.
                if (string.IsNullOrWhiteSpace(table))
                {
                    result.errMsg = "当前 软件版本 不存在该审核处理过程，需要在软件后台处理";
                    return result;
                }
                else
                {
                    // The result of ChkApproveSheetNo is returned directly, so the closing log
                    // line runs only after an exception has been caught.
                    result = ChkApproveSheetNo(type_no, param.sheet_no, table);
                    return result;

                }
            }
            catch (Exception ex)
            {
                // Exceptions, including a null type, are logged and given the data-access error
                // code.
                Log.WriteLog(this.GetType(), ex);
                errorEr = ErrorCode.数据访问层异常;
                result.errMsg = "数据访问层异常";
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            Log.WriteDebug(this.GetType(), "单据审核返回：" + JsonHelp.ToString(result));
            return result;
        }
        #endregion
        #endregion
    }
}
