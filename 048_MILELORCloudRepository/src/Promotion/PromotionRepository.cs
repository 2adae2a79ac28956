/*
 * Loads the promotions that apply to the current branch from the local SQLite store and returns
 * them as one flat list of pos_specresult rows. It reads the main promotion rows first, then for
 * the PG, PY and PX types it fetches their give lines, and for PY and PX their pos_moreadd_detail
 * lines. These child lines are attached to each matching promotion by sheet_no. It then appends
 * rows mapped from pos_speclevel (typed ME) and from pos_allzk (typed QC). All queries share one
 * connection, which the finally block releases whether or not a query fails.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.DBUtility;
using MILELOR.DBUtility.DapperSqlite;
using MILELOR.Utility;
using Dapper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILELOR.Cloud.Repository.Promotion
{
    public class PromotionRepository : BaseRepository
    {
        /// <summary>
        /// 获取商品可用促销
        /// </summary>
        /// <param name="specResult_give_ref">返回买赠明细数据</param>
        /// <returns>可用促销列表，失败返回null</returns>
        public List<pos_specresult> GetAllSpecResults(ref List<pos_specresult_give_DBModel> specResult_give_ref)
        {
            // The ref output is reset first, so the caller sees null whenever no PG/PY/PX
            // promotion exists or any query throws.
            specResult_give_ref = null;
            try
            {
                //只查找当前所在分店可用的促销，并且促销未到截止日期
                string strSql = "SELECT * FROM pos_specresult" +
                        " WHERE softid = @softid" +
                        " AND (branch_no=@branch_no OR branch_no='*')" +
                        " AND display_flag='1'" +
                        " AND end_date >= CURRENT_DATE" +
                        " ORDER BY last_date DESC";

                List<pos_specresult> ret = null;
                // The finally block below must run SetQueryDBUnUser for this same SQLITE
                // connection type, so keep the two calls paired.
                using (var con = DBConManager.GetQueryConByType(DbOperate.SQLITE, 5))
                {
                    // Dapper's Query never yields null here, so ret is a list even when nothing
                    // matches and the later AddRange calls stay valid.
                    ret = con.Query<pos_specresult>(strSql, new { softid = SysPara.softid, branch_no = SysPara.BranchNo }).ToList();

                    List<pos_moreadd_detail> pos_Moreadd_Details = null;
                    if (ret?.Count > 0)
                    {
                        // Only these three types carry buy-and-give lines; other promotion types
                        // skip both child queries.
                        var proMGTPG = ret.Where(x => x.sheet_type == "PG" || x.sheet_type == "PY" || x.sheet_type == "PX").ToList();
                        if (proMGTPG.Count > 0)
                        {
                            strSql = "select * from pos_specresult_give where softid=@softid and sheet_no in @sheet_no_list";
                            // Dapper expands the array into the IN list, so one query fetches give
                            // lines for every PG/PY/PX sheet.
                            specResult_give_ref = con.Query<pos_specresult_give_DBModel>(strSql, new { softid = SysPara.softid, sheet_no_list = proMGTPG.Select(x => x.sheet_no).ToArray() }).ToList();

                            //获取买X送Y 的 加价购换购明细数据

                            //找出买X送Y的 加价购换购数据
                            var específicPrts = proMGTPG.Where(x => x.sheet_type == "PY" || x.sheet_type == "PX").ToList();
                            if (específicPrts.Count > 0)
                            {
                                strSql = "select * from pos_moreadd_detail where softid=@softid and sheet_no in @sheet_no_list";
                                pos_Moreadd_Details = con.Query<pos_moreadd_detail>(strSql, new { softid = SysPara.softid, sheet_no_list = específicPrts.Select(x => x.sheet_no).ToArray() }).ToList();
                            }


                            // Children are matched by sheet_no. For example, give lines for sheets
                            // S1 and S2 are split so each promotion keeps only its own; a
                            // promotion with no lines gets an empty list rather than null.
                            foreach (var item in ret)
                            {
                                if (item.sheet_type == "PG" || item.sheet_type == "PY" || item.sheet_type == "PX")  //处理最小买赠数据
                                {
                                    if (specResult_give_ref?.Count > 0)
                                        item.pos_Specresult_Gives = specResult_give_ref.Where(x => x.sheet_no == item.sheet_no).ToList();  //增加买赠数据;
                                    if ((item.sheet_type == "PY" || item.sheet_type == "PX") && pos_Moreadd_Details?.Count > 0)
                                        item.pos_Moreadd_Details = pos_Moreadd_Details.Where(x => x.sheet_no == item.sheet_no).ToList(); //增加加价购换购数据
                                }
                            }
                        }
                    }

                    // The level-price tables are joined on softid and sheet_no and reshaped into
                    // the pos_specresult columns with constant values such as sheet_type 'ME',
                    // vip_type '*' and sheet_sort 1, so callers can handle them like ordinary
                    // promotions.
                    strSql = "select a.sheet_no, 1 as sheet_sort,'ME' as sheet_type,'*' as vip_type,d.item_id,a.start_date,a.end_date,a.start_time,a.end_time,\r\n                            a.week_str,c.sale_qty as sel_qty,c.zkprc_type as prc_zk,c.zk_prc as prc_zkrate,1 as is_integral\r\n                            from pos_speclevel a,pos_speclevel_branch b,pos_speclevel_qty c,pos_speclevel_iteminfo d \r\n                            where a.softid=b.softid and a.softid=c.softid and a.sheet_no=b.sheet_no and a.sheet_no=c.sheet_no and a.softid=d.softid \r\n                            and a.sheet_no=d.sheet_no and a.softid=@softid and (b.branch_jg=@branch_no or b.branch_jg='*') and a.display_flag='1' and a.end_date >= CURRENT_DATE";
                    ret.AddRange(con.Query<pos_specresult>(strSql, new { softid = SysPara.softid, branch_no = SysPara.BranchNo }));

                    // Whole-bill discounts from pos_allzk are typed 'QC', and zk_rate is mapped to
                    // prc_zkrate. The row has no sheet_no or item_id, so it gets no child lines.
                    strSql = @"SELECT 'QC' as sheet_type,'1' as prc_zk,'A' as unit_type,zk_rate as prc_zkrate,start_date,end_date,start_time,end_time,is_integral,week_str,'*' as vip_type FROM pos_allzk 
                            where softid=@softid and (branch_no=@branch_no OR branch_no='*') and display_flag='1' and end_date >= CURRENT_DATE";
                    ret.AddRange(con.Query<pos_specresult>(strSql, new { softid = SysPara.softid, branch_no = SysPara.BranchNo }));

                    return ret;
                }
            }
            catch (Exception ex)
            {
                // On any failure the partial list is dropped, and the caller only gets null plus
                // this log entry.
                Log.WriteLog(typeof(PromotionRepository), $"获取商品可用促销失败：{ex.ToString()}");
                return null;
            } finally
            {
                DBConManager.SetQueryDBUnUser(DbOperate.SQLITE);
            }
        }
    }
}
