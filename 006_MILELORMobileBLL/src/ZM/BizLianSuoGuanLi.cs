/*
 * Read-only queries and price recalculation for six kinds of chain-store documents: requisitions,
 * direct-delivery sheets, distribution outbound and inbound sheets, return requests and return
 * sheets. Most document kinds follow the same path. A master query applies optional filters from a
 * PosOrderParam to one header table, and a detail query fetches the lines of a single sheet
 * number. A row mapper then copies each DataRow into a result model, and the list is serialized to
 * JSON in Result.oResult. Every public entry point first rejects input whose softid is not -4. The
 * upload methods look up each line's item and ask the Pr_GetTransPrice procedure for a price. They
 * then rebuild line amounts and the header total in place and echo the models back as JSON.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// 联锁管理类（增加联锁商的管理）
    /// </summary>
    public class BizLianSuoGuanLi : ILianSuoGuanLi
    {
        /// <summary>
        /// Instance field that every query method overwrites with ErrorCode.NoData when its query
        /// returns no rows. It is read back straight away to fill Result.sErrCode, so its value
        /// only matters within the call that set it.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlSafe(string value)
        {
            // Doubles each single quote so a value can sit inside a quoted SQL literal without
            // ending it. For example, a'b becomes a''b. A null input gives null back, and
            // AppendFormat then writes nothing between the quotes.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 要货申请单

        /// <summary>
        /// 查询要货申请单主表
        /// </summary>
        public override Result SelectBnMaster(PosOrderParam param)
        {
            // bResult starts false and is set to true only after the query has run. The
            // early-return path for a bad softid therefore reports failure with errMsg filled.
            Result rs = new Result();
            DataTable dt = new DataTable();
            rs.bResult = false;

            // Every entry point in this class accepts only softid -4. A null param is caught by
            // the same test before any field of it is read.
            if (param == null || param.softid != -4)
            {
                rs.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rs;
            }

            StringBuilder sbSql = new StringBuilder();
            // sup_no is aliased as d_branch_no so the mapper reads the source branch under the
            // same column name that the distribution-sheet queries use.
            sbSql.Append(" SELECT sheet_no,oper_id,order_man,valid_date,oper_date,approve_date,total_amount,");
            sbSql.Append("approve_flag,branch_no,order_status,del_flag,sup_no as d_branch_no,send_date ");
            sbSql.Append(" FROM co_t_order_main  ");
            // Requisition headers are the co_t_order_main rows whose trans_no is N. All later
            // filters are ANDed onto this base condition.
            sbSql.Append(" WHERE trans_no = 'N'   ");
            // ISNULL makes a header with no approve flag count as '0'. Passing approve_flag "0"
            // therefore returns both unapproved rows and rows whose flag is null.
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sbSql.AppendFormat(" AND ISNULL(approve_flag,'0')='{0}' ", SqlSafe(param.approve_flag));
            }     
            if (!string.IsNullOrWhiteSpace(param.order_status))
            {
                sbSql.AppendFormat(" AND  order_status = '{0}' ", SqlSafe(param.order_status));
            }
            // Branch filters are prefix matches. A branchNo of "01" matches branches such as
            // "0101" and "0102", not only "01" itself.
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo1 = param.branchNo;
                sbSql.AppendFormat(" and branch_no like '{0}%'", SqlSafe(branchNo1));
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string d_branchNo = param.d_branchNo;
                sbSql.AppendFormat(" AND sup_no like '{0}%' ", SqlSafe(d_branchNo));
            }
            // Sheet number and operator are exact matches. Whitespace-only values are treated as
            // absent and add no condition.
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sbSql.AppendFormat(" and sheet_no='{0}'", SqlSafe(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sbSql.AppendFormat(" and oper_id='{0}'", SqlSafe(param.oper_id));
            }
            // The end bound is applied only when a begin bound is also given. An endDate on its
            // own is ignored. Both bounds are inclusive and are compared as text literals that SQL
            // Server converts against oper_date.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sbSql.AppendFormat(" and [oper_date] >= '{0}'", SqlSafe(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sbSql.AppendFormat(" and [oper_date] <= '{0}'", SqlSafe(param.endDate));
                }
            }

            // The finished statement is logged in full before it runs, so the debug log shows
            // exactly which filters were applied.
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "要货申请 查询主单 参数sql： " + (UtilityHandler.ToStringEx(sbSql)));
            dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(sbSql));
            // A null table, a null row collection or zero rows all take the no-data branch.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                rs.oResult = JsonHelp.ToString(ToBnMasterModel(dt));
            }
            else
            {
                // No rows is not treated as a failure. bResult still ends true, and the caller
                // tells "nothing found" apart by sErrCode being the NoData code and oResult left
                // unset.
                errorEr = ErrorCode.NoData;
                rs.sErrCode = ((int) errorEr).ToString();
            }
            rs.bResult = true;
            return rs;
        }

        /// <summary>
        /// 赋值
        /// </summary>
        public List<bn_masterResult> ToBnMasterModel(DataTable dts)
        {
            // Builds one bn_masterResult per row, in the row order the query returned. An empty
            // table gives an empty list. softid is stamped as -4 on every model rather than read
            // from the row.
            List<bn_masterResult> list = new List<bn_masterResult>();
            bn_masterResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new bn_masterResult();
                model.softid = -4;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                model.d_branch_no = UtilityHandler.ToStringEx(row["d_branch_no"]);
                model.sheet_amt = UtilityHandler.ToDecimalEx(row["total_amount"]);
                model.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                // The requisition's order_man column is exposed as deal_man, and order_status
                // (below) as order_flag, so clients see the same names as on distribution sheets.
                model.deal_man = UtilityHandler.ToStringEx(row["order_man"]);
                // A date column is parsed only when its text is non-empty. Otherwise the model's
                // date property keeps whatever default the model type gives it. The text is parsed
                // back with DateTime.Parse, so it depends on the current culture reading the
                // format that ToStringEx produced.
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
                model.order_flag = UtilityHandler.ToStringEx(row["order_status"]);
                model.approve_flag = UtilityHandler.ToStringEx(row["approve_flag"]);
                model.del_flag = UtilityHandler.ToStringEx(row["del_flag"]);
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 获取要货申请单明细
        /// </summary>
        public override Result SelectBnDetail(PosOrderParam param)
        {
            Result rs = new Result();
            DataTable dt = new DataTable();
            rs.bResult = false;

            if (param == null || param.softid != -4)
            {
                rs.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rs;
            }

            StringBuilder sbSql = new StringBuilder();
            // The outer select reads from the derived table aa. Column names such as order_qnty
            // and out_qty there already refer to the converted quantities computed inside aa, not
            // to the raw child-table columns.
            sbSql.Append(" select aa.sheet_no,sheet_sort,aa.item_no,memo,aa.barcode,aa.unit_no,aa.unit_factor,order_qnty,in_price,sub_amount,dh_qty,valid_date,other1,");
            // org_amt is price times the quantity as exposed by aa. For an approved line with
            // order_qnty 24 and unit_factor 12 it uses 2, so in_price 5 gives 10.0000.
            sbSql.Append(" approve_date,discount,c.item_subno,cast(([in_price]*[order_qnty]) as numeric(18,4)) as org_amt,out_qty ");
            sbSql.Append("  , aa.storage_no,bb.storage_name as storage_name,stock_qty,aa.storage_no_d,dd.storage_name as storage_name_d,stock_qty_d  ");
            sbSql.Append(" from( ");
            // bi_t_item_unit is matched either on its item_no or on its memo, and it must have the
            // same unit_factor as the line. When the matched unit row is marked with the base-unit
            // text, its item_no is used as the code. Otherwise its memo is used. With no matching
            // unit row, memo is null.
            sbSql.Append(" select a.sheet_no,a.sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end as memo,barcode,unit_no,a.unit_factor,a.discount,");
            // Approved lines (approve_flag '1') have out_qty and order_qnty divided by unit_factor
            // and rounded to four decimals. For example, 24 with factor 12 becomes 2.0000. Lines
            // not approved pass through as stored.
            sbSql.Append(" case approve_flag when '1' then   cast((out_qty/a.unit_factor) as numeric(18,4))  else out_qty  end out_qty,");
            sbSql.Append(" case approve_flag when '1' then   cast((order_qnty/a.unit_factor) as numeric(18,4))  else order_qnty  end  as order_qnty,in_price,a.sub_amount,dh_qty,a.valid_date,a.other1,a.approve_date ");
            // d_branch_no is the first four characters of sup_no with '01' appended. A
            // two-character sup_no "02" becomes "0201", while a four-character "0305" stays
            // "0305". This derived code is what the source-side stock joins use.
            sbSql.Append("  ,d.storage_no,d.storage_name,e.stock_qty,f.storage_no as storage_no_d,f.storage_name as  storage_name_d,g.stock_qty as stock_qty_d,t.branch_no,left(t.sup_no+'01',4) as d_branch_no  ");
            // The inner join to the header restricts the lines to sheets whose header has trans_no
            // N. It also supplies approve_flag, branch_no and sup_no to the expressions above.
            sbSql.Append(" FROM co_t_order_child  a  inner join co_t_order_main t on t.trans_no = 'N' and a.sheet_no=t.sheet_no left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            // d and e give the storage target and the current stock for the item at the requesting
            // branch. f and g give the same for the derived source branch. All of them are left
            // joins, so a missing stock row leaves those columns null instead of dropping the
            // line.
            sbSql.Append("  left join ic_t_branch_stock_target d on t.branch_no=d.branch_no and a.item_no=d.item_no  ");
            sbSql.Append("  left join ic_t_branch_stock e on t.branch_no=e.branch_no and a.item_no=e.item_no  ");
            sbSql.Append("  left join ic_t_branch_stock_target f on left(t.sup_no+'01',4)=f.branch_no and a.item_no=f.item_no  ");
            sbSql.Append("  left join ic_t_branch_stock g on left(t.sup_no+'01',4)=g.branch_no and a.item_no=g.item_no  ");
            // Only the sheet number filters the lines. A null or empty sheetNo produces
            // sheet_no='' and normally yields the no-data result.
            sbSql.AppendFormat(" WHERE a.sheet_no='{0}'", SqlSafe(param.sheetNo));
            // Item info is joined on the unit-derived memo, so item_subno is null for lines with
            // no matching unit row.
            sbSql.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo ");
            // Storage names are resolved per branch. The requesting side uses the header's
            // branch_no and the source side uses the derived four-character code, so the same
            // storage_no can name different storages at the two ends.
            sbSql.Append(" left join bi_t_storage_info bb on aa.storage_no=bb.storage_no And aa.branch_no=bb.branch_no");
            sbSql.Append(" left join bi_t_storage_info dd on aa.storage_no_d=dd.storage_no And aa.d_branch_no=dd.branch_no");

            Log.WriteDebug(typeof(BizLianSuoGuanLi), "要货申请 查询明细 参数sql： " + (UtilityHandler.ToStringEx(sbSql)));
            dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(sbSql));
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                rs.oResult = JsonHelp.ToString(ToBnDetalModel(dt));
            }
            else
            {
                errorEr = ErrorCode.NoData;
                rs.sErrCode = ((int) errorEr).ToString();
            }
            rs.bResult = true;
            return rs;
        }

        /// <summary>
        /// 赋值
        /// </summary>
        public List<bn_detailResult> ToBnDetalModel(DataTable dts)
        {
            // Maps each detail row to a bn_detailResult in query order. An empty table yields an
            // empty list.
            List<bn_detailResult> list = new List<bn_detailResult>();
            bn_detailResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new bn_detailResult();
                model.softid = -4;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(row["sheet_sort"]);
                // The item id prefers the unit-derived memo code and falls back to the line's own
                // item_no when memo is blank or null. Unlike the distribution mappers, no 'S'
                // prefix is added here.
                model.item_id = UtilityHandler.ToStringEx(row["memo"]);
                if (string.IsNullOrWhiteSpace(model.item_id))
                {
                    model.item_id = UtilityHandler.ToStringEx(row["item_no"]);
                }
                model.input_bar = UtilityHandler.ToStringEx(row["item_subno"]);
                model.max_pack = UtilityHandler.ToDecimalEx(row["unit_factor"]);
                model.unit_no = UtilityHandler.ToStringEx(row["unit_no"]);
                // base_qty and sub_qty both take the same converted order_qnty value, so the two
                // properties are always equal in this result.
                model.base_qty = UtilityHandler.ToDecimalEx(row["order_qnty"]);
                model.sub_qty = UtilityHandler.ToDecimalEx(row["order_qnty"]);
                // mo_qty carries out_qty and mo_give_qty carries dh_qty, both already converted to
                // units for approved lines by the query.
                model.mo_qty = UtilityHandler.ToDecimalEx(row["out_qty"]);
                model.mo_give_qty = UtilityHandler.ToDecimalEx(row["dh_qty"]);
                model.real_prc = UtilityHandler.ToDecimalEx(row["in_price"]);
                model.zk_rate = UtilityHandler.ToDecimalEx(row["discount"]);
                model.sub_amt = UtilityHandler.ToDecimalEx(row["sub_amount"]);
                if (row["valid_date"] != null && UtilityHandler.ToStringEx(row["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(row["valid_date"]));
                }
                model.m_memo = UtilityHandler.ToStringEx(row["other1"]);
                // curr_pack repeats unit_factor, which was already copied into max_pack above, so
                // the two pack fields always match.
                model.curr_pack = UtilityHandler.ToDecimalEx(row["unit_factor"]);
                model.storage_no = UtilityHandler.ToStringEx(row["storage_no"]);
                model.storage_name = UtilityHandler.ToStringEx(row["storage_name"]);
                model.stock_qty = UtilityHandler.ToDecimalEx(row["stock_qty"]);
                model.storage_no_d = UtilityHandler.ToStringEx(row["storage_no_d"]);
                model.storage_name_d = UtilityHandler.ToStringEx(row["storage_name_d"]);
                model.stock_qty_d = UtilityHandler.ToDecimalEx(row["stock_qty_d"]);
                list.Add(model);
            }
            return list;
        }

        #endregion

        #region 直配单

        /// <summary>
        /// 查询直配单单据主表
        /// </summary>
        public override Result SelectIcMaster(PosOrderParam param)
        {
            Result rs = new Result();
            DataTable dt = new DataTable();
            rs.bResult = false;

            if (param == null || param.softid != -4)
            {
                rs.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rs;
            }

            StringBuilder sbSql = new StringBuilder();
            // Direct-delivery headers come from ic_t_dist_inout_master restricted to trans_no ZP.
            // The other distribution queries below share the same table and differ only by
            // trans_no.
            sbSql.Append(" SELECT sheet_no,trans_no,branch_no,d_branch_no,voucher_no,deal_man,oper_id,oper_date, ");
            sbSql.Append(" approve_flag,approve_man,approve_date,other1,order_status,total_amount,valid_date,del_flag,startpick_flag,picksheet_no ");
            sbSql.Append(" FROM ic_t_dist_inout_master ");
            sbSql.Append(" WHERE  trans_no = 'ZP'  ");
            // A startpick_flag of exactly "1" replaces any approve_flag filter. It selects
            // unapproved sheets (null or '0') whose pick flag is '1', and approve_flag is then
            // ignored entirely.
            if (!string.IsNullOrWhiteSpace(param.startpick_flag) && param.startpick_flag == "1")
            {
                sbSql.Append(" AND  ISNULL(approve_flag,'0')='0'  and  ISNULL(startpick_flag,'0')='1'  ");
            }
            else if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sbSql.AppendFormat(" AND ISNULL(approve_flag,'0')='{0}' ", SqlSafe(param.approve_flag)); 
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo1 = param.branchNo;
                sbSql.AppendFormat(" and  branch_no like '{0}%'", SqlSafe(branchNo1));
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string d_branchNo = param.d_branchNo;
                sbSql.AppendFormat(" AND d_branch_no like '{0}%' ", SqlSafe(d_branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sbSql.AppendFormat(" and  sheet_no='{0}'", SqlSafe(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sbSql.AppendFormat(" and oper_id='{0}'", SqlSafe(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sbSql.AppendFormat(" and  oper_date >= '{0}'", SqlSafe(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sbSql.AppendFormat(" and  oper_date <= '{0}'", SqlSafe(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizLianSuoGuanLi), " 直配单查询主表 参数sql： " + sbSql.ToString());
            dt = DbHelperSQL.QueryTable(sbSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // The ZP master rows are mapped by DataRowToIcLhModel. The same model type is also
                // filled by DataRowToTQModel for return sheets.
                rs.oResult = JsonHelp.ToString(DataRowToIcLhModel(dt));
            }
            else
            {
                errorEr = ErrorCode.NoData;
                rs.sErrCode = ((int) errorEr).ToString();
            }
            rs.bResult = true;
            return rs;
        }

        /// <summary>
        /// DataRow转成Model
        /// </summary>
        public List<ic_t_dist_inout_masterResult> DataRowToIcLhModel(DataTable dts)
        {
            // Copies the header columns one-to-one into ic_t_dist_inout_masterResult, with softid
            // fixed at -4. An empty table yields an empty list.
            List<ic_t_dist_inout_masterResult> list = new List<ic_t_dist_inout_masterResult>();
            ic_t_dist_inout_masterResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ic_t_dist_inout_masterResult();
                model.softid = -4;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                model.d_branch_no = UtilityHandler.ToStringEx(row["d_branch_no"]);
                model.trans_no = UtilityHandler.ToStringEx(row["trans_no"]);
                model.voucher_no = UtilityHandler.ToStringEx(row["voucher_no"]);
                model.total_amount = UtilityHandler.ToDecimalEx(row["total_amount"]);
                model.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                model.deal_man = UtilityHandler.ToStringEx(row["deal_man"]);
                model.approve_man = UtilityHandler.ToStringEx(row["approve_man"]);
                model.approve_flag = UtilityHandler.ToStringEx(row["approve_flag"]);
                // Here the test uses DataRow's object ToString. A DBNull cell prints as an empty
                // string, so null dates are skipped and never reach DateTime.Parse.
                if (row["oper_date"] != null && row["oper_date"].ToString() != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(row["oper_date"]));
                }
                if (row["approve_date"] != null && row["approve_date"].ToString() != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(row["approve_date"]));
                }
                if (row["valid_date"] != null && row["valid_date"].ToString() != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(row["valid_date"]));
                }
                model.order_status = UtilityHandler.ToStringEx(row["order_status"]);
                model.other1 = UtilityHandler.ToStringEx(row["other1"]);
                model.del_flag = UtilityHandler.ToStringEx(row["del_flag"]);
                model.startpick_flag = UtilityHandler.ToStringEx(row["startpick_flag"]);
                model.picksheet_no = UtilityHandler.ToStringEx(row["picksheet_no"]);
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 获取直配单单据明细
        /// </summary>
        public override Result SelectIcDetail(PosOrderParam param)
        {
            Result rs = new Result();
            DataTable dt = new DataTable();
            rs.bResult = false;

            if (param == null || param.softid != -4)
            {
                rs.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rs;
            }

            StringBuilder sbSql = new StringBuilder();
            // The outer select prefixes memo with 'S'. When memo is null, the concatenation is
            // normally null as well, and the mapper supplies the fallback. The join to
            // bi_t_item_info still uses the unprefixed aa.memo.
            sbSql.Append(" select aa.sheet_no,sheet_sort,voucher_no,voucher_sheet_sort,aa.item_no,aa.barcode,('S'+memo) as memo,");
            sbSql.Append("aa.unit_no,aa.unit_factor,inout_qty,order_freeqty,c.item_subno,chest_no,sub_amount,aa.in_price,aa.out_price,aa.discount,aa.other1  ");
            sbSql.Append(" from( ");
            sbSql.Append(" SELECT a.sheet_no,a.sheet_sort,a.voucher_no,a.voucher_sheet_sort,a.item_no,a.barcode,a.sub_amount,a.in_price,a.out_price,");
            sbSql.Append(" case b.memo  when '基本单位' then b.[item_no] else b.memo end as memo,unit_no,a.unit_factor,chest_no,");
            // inout_qty is divided by unit_factor only for approved sheets. For example, an
            // approved 36 with factor 6 becomes 6.0000. order_freeqty is passed through
            // unconverted.
            sbSql.Append("  order_freeqty,case approve_flag when '1' then  cast((inout_qty/a.[unit_factor]) as numeric(18,4) ) else inout_qty end  as inout_qty,a.discount,a.other1 ");
            // The inner join limits the lines to sheets whose header is a ZP document. Sheet
            // numbers of other trans_no kinds return no lines here.
            sbSql.Append(" FROM ic_t_dist_inout_detail  a inner join ic_t_dist_inout_master t on t.trans_no = 'ZP'  and a.sheet_no=t.sheet_no  left join  bi_t_item_unit  b  on (a.item_no=b.item_no or a.item_no=b.memo) and  a.[unit_factor]=b.unit_factor  ");
            sbSql.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlSafe(param.sheetNo));
            sbSql.Append(" ) aa left join bi_t_item_info c on c.item_no=aa.memo");

            Log.WriteDebug(typeof(BizLianSuoGuanLi), "拣货单(配送) 明细 参数sql： " + sbSql.ToString());
            dt = DbHelperSQL.QueryTable(sbSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                rs.oResult = JsonHelp.ToString(ToIcLhDetalModel(dt));
            }
            else
            {
                errorEr = ErrorCode.NoData;
                rs.sErrCode = ((int) errorEr).ToString();
            }
            rs.bResult = true;
            return rs;
        }

        /// <summary>
        /// DataRow转成List<ic_t_dist_inout_detailResult>
        /// </summary>
        public List<ic_t_dist_inout_detailResult> ToIcLhDetalModel(DataTable dts)
        {
            // Maps direct-delivery lines to ic_t_dist_inout_detailResult. Unlike the other
            // mappers, it does not set softid.
            List<ic_t_dist_inout_detailResult> list = new List<ic_t_dist_inout_detailResult>();
            ic_t_dist_inout_detailResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ic_t_dist_inout_detailResult();
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.item_no = UtilityHandler.ToStringEx(row["memo"]);
                // A blank memo means no unit row matched, so the id becomes 'S' plus the raw
                // item_no. For example, item_no 1001 becomes S1001, which matches the prefix the
                // query adds to found codes.
                if (string.IsNullOrWhiteSpace(model.item_no))
                {
                    model.item_no = 'S' + UtilityHandler.ToStringEx(row["item_no"]);
                }
                model.unit_no = UtilityHandler.ToStringEx(row["unit_no"]);
                model.unit_factor = UtilityHandler.ToDecimalEx(row["unit_factor"]);
                model.inout_qty = UtilityHandler.ToDecimalEx(row["inout_qty"]);
                model.in_price = UtilityHandler.ToDecimalEx(row["in_price"]);
                model.out_price = UtilityHandler.ToDecimalEx(row["out_price"]);
                model.sub_amount = UtilityHandler.ToDecimalEx(row["sub_amount"]);
                model.barcode = UtilityHandler.ToStringEx(row["barcode"]);
                model.other1 = UtilityHandler.ToStringEx(row["other1"]);
                model.sheet_sort = UtilityHandler.ToIntEx(row["sheet_sort"]);
                model.voucher_no = UtilityHandler.ToStringEx(row["voucher_no"]);
                model.order_freeqty = UtilityHandler.ToDecimalEx(row["order_freeqty"]);
                model.chest_no = UtilityHandler.ToStringEx(row["chest_no"]);
                model.discount = UtilityHandler.ToDecimalEx(row["discount"]);
                model.voucher_sheet_sort = UtilityHandler.ToIntEx(row["voucher_sheet_sort"]);
                list.Add(model);
            }
            return list;
        }

        #endregion

        #region 配送出库单

        /// <summary>
        /// 查询配送出库单主表
        /// </summary>
        public override Result SelectMoMaster(PosOrderParam param)
        {
            Result rs = new Result();
            DataTable dt = new DataTable();
            rs.bResult = false;

            if (param == null || param.softid != -4)
            {
                rs.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rs;
            }

            StringBuilder sbSql = new StringBuilder();
            // Distribution outbound headers are the rows with trans_no MO. Columns are qualified
            // with T1 because the NOT EXISTS subquery reads the same table under another alias.
            sbSql.Append(" SELECT T1.approve_date,T1.valid_date,T1.approve_flag,T1.oper_date,T1.sheet_no,T1.oper_id,t1.voucher_no,t1.deal_man, ");
            sbSql.Append(" T1.d_branch_no,T1.total_amount,T1.branch_no,T1.del_flag,startpick_flag,picksheet_no ");
            sbSql.Append(" FROM ic_t_dist_inout_master T1  WHERE  T1.trans_no = 'MO' ");
            // As in the direct-delivery query, a startpick_flag of "1" takes precedence over
            // approve_flag. It returns unapproved sheets that have picking started.
            if (!string.IsNullOrWhiteSpace(param.startpick_flag) && param.startpick_flag == "1")
            {
                sbSql.Append(" AND  ISNULL(T1.approve_flag,'0')='0'  and  ISNULL(T1.startpick_flag,'0')='1'  ");
            }
            else if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sbSql.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlSafe(param.approve_flag)); 
            }
            // An outbound sheet is listed only while no MI sheet names it as its voucher_no. Once
            // an inbound sheet references it, it drops out of this query whatever the other
            // filters say.
            sbSql.Append(" AND NOT EXISTS( SELECT voucher_no FROM ic_t_dist_inout_master T5 WHERE T5.trans_no = 'MI' and T1.sheet_no=T5.voucher_no ) ");
            // Among the master queries, only this one and none of the others filter on del_flag,
            // and only when a non-blank value is supplied.
            if (!string.IsNullOrWhiteSpace(param.del_flag))
            {
                sbSql.AppendFormat("   and T1.del_flag='{0}' ", SqlSafe(param.del_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo1 = param.branchNo;
                sbSql.AppendFormat(" and T1.branch_no like '{0}%'", SqlSafe(branchNo1));
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string d_branchNo = param.d_branchNo;
                sbSql.AppendFormat(" AND T1.d_branch_no like '{0}%' ", SqlSafe(d_branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sbSql.AppendFormat(" and T1.sheet_no='{0}'", SqlSafe(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sbSql.AppendFormat(" and T1.oper_id='{0}'", SqlSafe(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sbSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlSafe(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sbSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlSafe(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送出库查询主单 参数sql： " + (UtilityHandler.ToStringEx(sbSql)));
            dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(sbSql));
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                rs.oResult = JsonHelp.ToString(DataRowToModel(dt));
            }
            else
            {
                errorEr = ErrorCode.NoData;
                rs.sErrCode = ((int) errorEr).ToString();
            }
            rs.bResult = true;
            return rs;
        }

        /// <summary>
        /// DataRow转成Model
        /// </summary>
        public List<mo_masterResult> DataRowToModel(DataTable dts)
        {
            // Builds mo_masterResult models. The source columns are renamed on the way to the
            // names the mobile client uses.
            List<mo_masterResult> list = new List<mo_masterResult>();
            mo_masterResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new mo_masterResult();
                model.softid = -4;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                model.d_branch_no = UtilityHandler.ToStringEx(row["d_branch_no"]);
                // The sheet's voucher_no is exposed as bn_sheet, the document this outbound sheet
                // was created from.
                model.bn_sheet = UtilityHandler.ToStringEx(row["voucher_no"]);
                // mi_flag is always "00" here. This matches the query, which already excludes
                // every outbound sheet that an MI sheet references.
                model.mi_flag = "00";
                model.sheet_amt = UtilityHandler.ToDecimalEx(row["total_amount"]);
                model.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                model.startpick_flag = UtilityHandler.ToStringEx(row["startpick_flag"]);
                if (row["oper_date"] != null && UtilityHandler.ToStringEx(row["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(row["oper_date"]));
                }
                if (row["approve_date"] != null && UtilityHandler.ToStringEx(row["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(row["approve_date"]));
                }
                if (row["valid_date"] != null && UtilityHandler.ToStringEx(row["valid_date"]) != "")
                {
                    // The header's valid_date is published as pay_date on this model rather than
                    // as valid_date.
                    model.pay_date = DateTime.Parse(UtilityHandler.ToStringEx(row["valid_date"]));
                }
                model.deal_man = UtilityHandler.ToStringEx(row["deal_man"]);
                model.approve_flag = UtilityHandler.ToStringEx(row["approve_flag"]);
                model.picksheet_no = UtilityHandler.ToStringEx(row["picksheet_no"]);
                model.del_flag = UtilityHandler.ToStringEx(row["del_flag"]);
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 获取配送出库单明细
        /// </summary>
        public override Result SelectMoDetail(PosOrderParam param)
        {
            Result rs = new Result();
            DataTable dt = new DataTable();
            rs.bResult = false;

            if (param == null || param.softid != -4)
            {
                rs.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rs;
            }

            StringBuilder sbSql = new StringBuilder();
            // The outer select exposes 'S'-prefixed memo codes, list prices and the converted
            // quantities. org_amt here is read from the derived table, where it was computed from
            // the converted quantity.
            sbSql.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,other1,");
            // A branch-specific price from view_item_price wins when present. Otherwise the item's
            // default price from view_item_info is used, for both the purchase and the sale price.
            sbSql.Append(" ISNULL(e.price,d.item_price) item_price,ISNULL(e.sale_price,d.item_sale_price) item_sale_price,d.item_subno, ");
            sbSql.Append(" order_freeqty,voucher_no,voucher_sheet_sort,approve_date,discount,cast(([in_price]*[inout_qty]) as numeric(18,4)) as org_amt ");
            sbSql.Append(" from( ");
            sbSql.Append(" SELECT a.sheet_no,a.sheet_sort,a.item_no, (case memo when '基本单位' then b.item_no else memo end ) as memo,barcode,unit_no,a.unit_factor,a.discount,");
            // Approved lines are divided by unit_factor only when they have no voucher_no. Lines
            // copied from a source document (non-empty voucher_no) keep inout_qty as stored.
            // Unapproved lines are never divided.
            sbSql.Append(" case approve_flag when '1' then  (  case isnull( a.voucher_no,'') when ''  then cast((inout_qty/a.unit_factor) as numeric(18,4)) else inout_qty end)  else inout_qty  end inout_qty, ");
            // The conversion expression is written out again because a column alias cannot be
            // referenced within the same SELECT. The result equals in_price times the converted
            // inout_qty. For example, in_price 2.5 with 4 units gives 10.0000.
            sbSql.Append(" cast(([in_price]*case approve_flag when '1' then  (  case isnull( a.voucher_no,'') when ''  then cast((inout_qty/a.unit_factor) as numeric(18,4)) else inout_qty end)  else inout_qty  end) as numeric(18,4)) as org_amt,  ");
            sbSql.Append(" in_price,out_price,sub_amount,a.valid_date,a.other1,order_freeqty,a.voucher_no,voucher_sheet_sort,c.approve_date,c.branch_no  ");
            sbSql.Append(" FROM ic_t_dist_inout_detail a left join  bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            // This is a left join to the header without a trans_no condition. It only supplies
            // approve_flag, approve_date and branch_no, so any sheet number's lines are returned.
            sbSql.Append("  left join ic_t_dist_inout_master c on a.sheet_no = c.sheet_no  ");
            sbSql.AppendFormat(" WHERE a.sheet_no='{0}'  ", SqlSafe(param.sheetNo));
            // view_item_price is matched on the first two characters of the sheet's branch, so
            // branch "0102" looks up prices for "01". Because view_item_info is joined with a
            // comma and a WHERE condition, it behaves as an inner join. Lines whose item_no has no
            // view_item_info row are dropped.
            sbSql.Append(" ) aa  left join view_item_price e on e.item_no=aa.memo  AND e.branch_no = left(aa.branch_no,2),  view_item_info d   WHERE aa.item_no=d.item_no ");

            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送出库查询明细 参数sql： " + sbSql.ToString());
            dt = DbHelperSQL.QueryTable(sbSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                rs.oResult = JsonHelp.ToString(ToDetalModel(dt));
            }
            else
            {
                errorEr = ErrorCode.NoData;
                rs.sErrCode = ((int) errorEr).ToString();
            }
            rs.bResult = true;
            return rs;
        }

        /// <summary>
        /// DataRow转成Model
        /// </summary>
        public List<mo_detailResult> ToDetalModel(DataTable dts)
        {
            // Maps outbound lines to mo_detailResult. As with the requisition detail, base_qty and
            // sub_qty both come from the one converted quantity column.
            List<mo_detailResult> list = new List<mo_detailResult>();
            mo_detailResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new mo_detailResult();
                model.softid = -4;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(row["sheet_sort"]);
                model.item_id = UtilityHandler.ToStringEx(row["memo"]);
                if (string.IsNullOrWhiteSpace(model.item_id))
                {
                    // The fallback id adds the same 'S' prefix that the SQL put on memo codes, so
                    // ids look alike whether or not a unit row matched.
                    model.item_id = 'S' + UtilityHandler.ToStringEx(row["item_no"]);
                }
                model.input_bar = UtilityHandler.ToStringEx(row["item_subno"]);
                model.max_pack = UtilityHandler.ToDecimalEx(row["unit_factor"]);
                model.unit_no = UtilityHandler.ToStringEx(row["unit_no"]);
                model.base_qty = UtilityHandler.ToDecimalEx(row["inout_qty"]);
                model.sub_qty = UtilityHandler.ToDecimalEx(row["inout_qty"]);
                // in_price becomes the original price org_prc, and out_price becomes the real
                // price real_prc. zk_rate carries the discount.
                model.org_prc = UtilityHandler.ToDecimalEx(row["in_price"]);
                model.org_amt = UtilityHandler.ToDecimalEx(row["org_amt"]);
                model.real_prc = UtilityHandler.ToDecimalEx(row["out_price"]);
                model.zk_rate = UtilityHandler.ToDecimalEx(row["discount"]);
                model.sub_amt = UtilityHandler.ToDecimalEx(row["sub_amount"]);
                if (row["valid_date"] != null && UtilityHandler.ToStringEx(row["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(row["valid_date"]));
                }
                model.m_memo = UtilityHandler.ToStringEx(row["other1"]);
                // mi_qty is filled from order_freeqty, and voucher_sort from voucher_sheet_sort.
                model.mi_qty = UtilityHandler.ToDecimalEx(row["order_freeqty"]);
                model.voucher_no = UtilityHandler.ToStringEx(row["voucher_no"]);
                model.voucher_sort = UtilityHandler.ToIntEx(row["voucher_sheet_sort"]);
                model.curr_pack = UtilityHandler.ToDecimalEx(row["unit_factor"]);
                model.item_sale_price = UtilityHandler.ToDecimalEx(row["item_sale_price"]);
                list.Add(model);
            }
            return list;
        }

        #endregion

        #region 配送入库单

        /// <summary>
        /// 查询配送入库单主表
        /// </summary>
        public override Result SelectMiMaster(PosOrderParam param)
        {
            Result rs = new Result();
            DataTable dt = new DataTable();
            rs.bResult = false;

            if (param == null || param.softid != -4)
            {
                rs.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rs;
            }

            StringBuilder sbSql = new StringBuilder();
            // The literal -4 is selected as softid so the value arrives in the result set itself.
            // This is needed because this query is converted by the generic DataTableChangeList
            // rather than by a hand-written mapper.
            sbSql.Append(" SELECT -4 as softid,T1.approve_date,T1.valid_date,T1.approve_flag,T1.oper_date,T1.sheet_no,T1.oper_id,t1.voucher_no, ");
            sbSql.Append(" t1.deal_man,T1.d_branch_no,T1.total_amount,T1.branch_no,startpick_flag,picksheet_no,T1.approve_man,T1.other1,T1.del_flag ");
            // Inbound headers are trans_no MI. This query has no startpick branch and no del_flag
            // filter, unlike the outbound query.
            sbSql.Append(" FROM ic_t_dist_inout_master T1   WHERE  T1.trans_no = 'MI' ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sbSql.AppendFormat("  AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlSafe(param.approve_flag)); 
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo1 = param.branchNo;
                sbSql.AppendFormat(" and T1.branch_no like '{0}%'", SqlSafe(branchNo1));
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string d_branchNo = param.d_branchNo;
                sbSql.AppendFormat(" AND T1.d_branch_no like '{0}%' ", SqlSafe(d_branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sbSql.AppendFormat(" and T1.sheet_no='{0}'", SqlSafe(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sbSql.AppendFormat(" and T1.oper_id='{0}'", SqlSafe(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sbSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlSafe(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sbSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlSafe(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送入库查询主单 参数sql： " + sbSql.ToString());
            dt = DbHelperSQL.QueryTable(sbSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // The table is converted generically into ic_t_dist_inout_masterResult. The SQL
                // column names and aliases must therefore line up with the model's property names
                // for values to arrive.
                List<ic_t_dist_inout_masterResult> entitys = JsonHelp.DataTableChangeList<ic_t_dist_inout_masterResult>(dt);
                rs.oResult = JsonHelp.ToString(entitys);
            }
            else
            {
                errorEr = ErrorCode.NoData;
                rs.sErrCode = ((int)errorEr).ToString();
            }
            rs.bResult = true;
            return rs;
        }

        /// <summary>
        /// 获取配送入库单明细
        /// </summary>
        public override Result SelectMiDetail(PosOrderParam param)
        {
            Result rs = new Result();
            DataTable dt = new DataTable();
            rs.bResult = false;

            if (param == null || param.softid != -4)
            {
                rs.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rs;
            }

            StringBuilder sbSql = new StringBuilder();
            // The 'S' prefix is added in SQL. A null memo falls back to 'S' + item_no there, because
            // there is no fallback mapper for this table.
            sbSql.Append(" select -4 as softid,aa.sheet_no,sheet_sort,ISNULL('S'+memo,'S'+aa.item_no) as item_no,aa.barcode,aa.unit_no,aa.unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,other1,");
            // org_amt is computed in the outer query from the inout_qty of the derived table,
            // which is already divided. It is therefore price times quantity in units, not in base
            // pieces.
            sbSql.Append(" order_freeqty,voucher_no,voucher_sheet_sort,approve_date,discount,c.item_subno,cast(([in_price]*[inout_qty]) as numeric(18,4)) as org_amt ");
            sbSql.Append(" from( ");
            sbSql.Append(" SELECT sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,barcode,unit_no,a.unit_factor,discount,");
            // Here inout_qty is always divided by unit_factor, regardless of approve_flag or
            // voucher_no. For example, 48 with factor 12 always becomes 4.0000.
            sbSql.Append(" cast(([inout_qty]/a.[unit_factor]) as numeric(18,4)) as inout_qty,in_price,out_price,sub_amount,valid_date,other1,order_freeqty,voucher_no,voucher_sheet_sort,approve_date  ");
            sbSql.Append(" FROM ic_t_dist_inout_detail a left join  bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            // The lines are selected by sheet number alone, with no join to the header and no
            // trans_no check.
            sbSql.AppendFormat(" WHERE sheet_no='{0}'", SqlSafe(param.sheetNo));
            sbSql.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo ");

            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送入库查询明细 参数sql： " + sbSql.ToString());
            dt = DbHelperSQL.QueryTable(sbSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // The lines are converted generically into ic_t_dist_inout_detailResult. The
                // aliased item_no column therefore already carries the 'S'-prefixed code, with no
                // C# fallback step.
                List<ic_t_dist_inout_detailResult> entitys = JsonHelp.DataTableChangeList<ic_t_dist_inout_detailResult>(dt);
                rs.oResult = JsonHelp.ToString(entitys);
            }
            else
            {
                errorEr = ErrorCode.NoData;
                rs.sErrCode = ((int)errorEr).ToString();
            }
            rs.bResult = true;
            return rs;
        }

        #endregion

        #region 退仓申请单

        /// <summary>
        /// 查询退仓申请单主表
        /// </summary>
        public override Result SelectBTMaster(PosOrderParam param)
        {
            Result rs = new Result();
            DataTable dt = new DataTable();
            rs.bResult = false;

            if (param == null || param.softid != -4)
            {
                rs.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rs;
            }

            StringBuilder sbSql = new StringBuilder();
            // Return requests are co_t_order_main rows with trans_no BT. The inner join to
            // bi_t_branch_info drops any header whose branch_no has no branch record.
            sbSql.Append(" SELECT a.sheet_no,a.order_man,a.oper_id,a.valid_date, a.oper_date, a.total_amount,a.order_status,a.sale_way,a.memo,a.order_man, ");
            sbSql.Append(" c.branch_name,a.approve_flag,a.cm_branch, a.other2,a.other1,a.approve_man,a.approve_date,a.num1,a.num2,a.num3,a.p_sheet_no,a.sup_no,  ");
            // sheet_status is computed per row by the database function fn_get_sheet_status from
            // the sheet number and its approve and delete flags. dh_status defaults to '0' when
            // null.
            sbSql.Append(" a.coin_code,a.branch_no,a.trans_no,dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,a.del_flag) as sheet_status,isnull(a.dh_status,'0') as dh_status,a.del_flag ");
            sbSql.Append(" FROM co_t_order_main a join bi_t_branch_info c on a.branch_no = c.branch_no WHERE a.trans_no = 'BT' ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sbSql.AppendFormat(" AND ISNULL(a.approve_flag,'0')='{0}' ", SqlSafe(param.approve_flag)); 
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo1 = param.branchNo;
                sbSql.AppendFormat(" and a.branch_no like '{0}%'", SqlSafe(branchNo1));
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string d_branchNo = param.d_branchNo;
                // For return requests, the d_branchNo filter is a prefix match on sup_no, the same
                // column that the mapper exposes as d_branch_no.
                sbSql.AppendFormat(" AND a.sup_no like '{0}%' ", SqlSafe(d_branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sbSql.AppendFormat(" and a.sheet_no='{0}'", SqlSafe(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sbSql.AppendFormat(" and a.oper_id='{0}'", SqlSafe(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sbSql.AppendFormat(" and a.oper_date >= '{0}'", SqlSafe(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sbSql.AppendFormat(" and a.oper_date <= '{0}'", SqlSafe(param.endDate));
                }
            }
            // Newest sheet numbers come first. This and the return-sheet query are the only master
            // queries that impose an order.
            sbSql.Append("  ORDER BY a.sheet_no DESC ");

            Log.WriteDebug(typeof(BizLianSuoGuanLi), " 退仓单查询主表 参数sql： " + sbSql.ToString());
            dt = DbHelperSQL.QueryTable(sbSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                rs.oResult = JsonHelp.ToString(DataRowToBTModel(dt));
            }
            else
            {
                errorEr = ErrorCode.NoData;
                rs.sErrCode = ((int) errorEr).ToString();
            }
            rs.bResult = true;
            return rs;
        }

        /// <summary>
        /// 赋值
        /// </summary>
        public List<bt_masterResult> DataRowToBTModel(DataTable dts)
        {
            // Maps return-request headers into bt_masterResult. sup_no becomes d_branch_no,
            // p_sheet_no becomes voucher_no and order_man becomes deal_man.
            List<bt_masterResult> list = new List<bt_masterResult>();
            bt_masterResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new bt_masterResult();
                model.softid = -4;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                model.d_branch_no = UtilityHandler.ToStringEx(row["sup_no"]);
                model.trans_no = UtilityHandler.ToStringEx(row["trans_no"]);
                model.voucher_no = UtilityHandler.ToStringEx(row["p_sheet_no"]);
                model.total_amount = UtilityHandler.ToDecimalEx(row["total_amount"]);
                model.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                model.deal_man = UtilityHandler.ToStringEx(row["order_man"]);
                model.approve_man = UtilityHandler.ToStringEx(row["approve_man"]);
                model.approve_flag = UtilityHandler.ToStringEx(row["approve_flag"]);
                model.cm_branch = UtilityHandler.ToStringEx(row["cm_branch"]);
                // DBNull prints as empty text, so null dates are skipped rather than parsed.
                if (row["oper_date"] != null && row["oper_date"].ToString() != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(row["oper_date"]));
                }
                if (row["approve_date"] != null && row["approve_date"].ToString() != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(row["approve_date"]));
                }
                if (row["valid_date"] != null && row["valid_date"].ToString() != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(row["valid_date"]));
                }
                model.order_status = UtilityHandler.ToStringEx(row["order_status"]);
                model.other1 = UtilityHandler.ToStringEx(row["other1"]);
                model.del_flag = UtilityHandler.ToStringEx(row["del_flag"]);
                // sheet_status and dh_status are copied as the text the query produced, so
                // dh_status is "0" for headers that stored null.
                model.sheet_status = UtilityHandler.ToStringEx(row["sheet_status"]);
                model.dh_status = UtilityHandler.ToStringEx(row["dh_status"]);
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 获取退仓申请单明细
        /// </summary>
        public override Result SelectBTDetail(PosOrderParam param)
        {
            Result rs = new Result();
            DataTable dt = new DataTable();
            rs.bResult = false;

            if (param == null || param.softid != -4)
            {
                rs.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rs;
            }

            StringBuilder sbSql = new StringBuilder();
            // This has the same shape as the requisition detail query, restricted to BT headers.
            // It has no org_amt column, and its item info and storage names are resolved the same
            // way.
            sbSql.Append(" select aa.sheet_no,sheet_sort,aa.item_no,memo,aa.barcode,aa.unit_no,aa.unit_factor,order_qnty,in_price,sub_amount,dh_qty,valid_date,other1,approve_date,  ");
            sbSql.Append(" discount,c.item_subno,out_qty,aa.storage_no,bb.storage_name as storage_name,stock_qty,aa.storage_no_d,dd.storage_name as storage_name_d,stock_qty_d  ");
            sbSql.Append(" from( ");
            sbSql.Append(" select a.sheet_no,a.sheet_sort,a.item_no, case b.memo when '基本单位' then b.item_no else b.memo end as memo,barcode,a.unit_no,a.unit_factor,a.discount,  ");
            // As for requisitions, approved lines show out_qty and order_qnty divided by
            // unit_factor to four decimals. Unapproved lines are unchanged.
            sbSql.Append(" case approve_flag when '1' then   cast((a.out_qty/a.unit_factor) as numeric(18,4))  else out_qty  end as out_qty,  ");
            sbSql.Append(" case approve_flag when '1' then   cast((a.order_qnty/a.unit_factor) as numeric(18,4))  else order_qnty  end as order_qnty, ");
            sbSql.Append("  a.in_price,a.sub_amount,dh_qty,a.valid_date,a.other1,a.approve_date,t.branch_no,left(t.sup_no+'01',4) as d_branch_no  ");
            sbSql.Append("  ,d.storage_no,d.storage_name,e.stock_qty,f.storage_no as storage_no_d,f.storage_name as  storage_name_d,g.stock_qty as stock_qty_d  ");
            sbSql.Append(" FROM co_t_order_child  a inner join co_t_order_main t on t.trans_no = 'BT' and a.sheet_no=t.sheet_no ");
            sbSql.Append(" left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            sbSql.Append("  left join ic_t_branch_stock_target d on t.branch_no=d.branch_no and a.item_no=d.item_no  ");
            sbSql.Append("  left join ic_t_branch_stock e on t.branch_no=e.branch_no and a.item_no=e.item_no  ");
            // The source-side storage and stock are looked up at sup_no with '01' appended and cut
            // to four characters. For example, "05" becomes "0501".
            sbSql.Append("  left join ic_t_branch_stock_target f on left(t.sup_no+'01',4)=f.branch_no and a.item_no=f.item_no  ");
            sbSql.Append("  left join ic_t_branch_stock g on left(t.sup_no+'01',4)=g.branch_no and a.item_no=g.item_no  ");
            sbSql.AppendFormat(" WHERE a.sheet_no='{0}'", SqlSafe(param.sheetNo));
            sbSql.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo ");
            sbSql.Append(" left join bi_t_storage_info bb on aa.storage_no=bb.storage_no And aa.branch_no=bb.branch_no");
            sbSql.Append(" left join bi_t_storage_info dd on aa.storage_no_d=dd.storage_no And aa.d_branch_no=dd.branch_no");

            Log.WriteDebug(typeof(BizLianSuoGuanLi), "退仓申请单 明细 参数sql： " + sbSql.ToString());
            dt = DbHelperSQL.QueryTable(sbSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                rs.oResult = JsonHelp.ToString(ToBTDetalModel(dt));
            }
            else
            {
                errorEr = ErrorCode.NoData;
                rs.sErrCode = ((int) errorEr).ToString();
            }
            rs.bResult = true;
            return rs;
        }

        /// <summary>
        /// 赋值
        /// </summary>
        public List<bt_detailResult> ToBTDetalModel(DataTable dts)
        {
            // Maps return-request lines into bt_detailResult. softid is fixed at -4, and the
            // storage and stock columns are copied as returned.
            List<bt_detailResult> list = new List<bt_detailResult>();
            bt_detailResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new bt_detailResult();
                model.softid = -4;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(row["sheet_sort"]);
                model.item_no = UtilityHandler.ToStringEx(row["memo"]);
                // With no unit-derived code, the raw item_no is used without any prefix, as in the
                // requisition mapper.
                if (string.IsNullOrWhiteSpace(model.item_no))
                {
                    model.item_no = UtilityHandler.ToStringEx(row["item_no"]);
                }
                model.item_subno = UtilityHandler.ToStringEx(row["item_subno"]);
                model.barcode = UtilityHandler.ToStringEx(row["barcode"]);
                model.order_qnty = UtilityHandler.ToDecimalEx(row["order_qnty"]);
                model.in_price = UtilityHandler.ToDecimalEx(row["in_price"]);
                model.out_qty = UtilityHandler.ToDecimalEx(row["out_qty"]);
                model.unit_factor = UtilityHandler.ToDecimalEx(row["unit_factor"]);
                model.unit_no = UtilityHandler.ToStringEx(row["unit_no"]);
                model.sub_amount = UtilityHandler.ToDecimalEx(row["sub_amount"]);
                // dh_qty is exposed as mo_give_qty, and other1 as m_memo.
                model.mo_give_qty = UtilityHandler.ToDecimalEx(row["dh_qty"]);
                if (row["valid_date"] != null && UtilityHandler.ToStringEx(row["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(row["valid_date"]));
                }
                model.m_memo = UtilityHandler.ToStringEx(row["other1"]);
                model.discount = UtilityHandler.ToDecimalEx(row["discount"]);
                model.storage_no = UtilityHandler.ToStringEx(row["storage_no"]);
                model.storage_name = UtilityHandler.ToStringEx(row["storage_name"]);
                model.stock_qty = UtilityHandler.ToDecimalEx(row["stock_qty"]);
                model.storage_no_d = UtilityHandler.ToStringEx(row["storage_no_d"]);
                model.storage_name_d = UtilityHandler.ToStringEx(row["storage_name_d"]);
                model.stock_qty_d = UtilityHandler.ToDecimalEx(row["stock_qty_d"]);
                list.Add(model);
            }
            return list;
        }

        #endregion

        #region 退仓单

        /// <summary>
        /// 查询退仓单主表
        /// </summary>
        public override Result SelectTQMaster(PosOrderParam param)
        {
            Result rs = new Result();
            DataTable dt = new DataTable();
            rs.bResult = false;

            if (param == null || param.softid != -4)
            {
                rs.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rs;
            }

            StringBuilder sbSql = new StringBuilder();
            // Return sheets (trans_no TQ) are grouped by sheet_no and oper_date, with max() around
            // every other header column. This yields one row per sheet and date even if the header
            // table holds several rows for a sheet.
            sbSql.Append(" SELECT a.sheet_no ,max(a.branch_no)  as branch_no,max(a.d_branch_no)  as d_branch_no,max(a.trans_no)  as trans_no,max(a.voucher_no) as voucher_no, ");
            sbSql.Append(" max(a.total_amount) as total_amount,max(a.tax_amount) as tax_amount,a.oper_date ,max(a.oper_id)  as oper_id,max(a.deal_man) as deal_man,  ");
            sbSql.Append(" max(a.approve_man) as approve_man,max(a.approve_date) as approve_date,max(a.approve_flag) as approve_flag,max(a.cm_branch) as cm_branch,   ");
            sbSql.Append(" max(a.valid_date) as valid_date,max(a.defa_branch) as defa_branch,max(a.order_status) as order_status,  ");
            sbSql.Append(" max(a.other1) as other1,max(a.other2) as other2,max(a.other3)  as other3,max(a.num1) as num1,max(a.num2)  as num2,  ");
            sbSql.Append(" max(a.num3 ) as num3,max(a.cm_flag ) as cm_flag,max(dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,a.del_flag)) as sheet_status, ");
            sbSql.Append(" max(a.del_flag) as del_flag,max(a.del_operid) as del_operid,max(a.del_date) as del_date, ");
            // print_flag is the printed-marker text when any sys_t_sheet_change row for the sheet
            // has prn_times above zero, and empty otherwise. The read uses NOLOCK, so it does not
            // wait on writers.
            sbSql.Append(" case when (select max(isnull(prn_times,0)) from sys_t_sheet_change with (nolock) where sheet_no = a.sheet_no )  > 0 then '已打印' else '' end as print_flag ");
            sbSql.Append(" FROM  ic_t_dist_inout_master a  ");
            sbSql.Append(" WHERE a.trans_no = 'TQ'  ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sbSql.AppendFormat(" AND ISNULL(a.approve_flag,'0')='{0}' ", SqlSafe(param.approve_flag)); 
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo1 = param.branchNo;
                sbSql.AppendFormat(" and a.branch_no like '{0}%'", SqlSafe(branchNo1));
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string d_branchNo = param.d_branchNo;
                sbSql.AppendFormat(" AND a.d_branch_no like '{0}%' ", SqlSafe(d_branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sbSql.AppendFormat(" and a.sheet_no='{0}'", SqlSafe(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sbSql.AppendFormat(" and a.oper_id='{0}'", SqlSafe(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sbSql.AppendFormat(" and a.oper_date >= '{0}'", SqlSafe(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sbSql.AppendFormat(" and a.oper_date <= '{0}'", SqlSafe(param.endDate));
                }
            }
            // The filters above land in WHERE, before this GROUP BY. The rows are ordered by
            // operation date and then sheet number, both descending. A tab character separates the
            // GROUP BY and ORDER BY clauses inside the string.
            sbSql.Append(" group by a.oper_date, a.sheet_no\torder by a.oper_date desc, a.sheet_no desc ");

            Log.WriteDebug(typeof(BizLianSuoGuanLi), " 直配单查询主表 参数sql： " + (UtilityHandler.ToStringEx(sbSql)));
            dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(sbSql));
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                rs.oResult = JsonHelp.ToString(DataRowToTQModel(dt));
            }
            else
            {
                errorEr = ErrorCode.NoData;
                rs.sErrCode = ((int) errorEr).ToString();
            }
            rs.bResult = true;
            return rs;
        }

        /// <summary>
        /// DataRow转成Model
        /// </summary>
        public List<ic_t_dist_inout_masterResult> DataRowToTQModel(DataTable dts)
        {
            // Maps the grouped return-sheet rows. Compared with DataRowToIcLhModel, it adds
            // tax_amount and cm_branch and leaves out the picking fields.
            List<ic_t_dist_inout_masterResult> list = new List<ic_t_dist_inout_masterResult>();
            ic_t_dist_inout_masterResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ic_t_dist_inout_masterResult();
                model.softid = -4;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                model.d_branch_no = UtilityHandler.ToStringEx(row["d_branch_no"]);
                model.trans_no = UtilityHandler.ToStringEx(row["trans_no"]);
                model.voucher_no = UtilityHandler.ToStringEx(row["voucher_no"]);
                model.total_amount = UtilityHandler.ToDecimalEx(row["total_amount"]);
                model.tax_amount = UtilityHandler.ToDecimalEx(row["tax_amount"]);
                model.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                model.deal_man = UtilityHandler.ToStringEx(row["deal_man"]);
                model.approve_man = UtilityHandler.ToStringEx(row["approve_man"]);
                model.approve_flag = UtilityHandler.ToStringEx(row["approve_flag"]);
                // DBNull cells print as empty strings, so null dates leave the model's date
                // property unset.
                if (row["oper_date"] != null && row["oper_date"].ToString() != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(row["oper_date"]));
                }
                if (row["approve_date"] != null && row["approve_date"].ToString() != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(row["approve_date"]));
                }
                if (row["valid_date"] != null && row["valid_date"].ToString() != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(row["valid_date"]));
                }
                model.order_status = UtilityHandler.ToStringEx(row["order_status"]);
                model.other1 = UtilityHandler.ToStringEx(row["other1"]);
                model.del_flag = UtilityHandler.ToStringEx(row["del_flag"]);
                model.cm_branch = UtilityHandler.ToStringEx(row["cm_branch"]);
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 获取退仓单明细
        /// </summary>
        public override Result SelectTQDetail(PosOrderParam param)
        {
            Result rs = new Result();
            DataTable dt = new DataTable();
            rs.bResult = false;

            if (param == null || param.softid != -4)
            {
                rs.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rs;
            }

            StringBuilder sbSql = new StringBuilder();
            // Return-sheet lines expose both inout_qty and real_qty, converted alike, plus the
            // tax, cost and net-amount columns. The 'S' prefix on memo works the same way as for
            // the other distribution detail queries.
            sbSql.Append(" select aa.sheet_no,sheet_sort,voucher_no,voucher_sheet_sort,aa.item_no,aa.barcode,('S'+memo) as memo,aa.unit_no,aa.unit_factor,inout_qty,real_qty,");
            sbSql.Append("c.item_subno,chest_no,sub_amount,aa.in_price,aa.out_price,aa.discount,aa.other1,aa.tax,aa.valid_date, aa.cost_price, aa.tax_amt, aa.sub_namt, aa.real_nprice   ");
            sbSql.Append(" from( ");
            sbSql.Append(" SELECT a.sheet_no,sheet_sort,a.voucher_no,a.voucher_sheet_sort,a.item_no,a.barcode,a.sub_amount,a.in_price,a.out_price,");
            sbSql.Append(" case b.memo  when '基本单位' then b.[item_no] else b.memo end as memo,unit_no,a.unit_factor,chest_no,");
            // For approved sheets, real_qty and inout_qty are divided by unit_factor only on lines
            // with an empty voucher_no. Lines carrying a voucher_no keep their stored quantity.
            sbSql.Append(" case approve_flag when '1' then  (case isnull( a.voucher_no,'') when ''  then cast((real_qty/a.unit_factor) as numeric(18,4)) else real_qty end)  else real_qty  end real_qty, ");
            sbSql.Append(" case approve_flag when '1' then  (case isnull( a.voucher_no,'') when ''  then cast((inout_qty/a.unit_factor) as numeric(18,4)) else inout_qty end)  else inout_qty  end inout_qty, ");
            sbSql.Append(" a.discount,a.other1,a.tax,a.valid_date, a.cost_price, a.tax_amt, a.sub_namt, a.real_nprice  ");
            // The inner join to the header restricts the lines to TQ sheets.
            sbSql.Append(" FROM ic_t_dist_inout_detail  a  inner join ic_t_dist_inout_master t on t.trans_no = 'TQ'  and a.sheet_no=t.sheet_no   ");
            sbSql.Append("  left join  bi_t_item_unit  b  on (a.item_no=b.item_no or a.item_no=b.memo) and  a.[unit_factor]=b.unit_factor  ");
            sbSql.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlSafe(param.sheetNo));
            // Lines are returned in sheet_sort order. Among the detail queries, only this one
            // sorts its lines.
            sbSql.Append(" ) aa left join bi_t_item_info c on c.item_no=aa.memo Order By sheet_sort");

            Log.WriteDebug(typeof(BizLianSuoGuanLi), "拣货单(配送) 明细 参数sql： " + sbSql.ToString());
            dt = DbHelperSQL.QueryTable(sbSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                rs.oResult = JsonHelp.ToString(ToTQDetalModel(dt));
            }
            else
            {
                errorEr = ErrorCode.NoData;
                rs.sErrCode = ((int) errorEr).ToString();
            }
            rs.bResult = true;
            return rs;
        }

        /// <summary>
        /// DataRow转成List<ic_t_dist_inout_detailResult>
        /// </summary>
        public List<ic_t_dist_inout_detailResult> ToTQDetalModel(DataTable dts)
        {
            // Maps return-sheet lines into ic_t_dist_inout_detailResult, carrying the tax,
            // cost_price, tax_amt, sub_namt and real_nprice fields as well. softid is not set.
            List<ic_t_dist_inout_detailResult> list = new List<ic_t_dist_inout_detailResult>();
            ic_t_dist_inout_detailResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ic_t_dist_inout_detailResult();
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(row["sheet_sort"]);
                model.voucher_no = UtilityHandler.ToStringEx(row["voucher_no"]);
                model.voucher_sheet_sort = UtilityHandler.ToIntEx(row["voucher_sheet_sort"]);
                model.item_no = UtilityHandler.ToStringEx(row["memo"]);
                if (string.IsNullOrWhiteSpace(model.item_no))
                {
                    // As for the other distribution lines, the fallback id is 'S' plus the raw
                    // item_no when no unit-derived code exists.
                    model.item_no = 'S' + UtilityHandler.ToStringEx(row["item_no"]);
                }
                model.barcode = UtilityHandler.ToStringEx(row["barcode"]);
                model.unit_no = UtilityHandler.ToStringEx(row["unit_no"]);
                model.unit_factor = UtilityHandler.ToDecimalEx(row["unit_factor"]);
                model.item_subno = UtilityHandler.ToStringEx(row["item_subno"]);
                model.chest_no = UtilityHandler.ToStringEx(row["chest_no"]);
                model.inout_qty = UtilityHandler.ToDecimalEx(row["inout_qty"]);
                model.real_qty = UtilityHandler.ToDecimalEx(row["real_qty"]);
                model.in_price = UtilityHandler.ToDecimalEx(row["in_price"]);
                model.out_price = UtilityHandler.ToDecimalEx(row["out_price"]);
                model.sub_amount = UtilityHandler.ToDecimalEx(row["sub_amount"]);
                if (row["valid_date"] != null && UtilityHandler.ToStringEx(row["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(row["valid_date"]));
                }
                model.other1 = UtilityHandler.ToStringEx(row["other1"]);
                model.discount = UtilityHandler.ToDecimalEx(row["discount"]);
                model.cost_price = UtilityHandler.ToDecimalEx(row["cost_price"]);
                model.tax = UtilityHandler.ToDecimalEx(row["tax"]);
                model.tax_amt = UtilityHandler.ToDecimalEx(row["tax_amt"]);
                model.sub_namt = UtilityHandler.ToDecimalEx(row["sub_namt"]);
                model.real_nprice = UtilityHandler.ToDecimalEx(row["real_nprice"]);
                list.Add(model);
            }
            return list;
        }

        #endregion

        #region 获取商品最高价

        /// <summary>
        /// Returns, in oResult, the highest in_prc recorded for the item among jxc_v_indata rows of
        /// trans_type PI_IN. When there are no such rows, it returns the item's item_price instead.
        /// </summary>
        public override Result GetInfoMaxPrice(itemPriceParam itemNo)
        {
            Result result = new Result();
            // The defaults describe failure, so any early return or caught exception leaves
            // bResult false and errMsg set.
            result.bResult = false;
            result.errMsg = "失败";
            decimal maxPrice = 0;
            try
            {
                if (itemNo == null || itemNo.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                BizGoods bizGoods = new BizGoods();
                // The item must resolve through BizGoods.GetInfo and have a non-null item_subno.
                // The SQL below then uses the item_no from that lookup rather than the caller's
                // value.
                bi_t_item_infoResult model = bizGoods.GetInfo(itemNo.item_no);
                if (model == null || model.item_subno == null)
                {
                    result.errMsg = "商品ID:" + itemNo.item_no + " 不存在!";
                    return result;
                }

                // The left join keeps the item row even with no inbound records. max(in_prc) is
                // then null and ISNULL falls back to item_price. For example, inbound prices 3.2
                // and 3.5 give 3.5, and no inbound rows with an item_price of 4 gives 4.
                string strSql =
                    string.Format("select isnull(max(a.in_prc),b.item_price) as max_price  from view_item_info b left join jxc_v_indata a on b.item_no=a.item_no  and a.trans_type='PI_IN'  where  b.item_no='{0}' group by b.item_price ",
                        SqlSafe(model.item_no));
                Log.WriteDebug(typeof(BizGoods), "直配单批次最高价：" + strSql);
                // GetSingle returns the first column of the first row, and ToDecimalEx turns that
                // object into the decimal placed in oResult.
                maxPrice = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(strSql));
                result.oResult = maxPrice;
                result.bResult = true;
                result.errMsg = "成功";
            }
            catch (Exception exp)
            {
                // The exception is logged and swallowed. The caller receives the failure defaults
                // set at the start instead of an exception.
                Log.WriteLog(typeof (BizLianSuoGuanLi), exp);
            }
            return result;
        }

        #endregion

        #region 上传

        /// <summary>
        /// 上传配送出库单
        /// </summary>
        public override Result SelectMoMasterAndDetail(List<moUpdata> models)
        {
            // Recomputes the prices and amounts of outbound sheets in place and returns the whole
            // list as JSON. The method itself issues no insert or update. Models are processed in
            // order, and the first invalid master or unknown item ends the call with only errMsg
            // set. Models handled before it have already been changed in memory.
            Result result = new Result();
            SqlParameter[] parameters = null;
            // The list is iterated directly, so a null list throws. Each element's master must be
            // present and carry softid -4.
            foreach (moUpdata model in models)
            {
                if (model.master == null || model.master.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizLianSuoGuanLi), "2 [sm_t_salesheet表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // total is reset for each sheet, so every master gets the sum of its own lines
                // only.
                decimal total = 0;
                string branch_no = model.master.branch_no;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);
                foreach (mo_detail detail in model.detail)
                {
                    BizGoods bizGoods = new BizGoods();
                    // A new BizGoods is created for each line to look up the item. An item without
                    // item_subno is treated as missing.
                    bi_t_item_infoResult modelItem = bizGoods.GetInfo(detail.item_id);
                    if (modelItem == null || modelItem.item_subno == null)
                    {
                        result.errMsg = "配送出库 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    // The trans code "mo", the header's branch as the requesting branch and
                    // d_branch_no as the counterparty are passed together with the resolved
                    // item_no. The line's pack size and discount rate complete the pricing inputs,
                    // along with a fixed "/1" extra argument.
                    parameters = new SqlParameter[] 
                    {
                        new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30) { Value = "mo" },
                        new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4) { Value = branch_no},
                        new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10) { Value = model.master.d_branch_no },
                        new SqlParameter("@ac_item_no",SqlDbType.VarChar,13) { Value = modelItem.item_no },
                        new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8){ Value = detail.max_pack},
                        new SqlParameter("@an_discount",SqlDbType.Decimal,18) { Value = detail.zk_rate},
                        new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100) { Value = "/1" }
                    };
                    // The procedure's result set is loaded into a DataSet under the table name
                    // table1. The first table is read below.
                    DataSet tmpDs = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "4 参数 item_id " + detail.item_id + " ； detail.org_prc =" + detail.org_prc + "; detail.real_prc =" + detail.real_prc);
                    // If the procedure returns no table, the line keeps its incoming real_prc and
                    // sub_amt and contributes nothing to total.
                    if (tmpDs != null && tmpDs.Tables != null && tmpDs.Tables.Count > 0)
                    {
                        DataTable dt2 = tmpDs.Tables[0];
                        // The outbound price is taken from the first column of the first row
                        // returned.
                        detail.real_prc = UtilityHandler.ToDecimalEx(dt2.Rows[0][0]); //新增修改的时候要赋值
                        // The line amount is price times sub_qty. For example, price 3.5 with
                        // sub_qty 4 gives 14. Two lines of 14 and 6 then make the sheet total 20.
                        detail.sub_amt = UtilityHandler.ToDecimalEx(detail.real_prc)*UtilityHandler.ToDecimalEx(detail.sub_qty);
                        total += UtilityHandler.ToDecimalEx(detail.sub_amt);
                    }
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "5 参数 item_id " + detail.item_id + " ； detail.org_prc =" + detail.org_prc + "; detail.real_prc =" + detail.real_prc);
                }

                // The header amount is overwritten with the recomputed sum, discarding the
                // client's sheet_amt that was logged before the loop.
                model.master.sheet_amt = total;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "6 参数  model.master.sheet_amt =" + model.master.sheet_amt);
            }
            // The same model objects, now carrying the server-side prices and totals, are
            // serialized back to the caller.
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 上传维护要货申请
        /// </summary>
        public override Result SelectBnMasterAndDetail(List<bnUpdata> models)
        {
            // Works the same way as the outbound upload, but for requisition sheets: the trans
            // code is "bn", and the price is read from a different column of the procedure result.
            Result result = new Result();
            SqlParameter[] parameters = null;
            foreach (bnUpdata model in models)
            {
                if (model.master == null || model.master.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizLianSuoGuanLi), "2 [bn_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                decimal total = 0;
                string branch_no = model.master.branch_no;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);
                foreach (bn_detail detail in model.detail)
                {
                    BizGoods bizGoods = new BizGoods();
                    bi_t_item_infoResult modelItem = bizGoods.GetInfo(detail.item_id);
                    if (modelItem == null || modelItem.item_subno == null)
                    {
                        result.errMsg = "要货申请单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    parameters = new SqlParameter[] 
                    {
                        new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30) { Value = "bn" },
                        new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4) { Value = branch_no},
                        new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10) { Value = model.master.d_branch_no },
                        new SqlParameter("@ac_item_no",SqlDbType.VarChar,13) { Value = modelItem.item_no },
                        new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8){ Value = detail.max_pack},
                        new SqlParameter("@an_discount",SqlDbType.Decimal,18) { Value = detail.zk_rate},
                        new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100) { Value = "/1" }
                    };
                    DataSet tmpDs = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "4 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc);
                    if (tmpDs != null && tmpDs.Tables != null && tmpDs.Tables.Count > 0)
                    {
                        DataTable dt2 = tmpDs.Tables[0];
                        // The requisition price is the second column of the first row. It is
                        // parsed with decimal.Parse, so empty or non-numeric text throws, and
                        // nothing in this method catches it.
                        detail.real_prc = decimal.Parse(UtilityHandler.ToStringEx(dt2.Rows[0][1])); //新增修改的时候要赋值
                        detail.sub_amt = UtilityHandler.ToDecimalEx(detail.real_prc) * UtilityHandler.ToDecimalEx(detail.sub_qty);
                        // Each priced line's sub_qty times price is added to the sheet total. For
                        // example, 2 at 7.5 adds 15.
                        total += UtilityHandler.ToDecimalEx(detail.sub_amt);
                    }
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "5 参数 item_id " +detail.item_id + "; detail.real_prc =" + detail.real_prc);
                }

                model.master.sheet_amt = total;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "6 参数  model.master.sheet_amt =" + model.master.sheet_amt);
            }
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "查询成功！";
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 上传直配单
        /// </summary>
        public override Result SelectZpMasterAndDetail(List<icUpdata> models)
        {
            // Works the same way as the other uploads, for direct-delivery sheets. It uses trans
            // code "zp" and the line fields unit_factor, discount, out_price, inout_qty and
            // sub_amount, and the sum is written to total_amount.
            Result result = new Result();
            SqlParameter[] parameters = null;
            foreach (icUpdata model in models)
            {
                if (model.master == null || model.master.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizLianSuoGuanLi), "2 [sm_t_salesheet表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                decimal total = 0;//明细总额
                string branch_no = model.master.branch_no;//经销商编码
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "3 参数  model.master.total_amount =" + model.master.total_amount);
                foreach (ic_t_dist_inout_detail detail in model.detail)
                {
                    BizGoods bizGoods = new BizGoods();
                    // Lines are identified by item_no here, where the other uploads use item_id.
                    bi_t_item_infoResult modelItem = bizGoods.GetInfo(detail.item_no);
                    if (modelItem == null || modelItem.item_subno == null)
                    {
                        result.errMsg = "配送出库 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return result;
                    }
                    parameters = new SqlParameter[] 
                    {
                        new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30) { Value = "zp" },
                        new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4) { Value = branch_no},
                        new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10) { Value = model.master.d_branch_no },
                        new SqlParameter("@ac_item_no",SqlDbType.VarChar,13) { Value = modelItem.item_no },
                        new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8){ Value = detail.unit_factor},
                        new SqlParameter("@an_discount",SqlDbType.Decimal,18) { Value = detail.discount},
                        new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100) { Value = "/1" }
                    };
                    DataSet tmpDs = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");  //获取价格
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "4 参数 item_no " + detail.item_no + "; detail.out_price =" + detail.out_price);
                    if (tmpDs != null && tmpDs.Tables != null && tmpDs.Tables.Count > 0)
                    {
                        DataTable dt2 = tmpDs.Tables[0];
                        // The direct-delivery price comes from the first column of the first row
                        // and replaces the line's out_price.
                        detail.out_price = UtilityHandler.ToDecimalEx(dt2.Rows[0][0]);
                        // sub_amount is out_price times inout_qty. For example, 2.4 times 10 gives
                        // 24.
                        detail.sub_amount = UtilityHandler.ToDecimalEx(detail.out_price) * UtilityHandler.ToDecimalEx(detail.inout_qty);//数额
                        total += UtilityHandler.ToDecimalEx(detail.sub_amount);
                    }
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "5 参数 item_no " + detail.item_no + "; detail.out_price =" + detail.out_price);
                }

                // total_amount is replaced by the sum over the lines the procedure priced. Lines
                // left unpriced do not count toward it.
                model.master.total_amount = total;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "6 参数  model.master.total_amount =" + model.master.total_amount);
            }

            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            result.bResult = true;

            return result;
        }

        #endregion
    }
}
