/*
 * Builds a paged stock-movement report per item for a mobile client and returns it as JSON inside
 * a Result. SelItemStockRpt first checks the enterprise id and fills in default dates and branch
 * type. It then runs the stored procedure pr_rpt_jxcitem, and only if that raises no error does it
 * query rpt_jxc_daysum joined to view_item_info, grouped per item, 20 rows per page. One filter
 * clause feeds both the page query and, on page 1 only, a totals query over every grouped row.
 * GetList maps the page rows onto JxcSupDaysumResult objects, and SqlSafe doubles quotes in every
 * value spliced into SQL text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    ///库存报表业务逻辑
    /// </summary>
    public class BizStockReport : IStockReport
    {
        /// <summary>
        /// Returns bResult false with errMsg on a bad enterprise id, a missing procedure or a
        /// procedure error. Otherwise bResult is true, and oResult and "成功" are set only when the
        /// page has rows, so an empty page returns success with no payload.
        /// </summary>
        public override Result SelItemStockRpt(selItemStockParam param) 
        {
            // Starts as a failure so each early return only needs to set errMsg.
            Result result = new Result();
            result.bResult = false;
            // A null param, a null softid or the value -7 are all rejected before any database
            // call.
            if (param == null || param.softid==null || param.softid ==-7) { result.errMsg = "企业ID为空或不合法，请上传企业ID!"; return result; }
            // A blank start defaults to the start of today, e.g. "2024-05-01 00:00:00.000"; the
            // end below defaults to "23:59:59.900" of the same day, so blank dates cover one whole
            // day.
            if (string.IsNullOrWhiteSpace(param.begin_date)) { param.begin_date = System.DateTime.Now.Date.ToString("yyyy-MM-dd")+" 00:00:00.000"; }
            if (string.IsNullOrWhiteSpace(param.end_date)) { param.end_date = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900"; }
            StringBuilder sb = new StringBuilder();
            string strSql = string.Empty;
            // A blank branch_type is sent to the procedure as "0", so that argument is never
            // empty.
            if (string.IsNullOrWhiteSpace(param.branch_type)) { param.branch_type = "0"; }
            // Looks up the procedure name in sysobjects first, so an old database gets a clear
            // error code instead of a failed exec.
            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_rpt_jxcitem'") > 0)
            {
                // Arguments go in by string concatenation, each wrapped in quotes after SqlSafe; a
                // null branch_no becomes an empty string through C# concatenation, giving ''.
                string strExec = "exec pr_rpt_jxcitem '" + SqlSafe(param.begin_date) + "','" + SqlSafe(param.end_date) + "','" + SqlSafe(param.branch_type) + "','" + SqlSafe(param.branch_no) + "'";
                // The fifth argument is always passed, as '' when sech_key is blank.
                if (!string.IsNullOrWhiteSpace(param.sech_key)) { strExec += ",'" + SqlSafe(param.sech_key) + "'"; } else { strExec += ",''"; }
                Log.WriteDebug("进销存汇总报表-按商品汇总:" + strExec);
                List<string> strExecList = new List<string>(); strExecList.Add(strExec);
                // Any error text comes back through the ref strSql, and a non-empty value ends the
                // call below, so the report select only runs after the procedure succeeded.
                DbHelperSQL.ExecuteSqlTranUnCommit(strExecList, 50, ref strSql);
                if (!string.IsNullOrEmpty(strSql)) { result.errMsg = strSql; return result; }
            }
            else
            {
                // The missing-procedure case sets sErrCode from the ErrorCode enum's integer
                // value, which the other failure paths leave unset.
                ErrorCode errorCode = ErrorCode.SELECT_RESULT_NONE;
                result.sErrCode = ((int)errorCode).ToStringEx();
                result.errMsg = "数据库缺失相关存储过程，需要升级软件！";
                return result;
            }

            // Kept separate from sb so the same WHERE text can be appended again to the totals
            // query; both queries then filter identically and the totals match the paged rows.
            StringBuilder strwhere = new StringBuilder();
            sb.Append(" select * from ( ");
            // ROW_NUMBER over item_subno numbers the grouped item rows so the outer select can cut
            // one page; the ooin minus ooout sums become net oo_in figures.
            sb.Append(@" select ROW_NUMBER() Over(order by  b.item_subno) as rowNum,b.item_no,b.item_subno,b.item_barcode,
                        b.item_name,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,
                        b.item_counter_code,b.item_integral_rate,b.item_sn_flag,b.item_flag,b.item_display_flag,b.item_combine_sta,
                        b.item_have_stock,b.item_allow_discount,b.item_abc,b.item_valid_day,
                        b.item_ly_kl,b.item_tip_day1,b.item_tip_day2,b.item_in_tax,b.item_out_tax,b.item_sup_no,
                        sum(a.init_qty)     as init_qty,sum(a.init_cost)    as init_amt,sum(a.init_ncost)   as init_namt,
                        sum(a.cg_qty)       as cg_in_qty,sum(a.cg_cost)      as cg_in_amt,sum(a.cg_ncost)     as cg_in_namt,
                        sum(a.sale_qty)     as sale_qty,sum(a.sale_cost)    as sale_cost,sum(a.sale_ncost)   as sale_ncost,
                        sum(a.psin_qty)     as psin_qty,sum(a.psin_cost)    as psin_cost,sum(a.psin_ncost)   as psin_ncost,
                        sum(a.psout_qty)    as psout_qty,sum(a.psout_cost)   as psout_cost,sum(a.psout_ncost)  as psout_ncost,
                        sum(a.pd_qty)       as pd_inout_qty,sum(a.pd_cost)      as pd_inout_amt,sum(a.pd_ncost)     as pd_inout_namt,
                        sum(a.ooin_qty   - a.ooout_qty  ) as oo_in_qty,sum(a.ooin_cost  - a.ooout_cost ) as oo_in_amt,
                        sum(a.ooin_ncost - a.ooout_ncost) as oo_in_namt,sum(a.settle_qty)   as settle_qty,
                        sum(a.settle_cost)  as settle_cost,sum(a.settle_ncost) as settle_ncost,sum(a.psout_amt) as psout_amt,
                        sum(a.psout_namt)   as psout_namt,max(b.create_date) as sollanor_create_date  ");
            sb.Append(" from rpt_jxc_daysum a,  view_item_info b ");
            // The join condition lives in strwhere, so every filter below is added with a leading
            // And.
            strwhere.Append(" where  a.rpt_key1 = b.item_no    ");
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                // With clsno_type "1" only the exact class code matches; otherwise e.g. "01"
                // matches every class in bi_t_item_cls whose code starts with "01" and whose
                // item_flag is '0'.
                if (param.clsno_type == "1")
                {
                    strwhere.AppendFormat("  And ( b.item_clsno in ('{0}') ) ", SqlSafe(param.item_clsno));
                }
                else
                {
                    strwhere.AppendFormat(" And ( b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) )  ", SqlSafe(param.item_clsno));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                strwhere.AppendFormat("  And ( b.item_brand in ('{0}') ) ", SqlSafe(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brandname))
            {
                strwhere.AppendFormat("  And ( b.item_brandname in ('{0}') ) ", SqlSafe(param.item_brandname));
            }
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                strwhere.AppendFormat("  And ( b.item_sale_no in ('{0}') ) ", SqlSafe(param.sale_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))//供应商
            {
                // Keeps an item only if some pact row links it to the given supplier through
                // rp_pact and rp_pactitem.
                strwhere.AppendFormat(" and exists (select 1 from rp_pact rp,rp_pactitem rpi where rp.pact_no = rpi.pact_no and rp.sup_no = '{0}' and rpi.item_no = b.item_no)  ", SqlSafe(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.item_name)) //商品名称
            {
                // The same text is searched in item_name and item_subname, anywhere in each.
                strwhere.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%')  ", SqlSafe(param.item_name));
            }
            // With "1" the added clause is always true, so items with display flag '0' stay in;
            // any other value or a blank one makes it plain item_display_flag <> '0', which drops
            // them.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                strwhere.Append(" and (b.item_display_flag<>'0' or '1'='1')  ");
            }
            else
            {
                strwhere.Append(" and (b.item_display_flag<>'0' or '0'='1')  ");
            }
            // Same switch for item_have_stock: "1" keeps all items, anything else drops those
            // whose value is '0'.
            if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
            {
                strwhere.Append("  and (b.item_have_stock<>'0' or '1'='1') ");
            }
            else
            {
                strwhere.Append(" and (b.item_have_stock<>'0' or '0'='1') ");
            }

            sb.Append(strwhere.ToString());
            // Groups by many item columns, including some that are not selected; this GROUP BY
            // text is repeated in the totals query and has to stay in step with it.
            sb.Append(@"  GROUP by b.item_no,b.item_subno,b.item_barcode,b.item_base_price2,b.item_base_price3,b.item_base_price4,b.item_base_price5,
                    b.item_vip_price2,b.item_vip_price3,b.item_abc,b.item_name,b.item_clsno, left(b.item_clsno,2),left(b.item_clsno,4),left(b.item_clsno,6),  
                    b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_price,b.item_base_price,b.item_sale_price,b.item_vip_price,
                    b.item_other1,b.item_other2,b.item_other3,b.item_counter_code,b.item_num1,b.item_num2,b.item_num3,b.item_ly_kl,b.item_sale_no,
                    b.item_sn_flag,b.item_display_flag,b.item_combine_sta,b.item_have_stock,b.item_allow_discount,b.item_flag,b.item_integral_rate,
                    b.item_valid_day,b.item_sale_no,b.item_tip_day1,b.item_tip_day2,b.item_in_tax,b.item_out_tax,b.item_sup_no,b.item_season,b.item_year,
                    b.item_stuff,b.item_mianliao,b.item_deliao,b.item_cmgrp_no,b.item_colorcm_bar,b.item_colorcm_type  ");
            // Fixed page size of 20: pageIndex 3 gives rows 41 to 60, pageIndex 1 gives rows 1 to
            // 20.
            sb.AppendFormat("   )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            Log.WriteDebug(typeof(BizStockReport), "进销存汇总报表 " + sb.ToString());
            DataTable ds = DbHelperSQL.QueryTable(sb.ToString());
            // The totals query runs only when the current page returned rows.
            if (ds != null && ds.Rows != null && ds.Rows.Count > 0)
            {
                List<JxcSupDaysumResult> dt = GetList(ds); //转换数据集
                QianTaiSumResult<JxcSupDaysumResult> qianTaiSelList = new QianTaiSumResult<JxcSupDaysumResult>();
                qianTaiSelList.qianTaiSelList = dt;
                // Totals are computed only on page 1, so later pages leave qianTaiSel unset and
                // the client keeps the totals from page 1.
                if (param.pageIndex == 1) //查询合计第一页时候查询合计
                {
                    StringBuilder sum = new StringBuilder();
                    // Wraps the same grouped query without the page cut; count(rowNum) counts the
                    // grouped item rows across all pages, and ISNULL keeps each total at 0 when a
                    // sum has no values.
                    sum.Append(@" select count(rowNum) as page_count, 
                        ISNULL(sum(init_qty),0) as init_qty,ISNULL(sum(init_amt),0) as init_amt,ISNULL(sum(init_namt),0) as init_namt,
                        ISNULL(sum(cg_in_qty),0) as cg_in_qty,ISNULL(sum(cg_in_amt),0) as cg_in_amt,ISNULL(sum(cg_in_namt),0) as cg_in_namt,
                        ISNULL(sum(sale_qty),0) as sale_qty,ISNULL(sum(sale_cost),0) as sale_cost,ISNULL(sum(sale_ncost),0) as sale_ncost,
                        ISNULL(sum(psin_qty),0) as psin_qty,ISNULL(sum(psin_cost),0) as psin_cost,ISNULL(sum(psin_ncost),0) as psin_ncost,
                        ISNULL(sum(psout_qty),0) as psout_qty,ISNULL(sum(psout_cost),0) as psout_cost,ISNULL(sum(psout_ncost),0) as psout_ncost,
                        ISNULL(sum(pd_inout_qty),0) as pd_inout_qty,ISNULL(sum(pd_inout_amt),0) as pd_inout_amt,ISNULL(sum(pd_inout_namt),0) as pd_inout_namt,
                        ISNULL(sum(oo_in_qty),0) as oo_in_qty,ISNULL(sum(oo_in_amt),0) as oo_in_amt,ISNULL(sum(oo_in_namt),0) as oo_in_namt,ISNULL(sum(settle_qty),0) as settle_qty,
                        ISNULL(sum(settle_cost),0) as settle_cost,ISNULL(sum(settle_ncost),0) as settle_ncost,ISNULL(sum(psout_amt),0) as psout_amt,
                        ISNULL(sum(psout_namt),0) as psout_namt   from (  ");
                    sum.Append(@"select ROW_NUMBER() Over(order by  b.item_subno) as rowNum,
                        sum(a.init_qty) as init_qty,sum(a.init_cost)  as init_amt,sum(a.init_ncost) as init_namt,
                        sum(a.cg_qty) as cg_in_qty,sum(a.cg_cost)  as cg_in_amt,sum(a.cg_ncost)   as cg_in_namt,
                        sum(a.sale_qty) as sale_qty,sum(a.sale_cost)  as sale_cost,sum(a.sale_ncost)  as sale_ncost,
                        sum(a.psin_qty) as psin_qty,sum(a.psin_cost)  as psin_cost,sum(a.psin_ncost)  as psin_ncost,
                        sum(a.psout_qty) as psout_qty,sum(a.psout_cost)  as psout_cost,sum(a.psout_ncost) as psout_ncost,
                        sum(a.pd_qty)  as pd_inout_qty,sum(a.pd_cost)  as pd_inout_amt,sum(a.pd_ncost) as pd_inout_namt,
                        sum(a.ooin_qty - a.ooout_qty  ) as oo_in_qty,sum(a.ooin_cost - a.ooout_cost ) as oo_in_amt,
                        sum(a.ooin_ncost - a.ooout_ncost) as oo_in_namt,sum(a.settle_qty)   as settle_qty,
                        sum(a.settle_cost) as settle_cost,sum(a.settle_ncost) as settle_ncost,sum(a.psout_amt) as psout_amt,
                        sum(a.psout_namt) as psout_namt  from rpt_jxc_daysum a,  view_item_info b  ");
                    sum.Append(strwhere.ToString());
                    sum.Append(@" GROUP by b.item_no,b.item_subno,b.item_barcode,b.item_base_price2,b.item_base_price3,b.item_base_price4,b.item_base_price5,
                    b.item_vip_price2,b.item_vip_price3,b.item_abc,b.item_name,b.item_clsno, left(b.item_clsno,2),left(b.item_clsno,4),left(b.item_clsno,6),  
                    b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_price,b.item_base_price,b.item_sale_price,b.item_vip_price,
                    b.item_other1,b.item_other2,b.item_other3,b.item_counter_code,b.item_num1,b.item_num2,b.item_num3,b.item_ly_kl,b.item_sale_no,
                    b.item_sn_flag,b.item_display_flag,b.item_combine_sta,b.item_have_stock,b.item_allow_discount,b.item_flag,b.item_integral_rate,
                    b.item_valid_day,b.item_sale_no,b.item_tip_day1,b.item_tip_day2,b.item_in_tax,b.item_out_tax,b.item_sup_no,b.item_season,b.item_year,
                    b.item_stuff,b.item_mianliao,b.item_deliao,b.item_cmgrp_no,b.item_colorcm_bar,b.item_colorcm_type )aa");
                    DataTable ds2 = DbHelperSQL.QueryTable(sum.ToString());
                    if (ds2 != null && ds2.Rows != null && ds2.Rows.Count > 0)
                    {
                        // The single totals row is mapped by column name onto the same result type
                        // as the detail rows, and page_count only fills a matching property if one
                        // exists.
                        List<JxcSupDaysumResult> ds2t = JsonHelp.DataTableChangeList<JxcSupDaysumResult>(ds2);
                        qianTaiSelList.qianTaiSel = ds2t[0];
                    }
                }
                // The whole wrapper, page list plus optional totals, is serialized into oResult.
                result.oResult = JsonHelp.ToString(qianTaiSelList);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlSafe(string value)
        {
            // Doubling each single quote keeps a value inside its quoted SQL literal, e.g. O'Neil
            // becomes O''Neil; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 把DataTable转换成List
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<JxcSupDaysumResult> GetList(DataTable dt)
        {
            // Copies each row field by field by column name, so a column renamed in the select
            // above has to be renamed here too.
            List<JxcSupDaysumResult> list = new List<JxcSupDaysumResult>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                JxcSupDaysumResult dm = new JxcSupDaysumResult();
                dm.item_no = dr["item_no"].ToStringEx(); dm.item_name = dr["item_name"].ToStringEx(); dm.item_subno = dr["item_subno"].ToStringEx(); dm.item_barcode = dr["item_barcode"].ToStringEx();
                dm.item_clsno = dr["item_clsno"].ToStringEx(); dm.item_brand = dr["item_brand"].ToStringEx(); dm.item_brandname = dr["item_brandname"].ToStringEx(); dm.item_unit_no = dr["item_unit_no"].ToStringEx();
                dm.item_size = dr["item_size"].ToStringEx(); dm.item_product_area = dr["item_product_area"].ToStringEx(); dm.item_counter_code = dr["item_counter_code"].ToStringEx(); dm.item_integral_rate = dr["item_integral_rate"].ToStringEx();
                dm.item_sn_flag = dr["item_sn_flag"].ToStringEx(); dm.item_display_flag = dr["item_display_flag"].ToStringEx(); dm.item_combine_sta = dr["item_combine_sta"].ToStringEx();
                // Flag and text fields stay strings, while discount, validity days and tax rates
                // are converted to decimal with ToDecimalEx.
                dm.item_have_stock = dr["item_have_stock"].ToStringEx(); dm.item_allow_discount = dr["item_allow_discount"].ToDecimalEx(); dm.item_abc = dr["item_abc"].ToStringEx(); dm.item_valid_day = dr["item_valid_day"].ToDecimalEx();
                dm.item_ly_kl = dr["item_ly_kl"].ToDecimalEx(); dm.item_tip_day1 = dr["item_tip_day1"].ToDecimalEx(); dm.item_tip_day2 = dr["item_tip_day2"].ToDecimalEx(); dm.item_in_tax = dr["item_in_tax"].ToDecimalEx();
                dm.item_out_tax = dr["item_out_tax"].ToDecimalEx(); dm.item_sup_no = dr["item_sup_no"].ToStringEx();
                dm.init_qty = dr["init_qty"].ToDecimalEx(); dm.init_amt = dr["init_amt"].ToDecimalEx(); dm.init_namt = dr["init_namt"].ToDecimalEx();
                dm.cg_in_qty = dr["cg_in_qty"].ToDecimalEx(); dm.cg_in_amt = dr["cg_in_amt"].ToDecimalEx(); dm.cg_in_namt = dr["cg_in_namt"].ToDecimalEx();
                dm.sale_qty = dr["sale_qty"].ToDecimalEx(); dm.sale_cost = dr["sale_cost"].ToDecimalEx(); dm.sale_ncost = dr["sale_ncost"].ToDecimalEx();
                dm.psin_qty = dr["psin_qty"].ToDecimalEx(); dm.psin_cost = dr["psin_cost"].ToDecimalEx(); dm.psin_ncost = dr["psin_ncost"].ToDecimalEx();
                dm.psout_qty = dr["psout_qty"].ToDecimalEx(); dm.psout_cost = dr["psout_cost"].ToDecimalEx(); dm.psout_ncost = dr["psout_ncost"].ToDecimalEx();
                dm.pd_inout_qty = dr["pd_inout_qty"].ToDecimalEx(); dm.pd_inout_amt = dr["pd_inout_amt"].ToDecimalEx(); dm.pd_inout_namt = dr["pd_inout_namt"].ToDecimalEx();
                dm.oo_in_qty = dr["oo_in_qty"].ToDecimalEx(); dm.oo_in_amt = dr["oo_in_amt"].ToDecimalEx(); dm.oo_in_namt = dr["oo_in_namt"].ToDecimalEx();
                dm.settle_qty = dr["settle_qty"].ToDecimalEx(); dm.settle_cost = dr["settle_cost"].ToDecimalEx(); dm.settle_ncost = dr["settle_ncost"].ToDecimalEx();
                dm.psout_amt = dr["psout_amt"].ToDecimalEx(); dm.psout_namt = dr["psout_namt"].ToDecimalEx();
                // The create date is set only when its text is non-empty; item_create_date keeps
                // the raw text, and DateTime.Parse throws if that text is not a date the current
                // culture can read.
                if (dr["sollanor_create_date"] != null && dr["sollanor_create_date"].ToStringEx() != "")
                {
                    dm.item_create_date = dr["sollanor_create_date"].ToStringEx();
                    dm.sollanor_create_date = DateTime.Parse(dr["sollanor_create_date"].ToStringEx());
                }
                list.Add(dm);
            }
            return list;
        }
    }
}
