/*
 * Reads sheet headers from pi_master and the item lines of one sheet from pi_detail, a page at a
 * time. Both methods follow the same steps: fill a PageQueryParam with a field list, a table
 * expression, a where fragment built as text and a sort; pass it to SrvCommand.GetPageData; and
 * map the returned table through MasterToModel or DetailToModel from the base class. When the
 * helper returns null, each method returns an empty list and leaves the out page value at 0.
 */
using System;
using System.Collections.Generic;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using System.Data.SqlClient;
using MILELOR.Utility;
using System.Text;
using MySql.Data.MySqlClient;
namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// 入库验收单
    /// </summary>
    public class DalRuKuYanShouDan : RuKuYanShouDanCommon, Interface.IDalRuKuYanShouDan
    {
        /// <summary>
        /// 获取验收单主表信息
        /// </summary>
        public List<pi_masterParam> GetMaster(pi_masterParam paramm, out int iPageSize)
        {
            PageQueryParam pageParam = new PageQueryParam();
            StringBuilder sbSql = new StringBuilder();
            pageParam.iPageIndex = paramm.iPageIndex;
            pageParam.iPageSize = paramm.iPageSize;
            iPageSize = 0;
            try
            {

                // approve_flag_name maps 0 to one label and 1 to another. Any other value,
                // including NULL, gets the same label as 0.
                pageParam.sFiled = @"a.softid,a.sheet_no,a.sup_no,b.sup_name as sup_name,a.branch_no,c.branch_name as branch_name,a.sheet_amt,a.oper_id,
			                                    s.oper_name as oper_name,deal_man,ss.oper_name as deal_man_name,oper_date,approve_date,pay_date,voucher_no,m_memo,
			                                    a.approve_flag, case when a.approve_flag = 0 then '未审核' when  a.approve_flag = 1 then '已审核' else '未审核' end as approve_flag_name ";
                // Left joins keep a sheet even when its supplier, branch, operator or deal_man has
                // no matching row. sys_oper is joined twice, as s for oper_id and as ss for
                // deal_man, and each join also matches softid.
                pageParam.sTableName = @"pi_master a 
                                                        left join bi_sup b on a.softid =b.softid and  a.sup_no = b.sup_no
                                                        left join bi_branch c on a.softid =c.softid and a.branch_no = c.branch_no
                                                        left join sys_oper s on a.softid =s.softid and a.oper_id = s.oper_id
                                                        left join sys_oper ss on a.softid =ss.softid and a.deal_man = ss.oper_id ";
                sbSql.AppendFormat(" and  a.softid={0}", paramm.softid);
                if (!string.IsNullOrEmpty(paramm.sheet_no))
                {
                    // sheet_no matches as a prefix and approve_flag matches exactly. Quotes are
                    // doubled in both before they go into the literal.
                    sbSql.AppendFormat(" and a.sheet_no like '{0}%'", paramm.sheet_no.Replace("'", "''"));
                }
                if (!string.IsNullOrEmpty(paramm.approve_flag))
                {
                    sbSql.AppendFormat(" and a.approve_flag = '{0}' ", paramm.approve_flag.Replace("'", "''"));
                }
                if (paramm.begindate.HasValue)
                {
                    // The begin bound drops the time of day and includes midnight, so a begindate
                    // at any hour covers that whole day. Once either date bound is given, rows
                    // whose approve_date is NULL no longer match.
                    sbSql.AppendFormat(" and a.approve_date >= '{0}' ", Convert.ToDateTime(paramm.begindate).ToString("yyyy-MM-dd 00:00:00"));
                }
                if (paramm.enddate.HasValue)
                {
                    // The end bound is strictly less than midnight after enddate, so the whole of
                    // that day is included.
                    sbSql.AppendFormat(" and a.approve_date < '{0}'", Convert.ToDateTime(paramm.enddate).AddDays(1).ToString("yyyy-MM-dd 00:00:00"));
                }

                pageParam.sOverKey = "a.sheet_no";
                // Sheets with the newest approve_date come first, and sheet_no breaks ties.
                pageParam.sOrderBy = "approve_date desc , sheet_no";
                pageParam.softid = paramm.softid;

                pageParam.sWhere = Utils.ToStringEx(sbSql);
                PageQueryResult result = SrvCommand.GetPageData(pageParam);
                if (result != null)
                {
                    iPageSize = result.iPageSize;
                    return MasterToModel(result.dts);
                }
                else
                {
                    return new List<pi_masterParam>();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        ///<summary>
        /// 获取验收单明细信息
        /// </summary>
        public List<pi_detailParam> GetDetail(pi_detailParam paramm, out int iPageSize)
        {
            PageQueryParam pageParam = new PageQueryParam();
            pageParam.iPageIndex = paramm.iPageIndex;
            pageParam.iPageSize = paramm.iPageSize;
            StringBuilder sbSql = new StringBuilder();
            iPageSize = 0;
            try
            {

                // a.* returns every pi_detail column, plus name, subno, size and barcode from
                // bi_item.
                pageParam.sFiled = @"  a.*,b.item_name,b.item_subno,b.item_size,b.item_barcode ";
                pageParam.sTableName = @"pi_detail a,bi_item b ";
                // pi_detail and bi_item are joined in the where fragment on item_id, with both
                // sides limited to the same softid. A line whose item_id has no bi_item row is
                // therefore left out.
                sbSql.AppendFormat(" and a.item_id = b.item_id and a.softid={0} and b.softid={0}", paramm.softid);
                // A null sheet_no becomes an empty string, which matches only rows whose sheet_no
                // is empty. GetDetail therefore never lists lines from every sheet at once.
                sbSql.AppendFormat(" and a.sheet_no = '{0}'", (paramm.sheet_no ?? "").Replace("'", "''"));
                pageParam.sOverKey = "sheet_no";
                // Lines are returned in sheet_sort order.
                pageParam.sOrderBy = "sheet_sort asc";
                pageParam.softid = paramm.softid;
                pageParam.sWhere = Utils.ToStringEx(sbSql);
                PageQueryResult result = SrvCommand.GetPageData(pageParam);

                if (result != null)
                {
                    iPageSize = result.iPageSize;
                    return DetailToModel(result.dts);
                }
                else
                {
                    return new List<pi_detailParam>();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
