/*
 * Reads and updates print master records in MySQL. pos_printmaster rows are joined to bi_sect for
 * the section name and filtered by softid plus optional branch and print-flag values. The
 * inherited ToModels turns the results into pos_printmasterParam lists. GetPrintMasterLst queries
 * through a private builder. GetHistoryPrintMasterLst adds a join to pos_printdetail so it can
 * filter on print dates. GetPageLst hands a built condition string to the shared paging helper.
 * Update runs one command from the print master manager inside a transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using System.Data.Common;
using System.Data.OleDb;
using MySql.Data.MySqlClient;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model.PrintModel;

namespace MILELOR.Food.DAL.CookPrint
{
    /// <summary>
    /// Implements IDalPrintMaster on top of PrintMasterCommon, from which ToModels is inherited.
    /// </summary>
    public class DalPrintMaster : PrintMasterCommon, IDalPrintMaster
    {
        /// <summary>
        /// 获取未打印菜单
        /// </summary>
        /// <param name="PrinterMasterParam"></param>
        /// <returns></returns>
        public List<pos_printmasterParam> GetPrintMasterLst(pos_printmasterParam PrinterMasterParam)
        {
            // Returns exactly what ToModels yields for the query, a null result included; which
            // rows come back depends only on the filters set in the parameter object.
            DataTable dt = GetPrintMasterTable(PrinterMasterParam);
            List<pos_printmasterParam> POS_PrintMasterlst = ToModels(dt);
            if (POS_PrintMasterlst == null)
            {
                return null;
            }
            return POS_PrintMasterlst;
        }
        /// <summary>
        /// 获取未打印菜单
        /// </summary>
        /// <param name="Param"></param>
        /// <returns></returns>
        private DataTable GetPrintMasterTable(pos_printmasterParam Param)
        {
            // softid is always filtered; branch_jg and print_flag are appended only when they are
            // not blank, so an empty print_flag returns rows of every flag.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"select   a.softid,a.branch_jg,a.sheet_no,a.print_id,a.print_flag,a.print_type,a.dr_no,a.sect_no,b.sect_name,a.service_man,a.order_type,a.tablet_no  ");
            strSql.Append(@" from pos_printmaster a left join bi_sect  b on a.softid=b.softid and a.sect_no=b.sect_no  ");
            strSql.Append(@" where a.softid=@softid ");
            if (!string.IsNullOrWhiteSpace(Param.branch_jg))
            {
                strSql.Append(@" and a.branch_jg=@branch_jg ");
            }
            if (!string.IsNullOrWhiteSpace(Param.print_flag))
            {
                strSql.Append(@" and a.print_flag=@print_flag ");
            }
            // Rows come back with the highest sheet_no first.
            strSql.Append(" order by a.sheet_no desc ");

            // The array has a fixed order that the index assignments below rely on: 0 softid, 1
            // branch_jg, 2 print_flag, 3 start date, 4 end date.
            MySqlParameter[] paras ={
                    new MySqlParameter("@softid",MySqlDbType.Int32,4),
                    new MySqlParameter("@branch_jg",MySqlDbType.VarChar,6),
                    new MySqlParameter("@print_flag",MySqlDbType.VarChar,1),
                    new MySqlParameter("@Query_dateStart",MySqlDbType.DateTime),
                    new MySqlParameter("@Query_dateEnd",MySqlDbType.DateTime)
                };
            paras[0].Value = Param.softid;
            paras[1].Value = Param.branch_jg;
            paras[2].Value = Param.print_flag;

            if (Param.Query_dateStart != null)
            {
                paras[3].Value = Convert.ToDateTime(Param.Query_dateStart).ToString("yyyy-MM-dd 00:00:00");
            }
            else
            {
                paras[3].Value = Param.Query_dateStart;
            }
            if (Param.Query_dateEnd != null)
            {
                paras[4].Value = Convert.ToDateTime(Param.Query_dateEnd).ToString("yyyy-MM-dd 23:59:59");
            }
            else
            {
                paras[4].Value = Param.Query_dateEnd;
            }
            return DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql), paras);
        }
        /// <summary>
        /// 获取已打印菜
        /// </summary>
        /// <param name="Param"></param>
        /// <returns></returns>
        public List<pos_printmasterParam> GetHistoryPrintMasterLst(pos_printmasterParam Param)
        {
            StringBuilder strSql = new StringBuilder();
            // DISTINCT is needed because the join to pos_printdetail yields one row per matching
            // detail line; without it, a master with three detail lines would appear three times.
            strSql.Append(@"select DISTINCT  a.softid,a.branch_jg,a.sheet_no,a.print_id,a.print_flag,a.print_type,a.dr_no,a.sect_no,b.sect_name,a.service_man,a.order_type,a.tablet_no  ");
            strSql.Append(@" from pos_printmaster a left join bi_sect  b on a.softid=b.softid and a.sect_no=b.sect_no  ");
            strSql.Append(@" left join pos_printdetail c on a.softid = c.softid and a.sheet_no = c.sheet_no and a.print_id = c.print_id  ");
            strSql.Append(@" where a.softid=@softid ");
            if (!string.IsNullOrWhiteSpace(Param.branch_jg))
            {
                strSql.Append(@" and a.branch_jg=@branch_jg ");
            }
            if (!string.IsNullOrWhiteSpace(Param.print_flag))
            {
                strSql.Append(@" and a.print_flag=@print_flag ");
            }
            // A date filter is added only when the value converts to non-blank text, so a null
            // start or end leaves that side of the range open. Because the condition is on
            // c.print_date, a master with no matching detail row drops out once either date is
            // given, despite the left join.
            if (!string.IsNullOrWhiteSpace(Convert.ToString(Param.Query_dateStart)))
            {
                strSql.Append(@" and c.print_date >= @Query_dateStart ");
            }
            if (!string.IsNullOrWhiteSpace(Convert.ToString(Param.Query_dateEnd)))
            {
                strSql.Append(@" and c.print_date <= @Query_dateEnd ");
            }
            strSql.Append(" order by a.sheet_no desc ");

            MySqlParameter[] paras ={
                    new MySqlParameter("@softid",MySqlDbType.Int32,4),
                    new MySqlParameter("@branch_jg",MySqlDbType.VarChar,6),
                    new MySqlParameter("@print_flag",MySqlDbType.VarChar,1),
                    new MySqlParameter("@Query_dateStart",MySqlDbType.DateTime),
                    new MySqlParameter("@Query_dateEnd",MySqlDbType.DateTime)
                };
            paras[0].Value = Param.softid;
            paras[1].Value = Param.branch_jg;
            paras[2].Value = Param.print_flag;
            // The dates are widened to whole days: a start at 14:20 becomes 00:00:00 that day and
            // an end at 09:05 becomes 23:59:59 that day, so both boundary days are included in
            // full. A null value converts to DateTime.MinValue here instead of throwing.
            paras[3].Value = Convert.ToDateTime(Param.Query_dateStart).ToString("yyyy-MM-dd 00:00:00");
            paras[4].Value = Convert.ToDateTime(Param.Query_dateEnd).ToString("yyyy-MM-dd 23:59:59");

            DataTable dt = DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql), paras);
            List<pos_printmasterParam> POS_PrintMasterlst = ToModels(dt);
            if (POS_PrintMasterlst == null)
            {
                return null;
            }
            return POS_PrintMasterlst;
        }
        /// <summary>
        /// Pages through print masters with a where string built as text rather than as parameters;
        /// queryResult receives the paging helper's result, and its dts table is what gets
        /// converted.
        /// </summary>
        public List<pos_printmasterParam> GetPageLst(pos_printmasterParam condition, out PageQueryResult queryResult)
        {
            try
            {

                PageQueryParam param = new PageQueryParam();
                StringBuilder sb = new StringBuilder();

                param.iPageIndex = condition.iPageIndex;
                param.iPageSize = condition.iPageSize;
                param.sFiled = "a.softid,a.branch_jg,a.sheet_no,a.print_id,a.print_flag,a.print_type,a.dr_no,a.sect_no,s.sect_name ,a.service_man ";
                param.sTableName = " pos_printmaster a left join  bi_sect s on a.softid = s.softid and  a.sect_no = s.sect_no ";

                // softid is inserted unquoted as a number, while each string filter is passed
                // through MySqlHelper.EscapeString and wrapped in single quotes; every piece
                // starts with " and", so sWhere is a chain of extra conditions.
                sb.AppendFormat(" and a.softid={0}", condition.softid);

                if (!string.IsNullOrWhiteSpace(condition.branch_jg))
                {
                    sb.AppendFormat(" and a.branch_jg='{0}'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.branch_jg));
                }

                if (!string.IsNullOrWhiteSpace(condition.sheet_no))
                {
                    sb.AppendFormat(" and a.sheet_no='{0}'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.sheet_no));
                }

                if (!string.IsNullOrWhiteSpace(condition.print_flag))
                {
                    sb.AppendFormat(" and a.print_flag='{0}'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.print_flag));
                }

                param.sOverKey = @" a.softid,a.print_id";
                param.sOrderBy = "a.sheet_no desc";
                param.sWhere = Utils.ToStringEx(sb);
                param.softid = Utils.ToIntEx(condition.softid);

                queryResult = DalCommand.MySqlGetPageData(param, true);
                List<pos_printmasterParam> items = ToModels(queryResult.dts);
                // On a non-empty page, each item's sect_name is replaced by
                // Manager.SectInfo.GetSectName, so that lookup decides the returned name, not the
                // s.sect_name column from the join.
                if ((items?.Count) > 0)
                {
                    foreach (pos_printmasterParam item in items)
                    {
                        item.sect_name = Manager.SectInfo.GetSectName(item.softid, item.sect_no);

                    }
                }
                return items;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 打印状态修改
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Update(pos_printmasterParam model)
        {
            // The single command from Manager.PrintMasterManager.Update is wrapped in a one-item
            // list so it runs through ExecuteSqlTran; the result is true only when the returned
            // count is positive.
            var cmd = Manager.PrintMasterManager.Update(model);
            List<CommandInfo> tmplist = new List<CommandInfo>() { cmd };

            int i = DBHelperMySQL.ExecuteSqlTran(tmplist);
            if (i > 0)
            { return true; }
            else
            { return false; }

        }
    }
}
