/*
 * Reads and writes point-of-sale sheets in SQLite. A sheet is one master row plus detail lines,
 * child lines, tastes, payments, mobile-payment rows, discount rows and third-party payment slips;
 * most queries use DbOperate.Bus and a few item and taste lookups use DbOperate.Sys. Add and
 * AddFarm write one sheet inside a single transaction and, after the commit, record the sheet's
 * serial through UpdateSheetNo. GetposInfo reads sheets back by loading master rows first, then
 * fetching details, payments and pos_t_vpay_sheet rows for all of them in batch and matching them
 * to each sheet in memory. The class has no fields: methods that touch the database open and
 * dispose their own connection, and global SysPara values such as Trade, softid and BranchNo
 * choose optional columns and fill fixed values. Failure handling differs by method: some roll
 * back and rethrow, others log and return false, an empty table or an empty list.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.BrileNor;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// Holds no state between calls, so an instance can be created per use. The transactional
    /// writers in this class commit or roll back before they return, and the readers return a
    /// DataTable or a model list built from one or more queries.
    /// </summary>
    public class DalSale
    {
        #region 销售数据查询
        /// <summary>
        /// 销售数据查询
        /// </summary>
        /// <param name="param">查询条件</param>
        /// <param name="vipNos">会员列表</param>
        /// <returns></returns>
        public List<posInfo> GetposInfo(posParam param, List<string> vipNos = null)
        {
            // Result list. It stays empty when no master row matches, and on the member path also
            // when no sheet number is found for the given members; callers get an empty list,
            // never null.
            List<posInfo> posList = new List<posInfo>();
            // Placeholder only: every master row below assigns a fresh posInfo to this variable
            // before adding it, so no two list entries share an instance.
            posInfo model = new posInfo();

            StringBuilder strSql = new StringBuilder();

            // Kept as an int for the batch child lookups that run after either branch; softid is
            // written straight into the SQL text, while the other filters are bound as parameters.
            int softid = param.softid;
            // Each filter is normalised with ToStringEx(true) and later compared with "". An empty
            // value means that condition is left out of the SQL rather than matching empty
            // columns.
            string branchNo = param.branchNo.ToStringEx(true);
            string sheetNo = param.sheetNo.ToStringEx(true);
            string startTime = param.startTime.ToStringEx(true);
            string endTime = param.endTime.ToStringEx(true);

            //店铺
            try
            {
                // Collects sheet numbers found for the members. After both branches it is reused
                // to hold the sheet numbers of the loaded master rows for the batch child queries.
                List<string> shTmp = new List<string>();
                // A non-empty member list switches to a two-step search: first the sheet numbers
                // linked to the members, then the master rows for those numbers. param.sheetNo is
                // not applied on this path; a null or empty list takes the single-query path
                // below.
                if (vipNos?.Count > 0)
                {
                    // One connection serves both queries of the member path and is disposed before
                    // the child data is loaded.
                    using (DbHelperSQLite dt = new DbHelperSQLite(DbOperate.Bus))
                    {
                        shTmp = new List<string>();

                        #region 拼接会员单号

                        // One named parameter per member, so the IN list is bound rather than
                        // pasted. For example, two members give @vip_no0 and @vip_no1, holding the
                        // first and second number.
                        List<SQLiteParameter> vipParams = new List<SQLiteParameter>();
                        for (int i = 0; i < vipNos.Count; i++)
                        {
                            vipParams.Add(new SQLiteParameter("@vip_no" + i, DbType.String) { Value = vipNos[i] });
                        }
                        // Produces the placeholder list for the IN clause, e.g.
                        // "@vip_no0,@vip_no1". The same text is used in both halves of the union,
                        // so one set of parameter objects serves both.
                        var vipNosStr = string.Join(",", vipParams.Select(p => p.ParameterName));
                        strSql = new StringBuilder();
                        // A sheet qualifies if a member appears either as the master's vip_no or
                        // as a card_no on one of its payment rows. DISTINCT over the UNION ALL
                        // removes a sheet found both ways or through several payments.
                        strSql.Append(" select DISTINCT sheet_no from ( ");

                        strSql.Append(" select sheet_no from pos_v_master ");
                        // The merchant id is formatted into the text as an integer; every query in
                        // this method is limited to that merchant.
                        strSql.Append($" where softid={param.softid} ");
                        // The branch prefix filter applies to the master half only; payment rows
                        // are matched without a branch condition.
                        if (branchNo != "")
                        {
                            // Prefix match through SQLite string concatenation: branchNo "0012"
                            // matches branch_no "001201" and "001203" but not "100120".
                            strSql.Append(" and branch_no like @branch_no || '%' ");
                            vipParams.Add(new SQLiteParameter("@branch_no", DbType.String) { Value = branchNo });
                        }
                        strSql.Append(" and vip_no in(" + vipNosStr + ") ");
                        // Date filters compare oper_date as stored against the given text,
                        // inclusive at both ends.
                        if (startTime != "")
                        {
                            strSql.Append(" and oper_date >= @start_time ");
                            vipParams.Add(new SQLiteParameter("@start_time", DbType.String) { Value = startTime });
                        }
                        if (endTime != "")
                        {
                            strSql.Append(" and oper_date <= @end_time ");
                            vipParams.Add(new SQLiteParameter("@end_time", DbType.String) { Value = endTime });
                        }

                        strSql.Append(" union ALL ");
                        strSql.Append(" select sheet_no from pos_v_pay ");
                        strSql.Append($" where softid={param.softid} ");
                        // The member numbers are matched against card_no on payment rows, so a
                        // sheet paid with a member's card is found even if its master has another
                        // vip_no or none.
                        strSql.Append(" and card_no in(" + vipNosStr + ") ");
                        // The payment half reuses @start_time and @end_time, which were added to
                        // vipParams above; one named parameter can serve several placeholders, so
                        // no second object is added.
                        if (startTime != "")
                        {
                            strSql.Append(" and oper_date >= @start_time ");
                        }
                        if (endTime != "")
                        {
                            strSql.Append(" and oper_date <= @end_time ");
                        }
                        // Wrapping the union as derived table "a" lets DISTINCT apply across both
                        // halves at once.
                        strSql.Append(")a ");

                        // A null or empty result leaves shTmp empty, and the method then returns
                        // an empty list without running the master query.
                        var tbSheetNos = dt.ExecuteDataTable(strSql.ToStringEx(), vipParams.ToArray());
                        if (tbSheetNos?.Rows?.Count > 0)
                        {
                            foreach (DataRow dr in tbSheetNos.Rows)
                            {
                                shTmp.Add(dr["sheet_no"].ToStringEx());
                            }
                        }

                        #endregion

                        // Without any matched sheet number the master query is skipped; there is
                        // no fallback to a plain date search.
                        if (shTmp.Count > 0)
                        {
                            // Joins the numbers with "','" so that the quotes added below give a
                            // literal list, e.g. ["S1","S2"] becomes ('S1','S2'). These numbers
                            // come from the previous query, not directly from the caller.
                            var snos = string.Join("','", shTmp);
                            // A separate parameter list for the master query; it binds its own
                            // branch and date values rather than reusing vipParams and its member
                            // entries.
                            List<SQLiteParameter> vipMasterParams = new List<SQLiteParameter>();

                            #region  销售主表查询

                            strSql = new StringBuilder();
                            strSql.Append(" select * from pos_v_master ");
                            strSql.Append($" where softid={param.softid} ");

                            if (branchNo != "")
                            {
                                strSql.Append(" and branch_no like @branch_no || '%' ");
                                vipMasterParams.Add(new SQLiteParameter("@branch_no", DbType.String) { Value = branchNo });
                            }
                            // Restricts the master rows to the sheets found above. The branch and
                            // date filters are applied again, so a sheet found through a payment
                            // row still has to meet them on its master.
                            strSql.Append(" and sheet_no in ('" + snos + "') ");
                            if (startTime != "")
                            {
                                strSql.Append(" and oper_date >= @start_time ");
                                vipMasterParams.Add(new SQLiteParameter("@start_time", DbType.String) { Value = startTime });
                            }
                            if (endTime != "")
                            {
                                strSql.Append(" and oper_date <= @end_time ");
                                vipMasterParams.Add(new SQLiteParameter("@end_time", DbType.String) { Value = endTime });
                            }
                            // sheetType 1 keeps sheet_type '11' with ret_flag '0'; 2 keeps every
                            // sheet_type '11' row whatever its ret_flag; 3 keeps sheet_type '11'
                            // with ret_flag '1' plus every sheet_type '31'. Any other value,
                            // including 0, adds no type filter.
                            if (param.sheetType == 1)
                            {
                                //退款单
                                strSql.Append(" and sheet_type='11' and ret_flag='0' ");
                            }
                            else if (param.sheetType == 2)
                            {
                                //销售单
                                strSql.Append(" and sheet_type='11' ");
                            }
                            else if (param.sheetType == 3)
                            {
                                //退货单
                                strSql.Append(" and ((sheet_type='11' and ret_flag='1') or sheet_type='31') ");
                            }
                            // Newest sheets first. The child lists attached later are matched by
                            // index and sheet number, so this order is the order callers see.
                            strSql.Append(" order by oper_date desc ");

                            // Runs on the same connection as the sheet-number query; a null or
                            // empty table leaves posList empty.
                            DataTable tbSaleMaster = dt.ExecuteDataTable(strSql.ToStringEx(), vipMasterParams.ToArray());
                            if (tbSaleMaster?.Rows?.Count > 0)
                            {
                                foreach (DataRow dr in tbSaleMaster.Rows)
                                {
                                    // Each row gets a new posInfo and pos_master. Only the master
                                    // part is filled here; details, payments and slips are
                                    // attached after both branches.
                                    model = new posInfo();
                                    model.master = new pos_master();

                                    model.master.softid = dr["softid"].ToStringEx();
                                    model.master.sheet_no = dr["sheet_no"].ToStringEx();
                                    model.master.sheet_type = dr["sheet_type"].ToStringEx();
                                    model.master.branch_no = dr["branch_no"].ToStringEx();
                                    model.master.oper_date = dr["oper_date"].ToStringEx();
                                    model.master.oper_txt = dr["oper_txt"].ToStringEx();
                                    model.master.deal_no = dr["deal_no"].ToStringEx();
                                    model.master.oper_id = dr["oper_id"].ToStringEx();
                                    model.master.jh_no = dr["jh_no"].ToStringEx();
                                    model.master.vip_no = dr["vip_no"].ToStringEx();
                                    // Amount columns go through ToDecimal; the other master
                                    // columns are copied as strings, including softid and the
                                    // dates.
                                    model.master.org_amt = dr["org_amt"].ToDecimal();
                                    model.master.real_amt = dr["real_amt"].ToDecimal();
                                    model.master.pay_amt = dr["pay_amt"].ToDecimal();
                                    model.master.ml_amt = dr["ml_amt"].ToDecimal();
                                    model.master.ret_flag = dr["ret_flag"].ToStringEx();
                                    model.master.appr_flag = dr["appr_flag"].ToStringEx();
                                    model.master.pos_memo = dr["pos_memo"].ToStringEx();
                                    model.master.pos_frm = dr["pos_frm"].ToStringEx();
                                    model.master.org_sheet = dr["org_sheet"].ToStringEx();

                                    posList.Add(model);
                                }
                            }

                            #endregion
                        }
                    }
                }
                else
                {
                    // Without members, a single master query is used; this path also supports
                    // lookup by one exact sheet number.
                    using (DbHelperSQLite dt = new DbHelperSQLite(DbOperate.Bus))
                    {
                        #region  销售主表查询

                        strSql = new StringBuilder();
                        strSql.Append(" select * from pos_v_master ");
                        strSql.Append($" where softid={param.softid} ");
                        // Collects only the parameters whose placeholders are appended, so the
                        // bound set always matches the text built here.
                        List<SQLiteParameter> masterParams = new List<SQLiteParameter>();

                        if (branchNo != "")
                        {
                            strSql.Append(" and branch_no like @branch_no || '%' ");
                            masterParams.Add(new SQLiteParameter("@branch_no", DbType.String) { Value = branchNo });
                        }

                        // An exact sheet number takes priority: when it is given, the start and
                        // end times are ignored, so a known sheet is found whatever its date.
                        // Branch and sheetType still apply.
                        if (sheetNo != "")
                        {
                            strSql.Append(" and sheet_no = @sheet_no ");
                            masterParams.Add(new SQLiteParameter("@sheet_no", DbType.String) { Value = sheetNo });
                        }
                        else
                        {
                            if (startTime != "")
                            {
                                strSql.Append(" and oper_date >= @start_time ");
                                masterParams.Add(new SQLiteParameter("@start_time", DbType.String) { Value = startTime });
                            }
                            if (endTime != "")
                            {
                                strSql.Append(" and oper_date <= @end_time ");
                                masterParams.Add(new SQLiteParameter("@end_time", DbType.String) { Value = endTime });
                            }
                        }

                        // Same sheetType mapping as on the member path.
                        if (param.sheetType == 1)
                        {
                            //退款单
                            strSql.Append(" and sheet_type='11' and ret_flag='0' ");
                        }
                        else if (param.sheetType == 2)
                        {
                            //销售单
                            strSql.Append(" and sheet_type='11' ");
                        }
                        else if (param.sheetType == 3)
                        {
                            //退货单
                            strSql.Append(" and ((sheet_type='11' and ret_flag='1') or sheet_type='31') ");
                        }
                        strSql.Append(" order by oper_date desc ");

                        // Master rows are mapped exactly as on the member path, so both paths
                        // return the same shape.
                        DataTable tbSaleMaster = dt.ExecuteDataTable(strSql.ToStringEx(), masterParams.ToArray());
                        if (tbSaleMaster?.Rows?.Count > 0)
                        {
                            foreach (DataRow dr in tbSaleMaster.Rows)
                            {
                                model = new posInfo();
                                model.master = new pos_master();

                                model.master.softid = dr["softid"].ToStringEx();
                                model.master.sheet_no = dr["sheet_no"].ToStringEx();
                                model.master.sheet_type = dr["sheet_type"].ToStringEx();
                                model.master.branch_no = dr["branch_no"].ToStringEx();
                                model.master.oper_date = dr["oper_date"].ToStringEx();
                                model.master.oper_txt = dr["oper_txt"].ToStringEx();
                                model.master.deal_no = dr["deal_no"].ToStringEx();
                                model.master.oper_id = dr["oper_id"].ToStringEx();
                                model.master.jh_no = dr["jh_no"].ToStringEx();
                                model.master.vip_no = dr["vip_no"].ToStringEx();
                                model.master.org_amt = dr["org_amt"].ToDecimal();
                                model.master.real_amt = dr["real_amt"].ToDecimal();
                                model.master.pay_amt = dr["pay_amt"].ToDecimal();
                                model.master.ml_amt = dr["ml_amt"].ToDecimal();
                                model.master.ret_flag = dr["ret_flag"].ToStringEx();
                                model.master.appr_flag = dr["appr_flag"].ToStringEx();
                                model.master.pos_memo = dr["pos_memo"].ToStringEx();
                                model.master.pos_frm = dr["pos_frm"].ToStringEx();
                                model.master.org_sheet = dr["org_sheet"].ToStringEx();

                                posList.Add(model);
                            }
                        }

                        #endregion
                    }
                }

                #region  销售信息

                // Child data is loaded with three batch queries covering all loaded sheets instead
                // of one round per sheet, and then split per sheet in memory.
                if (posList?.Count > 0)
                {
                    shTmp = new List<string>();
                    // shTmp now holds the loaded sheet numbers in the same newest-first order as
                    // posList.
                    posList.ForEach(p => shTmp.Add(p.master.sheet_no));
                    // Details load their child lines inside ToDetailModel with one extra query per
                    // detail line, so sheets with many lines cost more queries than payments or
                    // slips.
                    var details = GetPosDetails(softid, shTmp);
                    var pays = GetPosPays(softid, shTmp);
                    var vps = Getvpaysheets(softid, shTmp);

                    // Index-based loop; tsheetNo is copied into a local so each FindAll lambda
                    // compares against this iteration's sheet number.
                    for (int i = 0; i < posList.Count; i++)
                    {
                        var tsheetNo = posList[i].master.sheet_no;
                        // FindAll keeps the order each list was loaded in, live rows before backup
                        // rows. A sheet with no matching rows gets an empty list, not null.
                        posList[i].details = details.FindAll(p => p.sheet_no == tsheetNo);
                        posList[i].pays = pays.FindAll(p => p.sheet_no == tsheetNo);
                        // Slips are linked by flow_no rather than sheet_no; Add and
                        // UpdateVpaySheet write the sale's sheet number into flow_no.
                        posList[i].vpaysheets = vps.FindAll(p => p.flow_no == tsheetNo);
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Any failure reaches the caller; no partial list is returned.
                throw ex;
            }
            return posList;
        }

        /// <summary>
        /// 销售明细查询
        /// </summary>
        /// <param name="softid">商户id</param>
        /// <param name="sheetNos">单号列表</param>
        /// <returns></returns>
        private List<pos_detail> GetPosDetails(int softid, List<string> sheetNos)
        {
            // Stays empty when sheetNos is null or empty, and then no query runs.
            List<pos_detail> details = new List<pos_detail>();
            StringBuilder strSql = new StringBuilder();
            try
            {
                if (sheetNos?.Count > 0)
                {
                    // For example ["S1","S2"] becomes S1','S2, which the quotes in the SQL text
                    // turn into ('S1','S2').
                    var str = string.Join("','", sheetNos);
                    using (DbHelperSQLite dt = new DbHelperSQLite(DbOperate.Bus))
                    {
                        strSql = new StringBuilder();
                        // Live rows from pos_detail are read first and rows from pos_detail_bak
                        // second. Both batches go into one list, each ordered by sheet number and
                        // then line number.
                        strSql.Append(" select * from pos_detail ");
                        strSql.Append($" where softid={softid} ");
                        strSql.Append(" and sheet_no in('" + str + "')");
                        strSql.Append(" order by sheet_no,sheet_sort ");

                        // No parameters are bound; softid and the sheet numbers are already in the
                        // text.
                        var tbDetail = dt.ExecuteDataTable(strSql.ToStringEx());
                        details.AddRange(ToDetailModel(softid, tbDetail));

                        strSql = new StringBuilder();
                        // The backup table is read on the same connection; its rows follow the
                        // live rows in the returned list.
                        strSql.Append(" select * from pos_detail_bak ");
                        strSql.Append($" where softid={softid} ");
                        strSql.Append(" and sheet_no in('" + str + "')");
                        strSql.Append(" order by sheet_no,sheet_sort ");

                        tbDetail = dt.ExecuteDataTable(strSql.ToStringEx());
                        // ToDetailModel checks columns one by one, so the backup table may lack
                        // some of the live table's columns.
                        details.AddRange(ToDetailModel(softid, tbDetail));
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures reach the caller; GetposInfo passes them on as well.
                throw ex;
            }
            return details;
        }

        /// <summary>
        /// Maps detail rows to pos_detail, copying only the columns the table actually has. A
        /// missing column leaves the model's default value, so live and backup tables with
        /// different column sets can both be mapped.
        /// </summary>
        private List<pos_detail> ToDetailModel(int softid, DataTable dt)
        {
            List<pos_detail> details = new List<pos_detail>();
            try
            {
                // A null or empty table yields an empty list rather than an error.
                if (dt?.Rows?.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        var m = new pos_detail();
                        // Each column is checked on the table's schema before it is read, so the
                        // DataRow indexer is never reached for an absent column.
                        if (dt.Columns.Contains("softid"))
                            m.softid = dr["softid"].ToStringEx();
                        if (dt.Columns.Contains("sheet_no"))
                            m.sheet_no = dr["sheet_no"].ToStringEx();
                        if (dt.Columns.Contains("sheet_sort"))
                            m.sheet_sort = dr["sheet_sort"].ToIntEx();
                        if (dt.Columns.Contains("oper_date"))
                            m.oper_date = dr["oper_date"].ToStringEx();
                        if (dt.Columns.Contains("item_id"))
                            m.item_id = dr["item_id"].ToIntEx();
                        if (dt.Columns.Contains("input_bar"))
                            m.input_bar = dr["input_bar"].ToStringEx();
                        if (dt.Columns.Contains("sell_way"))
                            m.sell_way = dr["sell_way"].ToStringEx();
                        if (dt.Columns.Contains("unit_type"))
                            m.unit_type = dr["unit_type"].ToStringEx();
                        if (dt.Columns.Contains("unit_no"))
                            m.unit_no = dr["unit_no"].ToStringEx();
                        if (dt.Columns.Contains("unit_pack"))
                            m.unit_pack = dr["unit_pack"].ToDecimal();
                        if (dt.Columns.Contains("sub_qty"))
                            m.sub_qty = dr["sub_qty"].ToDecimal();
                        if (dt.Columns.Contains("org_prc"))
                            m.org_prc = dr["org_prc"].ToDecimal();
                        if (dt.Columns.Contains("real_prc"))
                            m.real_prc = dr["real_prc"].ToDecimal();
                        if (dt.Columns.Contains("org_amt"))
                            m.org_amt = dr["org_amt"].ToDecimal();
                        if (dt.Columns.Contains("real_amt"))
                            m.real_amt = dr["real_amt"].ToDecimal();
                        if (dt.Columns.Contains("spec_type"))
                            m.spec_type = dr["spec_type"].ToStringEx();
                        if (dt.Columns.Contains("spec_sheet"))
                            m.spec_sheet = dr["spec_sheet"].ToStringEx();
                        if (dt.Columns.Contains("vip_integral"))
                            m.vip_integral = dr["vip_integral"].ToDecimal();
                        if (dt.Columns.Contains("sale_man"))
                            m.sale_man = dr["sale_man"].ToStringEx();
                        if (dt.Columns.Contains("ml_amt"))
                            m.ml_amt = dr["ml_amt"].ToDecimal();
                        if (dt.Columns.Contains("power_id"))
                            m.power_id = dr["power_id"].ToStringEx();
                        if (dt.Columns.Contains("cost_prc"))
                            m.cost_prc = dr["cost_prc"].ToDecimal();
                        if (dt.Columns.Contains("cost_amt"))
                            m.cost_amt = dr["cost_amt"].ToDecimal();
                        if (dt.Columns.Contains("sale_memo"))
                            m.sale_memo = dr["sale_memo"].ToStringEx();
                        if (dt.Columns.Contains("item_subno"))
                            m.item_subno = dr["item_subno"].ToStringEx();
                        if (dt.Columns.Contains("item_name"))
                            m.item_name = dr["item_name"].ToStringEx();
                        if (dt.Columns.Contains("is_itemcs"))
                            m.is_itemcs = dr["is_itemcs"].ToStringEx();
                        if (dt.Columns.Contains("is_print"))
                            m.is_print = dr["is_print"].ToStringEx();
                        if (dt.Columns.Contains("item_size"))
                            m.item_size = dr["item_size"].ToStringEx();
                        if (dt.Columns.Contains("cls_no"))
                            m.cls_no = dr["cls_no"].ToStringEx();
                        if (dt.Columns.Contains("color_id"))
                            m.color_id = dr["color_id"].ToIntEx();
                        if (dt.Columns.Contains("cm_id"))
                            m.cm_id = dr["cm_id"].ToIntEx();
                        if (dt.Columns.Contains("color_name"))
                            m.color_name = dr["color_name"].ToStringEx();
                        if (dt.Columns.Contains("cm_name"))
                            m.cm_name = dr["cm_name"].ToStringEx();
                        if (dt.Columns.Contains("pack_no"))
                            m.pack_no = dr["pack_no"].ToIntEx();
                        if (dt.Columns.Contains("round_amt"))
                            m.round_amt = dr["round_amt"].ToDecimal();
                        if (dt.Columns.Contains("tmpitem_flag"))
                            m.tmpitem_flag = dr["tmpitem_flag"].ToStringEx();
                        if (dt.Columns.Contains("tmpitem_name"))
                            m.tmpitem_name = dr["tmpitem_name"].ToStringEx();
                        if (dt.Columns.Contains("item_flag"))
                            m.item_flag = dr["item_flag"].ToStringEx();
                        if (dt.Columns.Contains("brand_no"))
                            m.brand_no = dr["brand_no"].ToStringEx();
                        if (dt.Columns.Contains("oper_handle"))
                            m.oper_handle = dr["oper_handle"].ToStringEx();
                        if (dt.Columns.Contains("vip_prc"))
                            m.vip_prc = dr["vip_prc"].ToDecimal();
                        if (dt.Columns.Contains("item_barcode"))
                            m.item_barcode = dr["item_barcode"].ToStringEx();
                        if (dt.Columns.Contains("add_amt"))
                            m.add_amt = dr["add_amt"].ToDecimal();

                        // ispack is read only when SysPara.Trade is PosTrade.Tianjidingbian.
                        // IsTJDBOnlyShowMain becomes true when it equals 1, and Add writes the
                        // flag back as "1" or "0".
                        if (SysPara.Trade == PosTrade.Tianjidingbian)
                        {
                            if (dt.Columns.Contains("ispack"))
                            {
                                m.IsTJDBOnlyShowMain = dr["ispack"].ToIntEx() == 1;
                            }
                        }
                        // Child lines start as an empty list, so callers can enumerate detailcss
                        // without a null check even when no child rows exist.
                        m.detailcss = new List<pos_detailcs>();
                        // One extra query per detail line, keyed by softid, sheet number and line
                        // number. GetSaleDetailcs logs its own errors and returns an empty table,
                        // so a failed child read leaves this list empty instead of failing the
                        // whole load.
                        DataTable tbDetailcs = GetSaleDetailcs(softid, m.sheet_no, m.sheet_sort);
                        if (tbDetailcs != null && tbDetailcs.Rows.Count > 0)
                        {
                            for (int i = 0; i < tbDetailcs.Rows.Count; i++)
                            {
                                pos_detailcs model = new pos_detailcs();
                                // Unlike the parent mapping, these reads assume the columns exist;
                                // GetSaleDetailcs selects exactly these eight, so the two must
                                // stay in step.
                                model.child_id = tbDetailcs.Rows[i]["child_id"].ToIntEx();
                                model.cost_prc = tbDetailcs.Rows[i]["cost_prc"].ToDecimal();
                                model.cs_qty = tbDetailcs.Rows[i]["cs_qty"].ToDecimal();
                                model.sheet_no = tbDetailcs.Rows[i]["sheet_no"].ToStringEx();
                                model.sheet_sort = tbDetailcs.Rows[i]["sheet_sort"].ToIntEx();
                                model.softid = tbDetailcs.Rows[i]["softid"].ToIntEx();
                                model.item_name = tbDetailcs.Rows[i]["item_name"].ToStringEx();
                                model.item_subno = tbDetailcs.Rows[i]["item_subno"].ToStringEx();
                                m.detailcss.Add(model);
                            }
                        }

                        // The line is added after its child lines are attached, so the list never
                        // holds a half-built line.
                        details.Add(m);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures reach GetPosDetails and from there GetposInfo's caller.
                throw ex;
            }
            return details;
        }

        /// <summary>
        /// 销售付款方式查询
        /// </summary>
        /// <param name="softid">商户id</param>
        /// <param name="sheetNos">单号列表</param>
        /// <returns></returns>
        private List<pos_pay> GetPosPays(int softid, List<string> sheetNos)
        {
            // Empty when no sheet numbers are given; no query runs in that case.
            List<pos_pay> pays = new List<pos_pay>();

            StringBuilder strSql = new StringBuilder();
            try
            {
                if (sheetNos?.Count > 0)
                {
                    // Same quoted-list form as in GetPosDetails, e.g. ('S1','S2').
                    var str = string.Join("','", sheetNos);
                    using (DbHelperSQLite dt = new DbHelperSQLite(DbOperate.Bus))
                    {
                        //付款表
                        strSql = new StringBuilder();
                        // Rows from pos_pay come before rows from pos_pay_bak in the returned
                        // list, each batch ordered by sheet and line number.
                        strSql.Append(" select * from pos_pay ");
                        strSql.Append($" where softid={softid} ");
                        strSql.Append(" and sheet_no in('" + str + "')");
                        strSql.Append(" order by sheet_no,sheet_sort ");
                        // Runs without parameters; values are already in the text.
                        DataTable tbPay = dt.ExecuteDataTable(strSql.ToStringEx());

                        pays.AddRange(ToPayModel(tbPay));

                        //备份表
                        strSql = new StringBuilder();
                        strSql.Append(" select * from pos_pay_bak ");
                        strSql.Append($" where softid={softid} ");
                        strSql.Append(" and sheet_no in('" + str + "')");
                        strSql.Append(" order by sheet_no,sheet_sort ");
                        // The backup table is read on the same connection and appended after the
                        // live rows.
                        tbPay = dt.ExecuteDataTable(strSql.ToStringEx());

                        pays.AddRange(ToPayModel(tbPay));
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures reach the caller.
                throw ex;
            }
            return pays;
        }

        /// <summary>
        /// Maps payment rows without column checks. pos_pay and pos_pay_bak must both carry the ten
        /// columns read here, or the DataRow indexer throws and the exception propagates.
        /// </summary>
        private List<pos_pay> ToPayModel(DataTable dt)
        {
            List<pos_pay> pays = new List<pos_pay>();
            try
            {
                // A null or empty table gives an empty list.
                if (dt?.Rows?.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        pos_pay model = new pos_pay();

                        model.softid = dr["softid"].ToStringEx();
                        model.sheet_no = dr["sheet_no"].ToStringEx();
                        model.sheet_sort = dr["sheet_sort"].ToIntEx();
                        model.oper_date = dr["oper_date"].ToStringEx();
                        model.pay_type = dr["pay_type"].ToStringEx();
                        model.pay_way = dr["pay_way"].ToStringEx();
                        model.card_no = dr["card_no"].ToStringEx();
                        model.pay_amt = dr["pay_amt"].ToDecimal();
                        model.pay_memo = dr["pay_memo"].ToStringEx();
                        // trade_no is the last mapped column; Add and AddFarm write the same ten
                        // columns back to pos_pay.
                        model.trade_no = dr["trade_no"].ToStringEx();

                        pays.Add(model);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return pays;
        }

        /// <summary>
        /// Loads pos_t_vpay_sheet rows whose flow_no is among the given sheet numbers; empty input
        /// gives an empty list without a query.
        /// </summary>
        private List<pos_t_vpay_sheet> Getvpaysheets(int softid, List<string> sheetNos)
        {
            List<pos_t_vpay_sheet> vpay = new List<pos_t_vpay_sheet>();

            StringBuilder strSql = new StringBuilder();
            try
            {
                if (sheetNos?.Count > 0)
                {
                    var str = string.Join("','", sheetNos);
                    // The column list is fixed, so the row mapping below can read these names
                    // without checks.
                    strSql.Append("select softid,flow_no,order_no,platorderno,other1,status_flag,pay_amt,oper_date,pay_way,pay_type,transaction_id,card_no,settle_amt,pay_name from pos_t_vpay_sheet");
                    // flow_no holds the sale's sheet number once a slip is linked (see Add and
                    // UpdateVpaySheet), which is how slips are matched to sheets here.
                    strSql.Append($" where softid={softid} and flow_no in('{str}') ");

                    using (DbHelperSQLite dt = new DbHelperSQLite(DbOperate.Bus))
                    {
                        var tbVpay = dt.ExecuteDataTable(strSql.ToStringEx());
                        // A null or empty table leaves the list empty.
                        if (tbVpay?.Rows?.Count > 0)
                        {
                            foreach (DataRow dr in tbVpay.Rows)
                            {
                                // The pay_type column is copied into tpc_no, mirroring
                                // AddVPayInfo, which writes tpc_no into pay_type.
                                vpay.Add(new pos_t_vpay_sheet()
                                {
                                    softid = dr["softid"].ToIntEx(),
                                    flow_no = dr["flow_no"].ToStringEx(),
                                    order_no = dr["order_no"].ToStringEx(),
                                    platorderno = dr["platorderno"].ToStringEx(),
                                    other1 = dr["other1"].ToStringEx(),
                                    status_flag = dr["status_flag"].ToStringEx(),
                                    pay_amt = dr["pay_amt"].ToDecimal(),
                                    oper_date = dr["oper_date"].ToStringEx(),
                                    pay_way = dr["pay_way"].ToStringEx(),
                                    tpc_no = dr["pay_type"].ToStringEx(),
                                    transaction_id = dr["transaction_id"].ToStringEx()
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures reach the caller.
                throw ex;
            }
            return vpay;
        }

        /// <summary>
        /// 更改为现实单号
        /// </summary>
        /// <param name="sheetNo"></param>
        public void UpdateVpaySheet(string sheetNo, int softid, string orderNo)
        {
            StringBuilder strSql = new StringBuilder();
            try
            {
                // Links a payment slip to a sheet: every slip row with this order_no and
                // status_flag '11' gets flow_no set to sheetNo, whatever its old flow_no was.
                strSql.Append(" update pos_t_vpay_sheet ");
                strSql.Append(" set flow_no=@flow_no ");
                strSql.Append($" where softid={softid} ");
                // Rows with other status values keep their flow_no.
                strSql.Append(" and order_no =@order_no and status_flag='11'");

                SQLiteParameter[] parameters = {
                    new SQLiteParameter("@flow_no", DbType.String,30),
                    new SQLiteParameter("@order_no", DbType.String,50)
                };
                // The values are bound in array order: sheetNo to @flow_no, orderNo to @order_no.
                parameters[0].Value = sheetNo;
                parameters[1].Value = orderNo;

                using (DbHelperSQLite dt = new DbHelperSQLite(DbOperate.Bus))
                {
                    dt.ExecuteNonQuery(strSql.ToStringEx(), parameters);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged and the method returns normally, so callers get no
                // signal that the link was not written.
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 查看是否已经存在五月付记录
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="softid"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public bool ExistsVPaySheet(out string sheetNo, int softid, string orderNo, decimal payAmt)
        {
            bool result = false;
            // sheetNo is cleared first, so it is empty whenever the method returns false.
            sheetNo = string.Empty;
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append(" select flow_no,pay_amt from pos_t_vpay_sheet ");
                strSql.Append($" where softid={softid} ");
                // LIMIT 0,1 means offset 0 and one row: only the first slip with this order number
                // and status '11' is checked.
                strSql.Append(" and order_no =@order_no and status_flag='11' LIMIT 0,1 ");
                SQLiteParameter[] parameters = {
                    new SQLiteParameter("@order_no", DbType.String,50)
                };
                parameters[0].Value = orderNo;
                using (DbHelperSQLite dt = new DbHelperSQLite(DbOperate.Bus))
                {
                    DataTable tbSales = dt.ExecuteDataTable(strSql.ToStringEx(), parameters);
                    // No matching slip leaves result false and sheetNo empty.
                    if (tbSales?.Rows?.Count > 0)
                    {
                        var amt = tbSales.Rows[0]["pay_amt"].ToDecimal();
                        // The slip counts only when its amount equals payAmt as decimals. For
                        // example, 10.00 equals 10 in decimal comparison, but 10.01 does not, and
                        // then false is returned with an empty sheetNo.
                        if (payAmt == amt)
                        {
                            // The slip's flow_no is handed back as the sheet number it is linked
                            // to.
                            sheetNo = tbSales.Rows[0]["flow_no"].ToStringEx();
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and reported as false, the same as not found.
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 查看是否已经存在五月付记录
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="softid"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public bool ExistsVPay(out string sheetNo, int softid, string orderNo, decimal payAmt)
        {
            bool result = false;
            // Cleared first, so a false result always comes with an empty sheetNo.
            sheetNo = string.Empty;
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append(" select sheet_no,pay_amt from pos_v_pay ");
                strSql.Append($" where softid={softid} ");
                // Suffix match on pay_memo: orderNo "12345" matches a memo ending in "12345". With
                // no order by, the row SQLite returns first is the one compared.
                strSql.Append(" and pay_memo like '%' || @order_no LIMIT 0,1 ");
                SQLiteParameter[] parameters = {
                    new SQLiteParameter("@order_no", DbType.String,50)
                };
                parameters[0].Value = orderNo;
                using (DbHelperSQLite dt = new DbHelperSQLite(DbOperate.Bus))
                {
                    DataTable tbSales = dt.ExecuteDataTable(strSql.ToStringEx(), parameters);
                    if (tbSales?.Rows?.Count > 0)
                    {
                        // Same exact-amount rule as ExistsVPaySheet; here sheetNo comes from the
                        // payment row's sheet_no.
                        var amt = tbSales.Rows[0]["pay_amt"].ToDecimal();
                        if (payAmt == amt)
                        {
                            sheetNo = tbSales.Rows[0]["sheet_no"].ToStringEx();
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and reported as false.
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        #endregion

        #region 新增判断

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="softid">商户id</param>
        /// <param name="sheetNo">单号</param>
        /// <returns></returns>
        public bool Exists(int softid, string sheetNo)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite dt = new DbHelperSQLite(DbOperate.Bus))
            {
                dt.OpenConnection();

                strSql.Append("select count(1) from pos_v_master");
                // Checks through pos_v_master, so a sheet number already present in the view
                // counts as taken.
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");

                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.String,30),
					new SQLiteParameter("@sheet_no", DbType.String,30)			};
                // softid is bound under a String parameter type; SQLite compares it with the
                // stored value by its column affinity.
                parameters[0].Value = softid;
                parameters[1].Value = sheetNo;

                // TryInt converts the scalar count; any count above zero means the sheet number is
                // already used for this merchant. Errors here are not caught and reach the caller.
                return UtilityHandler.TryInt(dt.GetSingle(strSql.ToString(), parameters)) > 0;
            }
        }
        #endregion

        #region 新增数据
        /// <summary>
        /// 新增数据
        /// </summary>
        /// <param name="master">销售主表</param>
        /// <param name="details">销售明细</param>
        /// <param name="tastes">口味做法信息</param>
        /// <param name="pays">付款信息</param>
        /// <returns></returns>
        public bool Add(
            pos_master master,
            List<pos_detail> details,
            List<pos_pay> pays,
            List<pos_detailtaste> tastes,
            List<pos_payment> payments = null,
            List<pos_zksale> zksales = null,
            List<pos_zkbarcode> zkCodes = null
            )
        {
            // Set to true only after the commit, so any exception before it makes Add return
            // false.
            bool res = false;
            DalSheetNo dalSheet = new DalSheetNo();
            StringBuilder strSql = new StringBuilder();
            SQLiteParameter[] parameters = null;
            // Every insert below shares this connection and its transaction, so either the whole
            // sheet becomes visible at CommitTransaction or none of it does.
            using (DbHelperSQLite dt = new DbHelperSQLite(DbOperate.Bus))
            {
                try
                {
                    // The transaction opens before the first insert; the catch at the end rolls it
                    // back.
                    dt.BeginTransaction();

                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_master(");
                    strSql.Append("softid,sheet_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,sheet_type,branch_no,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,pos_frm,sect_no,desk_no,org_sheet,dalnenia_mobile)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@sheet_no,@org_amt,@real_amt,@pay_amt,@ml_amt,@ret_flag,@appr_flag,@pos_memo,@sheet_type,@branch_no,@oper_date,@oper_txt,@deal_no,@oper_id,@jh_no,@vip_no,@pos_frm,@sect_no,@desk_no,@org_sheet,@dalnenia_mobile)");
                    parameters = new SQLiteParameter[]{
							new SQLiteParameter("@softid", DbType.String,30),
					        new SQLiteParameter("@sheet_no", DbType.String,20),
					        new SQLiteParameter("@org_amt", DbType.Decimal,8),
					        new SQLiteParameter("@real_amt", DbType.Decimal,8),
					        new SQLiteParameter("@pay_amt", DbType.Decimal,8),
					        new SQLiteParameter("@ml_amt", DbType.Decimal,8),
					        new SQLiteParameter("@ret_flag", DbType.String,1),
					        new SQLiteParameter("@appr_flag", DbType.String,1),
					        new SQLiteParameter("@pos_memo", DbType.String,100),
					        new SQLiteParameter("@sheet_type", DbType.String,2),
					        new SQLiteParameter("@branch_no", DbType.String,6),
					        new SQLiteParameter("@oper_date", System.Data.DbType.DateTime),
					        new SQLiteParameter("@oper_txt", DbType.String,10),
					        new SQLiteParameter("@deal_no", DbType.String,20),
					        new SQLiteParameter("@oper_id", DbType.String,4),
					        new SQLiteParameter("@jh_no", DbType.String,2),
					        new SQLiteParameter("@vip_no", DbType.String,30),
					        new SQLiteParameter("@pos_frm", DbType.String,30),
					        new SQLiteParameter("@sect_no", DbType.String,2),
					        new SQLiteParameter("@desk_no", DbType.String,10),
					        new SQLiteParameter("@org_sheet", DbType.String,20),
					        new SQLiteParameter("@dalnenia_mobile", DbType.String,255)
                        };
                    // Parameter indexes follow the column order of the insert text. Adding a
                    // column means adding its name, placeholder, parameter and value at the same
                    // position.
                    parameters[0].Value = master.softid;
                    parameters[1].Value = master.sheet_no;
                    parameters[2].Value = master.org_amt;
                    parameters[3].Value = master.real_amt;
                    parameters[4].Value = master.pay_amt;
                    parameters[5].Value = master.ml_amt;
                    parameters[6].Value = master.ret_flag;
                    parameters[7].Value = master.appr_flag;
                    parameters[8].Value = master.pos_memo;
                    parameters[9].Value = master.sheet_type;

                    // Debug trace of the configured branch, stock and the sheet's branch_no before
                    // it is adjusted below.
                    Log.WriteDebug("DalSale,机构编号:" + SysPara.BranchNo + "仓库编号:" + SysPara.StockNo + " branch_no:" + master.branch_no);

                    // A four-character branch is stored with "01" appended, e.g. "0012" becomes
                    // "001201"; other lengths are stored unchanged. A null branch_no throws here,
                    // before any insert, so Add returns false.
                    if (master.branch_no.Length == 4) //只有四位
                        parameters[10].Value = master.branch_no + "01";
                    else
                        parameters[10].Value = master.branch_no;

                    parameters[11].Value = master.oper_date;
                    parameters[12].Value = master.oper_txt;
                    parameters[13].Value = master.deal_no;
                    parameters[14].Value = master.oper_id;
                    parameters[15].Value = master.jh_no;
                    parameters[16].Value = master.vip_no;
                    // A blank or whitespace pos_frm is stored as "PC".
                    if (string.IsNullOrWhiteSpace(master.pos_frm))
                        parameters[17].Value = "PC";
                    else
                        parameters[17].Value = master.pos_frm;
                    parameters[18].Value = master.sect_no;
                    parameters[19].Value = master.desk_no;
                    parameters[20].Value = master.org_sheet;
                    // The mobile-number column is written by this insert and not by AddFarm's
                    // master insert.
                    parameters[21].Value = master.dalnenia_mobile;

                    // ExecuteSqlTran runs the statement inside the open transaction; a failure
                    // jumps to the catch and undoes everything.
                    dt.ExecuteSqlTran(strSql.ToStringEx(), parameters);
                    // The statement is logged with its bound values through
                    // DBSqliteCommon.FormatSqlite after it succeeds.
                    Log.WriteDebug("主表数据:" + DBSqliteCommon.FormatSqlite(strSql.ToStringEx(), parameters));

                    // Lines are inserted in list order, each followed immediately by its child
                    // lines. details must not be null, or the foreach throws and the sale is
                    // rolled back.
                    foreach (pos_detail model in details)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_detail(");
                        strSql.Append("softid,sheet_no,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,sheet_sort,power_id,cost_prc,cost_amt,sale_memo,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,item_name,item_subno,pack_no,item_size,is_itemcs,cls_no,color_id,cm_id,color_name,cm_name,is_print,round_amt,tmpitem_flag,tmpitem_name,item_flag,brand_no,oper_handle,vip_prc,item_barcode,add_amt,sale_prc1");

                        // The ispack column and its placeholder are appended only for
                        // PosTrade.Tianjidingbian, while the parameter array below always ends
                        // with @ispack.
                        if (SysPara.Trade == PosTrade.Tianjidingbian)
                        {
                            strSql.Append($",ispack ");
                        }
                        strSql.Append(" ) ");

                        strSql.Append(" values (");
                        strSql.Append("@softid,@sheet_no,@sub_qty,@org_prc,@real_prc,@org_amt,@real_amt,@spec_type,@spec_sheet,@vip_integral,@sale_man,@ml_amt,@sheet_sort,@power_id,@cost_prc,@cost_amt,@sale_memo,@oper_date,@item_id,@input_bar,@sell_way,@unit_type,@unit_no,@unit_pack,@item_name,@item_subno,@pack_no,@item_size,@is_itemcs,@cls_no,@color_id,@cm_id,@color_name,@cm_name,@is_print,@round_amt,@tmpitem_flag,@tmpitem_name,@item_flag,@brand_no,@oper_handle,@vip_prc,@item_barcode,@add_amt,@sale_prc1");

                        if (SysPara.Trade == PosTrade.Tianjidingbian)
                        {
                            strSql.Append($",@ispack ");
                        }
                        strSql.Append(" ) ");
                        // A fresh parameter array per line; values are assigned by index into it.
                        parameters = new SQLiteParameter[] {
						    new SQLiteParameter("@softid", DbType.String,30),
					        new SQLiteParameter("@sheet_no", DbType.String,20),
					        new SQLiteParameter("@sub_qty", DbType.Decimal,8     ),
					        new SQLiteParameter("@org_prc", DbType.Decimal,8     ),
					        new SQLiteParameter("@real_prc", DbType.Decimal,8    ),
					        new SQLiteParameter("@org_amt", DbType.Decimal,8     ),
					        new SQLiteParameter("@real_amt", DbType.Decimal,8    ),
					        new SQLiteParameter("@spec_type", DbType.String,2   ),
					        new SQLiteParameter("@spec_sheet", DbType.String,20   ),
					        new SQLiteParameter("@vip_integral", DbType.Decimal,8),
					        new SQLiteParameter("@sale_man", DbType.String,4     ),
					        new SQLiteParameter("@ml_amt", DbType.Decimal,8      ),
					        new SQLiteParameter("@sheet_sort", DbType.Int32,4     ),
					        new SQLiteParameter("@power_id", DbType.String,4      ),
					        new SQLiteParameter("@cost_prc", DbType.Decimal,8     ),
					        new SQLiteParameter("@cost_amt", DbType.Decimal,8     ),
					        new SQLiteParameter("@sale_memo", DbType.String,100    ),
					        new SQLiteParameter("@oper_date", System.Data.DbType.DateTime),
					        new SQLiteParameter("@item_id", DbType.Int32,4     ),
					        new SQLiteParameter("@input_bar", DbType.String,30    ),
					        new SQLiteParameter("@sell_way", DbType.String,2    ),
					        new SQLiteParameter("@unit_type", DbType.String,1     ),
					        new SQLiteParameter("@unit_no", DbType.String,30       ),
					        new SQLiteParameter("@unit_pack", DbType.Decimal,8      ),
					        new SQLiteParameter("@item_name", DbType.String,30     ),
					        new SQLiteParameter("@item_subno", DbType.String,30    ),
					        new SQLiteParameter("@pack_no", DbType.Int32           ),
					        new SQLiteParameter("@item_size", DbType.String,30     ),
					        new SQLiteParameter("@is_itemcs", DbType.String,30     ),
					        new SQLiteParameter("@cls_no", DbType.String,10     ),
					        new SQLiteParameter("@color_id", DbType.Int32           ),
					        new SQLiteParameter("@cm_id", DbType.Int32              ),
					        new SQLiteParameter("@color_name", DbType.String,30    ),
					        new SQLiteParameter("@cm_name", DbType.String,30       ),
					        new SQLiteParameter("@is_print", DbType.String,30       ),
					        new SQLiteParameter("@round_amt",DbType.Decimal),
					        new SQLiteParameter("@tmpitem_flag",DbType.String),
					        new SQLiteParameter("@tmpitem_name",DbType.String),
					        new SQLiteParameter("@item_flag",DbType.String,2),
					        new SQLiteParameter("@brand_no",DbType.String),
					        new SQLiteParameter("@oper_handle",DbType.String),
					        new SQLiteParameter("@vip_prc",DbType.Decimal),
					        new SQLiteParameter("@item_barcode",DbType.String),
					        new SQLiteParameter("@add_amt",DbType.Decimal),
					        new SQLiteParameter("@sale_prc1",DbType.Decimal,8),
					        new SQLiteParameter("@ispack",DbType.String,1)
                        };
                        parameters[0].Value = model.softid;
                        parameters[1].Value = model.sheet_no;
                        parameters[2].Value = model.sub_qty;
                        parameters[3].Value = model.org_prc;
                        parameters[4].Value = model.real_prc;
                        parameters[5].Value = model.org_amt;
                        parameters[6].Value = model.real_amt;
                        parameters[7].Value = model.spec_type;
                        parameters[8].Value = model.spec_sheet;
                        parameters[9].Value = model.vip_integral;
                        parameters[10].Value = model.sale_man;
                        // ml_amt is written as 0 for every line, whatever the model holds.
                        parameters[11].Value = 0;
                        parameters[12].Value = model.sheet_sort;
                        parameters[13].Value = model.power_id;
                        parameters[14].Value = model.cost_prc;
                        parameters[15].Value = model.cost_amt;

                        // For lines with sell_way "B" on a sheet that has an org_sheet, the memo
                        // gets a fixed text and the original sheet number in front, followed by
                        // the line's own memo.
                        if (!string.IsNullOrWhiteSpace(master.org_sheet) && model.sell_way == "B")
                        {
                            parameters[16].Value = "按单退货,单号:" + master.org_sheet + model.sale_memo;
                        }
                        else
                        {
                            parameters[16].Value = model.sale_memo;
                        }
                        // Lines take the master's oper_date, so every line of a sheet shares the
                        // master's date even if the model carries another.
                        parameters[17].Value = master.oper_date;
                        parameters[18].Value = model.item_id;
                        parameters[19].Value = model.input_bar;
                        parameters[20].Value = model.sell_way;
                        parameters[21].Value = model.unit_type;
                        parameters[22].Value = model.unit_no;
                        parameters[23].Value = model.unit_pack;
                        parameters[24].Value = model.item_name;
                        parameters[25].Value = model.item_subno;
                        parameters[26].Value = model.pack_no;
                        parameters[27].Value = model.item_size;
                        parameters[28].Value = model.is_itemcs;
                        parameters[29].Value = model.cls_no;
                        parameters[30].Value = model.color_id;
                        parameters[31].Value = model.cm_id;
                        parameters[32].Value = model.color_name;
                        parameters[33].Value = model.cm_name;
                        parameters[34].Value = model.is_print;
                        parameters[35].Value = model.round_amt;
                        parameters[36].Value = model.tmpitem_flag;
                        parameters[37].Value = model.tmpitem_name;
                        parameters[38].Value = model.item_flag;
                        parameters[39].Value = model.brand_no;
                        parameters[40].Value = model.oper_handle;
                        parameters[41].Value = model.vip_prc;
                        parameters[42].Value = model.item_barcode;
                        parameters[43].Value = model.add_amt;
                        parameters[44].Value = model.sale_prc1;
                        // Stored as "1" or "0"; ToDetailModel reads the value back as 1 for
                        // IsTJDBOnlyShowMain.
                        parameters[45].Value = model.IsTJDBOnlyShowMain ? "1" : "0";

                        dt.ExecuteSqlTran(strSql.ToStringEx(), parameters);

                        Log.WriteDebug("明细数据:" + DBSqliteCommon.FormatSqlite(strSql.ToStringEx(), parameters));
                        // Child lines are optional: a null or empty detailcss inserts none.
                        if (model.detailcss != null && model.detailcss.Count > 0)
                        {
                            foreach (var cs in model.detailcss)
                            {
                                strSql = new StringBuilder();
                                strSql.Append("insert into pos_detailcs(");
                                strSql.Append("softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,item_name,item_subno,chg_id)");
                                strSql.Append(" values (");
                                strSql.Append("@softid,@sheet_no,@sheet_sort,@child_id,@cs_qty,@cost_prc,@add_range,@item_name,@item_subno,@chg_id)");
                                // Child-line parameters are rebuilt per child; values come from
                                // the child object, not from its parent line.
                                parameters = new SQLiteParameter[]{
						    new SQLiteParameter("@softid", DbType.Int32,4),
					        new SQLiteParameter("@sheet_no", DbType.String,20),
					        new SQLiteParameter("@sheet_sort", DbType.Int32,4),
					        new SQLiteParameter("@child_id", DbType.Int32,4),
					        new SQLiteParameter("@cs_qty", DbType.Decimal,8),
					        new SQLiteParameter("@cost_prc", DbType.Decimal,8),
					        new SQLiteParameter("@add_range", DbType.Decimal,8),
					        new SQLiteParameter("@item_name", DbType.String,50),
					        new SQLiteParameter("@item_subno", DbType.String,50),
					        new SQLiteParameter("@chg_id", DbType.Int32,4)};
                                parameters[0].Value = cs.softid;
                                parameters[1].Value = cs.sheet_no;
                                parameters[2].Value = cs.sheet_sort;
                                parameters[3].Value = cs.child_id;
                                parameters[4].Value = cs.cs_qty;
                                parameters[5].Value = cs.cost_prc;
                                parameters[6].Value = cs.add_range;
                                parameters[7].Value = cs.item_name;
                                parameters[8].Value = cs.item_subno;
                                parameters[9].Value = cs.chg_id;
                                // Child inserts join the same transaction, so a failing child
                                // undoes the whole sale.
                                dt.ExecuteSqlTran(strSql.ToStringEx(), parameters);
                                Log.WriteDebug("子明细数据:" + DBSqliteCommon.FormatSqlite(strSql.ToStringEx(), parameters));
                            }
                        }
                    }

                    // pays is enumerated without a null check, so callers must pass a list,
                    // possibly empty; a null list throws and the sale is rolled back.
                    foreach (pos_pay model in pays)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_pay(");
                        strSql.Append("softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@sheet_no,@sheet_sort,@oper_date,@pay_type,@pay_way,@card_no,@pay_amt,@pay_memo,@trade_no)");
                        parameters = new SQLiteParameter[] {
						    new SQLiteParameter("@softid", DbType.String,30),
					        new SQLiteParameter("@sheet_no", DbType.String,20),
					        new SQLiteParameter("@sheet_sort", DbType.Int32,4),
					        new SQLiteParameter("@oper_date", System.Data.DbType.DateTime),
					        new SQLiteParameter("@pay_type", DbType.String,2),
					        new SQLiteParameter("@pay_way", DbType.String,3),
					        new SQLiteParameter("@card_no", DbType.String,100),
					        new SQLiteParameter("@pay_amt", DbType.Decimal,8),
					        new SQLiteParameter("@pay_memo", DbType.String,100),
					        new SQLiteParameter("@trade_no",DbType.String,50)
                        };
                        parameters[0].Value = model.softid;
                        parameters[1].Value = model.sheet_no;
                        parameters[2].Value = model.sheet_sort;
                        // Payment rows keep their own oper_date, unlike detail lines, which take
                        // the master's.
                        parameters[3].Value = model.oper_date;
                        parameters[4].Value = model.pay_type;
                        parameters[5].Value = model.pay_way;
                        parameters[6].Value = model.card_no;
                        parameters[7].Value = model.pay_amt;
                        parameters[8].Value = model.pay_memo;
                        parameters[9].Value = model.trade_no;
                        dt.ExecuteSqlTran(strSql.ToStringEx(), parameters);
                        Log.WriteDebug("付款数据:" + DBSqliteCommon.FormatSqlite(strSql.ToStringEx(), parameters));
                    }

                    #region 移动支付

                    // Mobile payment rows are optional; null or empty inserts none.
                    if (payments != null && payments.Count > 0)
                    {
                        foreach (pos_payment model in payments)
                        {
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_payment(");
                            strSql.Append(" softid,sheet_no,paysheet_no, branch_no,jh_no,pay_amt,oper_date,pay_way,oper_type,tpc_no,sheet_type,oper_id,str_memo1,amt_memo1,str_memo2)");
                            strSql.Append(" values (");
                            strSql.Append("@softid,@sheet_no,@paysheet_no,@branch_no,@jh_no,@pay_amt,@oper_date,@pay_way,@oper_type,@tpc_no,@sheet_type,@oper_id,@str_memo1,@amt_memo1,@str_memo2)");
                            parameters = new SQLiteParameter[] {
						        new SQLiteParameter("@softid", DbType.Int32,4),
					            new SQLiteParameter("@sheet_no", DbType.String,30),
					            new SQLiteParameter("@paysheet_no", DbType.String,50),
					            new SQLiteParameter("@branch_no",DbType.String),
					            new SQLiteParameter("@jh_no", DbType.String,2),
					            new SQLiteParameter("@pay_amt", DbType.Decimal,8),
					            new SQLiteParameter("@oper_date", System.Data.DbType.DateTime),
					            new SQLiteParameter("@pay_way", DbType.String,2),
					            new SQLiteParameter("@oper_type", DbType.String,30),
					            new SQLiteParameter("@tpc_no", DbType.String,30),
					            new SQLiteParameter("@sheet_type", DbType.String,30),
					            new SQLiteParameter("@oper_id", DbType.String,30),
                                new SQLiteParameter("@str_memo1", DbType.String,100),
                                new SQLiteParameter("@amt_memo1", DbType.Decimal,8),
                                new SQLiteParameter("@str_memo2", DbType.String,100)
                            };
                            parameters[0].Value = model.softid;
                            parameters[1].Value = model.sheet_no;
                            parameters[2].Value = model.paysheet_no;
                            parameters[3].Value = model.branch_no;
                            parameters[4].Value = model.jh_no;
                            parameters[5].Value = model.pay_amt;
                            // Mobile payment rows take the master's oper_date and a fixed
                            // oper_type "PC".
                            parameters[6].Value = master.oper_date;
                            parameters[7].Value = model.pay_way;
                            parameters[8].Value = "PC";
                            parameters[9].Value = model.tpc_no;
                            parameters[10].Value = model.sheet_type;
                            parameters[11].Value = model.oper_id;
                            parameters[12].Value = model.str_memo1;
                            parameters[13].Value = model.amt_memo1;
                            parameters[14].Value = model.str_memo2;
                            dt.ExecuteSqlTran(strSql.ToStringEx(), parameters);
                            Log.WriteDebug("移动支付数据:" + DBSqliteCommon.FormatSqlite(strSql.ToStringEx(), parameters));
                        }
                    }
                    #endregion

                    #region 口味做法
                    // Taste rows are optional and are written as supplied, keyed by their own
                    // sheet number and line number.
                    if (tastes != null && tastes.Count > 0)
                    {
                        foreach (pos_detailtaste model in tastes)
                        {
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_detailtaste(");
                            strSql.Append("softid,sheet_no,sheet_sort,taste_no,add_range,item_id,taste_name,taste_type)");
                            strSql.Append(" values (");
                            strSql.Append("@softid,@sheet_no,@sheet_sort,@taste_no,@add_range,@item_id,@taste_name,@taste_type)");
                            parameters = new SQLiteParameter[] {
						        new SQLiteParameter("@softid", DbType.Int32,4),
					            new SQLiteParameter("@sheet_no", DbType.String,20),
					            new SQLiteParameter("@sheet_sort", DbType.Int32,4),
					            new SQLiteParameter("@taste_no", DbType.String,3),
					            new SQLiteParameter("@add_range", DbType.Decimal,8),
					            new SQLiteParameter("@item_id", DbType.Int32,4),
					            new SQLiteParameter("@taste_name", DbType.String,50),
					            new SQLiteParameter("@taste_type", DbType.String,10)
                            };
                            parameters[0].Value = model.softid;
                            parameters[1].Value = model.sheet_no;
                            parameters[2].Value = model.sheet_sort;
                            parameters[3].Value = model.taste_no;
                            parameters[4].Value = model.add_range;
                            parameters[5].Value = model.item_id;
                            parameters[6].Value = model.taste_name;
                            parameters[7].Value = model.taste_type;
                            dt.ExecuteSqlTran(strSql.ToStringEx(), parameters);
                            Log.WriteDebug("口味做法数据:" + DBSqliteCommon.FormatSqlite(strSql.ToStringEx(), parameters));
                        }
                    }
                    #endregion

                    #region 销售折扣表

                    // Discount rows are optional; each is written with its own sheet number and
                    // line, not copied from the master.
                    if (zksales != null && zksales.Count > 0)
                    {
                        foreach (var model in zksales)
                        {
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_zksale(softid,sheet_no,sheet_sort,item_id,spec_type,spec_sheet,sub_qty,zk_rate,org_prc,real_prc,org_amt,real_amt) ");
                            strSql.Append("values (@softid,@sheet_no,@sheet_sort,@item_id,@spec_type,@spec_sheet,@sub_qty,@zk_rate,@org_prc,@real_prc,@org_amt,@real_amt)");

                            parameters = new SQLiteParameter[]
                            {
                                new SQLiteParameter("@softid",DbType.Int32,11),
                                new SQLiteParameter("@sheet_no",DbType.String,20),
                                new SQLiteParameter("@sheet_sort",DbType.Int32,11),
                                new SQLiteParameter("@item_id",DbType.Int32,11),
                                new SQLiteParameter("@spec_type",DbType.String,10),
                                new SQLiteParameter("@spec_sheet",DbType.String,20),
                                new SQLiteParameter("@sub_qty",DbType.Decimal,28),
                                new SQLiteParameter("@zk_rate",DbType.Decimal,15),
                                new SQLiteParameter("@org_prc",DbType.Decimal,28),
                                new SQLiteParameter("@real_prc",DbType.Decimal,28),
                                new SQLiteParameter("@org_amt",DbType.Decimal,22),
                                new SQLiteParameter("@real_amt",DbType.Decimal,22)
                            };
                            parameters[0].Value = model.softid;
                            parameters[1].Value = model.sheet_no;
                            parameters[2].Value = model.sheet_sort;
                            parameters[3].Value = model.item_id;
                            parameters[4].Value = model.spec_type;
                            parameters[5].Value = model.spec_sheet;
                            parameters[6].Value = model.sub_qty;
                            parameters[7].Value = model.zk_rate;
                            parameters[8].Value = model.org_prc;
                            parameters[9].Value = model.real_prc;
                            parameters[10].Value = model.org_amt;
                            parameters[11].Value = model.real_amt;
                            dt.ExecuteSqlTran(strSql.ToStringEx(), parameters);
                            Log.WriteDebug("销售折扣表数据:" + DBSqliteCommon.FormatSqlite(strSql.ToStringEx(), parameters));
                        }
                    }

                    #endregion

                    #region 折扣码

                    // The insert text is built once and reused; only the parameter array is
                    // rebuilt for each discount code.
                    if (zkCodes?.Count > 0)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_zkbarcode");
                        strSql.Append("(softid,sheet_no,sheet_sort,zk_barcode");
                        strSql.Append(")values(@softid,@sheet_no,@sheet_sort,@zk_barcode)");

                        foreach (var zkcode in zkCodes)
                        {
                            parameters = new SQLiteParameter[]{
                                new SQLiteParameter("@softid", DbType.Int32),
                                new SQLiteParameter("@sheet_no", DbType.String,20),
					            new SQLiteParameter("@sheet_sort", DbType.Int32),
					            new SQLiteParameter("@zk_barcode", DbType.String,30)
                            };

                            parameters[0].Value = zkcode.softid;
                            parameters[1].Value = zkcode.sheet_no;
                            parameters[2].Value = zkcode.sheet_sort;
                            parameters[3].Value = zkcode.zk_barcode;

                            dt.ExecuteSqlTran(strSql.ToStringEx(), parameters);
                            Log.WriteDebug("折扣码数据:" + DBSqliteCommon.FormatSqlite(strSql.ToStringEx(), parameters));
                        }
                    }

                    #endregion

                    #region 威支付

                    // This block has its own try, so a failure here is logged and the sale still
                    // commits.
                    try
                    {
                        // Counts payment lines whose pay_way is "502"; the update below runs only
                        // when there is at least one and the sheet number contains 'P'.
                        var sameVPayCount = pays.FindAll(p => p.pay_way == "502").Count;
                        if (master?.sheet_no?.IndexOf('P') > -1 && sameVPayCount > 0)
                        {
                            // Takes the text after the last 'P' as the slip's earlier flow_no,
                            // e.g. sheet "S1P12345" gives "12345". A sheet ending in 'P' gives an
                            // empty string.
                            int vpLstIndex = master.sheet_no.LastIndexOf('P');
                            var payOperDate = master.sheet_no.Substring(vpLstIndex + 1);
                            // Renames to the sheet number those slips with that flow_no whose
                            // oper_date equals the latest oper_date among them. Several slips
                            // sharing that latest time are all renamed.
                            var vpsql = $"update pos_t_vpay_sheet SET flow_no='{master.sheet_no}' where flow_no='{payOperDate}' and oper_date=(select oper_date from pos_t_vpay_sheet where flow_no='{payOperDate}' order BY oper_date desc LIMIT 1)";
                            dt.ExecuteNonQuery(vpsql);

                            Log.WriteDebug("更新威支付付款记录单号:" + DBSqliteCommon.FormatSqlite(strSql.ToStringEx(), parameters));
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    #endregion

                    #region 更改原单退货单状态
                    // A sheet with org_sheet marks its original sheet with ret_flag '1'. The
                    // original is looked up in pos_master first, then in pos_master_bak.
                    if (!string.IsNullOrWhiteSpace(master.org_sheet))
                    {
                        string bakTabName = string.Empty;
                        // The count from DalCommon.GetCount chooses the table. When the original
                        // exists in neither, the update goes to pos_master_bak and changes no row.
                        if (DalCommon.GetCount(DbOperate.Bus, "pos_master", "sheet_no='" + master.org_sheet + "'") > 0)
                        {
                            bakTabName = "pos_master";
                        }
                        else
                        {
                            bakTabName = "pos_master_bak";
                        }

                        string sOrdersql = "update " + bakTabName + " set ret_flag='1' where sheet_no='" + master.org_sheet + "'";
                        // Runs in the same transaction with an empty parameter array, since the
                        // sheet number is already in the text.
                        dt.ExecuteSqlTran(sOrdersql, new SQLiteParameter[] { });
                        Log.WriteDebug("更新威支付付款记录单号:" + DBSqliteCommon.FormatSqlite(strSql.ToStringEx(), parameters));
                    }
                    #endregion

                    // Makes every insert and update above visible together.
                    dt.CommitTransaction();
                    res = true;

                    // The serial is recorded after the commit unless POSSheetEndSubRule is "1".
                    // res is already true, so if UpdateSheetNo throws, the catch below logs it and
                    // Add still returns true.
                    if (SysPara.POSSheetEndSubRule != "1")
                        UpdateSheetNo(master.sheet_no);
                }
                catch (Exception ex)
                {
                    // Any failure before the commit undoes every insert of this sale; the error is
                    // logged and false is returned.
                    dt.RollbackTransaction();
                    Log.WriteLog(typeof(DalSale), ex);
                }
                return res;
            }
        }
        #endregion

        #region 销售查询
        /// <summary>
        /// 销售查询
        /// </summary>
        /// <param name="param">查询条件</param>
        /// <returns></returns>
        public DataTable Select(pos_masterParam param, string tableName, string otherWhere = "")
        {
            // Returned as an empty table when the query fails; errors are only written to the
            // debug log.
            DataTable dt = new DataTable();
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    dbconn.OpenConnection();

                    // tableName is inserted into the text as given, so callers choose any table or
                    // view that has these columns.
                    strSql.AppendFormat("select softid,sheet_no,sheet_type,branch_no,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,pos_frm,org_sheet,desk_no,dalnenia_mobile from {0}", tableName);
                    strSql.Append(" where softid=@softid");
                    List<SQLiteParameter> parameters = new List<SQLiteParameter>();
                    // softid is the only condition that is always present; all others are added
                    // when their value is non-empty.
                    parameters.Add(new SQLiteParameter("@softid", DbType.Int32, 4) { Value = param.softid });
                    if (!string.IsNullOrEmpty(param.branch_no))
                    {
                        // Branch is a prefix match, as in GetposInfo.
                        strSql.Append(" and branch_no like @branch_no || '%'");
                        parameters.Add(new SQLiteParameter("@branch_no", DbType.String) { Value = param.branch_no });
                    }
                    if (!string.IsNullOrEmpty(param.sheet_no))
                    {
                        // Sheet number is a suffix match: "0012" finds every sheet whose number
                        // ends in 0012.
                        strSql.Append(" and sheet_no like '%' || @sheet_no");
                        parameters.Add(new SQLiteParameter("@sheet_no", DbType.String) { Value = param.sheet_no });
                    }
                    if (!string.IsNullOrEmpty(param.org_sheet))
                    {
                        // The original sheet number is matched exactly, which finds the return
                        // sheets written against one sale.
                        strSql.Append(" and org_sheet = @org_sheet");
                        parameters.Add(new SQLiteParameter("@org_sheet", DbType.String) { Value = param.org_sheet });
                    }
                    if (!string.IsNullOrEmpty(param.desk_no))
                    {
                        strSql.Append(" and desk_no =@desk_no");
                        parameters.Add(new SQLiteParameter("@desk_no", DbType.String) { Value = param.desk_no });
                    }
                    if (!string.IsNullOrEmpty(param.sheet_type))
                    {
                        strSql.Append(" and sheet_type=@sheet_type");
                        parameters.Add(new SQLiteParameter("@sheet_type", DbType.String) { Value = param.sheet_type });
                    }
                    if (!string.IsNullOrEmpty(param.ret_flag))
                    {
                        strSql.Append(" and ret_flag=@ret_flag");
                        parameters.Add(new SQLiteParameter("@ret_flag", DbType.String) { Value = param.ret_flag });
                    }
                    if (!string.IsNullOrEmpty(param.oper_id))
                    {
                        strSql.Append(" and oper_id=@oper_id");
                        parameters.Add(new SQLiteParameter("@oper_id", DbType.String) { Value = param.oper_id });
                    }
                    if (!string.IsNullOrEmpty(otherWhere))
                    {
                        // otherWhere is appended as raw SQL after " and ", so it must be a
                        // complete condition such as "ret_flag='0'".
                        strSql.AppendFormat(" and {0}", otherWhere);
                    }
                    if (!string.IsNullOrEmpty(param.orderby))
                    {
                        // orderby is inserted as raw text; without it the row order is up to
                        // SQLite, which matters when paging.
                        strSql.AppendFormat(" order by {0}", param.orderby);
                    }
                    if (param.pageIndex != null)
                    {
                        // Page numbers start at 1: pageIndex 3 with pageSize 20 gives limit 40,20,
                        // i.e. rows 41 to 60. Without pageIndex, every matching row is returned.
                        strSql.AppendFormat(" limit {0},{1} ", (param.pageIndex - 1) * param.pageSize, param.pageSize);
                    }
                    dt = dbconn.ExecuteDataTableNew(strSql.ToString(), parameters.ToArray());
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 销售查询
        /// </summary>
        /// <returns></returns>
        public DataTable Select()
        {
            DataTable dt = new DataTable();
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    dbconn.OpenConnection();
                    // Reads every row of pos_master for all merchants, without a filter.
                    strSql.AppendFormat("select softid,sheet_no,sheet_type,branch_no,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,pos_frm,org_sheet from pos_master");

                    // The explicit null cast picks the overload that takes a parameter array.
                    dt = dbconn.ExecuteDataTable(strSql.ToString(), (SQLiteParameter[])null);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 销售明细查询
        /// </summary>
        /// <param name="param">查询明细参数</param>
        /// <returns></returns>
        public DataTable Select(pos_detailParam param)
        {
            DataTable dt = new DataTable();
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    dbconn.OpenConnection();
                    strSql.Append("select softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,item_subno,item_name,pack_no,item_size,is_itemcs,color_id,cm_id,color_name,cm_name,cls_no,is_print,round_amt,item_flag,brand_no,oper_handle,vip_prc,item_barcode ");
                    // add_amt is selected only for Pharmacy or Mix trades and ispack only for
                    // Tianjidingbian, so the returned columns depend on SysPara.Trade; sale_prc1
                    // is always last.
                    if (SysPara.Trade == PosTrade.Pharmacy || SysPara.Trade == PosTrade.Mix)
                    {
                        strSql.Append(" ,add_amt ");
                    }
                    if (SysPara.Trade == PosTrade.Tianjidingbian)
                    {
                        strSql.Append($",ispack ");
                    }
                    strSql.Append(",sale_prc1 from pos_v_detail ");

                    // Reads through pos_v_detail for one sheet of one merchant.
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no");
                    SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.Int32,4),
					    new SQLiteParameter("@sheet_no", DbType.String,30)				};
                    parameters[0].Value = param.softid;
                    parameters[1].Value = param.sheet_no;
                    dt = dbconn.ExecuteDataTable(strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 称重字段取值
        /// </summary>
        /// <param name="id">softid</param>
        /// <param name="itemStr">商品列表</param>
        /// <returns></returns>
        public DataTable SelectWeight(int id, string itemStr)
        {
            DataTable dt = new DataTable();
            try
            {
                StringBuilder strSql = new StringBuilder();
                // This lookup reads item master data, so it runs on the Sys database rather than
                // the Bus one.
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Sys))
                {
                    dbconn.OpenConnection();
                    // itemStr is placed inside IN (...) as given, so it must already be a
                    // comma-separated id list such as "1,2,3"; an empty string makes the statement
                    // fail and an empty table is returned.
                    var sql = String.Format("select item_id,item_flag from bi_item where softid={0} and item_id in ({1})", id, itemStr);
                    dt = dbconn.ExecuteDataTable(sql);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 按编码查询销售单明细
        /// </summary>
        /// <param name="param">查询明细参数</param>
        /// <returns></returns>
        public DataTable SelectByCode(pos_detailParam param)
        {
            DataTable dt = new DataTable();
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    dbconn.OpenConnection();
                    // Lines of the same item and unit are merged into one row: quantities are
                    // summed, and input_bar and oper_date take their maximum.
                    strSql.Append("select softid,sheet_no,item_id,max(input_bar) input_bar,Sum(sub_qty) sub_qty,unit_pack,unit_type,item_subno,item_name,max(oper_date) as oper_date,item_barcode ");
                    if (SysPara.Trade == PosTrade.Tianjidingbian)
                    {
                        // ispack is selected for Tianjidingbian but is not in the group by, so
                        // SQLite takes its value from one row of each group.
                        strSql.Append($",ispack ");
                    }
                    strSql.Append(" from pos_v_detail ");
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no");

                    if (!string.IsNullOrEmpty(param.item_subno))
                    {
                        // A scanned code is compared upper-cased with input_bar and item_barcode,
                        // while item_subno is compared as typed: "ab12" is checked as "AB12"
                        // against barcodes and "ab12" against item_subno.
                        strSql.Append(" and (input_bar=@item_code or item_subno=@item_subno or item_barcode=@item_code) ");
                    }

                    if (SysPara.Trade == PosTrade.Pharmacy)
                    {
                        // In Pharmacy trade only lines with color_id 0 and cm_id 0 are included.
                        strSql.Append(" and (color_id=0 and cm_id=0) ");
                    }

                    // Grouping is by item and unit, so the same item sold in two units gives two
                    // rows.
                    strSql.Append(" group by softid,sheet_no,item_id,item_subno,item_name,unit_pack,unit_type ");

                    SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.Int32,4),
					    new SQLiteParameter("@sheet_no", DbType.String,30),
					    new SQLiteParameter("@item_code", DbType.String,30),
					    new SQLiteParameter("@item_subno", DbType.String,30)				};
                    parameters[0].Value = param.softid;
                    parameters[1].Value = param.sheet_no;
                    // Upper-casing happens here, so the stored barcodes are expected in upper case
                    // for a match.
                    parameters[2].Value = param.item_subno?.ToUpper();
                    parameters[3].Value = param.item_subno;
                    // Without a code only the first two parameters are bound, matching the SQL,
                    // which then has no code placeholders.
                    dt = dbconn.ExecuteDataTable(strSql.ToString(), string.IsNullOrEmpty(param.item_subno) ? parameters.Take(2).ToArray() : parameters);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 口味做法
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public DataTable Select(pos_detailtasteParam param)
        {
            DataTable dt = new DataTable();
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    dbconn.OpenConnection();
                    strSql.Append("select softid,item_id,taste_no,taste_name,taste_type,add_range,sheet_sort from pos_v_detailtaste");
                    // Returns the tastes of one line of one item on one sheet, read through
                    // pos_v_detailtaste.
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort and item_id=@item_id");
                    SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.Int32,4),
					    new SQLiteParameter("@sheet_no", DbType.String,30),
					    new SQLiteParameter("@sheet_sort", DbType.Int32,4),
					    new SQLiteParameter("@item_id", DbType.Int32,10)};
                    parameters[0].Value = param.softid;
                    parameters[1].Value = param.sheet_no;
                    parameters[2].Value = param.sheet_sort;
                    parameters[3].Value = param.item_id;
                    dt = dbconn.ExecuteDataTable(strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 查看该小票是否含有口味，当前的数值
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable SelectNowData(pos_detailtasteParam param)
        {
            DataTable dt = new DataTable();
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    dbconn.OpenConnection();
                    // Reads pos_detailtaste directly rather than the view, for every line of the
                    // sheet.
                    strSql.Append("select taste_name,taste_type,add_range from pos_detailtaste");
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no");
                    SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.Int32,4),
					    new SQLiteParameter("@sheet_no", DbType.String,30)
                    };
                    parameters[0].Value = param.softid;
                    parameters[1].Value = param.sheet_no;
                    dt = dbconn.ExecuteDataTable(strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 查询订单小票全部明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable SelectOrderDetail(pos_detailParam param)
        {
            DataTable dt = new DataTable();
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    dbconn.OpenConnection();
                    // Returns main lines and child lines in one list, with isPrimary 1 for main
                    // lines and 0 for child lines.
                    strSql.Append("select softid,sheet_no,sheet_sort,item_id,sell_way,sub_qty,real_amt,real_prc,org_prc,item_name,item_subno,input_bar,isPrimary from (");
                    strSql.Append("select softid,sheet_no,sheet_sort,item_id,sell_way,sub_qty,real_amt,real_prc,org_prc,item_name,item_subno,input_bar,1 as isPrimary from pos_v_detail");
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no");
                    // UNION rather than UNION ALL, so identical rows from the two halves appear
                    // once.
                    strSql.Append(" union");
                    // Child lines reuse the output columns: child_id as item_id, cs_qty as
                    // quantity, and add_range for amount and both prices. sell_way comes from a
                    // scalar subquery, which in SQLite yields the first detail row's value for the
                    // sheet.
                    strSql.Append(" select softid,sheet_no,sheet_sort,child_id as item_id,(select sell_way  from pos_v_detail  where softid=@softid and sheet_no=@sheet_no) as sell_way,cs_qty as sub_qty,add_range as real_amt,add_range as real_prc,add_range as org_prc,item_name,item_subno,'' as input_bar,0 as isPrimary from pos_v_detailcs");
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no");
                    // Sorting by isPrimary descending puts each main line before the child lines
                    // that share its sheet_sort.
                    strSql.Append(" ) aa order by  sheet_no,sheet_sort,isPrimary desc");
                    SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.Int32,4),
					    new SQLiteParameter("@sheet_no", DbType.String,30)
                    };
                    parameters[0].Value = param.softid;
                    parameters[1].Value = param.sheet_no;
                    dt = dbconn.ExecuteDataTable(strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 按编码查询已下单的数据
        /// </summary>
        /// <param name="sheetNo">单据号</param>
        /// <returns></returns>
        public DataTable Select(string sheetNo)
        {
            DataTable dt = new DataTable();
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    dbconn.OpenConnection();
                    strSql.Append("select softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,item_subno,item_name from pos_v_detail");
                    // Matches by sheet number alone, without softid, so equal numbers under
                    // different merchants are all returned.
                    strSql.Append(" where   sheet_no=@sheet_no");
                    SQLiteParameter[] parameters = {
					    new SQLiteParameter("@sheet_no", DbType.String,30)
                    };
                    parameters[0].Value = sheetNo;
                    dt = dbconn.ExecuteDataTable(strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 获取未发送的单据
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public DataTable GetNotSendPrint(int softid)
        {
            DataTable dt = new DataTable();
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    dbconn.OpenConnection();
                    // Lists the sheet numbers recorded in pos_print for the merchant; an empty
                    // table means none are pending.
                    strSql.Append("select sheet_no from pos_print");
                    strSql.Append(" where   softid=@softid");
                    SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.Int32,4)
                    };
                    parameters[0].Value = softid;
                    dt = dbconn.ExecuteDataTable(strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 查询销售单头部
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public DataTable GetSaleMaster(int softid, string sheet_no)
        {
            DataTable dt = new DataTable();
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    dbconn.OpenConnection();
                    // Reads one sheet's master columns through pos_v_master; an unknown sheet
                    // gives an empty table.
                    strSql.Append("select appr_flag,branch_no,deal_no,jh_no,ml_amt,oper_id,oper_txt,pay_amt,sheet_no,softid,vip_no,oper_date,org_amt,sheet_type,real_amt,pos_memo,desk_no from pos_v_master");
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no");
                    SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.Int32,4),
					    new SQLiteParameter("@sheet_no", DbType.String,30)				};
                    parameters[0].Value = softid;
                    parameters[1].Value = sheet_no;
                    dt = dbconn.ExecuteDataTable(strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 查询销售单体明细
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public DataTable GetSaleDetail(int softid, string sheet_no)
        {
            DataTable dt = new DataTable();
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    dbconn.OpenConnection();
                    // Reads one sheet's lines through pos_v_detail with a fixed column list for
                    // callers that read these names.
                    strSql.Append("select sub_qty,real_amt,input_bar,item_id,item_name,item_subno,ml_amt,is_print,org_prc,org_amt,real_prc,sale_man,sell_way,");
                    strSql.Append(" sheet_no,sheet_sort,softid,spec_type,spec_sheet,power_id,is_itemcs,unit_no,unit_pack,unit_type,vip_integral,sale_memo,round_amt");
                    strSql.Append(" from pos_v_detail");
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no");
                    SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.Int32,4),
					    new SQLiteParameter("@sheet_no", DbType.String,30)				};
                    parameters[0].Value = softid;
                    parameters[1].Value = sheet_no;
                    dt = dbconn.ExecuteDataTable(strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 查询销售单体明细
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="sheet_sort"></param>
        /// <returns></returns>
        public DataTable GetSaleDetailcs(int softid, string sheet_no, int sheet_sort)
        {
            DataTable dt = new DataTable();
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    dbconn.OpenConnection();
                    // ToDetailModel calls this once per detail line and reads exactly these eight
                    // columns, so the list here and that mapping must stay in step.
                    strSql.Append("select child_id,cost_prc,cs_qty,sheet_no,sheet_sort,softid,item_name,item_subno");
                    strSql.Append(" from pos_v_detailcs");
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort");
                    SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.Int32,4),
					    new SQLiteParameter("@sheet_no", DbType.String,30),
					    new SQLiteParameter("@sheet_sort", DbType.Int32,4)				};
                    parameters[0].Value = softid;
                    parameters[1].Value = sheet_no;
                    parameters[2].Value = sheet_sort;
                    // Errors leave dt as the empty table created above, so ToDetailModel sees no
                    // child lines instead of an exception.
                    dt = dbconn.ExecuteDataTable(strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 查询做法
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public DataTable GetSaleDetailTaste(int softid, string sheet_no)
        {
            DataTable dt = new DataTable();
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    dbconn.OpenConnection();
                    // Reads every taste row of one sheet through the view, across all lines.
                    strSql.Append("select add_range,item_id,sheet_no,sheet_sort,softid,taste_no,taste_name,taste_type");
                    strSql.Append(" from pos_v_detailtaste");
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no");
                    SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.Int32,4),
					    new SQLiteParameter("@sheet_no", DbType.String,30)				};
                    parameters[0].Value = softid;
                    parameters[1].Value = sheet_no;
                    dt = dbconn.ExecuteDataTable(strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 查询付款明细
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public DataTable GetSalePay(int softid, string sheet_no)
        {
            DataTable dt = new DataTable();
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    dbconn.OpenConnection();
                    // Reads one sheet's payments through pos_v_payment columns that ToPayModel
                    // also maps.
                    strSql.Append("select card_no,oper_date,pay_amt,pay_memo,pay_type,pay_way,sheet_no,sheet_sort,softid,trade_no");
                    strSql.Append(" from pos_v_pay");
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no");
                    SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.Int32,4),
					    new SQLiteParameter("@sheet_no", DbType.String,30)				};
                    parameters[0].Value = softid;
                    parameters[1].Value = sheet_no;
                    dt = dbconn.ExecuteDataTable(strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalSale), ex);
            }
            return dt;
        }
        #endregion

        #region 删除数据
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="param">查询条件</param>
        public void Del(pos_masterParam param)
        {
            List<string> lstSql = new List<string>();
            SQLiteParameter[] parameters = null;
            // Removes the sheet from both the live and the backup master and detail tables, so it
            // disappears wherever it was stored.
            lstSql.Add("delete from pos_master where softid=@softid and sheet_no=@sheet_no");
            lstSql.Add("delete from pos_detail where softid=@softid and sheet_no=@sheet_no");
            lstSql.Add("delete from pos_master_bak where softid=@softid and sheet_no=@sheet_no");
            lstSql.Add("delete from pos_detail_bak where softid=@softid and sheet_no=@sheet_no");

            //餐饮
            if (SysPara.Trade == PosTrade.Catering)
            {
                // Child lines and tastes are deleted only in Catering trade.
                lstSql.Add("delete from pos_detailcs where softid=@softid and sheet_no=@sheet_no");
                lstSql.Add("delete from pos_detailtaste where softid=@softid and sheet_no=@sheet_no");
            }

            using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
            {
                try
                {
                    dbconn.BeginTransaction();
                    // One parameter array is bound to every statement in the list, so each
                    // statement may use only @softid and @sheet_no.
                    parameters = new SQLiteParameter[]{
					    new SQLiteParameter("@softid", DbType.String,30),
					    new SQLiteParameter("@sheet_no", DbType.String,30)
					};
                    parameters[0].Value = param.softid;
                    parameters[1].Value = param.sheet_no;
                    foreach (string sql in lstSql)
                    {
                        // Statements run in list order inside one transaction.
                        dbconn.ExecuteSqlTran(sql, parameters);
                    }
                    dbconn.CommitTransaction();
                }
                catch (Exception ex)
                {
                    // Rollback keeps the sheet intact if any delete fails; the exception then
                    // reaches the caller.
                    dbconn.RollbackTransaction();
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 获取未上传的销售数据（主表非同步）
        /// </summary>
        /// <returns></returns>
        public int GetNotUpload(int softid)
        {
            int count = 0;
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    dbconn.OpenConnection();
                    strSql.Append("select count(1) from pos_master");
                    // Counts pos_master rows with sheet_type '11' or '31' for the merchant. On
                    // error the exception is logged and 0 is returned, the same as none.
                    strSql.Append(" where sheet_type in('11','31') and  softid=@softid");
                    SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.String,30)
                    };
                    parameters[0].Value = softid;
                    count = UtilityHandler.TryInt(dbconn.GetSingle(strSql.ToString(), parameters));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSale), ex);
            }
            return count;
        }

        public int GetFetChCount(int softid, string oper_id)
        {
            // -1 marks failure: it survives only when the query throws, since a successful count
            // is 0 or more.
            int count = -1;
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    dbconn.OpenConnection();
                    strSql.Append("select count(1) from pos_master");
                    // Counts sheet_type 21 rows of one operator in the live master table.
                    strSql.Append(" where softid=@softid and sheet_type=21 and oper_id=@oper_id");
                    SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.String,30),
					    new SQLiteParameter("@oper_id", DbType.String,4)
                    };
                    parameters[0].Value = softid;
                    parameters[1].Value = oper_id;
                    count = UtilityHandler.TryInt(dbconn.GetSingle(strSql.ToString(), parameters));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSale), ex);
            }
            return count;
        }
        #endregion

        #region 特殊处理
        /// <summary>
        /// 更新单号
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public bool UpdateSheetNo(string sheet_no)
        {
            // The last five characters are the flow number: a sheet ending "12345600042" gives
            // flow_id 42.
            int flow_id = sheet_no.Substring(sheet_no.Length - 5, 5).ToIntEx();
            // The six characters before the flow number get "20" in front: the same ending gives
            // oper_date "20123456". Sheet numbers shorter than 11 characters make Substring throw.
            string oper_date = "20" + sheet_no.Substring(sheet_no.Length - 11, 6);

            DalSheetNo dal = new DalSheetNo();
            // The record takes softid, branch and terminal from SysPara, not from the sheet.
            if (!dal.Add(new pos_t_sheetno()
            {
                softid = SysPara.softid,
                branch_no = SysPara.BranchNo,
                jh_no = SysPara.Jh,
                oper_date = oper_date,
                flow_id = flow_id
            }))
            {
                // A false result from DalSheetNo.Add becomes an exception; otherwise the method
                // returns true.
                throw new Exception("单号生成失败,请重试!");
            }
            return true;
        }

        /// <summary>
        /// 获取异常单据
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        private List<string> GetNotDeal(int softid)
        {
            List<string> deals = new List<string>();
            try
            {
                // Finds deals with no end_date (null or empty) whose start_date lies more than 30
                // days before local now. julianday differences are in days and keep fractions, so
                // 30.5 days already counts.
                string strSql = string.Format("select deal_no from pos_deal where softid={0} and ( end_date is null or end_date='')  and  julianday (datetime('now','localtime'))- julianday(start_date) >30 ", softid);
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    // One row per open deal; the numbers feed the exclusions in DelSaleBak.
                    var dt = dbconn.ExecuteDataTable(strSql);
                    if (dt?.Rows?.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            var deal_no = dr["deal_no"].ToStringEx();
                            deals.Add(deal_no);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors yield an empty list, which makes DelSaleBak prune without exclusions.
                Log.WriteLog(this.GetType(), ex);
            }
            return deals;
        }

        /// <summary>
        /// 获取商品称重信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <param name="packNo"></param>
        /// <returns></returns>
        public List<pos_spec_detail> GetSpecPagDetail(int softid, string sheetNo, int sheet_sort, int packNo)
        {
            List<pos_spec_detail> detail = new List<pos_spec_detail>();
            StringBuilder strSql = new StringBuilder();
            try
            {
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    #region 主表

                    strSql = new StringBuilder();
                    // Live rows for one sheet line and pack are read first, then backup rows; both
                    // are appended to one list.
                    strSql.Append("select * from pos_spec_detail ");
                    strSql.Append($" where softid={softid} ");
                    strSql.Append(" and sheet_no=@sheet_no ");
                    // sheet_sort and packNo are integers written into the text; only the sheet
                    // number is bound.
                    strSql.Append($" and sheet_sort={sheet_sort} ");
                    strSql.Append($" and pack_no={packNo} ");

                    SQLiteParameter[] parameters = {
                        new SQLiteParameter("@sheet_no", DbType.String,30) };
                    parameters[0].Value = sheetNo;
                    var tbDetail = dbconn.ExecuteDataTable(strSql.ToStringEx(), parameters);
                    if (tbDetail?.Rows?.Count > 0)
                    {
                        detail.AddRange(ToSpecDetail(tbDetail));
                    }

                    #endregion

                    #region 备份表

                    strSql = new StringBuilder();
                    strSql.Append("select * from pos_spec_detail_bak ");
                    strSql.Append($" where softid={softid} ");
                    strSql.Append(" and sheet_no=@sheet_no ");
                    strSql.Append($" and sheet_sort={sheet_sort} ");
                    strSql.Append($" and pack_no={packNo} ");

                    // The backup query needs its own parameter array because the first one is
                    // still attached to the earlier command.
                    SQLiteParameter[] bakParameters = {
                        new SQLiteParameter("@sheet_no", DbType.String,30) };
                    bakParameters[0].Value = sheetNo;
                    var tbDetailNAK = dbconn.ExecuteDataTable(strSql.ToStringEx(), bakParameters);
                    if (tbDetailNAK?.Rows?.Count > 0)
                    {
                        detail.AddRange(ToSpecDetail(tbDetailNAK));
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and whatever was collected before the failure is returned.
                Log.WriteLog(typeof(DalSale), ex);
            }
            return detail;
        }
        /// <summary>
        /// 称重商品数据转换
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<pos_spec_detail> ToSpecDetail(DataTable dt)
        {
            // No column checks: each listed column must exist in the table, or the DataRow indexer
            // throws; GetSpecPagDetail catches and logs that.
            List<pos_spec_detail> res = new List<pos_spec_detail>();
            foreach (DataRow dr in dt.Rows)
            {
                res.Add(new pos_spec_detail()
                {
                    softid = dr["softid"].ToIntEx(),
                    sheet_sort = dr["sheet_sort"].ToIntEx(),
                    sheet_no = dr["sheet_no"].ToStringEx(),
                    oper_date = dr["oper_date"].ToStringEx(),
                    item_id = dr["item_id"].ToIntEx(),
                    input_bar = dr["input_bar"].ToStringEx(),
                    sell_way = dr["sell_way"].ToStringEx(),
                    unit_type = dr["unit_type"].ToStringEx(),
                    unit_no = dr["unit_no"].ToStringEx(),
                    unit_pack = dr["unit_pack"].ToDecimal(),
                    sub_qty = dr["sub_qty"].ToDecimal(),
                    org_prc = dr["org_prc"].ToDecimal(),
                    real_prc = dr["real_prc"].ToDecimal(),
                    org_amt = dr["org_amt"].ToDecimal(),
                    real_amt = dr["real_amt"].ToDecimal(),
                    spec_type = dr["spec_type"].ToStringEx(),
                    spec_sheet = dr["spec_sheet"].ToStringEx(),
                    vip_integral = dr["vip_integral"].ToDecimal(),
                    sale_man = dr["sale_man"].ToStringEx(),
                    ml_amt = dr["ml_amt"].ToDecimal(),
                    power_id = dr["power_id"].ToStringEx(),
                    cost_prc = dr["cost_prc"].ToDecimal(),
                    cost_amt = dr["cost_amt"].ToDecimal(),
                    sale_memo = dr["sale_memo"].ToStringEx(),
                    item_subno = dr["item_subno"].ToStringEx(),
                    item_name = dr["item_name"].ToStringEx(),
                    is_itemcs = dr["is_itemcs"].ToStringEx(),
                    is_print = dr["is_print"].ToStringEx(),
                    item_size = dr["item_size"].ToStringEx(),
                    cls_no = dr["cls_no"].ToStringEx(),
                    color_id = dr["color_id"].ToIntEx(),
                    cm_id = dr["cm_id"].ToIntEx(),
                    color_name = dr["color_name"].ToStringEx(),
                    cm_name = dr["cm_name"].ToStringEx(),
                    pack_no = dr["pack_no"].ToIntEx(),
                    round_amt = dr["round_amt"].ToDecimal(),
                    tmpitem_flag = dr["tmpitem_flag"].ToStringEx(),
                    tmpitem_name = dr["tmpitem_name"].ToStringEx(),
                    item_flag = dr["item_flag"].ToStringEx(),
                    brand_no = dr["brand_no"].ToStringEx(),
                    oper_handle = dr["oper_handle"].ToStringEx(),
                    vip_prc = dr["vip_prc"].ToDecimal(),
                    item_barcode = dr["item_barcode"].ToStringEx(),
                    add_amt = dr["add_amt"].ToDecimal()
                });
            }
            return res;
        }

        /// <summary>
        /// 删除销售备份数据
        /// </summary>
        public void DelSaleBak(int softid)
        {
            StringBuilder strSql = new StringBuilder();
            string strCall = string.Empty;
            // Open deals older than 30 days; sheets belonging to them are kept even when their
            // rows are old.
            var deals = GetNotDeal(softid);
            string strWhere = "";
            string payWhere = "";
            // With such deals, two NOT IN clauses are built from the backup masters of those
            // deals: strWhere filters on sheet_no and payWhere on flow_no for the slip table.
            if (deals?.Count > 0)
            {
                // Same quoted-list join as elsewhere, e.g. ('D1','D2') for the deal numbers.
                var str = string.Join("','", deals);
                strSql = new StringBuilder();
                strSql.Append(" and sheet_no NOT in( ");
                strSql.Append(" select sheet_no from pos_master_bak ");
                strSql.Append($"  where softid={softid} ");
                strSql.Append($"  and deal_no in('" + str + "') ");
                strSql.Append(" ) ");
                strWhere = strSql.ToStringEx();

                strSql = new StringBuilder();
                strSql.Append(" and flow_no NOT in( ");
                strSql.Append(" select sheet_no from pos_master_bak ");
                strSql.Append($"  where softid={softid} ");
                strSql.Append($"  and deal_no in('" + str + "') ");
                strSql.Append(" ) ");
                payWhere = strSql.ToStringEx();
            }

            using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
            {
                try
                {
                    // Every deletion below runs in one transaction; any failure rolls all of them
                    // back, and the error is only logged.
                    dbconn.BeginTransaction();
                    strSql = new StringBuilder();
                    strSql.Append(" delete from pos_detail_bak ");
                    strSql.Append($" where softid={softid} ");
                    // Rows whose oper_date lies more than 30 days before local now are removed: a
                    // row 31 days old goes, one exactly 30 days old stays.
                    strSql.Append($" and julianday (datetime('now','localtime'))- julianday(oper_date) >30 " + strWhere);
                    dbconn.ExecuteSqlTran(strSql.ToStringEx());

                    strSql = new StringBuilder();
                    strSql.Append(" delete from pos_pay_bak ");
                    strSql.Append($" where softid={softid} ");
                    // Backup payments follow the same 30-day rule and the same deal exclusion as
                    // backup lines.
                    strSql.Append($" and julianday (datetime('now','localtime'))- julianday(oper_date) >30 " + strWhere);
                    dbconn.ExecuteSqlTran(strSql.ToStringEx());

                    //会员卡支付发往威支付的，未上传成功的，单独保存30天
                    strSql = new StringBuilder();
                    strSql.Append(" delete from pos_payment_bak ");
                    strSql.Append($" where softid={softid} ");
                    // Backup mobile payments are pruned by the same rule and exclusion.
                    strSql.Append($" and julianday (datetime('now','localtime'))- julianday(oper_date) >30 " + strWhere);
                    dbconn.ExecuteSqlTran(strSql.ToStringEx());

                    //威支付保存小票30天
                    strSql = new StringBuilder();
                    // Slips are matched by flow_no, hence payWhere instead of strWhere.
                    strSql.Append(" delete from pos_t_vpay_sheet ");
                    strSql.Append($" where softid={softid} ");
                    strSql.Append($" and julianday (datetime('now','localtime'))- julianday(oper_date) >30 " + payWhere);
                    dbconn.ExecuteSqlTran(strSql.ToStringEx());

                    strSql = new StringBuilder();
                    strSql.Append(" delete from pos_master_bak ");
                    strSql.Append($" where softid={softid} ");
                    strSql.Append($" and julianday (datetime('now','localtime'))- julianday(oper_date) >30 " + strWhere);
                    // The same exclusion keeps the backup masters of open deals, so the subqueries
                    // above keep finding their sheets on later runs.
                    dbconn.ExecuteSqlTran(strSql.ToStringEx());

                    #region 称重备份 天委

                    // Weighing backup rows are pruned only for Tianjidingbian, with no deal
                    // exclusion.
                    if (SysPara.Trade == PosTrade.Tianjidingbian)
                    {
                        strCall = string.Format("delete from pos_spec_detail_bak where   (softid={0}) and  julianday (datetime('now','localtime'))- julianday(oper_date) >30  ", softid);
                        dbconn.ExecuteSqlTran(strCall);
                    }
                    #endregion

                    // Log rows of this merchant and those with softid 0 are pruned by the same
                    // 30-day rule.
                    strCall = string.Format("delete from pos_log where   (softid={0} or softid=0) and  julianday (datetime('now','localtime'))- julianday(oper_date) >30  ", softid);
                    dbconn.ExecuteSqlTran(strCall);

                    dbconn.CommitTransaction();
                }
                catch (Exception ex)
                {
                    dbconn.RollbackTransaction();
                    Log.WriteLog(typeof(DalSale), ex);
                }
            }
        }

        /// <summary>
        /// 更正销售单号
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public bool UpdataSaleSheet(int softid, string tmp)
        {
            bool res = false;
            string strCall = string.Empty;
            using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
            {
                try
                {
                    dbconn.BeginTransaction();
                    // Puts tmp in front of every sheet_no shorter than 20 characters for the
                    // merchant, e.g. tmp "X" turns "ABC" into "XABC"; longer numbers are left
                    // alone. Running it again prefixes again any number still under 20.
                    strCall = string.Format("  update pos_master set sheet_no='{1}'||sheet_no  where softid='{0}'  and length(sheet_no)<20", softid, tmp);
                    dbconn.ExecuteSqlTran(strCall);
                    // The same rewrite is applied to each child table so their rows keep matching
                    // the master by sheet_no.
                    strCall = string.Format("  update pos_detail set sheet_no='{1}'||sheet_no where softid='{0}' and length(sheet_no)<20", softid, tmp);
                    dbconn.ExecuteSqlTran(strCall);

                    strCall = string.Format("  update pos_detailcs set sheet_no='{1}'||sheet_no where softid='{0}' and length(sheet_no)<20", softid, tmp);
                    dbconn.ExecuteSqlTran(strCall);
                    strCall = string.Format("  update pos_detailtaste set sheet_no='{1}'||sheet_no where softid='{0}' and length(sheet_no)<20", softid, tmp);
                    dbconn.ExecuteSqlTran(strCall);

                    // Payment and mobile-payment rows are renamed too; backup tables are not
                    // touched.
                    strCall = string.Format("  update pos_pay set sheet_no='{1}'||sheet_no where softid='{0}' and length(sheet_no)<20", softid, tmp);
                    dbconn.ExecuteSqlTran(strCall);

                    strCall = string.Format("  update pos_payment set sheet_no='{1}'||sheet_no where softid='{0}' and length(sheet_no)<20", softid, tmp);
                    dbconn.ExecuteSqlTran(strCall);

                    // The discount-code table is the last of the seven rewrites.
                    strCall = string.Format("  update pos_zkbarcode set sheet_no='{1}'||sheet_no where softid='{0}' and length(sheet_no)<20", softid, tmp);
                    dbconn.ExecuteSqlTran(strCall);

                    dbconn.CommitTransaction();
                    res = true;
                }
                catch (Exception ex)
                {
                    // Any failure rolls back all seven updates, leaving every number unchanged,
                    // and returns false.
                    dbconn.RollbackTransaction();
                    res = false;
                    Log.WriteLog(typeof(DalSale), ex);
                }
            }
            return res;
        }

        /// <summary>
        /// 获取口味做法数据
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public DataTable GetPoDetailtaste(string softid, string sheet_no)
        {
            using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
            {
                StringBuilder strSql = new StringBuilder();
                // Reads the table, not the view. There is no try/catch, so query errors reach the
                // caller.
                strSql.Append("select softid,sheet_no,sheet_sort,taste_no,add_range,item_id from pos_detailtaste ");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");

                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};
                parameters[0].Value = softid;
                parameters[1].Value = sheet_no;
                return dbconn.ExecuteDataTable(strSql.ToString(), parameters);
            }
        }

        /// <summary>
        /// 销售子表数据
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="sheet_sort"></param>
        /// <returns></returns>
        public DataTable GetPoDetailcs(string softid, string sheet_no, int sheet_sort)
        {
            using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
            {
                StringBuilder strSql = new StringBuilder();
                // Reads one line's child rows through pos_v_detailcs, including chg_id, which
                // GetSaleDetailcs does not select.
                strSql.Append("select softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,item_name,item_subno,chg_id from pos_v_detailcs ");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort");

                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20),
                    new SQLiteParameter("@sheet_sort", DbType.Int32,4)
                };
                parameters[0].Value = softid;
                parameters[1].Value = sheet_no;
                parameters[2].Value = sheet_sort;
                return dbconn.ExecuteDataTable(strSql.ToString(), parameters);
            }
        }

        /// <summary>
        /// 获取单据类型
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public DataTable GetSheetType(int softid, string sheet_no)
        {
            using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
            {
                StringBuilder strSql = new StringBuilder();
                // Returns sheet_type and ret_flag, the pair that GetposInfo's sheetType filter
                // tests.
                strSql.Append("select sheet_type,ret_flag from pos_v_master ");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};
                parameters[0].Value = softid;
                parameters[1].Value = sheet_no;
                return dbconn.ExecuteDataTable(strSql.ToString(), parameters);
            }
        }

        /// <summary>
        /// 获取拆数
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="taste_no"></param>
        /// <returns></returns>
        public string GetQtyDou(int softid, string taste_no)
        {
            string qty_dou = "";
            // Looks up bi_taste in the Sys database.
            using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Sys))
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select qty_dou from bi_taste ");
                strSql.Append(" where softid=@softid and taste_no=@taste_no ");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@taste_no", DbType.String,3)			};
                parameters[0].Value = softid;
                parameters[1].Value = taste_no;
                DataTable dt = dbconn.ExecuteDataTable(strSql.ToString(), parameters);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Only the first matching row is read; "" is returned when the taste is not
                    // found.
                    qty_dou = dt.Rows[0]["qty_dou"].ToStringEx();
                }
                return qty_dou;
            }
        }

        /// <summary>
        /// 新增威宝付
        /// </summary>
        /// <param name="vpay"></param>
        public void AddVPayInfo(pos_t_vpay_sheet vpay)
        {
            DalSheetNo dalSheet = new DalSheetNo();
            StringBuilder strSql = new StringBuilder();
            SQLiteParameter[] parameters = null;
            using (DbHelperSQLite dt = new DbHelperSQLite(DbOperate.Bus))
            {
                try
                {
                    dt.BeginTransaction();
                    strSql = new StringBuilder();
                    // Stores one payment slip in its own transaction. tpc_no is written into
                    // pay_type, the column Getvpaysheets reads back into tpc_no.
                    strSql.Append("insert into pos_t_vpay_sheet(");
                    strSql.Append(" softid,flow_no,order_no,platorderno,other1,status_flag,pay_amt,oper_date,pay_way,pay_type,transaction_id,card_no,settle_amt,pay_name)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@flow_no,@order_no,@platorderno,@other1,@status_flag,@pay_amt,@oper_date,@pay_way,@pay_type,@transaction_id,@card_no,@settle_amt,@pay_name)");

                    parameters = new SQLiteParameter[]{
						    new SQLiteParameter("@softid", DbType.Int32,4),
					        new SQLiteParameter("@flow_no", DbType.String,30),
					        new SQLiteParameter("@order_no", DbType.String,50),
					        new SQLiteParameter("@platorderno", DbType.String,50),
					        new SQLiteParameter("@other1", DbType.String,255),
					        new SQLiteParameter("@status_flag", DbType.String,2),
					        new SQLiteParameter("@pay_amt", DbType.Decimal,8),
					        new SQLiteParameter("@oper_date", System.Data.DbType.DateTime),
					        new SQLiteParameter("@pay_way", DbType.String,2),
					        new SQLiteParameter("@pay_type", DbType.String,30),
					        new SQLiteParameter("@transaction_id", DbType.String,50),
					        new SQLiteParameter("@card_no", DbType.String,100),
                            new SQLiteParameter("@settle_amt", DbType.Decimal,8),
                            new SQLiteParameter("@pay_name", DbType.String,100)
                        };
                    parameters[0].Value = vpay.softid;
                    parameters[1].Value = vpay.flow_no;
                    parameters[2].Value = vpay.order_no;
                    parameters[3].Value = vpay.platorderno;
                    parameters[4].Value = vpay.other1;
                    parameters[5].Value = vpay.status_flag;
                    parameters[6].Value = vpay.pay_amt;
                    parameters[7].Value = vpay.oper_date;
                    parameters[8].Value = vpay.pay_way;
                    parameters[9].Value = vpay.tpc_no;
                    parameters[10].Value = vpay.transaction_id;
                    parameters[11].Value = vpay.card_no;
                    parameters[12].Value = vpay.settle_amt;
                    parameters[13].Value = vpay.pay_name;

                    dt.ExecuteSqlTran(strSql.ToStringEx(), parameters);
                    // A single insert is committed on its own, independent of any sale
                    // transaction.
                    dt.CommitTransaction();
                }
                catch (Exception ex)
                {
                    // Rolled back and rethrown, so the caller sees the failure.
                    dt.RollbackTransaction();
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 删除威宝付
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <param name="orderNo"></param>
        public bool DeleteVPayInfo(int softid, string sheetNo, string orderNo)
        {
            bool res = false;
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    dbconn.OpenConnection();

                    strSql.Append("delete from pos_t_vpay_sheet");
                    // Deletes only rows matching all three of merchant, flow_no and order_no.
                    strSql.Append(" where softid=@softid and flow_no=@sheet_no and order_no=@order_no");
                    SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.Int32,4),
					    new SQLiteParameter("@sheet_no", DbType.String,30),
					    new SQLiteParameter("@order_no", DbType.String,50)					};
                    parameters[0].Value = softid;
                    parameters[1].Value = sheetNo;
                    parameters[2].Value = orderNo;
                    // True only when at least one row was deleted; errors are logged and give
                    // false.
                    res = dbconn.ExecuteNonQuery(strSql.ToString(), parameters) > 0;
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalSale), ex);
            }
            return res;
        }

        /// <summary>
        /// 查询折扣码
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public DataTable GetZkbarcodes(int softid, string sheet_no)
        {
            DataTable dt = new DataTable();
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    dbconn.OpenConnection();

                    strSql.Append("select * from pos_zkbarcode");
                    // sheet_no is placed inside IN (...) as given, so it must already be a quoted
                    // list such as 'S1','S2'.
                    strSql.Append(" where softid=@softid and sheet_no in(" + sheet_no + ")");
                    SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.Int32,4),
					    new SQLiteParameter("@sheet_no", DbType.String,20)};
                    parameters[0].Value = softid;
                    parameters[1].Value = sheet_no;
                    dt = dbconn.ExecuteDataTable(strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 删除折扣码
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        public void DeleteZkbarcodes(int softid, string sheet_no)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    dbconn.OpenConnection();

                    strSql.Append("delete from pos_zkbarcode");
                    // Same list format as GetZkbarcodes: the caller passes the quoted,
                    // comma-separated sheet numbers.
                    strSql.Append(" where softid=@softid and sheet_no  in(" + sheet_no + ")");
                    SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.Int32,4),
					    new SQLiteParameter("@sheet_no", DbType.String,20)};
                    parameters[0].Value = softid;
                    parameters[1].Value = sheet_no;
                    dbconn.ExecuteNonQuery(strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalSale), ex);
            }
        }

        /// <summary>
        /// 查询威支付付款信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <param name="status_flag"></param>
        /// <returns></returns>
        public DataTable GetVPayInfo(int softid, string sheetNo, string status_flag = "11")
        {
            DataTable dt = new DataTable();
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    dbconn.OpenConnection();
                    // Calls with two arguments bind to the overload further down, which has no
                    // status filter; this one is chosen only when status_flag is passed.
                    strSql.Append("select softid,flow_no,order_no,platorderno,other1,status_flag,pay_amt,oper_date,pay_way,pay_type,transaction_id from pos_t_vpay_sheet");
                    // Only slips in the requested status are returned, by default '11'.
                    strSql.Append(" where softid=@softid and flow_no=@sheet_no and status_flag=@status_flag");
                    SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.Int32,4),
					    new SQLiteParameter("@sheet_no", DbType.String,30),
					    new SQLiteParameter("@status_flag", DbType.String,2)				};
                    parameters[0].Value = softid;
                    parameters[1].Value = sheetNo;
                    parameters[2].Value = status_flag;
                    dt = dbconn.ExecuteDataTable(strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 查询备份小票威支付付款信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="saleOperTxt"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public DataTable GetBakVPayInfo(int softid, string saleOperTxt, string sheetNo)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();

            try
            {
                #region 按日期找数据

                // Both ends start at now and change only if saleOperTxt is non-empty.
                DateTime fromDate = DateTime.Now;
                DateTime toDate = DateTime.Now;
                if (Utils.ToStringEx(saleOperTxt, true) != "")
                {
                    // A parsed time opens a 32-day window starting at that time. If parsing fails,
                    // TryParse sets fromDate to DateTime.MinValue while toDate stays now, so the
                    // window covers everything up to now.
                    if (DateTime.TryParse(saleOperTxt, out fromDate))
                        toDate = fromDate.AddDays(32);
                }
                // yyMMddHHmmss turns each end into a 12-digit number, so the window can be
                // compared numerically; within one century a later time gives a larger number.
                string yyMMddHHmmssFrom = fromDate.ToString("yyMMddHHmmss");
                string yyMMddHHmmssTo = toDate.ToString("yyMMddHHmmss");

                ulong fromValue = 0;
                ulong.TryParse(yyMMddHHmmssFrom, out fromValue);
                ulong endValue = 0;
                ulong.TryParse(yyMMddHHmmssTo, out endValue);

                // FileOP.GetBakDataFile supplies the backup database files for this numeric range;
                // with none, the empty table is returned.
                var fileList = FileOP.GetBakDataFile(fromValue, endValue);

                #endregion

                if (fileList == null || fileList.Count == 0)
                    return dt;

                // One query text serves every file; the backup files are queried with the same
                // slip columns as the live table.
                strSql.Append("select softid,flow_no,order_no,platorderno,other1,status_flag,pay_amt,oper_date,pay_way,pay_type,transaction_id,card_no,settle_amt,pay_name from pos_t_vpay_sheet");
                strSql.Append(" where softid=@softid and flow_no=@sheet_no");

                var param = new SQLiteParameter[]
                {
                    new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,30)
                };
                param[0].Value = softid;
                param[1].Value = sheetNo;

                // Files are searched in ascending date order, and the search stops at the first
                // file that returns rows.
                foreach (var row in fileList.OrderBy(p => p.date))
                {
                    #region 查询数据库文件

                    try
                    {
                        // Each backup file is opened with its own connection string, outside
                        // DbHelperSQLite. A file that cannot be opened or queried is skipped by
                        // the empty catch below.
                        string strConn = "Data Source=" + row.fileName + ";Version=3;Journal Mode=WAL;Pooling=true";

                        using (var conn = new SQLiteConnection(strConn))
                        {
                            conn.Open();
                            using (var sc = new SQLiteCommand(strSql.ToStringEx(), conn))
                            {
                                sc.Parameters.Clear();
                                // The same two parameter objects are added to each file's command
                                // after its collection is cleared.
                                sc.Parameters.AddRange(param);
                                using (var da = new SQLiteDataAdapter(sc))
                                {
                                    // dt is replaced for each file, so when no file matches, the
                                    // empty table from the last file read is returned.
                                    dt = new DataTable();
                                    da.Fill(dt);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                    #endregion

                    if (dt?.Rows?.Count > 0)
                    {
                        //遇到有数据即返回，文件已排序
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors outside the per-file loop are logged, and the table collected so far is
                // returned.
                Log.WriteDebug(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 查询威支付付款信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public DataTable GetVPayInfo(int softid, string sheetNo)
        {
            DataTable dt = new DataTable();
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    dbconn.OpenConnection();
                    // Returns the sheet's slips in any status from the live table.
                    strSql.Append("select softid,flow_no,order_no,platorderno,other1,status_flag,pay_amt,oper_date,pay_way,pay_type,transaction_id,card_no,settle_amt,pay_name from pos_t_vpay_sheet");
                    strSql.Append(" where softid=@softid and flow_no=@sheet_no");
                    SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.Int32,4),
					    new SQLiteParameter("@sheet_no", DbType.String,30)				};
                    parameters[0].Value = softid;
                    parameters[1].Value = sheetNo;
                    dt = dbconn.ExecuteDataTable(strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 查询会员最大单号
        /// </summary>
        /// <param name="vipNo">会员号</param>
        /// <returns></returns>
        public string GetMaxSheetNoToVip(string vipNo = "")
        {
            string sheet_No = "";
            using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select max(sheet_No) sheet_No from pos_v_master ");
                // Only sheet_type '11' of the global merchant; the merchant id comes from SysPara,
                // not from a parameter.
                strSql.Append(" where sheet_type='11'  and softid = " + SysPara.softid.ToString());
                // A null, empty or whitespace vipNo means no member filter; a value is trimmed
                // before binding.
                vipNo = string.IsNullOrEmpty(vipNo) ? "" : vipNo.Trim();
                SQLiteParameter[] parameters = new SQLiteParameter[0];
                if (vipNo != "")
                {
                    strSql.Append(" AND vip_no=@vip_no");
                    parameters = new SQLiteParameter[] { new SQLiteParameter("@vip_no", DbType.String, 30) { Value = vipNo } };
                }
                // max() returns one row even without matches, so this reads the single aggregate
                // row.
                var dt = dbconn.ExecuteDataTable(strSql.ToString(), parameters);
                if (dt != null && dt.Rows.Count > 0)
                {
                    sheet_No = dt.Rows[0]["sheet_No"].ToStringEx();
                }
                return sheet_No;
            }
        }

        /// <summary>
        /// 查询单号会员卡号
        /// </summary>
        /// <param name="sheet_No"></param>
        /// <returns></returns>
        public string GetVipNoBySheetNo(string sheet_No)
        {
            string vip_no = "";
            using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select vip_no  from pos_v_master ");
                // Only sheet_type '11', with no softid filter; "" is returned when no row is
                // found.
                strSql.Append(" where sheet_type='11' and sheet_No=@sheet_no");
                SQLiteParameter[] parameters = {
                    new SQLiteParameter("@sheet_no", DbType.String,30) };
                parameters[0].Value = sheet_No;
                var dt = dbconn.ExecuteDataTable(strSql.ToString(), parameters);
                if (dt != null && dt.Rows.Count > 0)
                {
                    vip_no = dt.Rows[0]["vip_no"].ToStringEx();
                }
                return vip_no;
            }
        }

        /// <summary>
        /// 用于大农户的添加
        /// </summary>
        /// <param name="master"></param>
        /// <param name="details"></param>
        public void AddFarm(pos_master master, List<pos_detail> details, List<pos_spec_detail> specDetail, List<pos_pay> pays, pos_poison poison, List<pos_payment> payments = null, List<pos_zkbarcode> zkCodes = null)
        {
            DalSheetNo dalSheet = new DalSheetNo();
            StringBuilder strSql = new StringBuilder();
            SQLiteParameter[] parameters = null;
            using (DbHelperSQLite dt = new DbHelperSQLite(DbOperate.Bus))
            {
                try
                {
                    // Same single-transaction flow as Add, with extra pos_poison and
                    // pos_spec_detail inserts and no debug logging; failures are rethrown after
                    // rollback rather than returned as false.
                    dt.BeginTransaction();

                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_master(");
                    // The master insert has no dalnenia_mobile column, unlike Add.
                    strSql.Append("softid,sheet_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,sheet_type,branch_no,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,pos_frm,sect_no,desk_no,org_sheet)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@sheet_no,@org_amt,@real_amt,@pay_amt,@ml_amt,@ret_flag,@appr_flag,@pos_memo,@sheet_type,@branch_no,@oper_date,@oper_txt,@deal_no,@oper_id,@jh_no,@vip_no,@pos_frm,@sect_no,@desk_no,@org_sheet)");
                    parameters = new SQLiteParameter[]{
							new SQLiteParameter("@softid", DbType.String,30),
					        new SQLiteParameter("@sheet_no", DbType.String,20),
					        new SQLiteParameter("@org_amt", DbType.Decimal,8),
					        new SQLiteParameter("@real_amt", DbType.Decimal,8),
					        new SQLiteParameter("@pay_amt", DbType.Decimal,8),
					        new SQLiteParameter("@ml_amt", DbType.Decimal,8),
					        new SQLiteParameter("@ret_flag", DbType.String,1),
					        new SQLiteParameter("@appr_flag", DbType.String,1),
					        new SQLiteParameter("@pos_memo", DbType.String,100),
					        new SQLiteParameter("@sheet_type", DbType.String,2),
					        new SQLiteParameter("@branch_no", DbType.String,6),
					        new SQLiteParameter("@oper_date", System.Data.DbType.DateTime),
					        new SQLiteParameter("@oper_txt", DbType.String,10),
					        new SQLiteParameter("@deal_no", DbType.String,20),
					        new SQLiteParameter("@oper_id", DbType.String,4),
					        new SQLiteParameter("@jh_no", DbType.String,2),
					        new SQLiteParameter("@vip_no", DbType.String,30),
					        new SQLiteParameter("@pos_frm", DbType.String,30),
					        new SQLiteParameter("@sect_no", DbType.String,2),
					        new SQLiteParameter("@desk_no", DbType.String,10),
					        new SQLiteParameter("@org_sheet", DbType.String,20)
                        };
                    parameters[0].Value = master.softid;
                    parameters[1].Value = master.sheet_no;
                    parameters[2].Value = master.org_amt;
                    parameters[3].Value = master.real_amt;
                    parameters[4].Value = master.pay_amt;
                    parameters[5].Value = master.ml_amt;
                    parameters[6].Value = master.ret_flag;
                    parameters[7].Value = master.appr_flag;
                    parameters[8].Value = master.pos_memo;
                    parameters[9].Value = master.sheet_type;

                    Log.WriteDebug("DalSale,机构编号:" + SysPara.BranchNo + "仓库编号:" + SysPara.StockNo + " branch_no:" + master.branch_no);

                    // Same four-character branch rule as Add: "0012" is stored as "001201".
                    if (master.branch_no.Length == 4) //只有四位
                        parameters[10].Value = master.branch_no + "01";
                    else
                        parameters[10].Value = master.branch_no;

                    parameters[11].Value = master.oper_date;
                    parameters[12].Value = master.oper_txt;
                    parameters[13].Value = master.deal_no;
                    parameters[14].Value = master.oper_id;
                    parameters[15].Value = master.jh_no;
                    parameters[16].Value = master.vip_no;
                    // A blank pos_frm is stored as "PC", as in Add.
                    if (string.IsNullOrWhiteSpace(master.pos_frm))
                        parameters[17].Value = "PC";
                    else
                        parameters[17].Value = master.pos_frm;
                    parameters[18].Value = master.sect_no;
                    parameters[19].Value = master.desk_no;
                    parameters[20].Value = master.org_sheet;

                    // The master row is the first write of the transaction.
                    dt.ExecuteSqlTran(strSql.ToStringEx(), parameters);

                    foreach (pos_detail model in details)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_detail(");
                        // This detail insert always includes ispack, whatever SysPara.Trade is,
                        // and leaves out the tmpitem, item_flag, brand_no, oper_handle, vip_prc,
                        // add_amt and sale_prc1 columns that Add writes.
                        strSql.Append("softid,sheet_no,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,sheet_sort,power_id,cost_prc,cost_amt,sale_memo,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,item_name,item_subno,pack_no,item_size,is_itemcs,cls_no,color_id,cm_id,color_name,cm_name,is_print,round_amt,item_barcode,ispack)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@sheet_no,@sub_qty,@org_prc,@real_prc,@org_amt,@real_amt,@spec_type,@spec_sheet,@vip_integral,@sale_man,@ml_amt,@sheet_sort,@power_id,@cost_prc,@cost_amt,@sale_memo,@oper_date,@item_id,@input_bar,@sell_way,@unit_type,@unit_no,@unit_pack,@item_name,@item_subno,@pack_no,@item_size,@is_itemcs,@cls_no,@color_id,@cm_id,@color_name,@cm_name,@is_print,@round_amt,@item_barcode,@ispack)");
                        parameters = new SQLiteParameter[] {
						    new SQLiteParameter("@softid", DbType.String,30),
					        new SQLiteParameter("@sheet_no", DbType.String,20),
					        new SQLiteParameter("@sub_qty", DbType.Decimal,8     ),
					        new SQLiteParameter("@org_prc", DbType.Decimal,8     ),
					        new SQLiteParameter("@real_prc", DbType.Decimal,8    ),
					        new SQLiteParameter("@org_amt", DbType.Decimal,8     ),
					        new SQLiteParameter("@real_amt", DbType.Decimal,8    ),
					        new SQLiteParameter("@spec_type", DbType.String,2   ),
					        new SQLiteParameter("@spec_sheet", DbType.String,20   ),
					        new SQLiteParameter("@vip_integral", DbType.Decimal,8),
					        new SQLiteParameter("@sale_man", DbType.String,4     ),
					        new SQLiteParameter("@ml_amt", DbType.Decimal,8      ),
					        new SQLiteParameter("@sheet_sort", DbType.Int32,4     ),
					        new SQLiteParameter("@power_id", DbType.String,4      ),
					        new SQLiteParameter("@cost_prc", DbType.Decimal,8     ),
					        new SQLiteParameter("@cost_amt", DbType.Decimal,8     ),
					        new SQLiteParameter("@sale_memo", DbType.String,100    ),
					        new SQLiteParameter("@oper_date", System.Data.DbType.DateTime),
					        new SQLiteParameter("@item_id", DbType.Int32,4     ),
					        new SQLiteParameter("@input_bar", DbType.String,30    ),
					        new SQLiteParameter("@sell_way", DbType.String,2    ),
					        new SQLiteParameter("@unit_type", DbType.String,1     ),
					        new SQLiteParameter("@unit_no", DbType.String,30       ),
					        new SQLiteParameter("@unit_pack", DbType.Decimal,8      ),
					        new SQLiteParameter("@item_name", DbType.String,30     ),
					        new SQLiteParameter("@item_subno", DbType.String,30    ),
					        new SQLiteParameter("@pack_no", DbType.Int32           ),
					        new SQLiteParameter("@item_size", DbType.String,30     ),
					        new SQLiteParameter("@is_itemcs", DbType.String,30     ),
					        new SQLiteParameter("@cls_no", DbType.String,10     ),
					        new SQLiteParameter("@color_id", DbType.Int32           ),
					        new SQLiteParameter("@cm_id", DbType.Int32              ),
					        new SQLiteParameter("@color_name", DbType.String,30    ),
					        new SQLiteParameter("@cm_name", DbType.String,30       ),
					        new SQLiteParameter("@is_print", DbType.String,30       ),
					        new SQLiteParameter("@round_amt",DbType.Decimal),
					        new SQLiteParameter("@item_barcode",DbType.String,30),
					        new SQLiteParameter("@ispack",DbType.String,1)
                        };

                        parameters[0].Value = model.softid;
                        parameters[1].Value = model.sheet_no;
                        parameters[2].Value = model.sub_qty;
                        parameters[3].Value = model.org_prc;
                        parameters[4].Value = model.real_prc;
                        parameters[5].Value = model.org_amt;
                        parameters[6].Value = model.real_amt;
                        parameters[7].Value = model.spec_type;
                        parameters[8].Value = model.spec_sheet;
                        parameters[9].Value = model.vip_integral;
                        parameters[10].Value = model.sale_man;
                        // ml_amt is written as 0 for every line, as in Add.
                        parameters[11].Value = 0;
                        parameters[12].Value = model.sheet_sort;
                        parameters[13].Value = model.power_id;
                        parameters[14].Value = model.cost_prc;
                        parameters[15].Value = model.cost_amt;
                        // sale_memo is stored as given, without the prefix Add puts in front for
                        // returns against an original sheet.
                        parameters[16].Value = model.sale_memo;
                        // Lines take the master's oper_date.
                        parameters[17].Value = master.oper_date;
                        parameters[18].Value = model.item_id;
                        parameters[19].Value = model.input_bar;
                        parameters[20].Value = model.sell_way;
                        parameters[21].Value = model.unit_type;
                        parameters[22].Value = model.unit_no;
                        parameters[23].Value = model.unit_pack;
                        parameters[24].Value = model.item_name;
                        parameters[25].Value = model.item_subno;
                        parameters[26].Value = model.pack_no;
                        parameters[27].Value = model.item_size;
                        parameters[28].Value = model.is_itemcs;
                        parameters[29].Value = model.cls_no;
                        parameters[30].Value = model.color_id;
                        parameters[31].Value = model.cm_id;
                        parameters[32].Value = model.color_name;
                        parameters[33].Value = model.cm_name;
                        parameters[34].Value = model.is_print;
                        parameters[35].Value = model.round_amt;
                        parameters[36].Value = model.item_barcode;
                        parameters[37].Value = model.IsTJDBOnlyShowMain ? "1" : "0";

                        dt.ExecuteSqlTran(strSql.ToStringEx(), parameters);

                        // Child lines are optional and join the same transaction.
                        if (model.detailcss != null && model.detailcss.Count > 0)
                        {
                            foreach (var cs in model.detailcss)
                            {
                                strSql = new StringBuilder();
                                strSql.Append("insert into pos_detailcs(");
                                strSql.Append("softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,item_name,item_subno,chg_id)");
                                strSql.Append(" values (");
                                strSql.Append("@softid,@sheet_no,@sheet_sort,@child_id,@cs_qty,@cost_prc,@add_range,@item_name,@item_subno,@chg_id)");
                                parameters = new SQLiteParameter[]{
						    new SQLiteParameter("@softid", DbType.Int32,4),
					        new SQLiteParameter("@sheet_no", DbType.String,20),
					        new SQLiteParameter("@sheet_sort", DbType.Int32,4),
					        new SQLiteParameter("@child_id", DbType.Int32,4),
					        new SQLiteParameter("@cs_qty", DbType.Decimal,8),
					        new SQLiteParameter("@cost_prc", DbType.Decimal,8),
					        new SQLiteParameter("@add_range", DbType.Decimal,8),
					        new SQLiteParameter("@item_name", DbType.String,50),
					        new SQLiteParameter("@item_subno", DbType.String,50),
					        new SQLiteParameter("@chg_id", DbType.Int32,4)};
                                parameters[0].Value = cs.softid;
                                parameters[1].Value = cs.sheet_no;
                                parameters[2].Value = cs.sheet_sort;
                                parameters[3].Value = cs.child_id;
                                parameters[4].Value = cs.cs_qty;
                                parameters[5].Value = cs.cost_prc;
                                parameters[6].Value = cs.add_range;
                                parameters[7].Value = cs.item_name;
                                parameters[8].Value = cs.item_subno;
                                parameters[9].Value = cs.chg_id;

                                dt.ExecuteSqlTran(strSql.ToStringEx(), parameters);
                            }
                        }
                    }

                    // pays must not be null; a null list throws, and the sale is rolled back and
                    // the error rethrown.
                    foreach (pos_pay model in pays)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_pay(");
                        strSql.Append("softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@sheet_no,@sheet_sort,@oper_date,@pay_type,@pay_way,@card_no,@pay_amt,@pay_memo,@trade_no)");
                        parameters = new SQLiteParameter[] {
						    new SQLiteParameter("@softid", DbType.String,30),
					        new SQLiteParameter("@sheet_no", DbType.String,20),
					        new SQLiteParameter("@sheet_sort", DbType.Int32,4),
					        new SQLiteParameter("@oper_date", System.Data.DbType.DateTime),
					        new SQLiteParameter("@pay_type", DbType.String,2),
					        new SQLiteParameter("@pay_way", DbType.String,3),
					        new SQLiteParameter("@card_no", DbType.String,100),
					        new SQLiteParameter("@pay_amt", DbType.Decimal,8),
					        new SQLiteParameter("@pay_memo", DbType.String,100),
					        new SQLiteParameter("@trade_no",DbType.String,50)
                        };
                        parameters[0].Value = model.softid;
                        parameters[1].Value = model.sheet_no;
                        parameters[2].Value = model.sheet_sort;
                        parameters[3].Value = model.oper_date;
                        parameters[4].Value = model.pay_type;
                        parameters[5].Value = model.pay_way;
                        parameters[6].Value = model.card_no;
                        parameters[7].Value = model.pay_amt;
                        parameters[8].Value = model.pay_memo;
                        parameters[9].Value = model.trade_no;
                        dt.ExecuteSqlTran(strSql.ToStringEx(), parameters);
                    }

                    #region 移动支付

                    if (payments != null && payments.Count > 0)
                    {
                        foreach (pos_payment model in payments)
                        {
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_payment(");
                            strSql.Append(" softid,sheet_no,paysheet_no, branch_no,jh_no,pay_amt,oper_date,pay_way,oper_type,tpc_no,sheet_type,oper_id)");
                            strSql.Append(" values (");
                            strSql.Append("@softid,@sheet_no,@paysheet_no,@branch_no,@jh_no,@pay_amt,@oper_date,@pay_way,@oper_type,@tpc_no,@sheet_type,@oper_id)");
                            parameters = new SQLiteParameter[] {
						        new SQLiteParameter("@softid", DbType.Int32,4),
					            new SQLiteParameter("@sheet_no", DbType.String,30),
					            new SQLiteParameter("@paysheet_no", DbType.String,50),
					            new SQLiteParameter("@branch_no",DbType.String),
					            new SQLiteParameter("@jh_no", DbType.String,2),
					            new SQLiteParameter("@pay_amt", DbType.Decimal,8),
					            new SQLiteParameter("@oper_date", System.Data.DbType.DateTime),
					            new SQLiteParameter("@pay_way", DbType.String,2),
					            new SQLiteParameter("@oper_type", DbType.String,30),
					            new SQLiteParameter("@tpc_no", DbType.String,30),
					            new SQLiteParameter("@sheet_type", DbType.String,30),
					            new SQLiteParameter("@oper_id", DbType.String,30)
                            };
                            parameters[0].Value = model.softid;
                            parameters[1].Value = model.sheet_no;
                            parameters[2].Value = model.paysheet_no;
                            parameters[3].Value = model.branch_no;
                            parameters[4].Value = model.jh_no;
                            parameters[5].Value = model.pay_amt;
                            // Mobile payment rows here take the current time from
                            // DateTimeEx.GetNowLongDate, not the master's oper_date as in Add.
                            parameters[6].Value = DateTimeEx.GetNowLongDate;
                            parameters[7].Value = model.pay_way;
                            parameters[8].Value = "PC";
                            parameters[9].Value = model.tpc_no;
                            parameters[10].Value = model.sheet_type;
                            parameters[11].Value = model.oper_id;
                            dt.ExecuteSqlTran(strSql.ToStringEx(), parameters);
                        }
                    }
                    #endregion

                    #region 大农户才有
                    // Written only when a pos_poison record is supplied, one row for the sheet.
                    if (poison != null)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_poison(");
                        strSql.Append("softid,sheet_no,id_card,sale_date,cust_name,cust_addr,sex,nation,birth_date,dept_name,start_date,end_date,pic_addr1,pic_addr2,memo1,memo2,memo3,memo4,memo5)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@sheet_no,@id_card,@sale_date,@cust_name,@cust_addr,@sex,@nation,@birth_date,@dept_name,@start_date,@end_date,@pic_addr1,@pic_addr2,@memo1,@memo2,@memo3,@memo4,@memo5)");
                        parameters = new SQLiteParameter[] {
                                new SQLiteParameter("@softid",DbType.Int32,4),
                                new SQLiteParameter("@sheet_no",DbType.String,20),
                                new SQLiteParameter("@id_card",DbType.String,20),
                                new SQLiteParameter("@sale_date",DbType.DateTime),
                                new SQLiteParameter("@cust_name",DbType.String,100),
                                new SQLiteParameter("@cust_addr",DbType.String,200),
                                new SQLiteParameter("@sex",DbType.String,2),
                                new SQLiteParameter("@nation",DbType.String,30),
                                new SQLiteParameter("@birth_date",DbType.Date),
                                new SQLiteParameter("@dept_name",DbType.String,200),
                                new SQLiteParameter("@start_date",DbType.DateTime),
                                new SQLiteParameter("@end_date",DbType.DateTime),
                                new SQLiteParameter("@pic_addr1",DbType.String,500),
                                new SQLiteParameter("@pic_addr2",DbType.String,500),
                                new SQLiteParameter("@memo1",DbType.String,200),
                                new SQLiteParameter("@memo2",DbType.String,200),
                                new SQLiteParameter("@memo3",DbType.String,200),
                                new SQLiteParameter("@memo4",DbType.String,200),
                                new SQLiteParameter("@memo5",DbType.String,200)
                        };
                        parameters[0].Value = poison.softid;
                        parameters[1].Value = poison.sheet_no;
                        parameters[2].Value = poison.id_card;
                        parameters[3].Value = poison.sale_date;
                        parameters[4].Value = poison.cust_name;
                        parameters[5].Value = poison.cust_addr;
                        parameters[6].Value = poison.sex;
                        parameters[7].Value = poison.nation;
                        parameters[8].Value = poison.birth_date;
                        parameters[9].Value = poison.dept_name;
                        parameters[10].Value = poison.start_date;
                        parameters[11].Value = poison.end_date;
                        parameters[12].Value = poison.pic_addr1;
                        parameters[13].Value = poison.pic_addr2;
                        parameters[14].Value = poison.memo1;
                        parameters[15].Value = poison.memo2;
                        parameters[16].Value = poison.memo3;
                        parameters[17].Value = poison.memo4;
                        parameters[18].Value = poison.memo5;

                        dt.ExecuteSqlTran(strSql.ToStringEx(), parameters);
                    }

                    #endregion

                    #region 折扣码

                    // The discount-code insert text is built once; only the parameters change per
                    // code.
                    if (zkCodes?.Count > 0)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_zkbarcode");
                        strSql.Append("(softid,sheet_no,sheet_sort,zk_barcode");
                        strSql.Append(")values(@softid,@sheet_no,@sheet_sort,@zk_barcode)");

                        foreach (var zkcode in zkCodes)
                        {
                            parameters = new SQLiteParameter[]{
                                new SQLiteParameter("@softid", DbType.Int32),
                                new SQLiteParameter("@sheet_no", DbType.String,20),
					            new SQLiteParameter("@sheet_sort", DbType.Int32),
					            new SQLiteParameter("@zk_barcode", DbType.String,30)
                            };

                            parameters[0].Value = zkcode.softid;
                            parameters[1].Value = zkcode.sheet_no;
                            parameters[2].Value = zkcode.sheet_sort;
                            parameters[3].Value = zkcode.zk_barcode;

                            dt.ExecuteSqlTran(strSql.ToStringEx(), parameters);
                        }
                    }

                    #endregion

                    // Weighing detail rows are optional and inserted last, still within the same
                    // transaction.
                    if (specDetail?.Count > 0)
                    {
                        foreach (pos_spec_detail model in specDetail)
                        {
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_spec_detail(");
                            strSql.Append("softid,sheet_no,oper_date,sheet_sort,");
                            strSql.Append("item_id,input_bar,sell_way,unit_type, ");
                            strSql.Append("unit_no,unit_pack,sub_qty,org_prc, ");
                            strSql.Append("real_prc,org_amt,real_amt,spec_type, ");
                            strSql.Append("spec_sheet,vip_integral,sale_man,ml_amt, ");
                            strSql.Append("power_id,cost_prc,cost_amt,sale_memo, ");
                            strSql.Append("item_subno,item_name,is_itemcs,is_print, ");
                            strSql.Append("item_size,cls_no,color_id,cm_id,color_name, ");
                            strSql.Append("cm_name,pack_no,round_amt,tmpitem_flag, ");
                            strSql.Append("tmpitem_name,item_flag,brand_no,oper_handle, ");
                            strSql.Append("vip_prc,item_barcode,add_amt ");
                            strSql.Append(")values (");
                            strSql.Append("@softid,@sheet_no,@oper_date,@sheet_sort,");
                            strSql.Append("@item_id,@input_bar,@sell_way,@unit_type, ");
                            strSql.Append("@unit_no,@unit_pack,@sub_qty,@org_prc, ");
                            strSql.Append("@real_prc,@org_amt,@real_amt,@spec_type, ");
                            strSql.Append("@spec_sheet,@vip_integral,@sale_man,@ml_amt, ");
                            strSql.Append("@power_id,@cost_prc,@cost_amt,@sale_memo, ");
                            strSql.Append("@item_subno,@item_name,@is_itemcs,@is_print, ");
                            strSql.Append("@item_size,@cls_no,@color_id,@cm_id,@color_name, ");
                            strSql.Append("@cm_name,@pack_no,@round_amt,@tmpitem_flag, ");
                            strSql.Append("@tmpitem_name,@item_flag,@brand_no,@oper_handle, ");
                            strSql.Append("@vip_prc,@item_barcode,@add_amt ");
                            strSql.Append(" )");
                            parameters = new SQLiteParameter[] {
					        new SQLiteParameter("@softid",DbType.Int32),
					        new SQLiteParameter("@sheet_no",DbType.String,20),
					        new SQLiteParameter("@oper_date",DbType.DateTime),
					        new SQLiteParameter("@sheet_sort",DbType.Int32),
					        new SQLiteParameter("@item_id",DbType.Int32),
					        new SQLiteParameter("@input_bar",DbType.String,30),
					        new SQLiteParameter("@sell_way",DbType.String,2),
					        new SQLiteParameter("@unit_type",DbType.String,1),
					        new SQLiteParameter("@unit_no",DbType.String,30),
					        new SQLiteParameter("@unit_pack",DbType.Decimal,8),
					        new SQLiteParameter("@sub_qty",DbType.Decimal,8),
					        new SQLiteParameter("@org_prc",DbType.Decimal,8),
					        new SQLiteParameter("@real_prc",DbType.Decimal,8),
					        new SQLiteParameter("@org_amt",DbType.Decimal,8),
					        new SQLiteParameter("@real_amt",DbType.Decimal,8),
					        new SQLiteParameter("@spec_type",DbType.String,2),
					        new SQLiteParameter("@spec_sheet",DbType.String,20),
					        new SQLiteParameter("@vip_integral",DbType.Decimal,8),
					        new SQLiteParameter("@sale_man",DbType.String,4),
					        new SQLiteParameter("@ml_amt",DbType.Decimal,8),
					        new SQLiteParameter("@power_id",DbType.String,4),
					        new SQLiteParameter("@cost_prc",DbType.Decimal,8),
					        new SQLiteParameter("@cost_amt",DbType.Decimal,8),
					        new SQLiteParameter("@sale_memo",DbType.String,100),
					        new SQLiteParameter("@item_subno",DbType.String,30),
					        new SQLiteParameter("@item_name",DbType.String,50),
					        new SQLiteParameter("@is_itemcs",DbType.String,1),
					        new SQLiteParameter("@is_print",DbType.String,1),
					        new SQLiteParameter("@item_size",DbType.String,30),
					        new SQLiteParameter("@cls_no",DbType.String,30),
					        new SQLiteParameter("@color_id",DbType.Int32),
					        new SQLiteParameter("@cm_id",DbType.Int32),
					        new SQLiteParameter("@color_name",DbType.String,30),
					        new SQLiteParameter("@cm_name",DbType.String,30),
					        new SQLiteParameter("@pack_no",DbType.Int32),
					        new SQLiteParameter("@round_amt",DbType.Decimal,8),
					        new SQLiteParameter("@tmpitem_flag",DbType.String,1),
					        new SQLiteParameter("@tmpitem_name",DbType.String,50),
					        new SQLiteParameter("@item_flag",DbType.String,2),
					        new SQLiteParameter("@brand_no",DbType.String,15),
					        new SQLiteParameter("@oper_handle",DbType.String,2000),
					        new SQLiteParameter("@vip_prc",DbType.Decimal,8),
					        new SQLiteParameter("@item_barcode",DbType.String,30),
					        new SQLiteParameter("@add_amt",DbType.Decimal,8)
                            };
                            parameters[0].Value = model.softid;
                            parameters[1].Value = model.sheet_no;
                            parameters[2].Value = model.oper_date;
                            parameters[3].Value = model.sheet_sort;
                            parameters[4].Value = model.item_id;
                            parameters[5].Value = model.input_bar;
                            parameters[6].Value = model.sell_way;
                            parameters[7].Value = model.unit_type;
                            parameters[8].Value = model.unit_no;
                            parameters[9].Value = model.unit_pack;
                            parameters[10].Value = model.sub_qty;
                            parameters[11].Value = model.org_prc;
                            parameters[12].Value = model.real_prc;
                            parameters[13].Value = model.org_amt;
                            parameters[14].Value = model.real_amt;
                            parameters[15].Value = model.spec_type;
                            parameters[16].Value = model.spec_sheet;
                            parameters[17].Value = model.vip_integral;
                            parameters[18].Value = model.sale_man;
                            parameters[19].Value = model.ml_amt;
                            parameters[20].Value = model.power_id;
                            parameters[21].Value = model.cost_prc;
                            parameters[22].Value = model.cost_amt;
                            parameters[23].Value = model.sale_memo;
                            parameters[24].Value = model.item_subno;
                            parameters[25].Value = model.item_name;
                            parameters[26].Value = model.is_itemcs;
                            parameters[27].Value = model.is_print;
                            parameters[28].Value = model.item_size;
                            parameters[29].Value = model.cls_no;
                            parameters[30].Value = model.color_id;
                            parameters[31].Value = model.cm_id;
                            parameters[32].Value = model.color_name;
                            parameters[33].Value = model.cm_name;
                            parameters[34].Value = model.pack_no;
                            parameters[35].Value = model.round_amt;
                            parameters[36].Value = model.tmpitem_flag;
                            parameters[37].Value = model.tmpitem_name;
                            parameters[38].Value = model.item_flag;
                            parameters[39].Value = model.brand_no;
                            parameters[40].Value = model.oper_handle;
                            parameters[41].Value = model.vip_prc;
                            parameters[42].Value = model.item_barcode;
                            parameters[43].Value = model.add_amt;
                            dt.ExecuteSqlTran(strSql.ToStringEx(), parameters);
                        }
                    }

                    // Everything above becomes visible together.
                    dt.CommitTransaction();

                    // After the commit, the serial is recorded unless sheet_type is "21" or "41".
                    // If UpdateSheetNo throws, the catch below still runs and the exception
                    // reaches the caller even though the sale is already committed.
                    if (master.sheet_type != "21" && master.sheet_type != "41")
                    {
                        UpdateSheetNo(master.sheet_no);
                    }
                }
                catch (Exception ex)
                {
                    // Before the commit this undoes every insert; the exception is then rethrown
                    // to the caller.
                    dt.RollbackTransaction();
                    throw ex;
                }
            }
        }
        #endregion

        /// <summary>
        /// 获取销售总条数
        /// </summary>
        /// <param name="param"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public int GetSaleTotal(pos_masterParam param, string tableName)
        {
            int count = 0;
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
            {
                dbconn.OpenConnection();

                // Counts with the same filters as Select(pos_masterParam, ...) except org_sheet,
                // plus param.otherWhere appended as raw SQL.
                strSql.AppendFormat("select count(1) from {0}", tableName);
                strSql.Append(" where softid=@softid");
                List<SQLiteParameter> parameters = new List<SQLiteParameter>();
                parameters.Add(new SQLiteParameter("@softid", DbType.Int32, 4) { Value = param.softid });
                if (!string.IsNullOrEmpty(param.branch_no))
                {
                    // Branch prefix and sheet-number suffix match as in Select, so a count and a
                    // page built from the same parameters agree.
                    strSql.Append(" and branch_no like @branch_no || '%'");
                    parameters.Add(new SQLiteParameter("@branch_no", DbType.String) { Value = param.branch_no });
                }
                if (!string.IsNullOrEmpty(param.sheet_no))
                {
                    strSql.Append(" and sheet_no like '%' || @sheet_no");
                    parameters.Add(new SQLiteParameter("@sheet_no", DbType.String) { Value = param.sheet_no });
                }
                if (!string.IsNullOrEmpty(param.desk_no))
                {
                    strSql.Append(" and desk_no =@desk_no");
                    parameters.Add(new SQLiteParameter("@desk_no", DbType.String) { Value = param.desk_no });
                }
                if (!string.IsNullOrEmpty(param.sheet_type))
                {
                    strSql.Append(" and sheet_type=@sheet_type");
                    parameters.Add(new SQLiteParameter("@sheet_type", DbType.String) { Value = param.sheet_type });
                }
                if (!string.IsNullOrEmpty(param.ret_flag))
                {
                    strSql.Append(" and ret_flag=@ret_flag");
                    parameters.Add(new SQLiteParameter("@ret_flag", DbType.String) { Value = param.ret_flag });
                }
                if (!string.IsNullOrEmpty(param.oper_id))
                {
                    strSql.Append(" and oper_id=@oper_id");
                    parameters.Add(new SQLiteParameter("@oper_id", DbType.String) { Value = param.oper_id });
                }
                if (!string.IsNullOrEmpty(param.otherWhere))
                {
                    strSql.AppendFormat(" and {0}", param.otherWhere);
                }
                // There is no try/catch, so errors reach the caller; the scalar is converted with
                // Utils.ToIntEx.
                count = Utils.ToIntEx(dbconn.ExecuteScalar(strSql.ToString(), parameters.ToArray()));
            }
            return count;
        }

        /// <summary>
        /// 查询单据是否今天和结账
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public int IsTodayAndDeal(string sheet_no)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
            {
                // Counts matches of the sheet whose oper_txt equals today's date text from
                // DateTimeEx.GetNowDate and whose deal_no has a pos_deal row for the global
                // merchant; a positive count means both hold.
                strSql.Append("select  count(1) as totalIsToday from  pos_deal  a,pos_v_master b where  a.deal_no=b.deal_no ");
                strSql.Append(" and b.oper_txt=@oper_txt and a.softid=b.softid and b.softid=@softid and sheet_no=@sheet_no ");
                SQLiteParameter[] parameters = {
				    new SQLiteParameter("@softid", DbType.String,30),
				    new SQLiteParameter("@oper_txt", DbType.String,20),
                    new SQLiteParameter("@sheet_no", DbType.String, 50)
                };
                // The merchant comes from SysPara, so the caller passes only the sheet number.
                parameters[0].Value = SysPara.softid;
                parameters[1].Value = DateTimeEx.GetNowDate;
                parameters[2].Value = sheet_no;
                return Utils.ToIntEx(dbconn.GetSingle(strSql.ToString(), parameters));
            }
        }

        #region  已实现
        #region 储值卡

        public void AddPosPaymentInfo(pos_t_vpay_sheet vpay)
        {
            DalSheetNo dalSheet = new DalSheetNo();
            StringBuilder strSql = new StringBuilder();
            SQLiteParameter[] parameters = null;
            using (DbHelperSQLite dt = new DbHelperSQLite(DbOperate.Bus))
            {
                try
                {
                    // A single pos_payment insert in its own transaction.
                    dt.BeginTransaction();
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_payment(");
                    strSql.Append(" softid,sheet_no,paysheet_no, branch_no,jh_no,pay_amt,oper_date,pay_way,oper_type,tpc_no,sheet_type,oper_id)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@sheet_no,@paysheet_no,@branch_no,@jh_no,@pay_amt,@oper_date,@pay_way,@oper_type,@tpc_no,@sheet_type,@oper_id)");

                    parameters = new SQLiteParameter[]{
						    new SQLiteParameter("@softid", DbType.Int32,4),
					        new SQLiteParameter("@sheet_no", DbType.String,30),
					        new SQLiteParameter("@paysheet_no", DbType.String,50),
					        new SQLiteParameter("@branch_no",DbType.String),
					        new SQLiteParameter("@jh_no", DbType.String,2),
					        new SQLiteParameter("@pay_amt", DbType.Decimal,8),
					        new SQLiteParameter("@oper_date", System.Data.DbType.DateTime),
					        new SQLiteParameter("@pay_way", DbType.String,2),
					        new SQLiteParameter("@oper_type", DbType.String,30),
					        new SQLiteParameter("@tpc_no", DbType.String,30),
					        new SQLiteParameter("@sheet_type", DbType.String,30),
					        new SQLiteParameter("@oper_id", DbType.String,30)
                        };
                    // Maps a payment slip onto pos_payment: flow_no becomes sheet_no and order_no
                    // becomes paysheet_no, while branch, terminal and operator come from SysPara.
                    parameters[0].Value = vpay.softid;
                    parameters[1].Value = vpay.flow_no;
                    parameters[2].Value = vpay.order_no;
                    parameters[3].Value = SysPara.BranchNo;
                    parameters[4].Value = SysPara.Jh;
                    parameters[5].Value = vpay.pay_amt;
                    parameters[6].Value = vpay.oper_date;
                    parameters[7].Value = vpay.pay_way;
                    // oper_type is fixed to "PC", as in the mobile payment rows of Add.
                    parameters[8].Value = "PC";
                    parameters[9].Value = vpay.tpc_no;
                    parameters[10].Value = vpay.sheet_type;
                    parameters[11].Value = SysPara.operId;
                    dt.ExecuteSqlTran(strSql.ToStringEx(), parameters);
                    dt.CommitTransaction();
                }
                catch (Exception ex)
                {
                    dt.RollbackTransaction();
                    // Rolled back and rethrown.
                    throw ex;
                }
            }
        }

        #endregion


        #region 餐饮业

        /// <summary>
        /// 批量刷新明经数据
        /// </summary>
        /// <param name="datas"></param>
        public void AddYCData(List<pos_ycdata> datas)
        {
            DalSheetNo dalSheet = new DalSheetNo();
            StringBuilder strSql = new StringBuilder();
            SQLiteParameter[] parameters = null;
            using (DbHelperSQLite dt = new DbHelperSQLite(DbOperate.Bus))
            {
                try
                {
                    // Every row goes in one transaction; one failing insert rolls back the whole
                    // batch, and the error is only logged.
                    dt.BeginTransaction();

                    // datas must not be null; a null list throws and is handled like any other
                    // failure.
                    foreach (var model in datas)
                    {
                        strSql = new StringBuilder();

                        strSql.Append("insert into pos_ycdata(");
                        strSql.Append("softid,oper_date,yc_type,sheet_no,sheet_sort,jh_id,branch_jg,branch_no,oper_id,deal_no,work_id,vip_id,item_id,unit_id,unit_name,unit_factor,sale_qty,org_prc,org_amt,real_prc,real_amt,zk_amt,power_man,chg_stamp)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@oper_date,@yc_type,@sheet_no,@sheet_sort,@jh_id,@branch_jg,@branch_no,@oper_id,@deal_no,@work_id,@vip_id,@item_id,@unit_id,@unit_name,@unit_factor,@sale_qty,@org_prc,@org_amt,@real_prc,@real_amt,@zk_amt,@power_man,@chg_stamp)");

                        parameters = new SQLiteParameter[]{
						    new SQLiteParameter("@softid", DbType.Int32,20),
					        new SQLiteParameter("@oper_date", System.Data.DbType.DateTime),
					        new SQLiteParameter("@yc_type", DbType.Int32,5),
					        new SQLiteParameter("@sheet_no", DbType.String,30),
					        new SQLiteParameter("@sheet_sort",DbType.Int32,5),
					        new SQLiteParameter("@jh_id", DbType.Int32,5),
					        new SQLiteParameter("@branch_jg", DbType.String,4),
					        new SQLiteParameter("@branch_no", DbType.String,6),
					        new SQLiteParameter("@oper_id", DbType.String,4),
					        new SQLiteParameter("@deal_no", DbType.String,25),
					        new SQLiteParameter("@work_id", DbType.String,25),
					        new SQLiteParameter("@vip_id",DbType.String,20),
                            new SQLiteParameter("@item_id",DbType.Int32,20),
					        new SQLiteParameter("@unit_id",DbType.String,20),
                            new SQLiteParameter("@unit_name",DbType.String,30),
                            new SQLiteParameter("@unit_factor",DbType.Decimal,19),
                            new SQLiteParameter("@sale_qty",DbType.Decimal,19),
                            new SQLiteParameter("@org_prc",DbType.Decimal,19),
                            new SQLiteParameter("@org_amt",DbType.Decimal,19),
                            new SQLiteParameter("@real_prc",DbType.Decimal,19),
                            new SQLiteParameter("@real_amt",DbType.Decimal,19),
                            new SQLiteParameter("@zk_amt",DbType.Decimal,19),
					        new SQLiteParameter("@power_man", DbType.String,4),
					        new SQLiteParameter("@chg_stamp", DbType.String,20)
                        };
                        parameters[0].Value = model.softid;
                        parameters[1].Value = model.oper_date;
                        parameters[2].Value = model.yc_type;
                        parameters[3].Value = model.sheet_no;
                        parameters[4].Value = model.sheet_sort;
                        parameters[5].Value = model.jh_id;
                        parameters[6].Value = model.branch_jg;
                        parameters[7].Value = model.branch_no;
                        parameters[8].Value = model.oper_id;
                        parameters[9].Value = model.deal_no;
                        parameters[10].Value = model.work_id;
                        parameters[11].Value = model.vip_id;
                        parameters[12].Value = model.item_id;
                        parameters[13].Value = model.unit_id;
                        parameters[14].Value = model.unit_name;
                        parameters[15].Value = model.unit_factor;
                        parameters[16].Value = model.sale_qty;
                        parameters[17].Value = model.org_prc;
                        parameters[18].Value = model.org_amt;
                        parameters[19].Value = model.real_prc;
                        parameters[20].Value = model.real_amt;
                        parameters[21].Value = model.zk_amt;
                        parameters[22].Value = model.power_man;
                        parameters[23].Value = model.chg_stamp;

                        // Each row gets its own parameter array and is executed inside the open
                        // transaction.
                        dt.ExecuteSqlTran(strSql.ToStringEx(), parameters);
                    }


                    dt.CommitTransaction();
                }
                catch (Exception ex)
                {
                    dt.RollbackTransaction();
                    Log.WriteLog(typeof(DalSale), ex);
                }
            }
        }

        /// <summary>
        /// 删除明经数据
        /// </summary>
        /// <param name="softid"></param>
        public void DelYCData(int softid)
        {

            string strCall = string.Empty;
            using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
            {
                try
                {
                    // Removes pos_ycdata rows older than 10 days for the merchant, outside any
                    // transaction; errors are logged.
                    strCall = string.Format("  delete  from pos_ycdata where  softid={0} and  julianday (datetime('now','localtime'))- julianday(oper_date) >10  ", softid);
                    dbconn.ExecuteNonQuery(strCall);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(DalSale), ex);
                }
            }
        }

        /// <summary>
        /// 查询交班的全部小票
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="deal_no"></param>
        /// <returns></returns>
        public DataTable GetDealOrders(int softid, string deal_no)
        {
            DataTable dt = new DataTable();
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    dbconn.OpenConnection();
                    // Backup masters that belong to the deal; the softid filter applies to the
                    // deal row only.
                    strSql.Append("select b.* from pos_deal a ");
                    strSql.Append("inner join pos_master_bak b ON a.deal_no=b.deal_no");
                    strSql.Append(" where a.softid=@softid and a.deal_no=@deal_no");
                    SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.Int32,4),
					    new SQLiteParameter("@deal_no", DbType.String,30)
                    };
                    parameters[0].Value = softid;
                    parameters[1].Value = deal_no;
                    dt = dbconn.ExecuteDataTable(strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 查询银联支付流水明细 (pos_payment) of one sheet and sheet type
        /// </summary>
        public DataTable GetPayMent(int softid, string sheetNo, string sheetType)
        {
            DataTable dt = new DataTable();
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbconn = new DbHelperSQLite(DbOperate.Bus))
                {
                    dbconn.OpenConnection();
                    strSql.Append("select * from pos_payment");
                    // Filters by sheet number and sheet type, so one sheet's rows of another type
                    // are not returned.
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_type=@sheet_type");
                    SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.Int32,4),
					    new SQLiteParameter("@sheet_no", DbType.String,30),
					    new SQLiteParameter("@sheet_type", DbType.String,2)
                    };
                    parameters[0].Value = softid;
                    parameters[1].Value = sheetNo;
                    parameters[2].Value = sheetType;
                    dt = dbconn.ExecuteDataTable(strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalSale), ex);
            }
            return dt;
        }
        #endregion
        #endregion
    }
}
