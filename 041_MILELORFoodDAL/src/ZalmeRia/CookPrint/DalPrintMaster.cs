/*
 * Reads and updates print-master rows, taking sect names from bi_sect. GetPrintMasterLst and
 * GetHistoryPrintMasterLst build parameterized SQL over pos_printmaster. They run it through a
 * DbHelper created for the softid and map the rows with ToModels. GetPageLst instead builds an
 * inline WHERE fragment for DalCommand.GetPageData, then overwrites each row's sect_name with
 * Manager.SectInfo.GetSectName. Update puts the single command from
 * Manager.PrintMasterManager.Update into a list and runs it as a transaction. It reports success
 * only when ExecuteSqlTran returns more than zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Model;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Utility;
using System.Data;

namespace MILELOR.Food.DAL.ZalmeRia.CookPrint
{
    /// <summary>
    /// 打印主体数据连接类
    /// </summary>
    public class DalPrintMaster : PrintMasterCommon, IDalPrintMaster
    {
        /// <summary>
        /// 获取菜单打印数据
        /// </summary>
        /// <param name="PrinterMasterParam">参数模型数据</param>
        /// <returns></returns>
        public List<pos_printmasterParam> GetPrintMasterLst(pos_printmasterParam PrinterMasterParam)
        {

            // The table comes from GetPrintMasterTable. A null result from ToModels is passed on
            // as null rather than being replaced with an empty list.
            DataTable query = GetPrintMasterTable(PrinterMasterParam);

            List<pos_printmasterParam> listModel = ToModels(query);
            if (listModel == null)
            {
                return null;
            }
            return listModel;
        }

        /// <summary>
        /// 获取菜单打印数据信息
        /// </summary>
        /// <param name="Param">参数模型</param>
        /// <returns></returns>
        private DataTable GetPrintMasterTable(pos_printmasterParam Param)
        {
            StringBuilder strSql;
            SqlParameter[] parameters;

            strSql = new StringBuilder();
            strSql.Append("select   a.softid,a.branch_jg,a.sheet_no,a.print_id,a.print_flag,a.print_type,a.dr_no,a.sect_no,b.sect_name,a.service_man,a.order_type,a.tablet_no ");
            strSql.Append(" from pos_printmaster a left join bi_sect  b on a.softid=b.softid and a.sect_no=b.sect_no  ");
            // softid is always filtered. The branch and flag clauses are appended only when those
            // strings are non-blank, and then they read @branch_jg and @print_flag from the array
            // below.
            strSql.Append(" where a.softid=@softid ");

            if (!string.IsNullOrWhiteSpace(Param.branch_jg))
            {
                strSql.Append(" and a.branch_jg=@branch_jg ");
            }
            if (!string.IsNullOrWhiteSpace(Param.print_flag))
            {
                strSql.Append(" and a.print_flag=@print_flag ");
            }
            // Rows are returned with the highest sheet_no first.
            strSql.Append(" order by a.sheet_no desc ");

            // The same five-entry array is sent whatever clauses were appended. Values are
            // assigned by index, so the order here must stay in step with the assignments that
            // follow.
            parameters = new SqlParameter[]{
                new SqlParameter("@softid",SqlDbType.Int),
                new SqlParameter("@branch_jg",SqlDbType.VarChar,6),
                new SqlParameter("@print_flag",SqlDbType.VarChar,1),
                new SqlParameter("@Query_dateStart",SqlDbType.DateTime),
                new SqlParameter("@Query_dateEnd",SqlDbType.DateTime)
            };
            parameters[0].Value = Param.softid;
            parameters[1].Value = Param.branch_jg;
            parameters[2].Value = Param.print_flag;
            // A given date is turned into whole-day bound text: the start at 00:00:00 and the end
            // at 23:59:59 of that day.
            if (Param.Query_dateStart != null)
            {
                parameters[3].Value = Convert.ToDateTime(Param.Query_dateStart).ToString("yyyy-MM-dd 00:00:00");
            }
            else
            {
                parameters[3].Value = Param.Query_dateStart;
            }
            if (Param.Query_dateEnd != null)
            {
                parameters[4].Value = Convert.ToDateTime(Param.Query_dateEnd).ToString("yyyy-MM-dd 23:59:59");
            }
            else
            {
                parameters[4].Value = Param.Query_dateEnd;
            }
            // The query runs on a DbHelper built for the request's softid.
            return new DbHelper(Param.softid).QueryTable(Utils.ToStringEx(strSql), parameters);

        }

        /// <summary>
        /// 获取历史菜单信息
        /// </summary>
        /// <param name="Param">参数模型</param>
        /// <returns></returns>
        public List<pos_printmasterParam> GetHistoryPrintMasterLst(pos_printmasterParam Param)
        {
            StringBuilder strSql;
            SqlParameter[] parameters;

            strSql = new StringBuilder();
            // The selected columns match GetPrintMasterTable. DISTINCT is needed here because of
            // the detail join below.
            strSql.Append("select DISTINCT  a.softid,a.branch_jg,a.sheet_no,a.print_id,a.print_flag,a.print_type,a.dr_no,a.sect_no,b.sect_name,a.service_man,a.order_type,a.tablet_no  ");
            strSql.Append(" from pos_printmaster a left join bi_sect  b on a.softid=b.softid and a.sect_no=b.sect_no  ");
            // This join matches on softid, sheet_no and print_id, and DISTINCT folds the repeated
            // master rows it produces back to one row per master.
            strSql.Append(" left join pos_printdetail c on a.softid = c.softid and a.sheet_no = c.sheet_no and a.print_id = c.print_id  ");
            strSql.Append(" where a.softid=@softid ");

            if (!string.IsNullOrWhiteSpace(Param.branch_jg))
            {
                strSql.Append(" and a.branch_jg=@branch_jg ");
            }
            if (!string.IsNullOrWhiteSpace(Param.print_flag))
            {
                strSql.Append(" and a.print_flag=@print_flag ");
            }
            // Convert.ToString of a missing date yields an empty string, so a missing bound adds
            // no clause. The date filters test c.print_date on joined detail rows. A master is
            // therefore kept when at least one of its details falls in range. Masters with no
            // detail rows drop out once a date bound is given.
            if (!string.IsNullOrWhiteSpace(Convert.ToString(Param.Query_dateStart)))
            {
                strSql.Append(" and c.print_date >= @Query_dateStart ");
            }
            if (!string.IsNullOrWhiteSpace(Convert.ToString(Param.Query_dateEnd)))
            {
                strSql.Append(" and c.print_date <= @Query_dateEnd ");
            }
            // As in GetPrintMasterTable, the highest sheet_no comes first.
            strSql.Append(" order by a.sheet_no desc ");

            parameters = new SqlParameter[]{
                new SqlParameter("@softid",SqlDbType.Int),
                new SqlParameter("@branch_jg",SqlDbType.VarChar,6),
                new SqlParameter("@print_flag",SqlDbType.VarChar,1),
                new SqlParameter("@Query_dateStart",SqlDbType.DateTime),
                new SqlParameter("@Query_dateEnd",SqlDbType.DateTime)
            };
            parameters[0].Value = Param.softid;
            parameters[1].Value = Param.branch_jg;
            parameters[2].Value = Param.print_flag;
            // A date is formatted only when given; an absent date is sent as DBNull, and the
            // parameter is only used when its filter line was added.
            parameters[3].Value = !string.IsNullOrWhiteSpace(Convert.ToString(Param.Query_dateStart)) ? (object)Convert.ToDateTime(Param.Query_dateStart).ToString("yyyy-MM-dd 00:00:00") : DBNull.Value;
            parameters[4].Value = !string.IsNullOrWhiteSpace(Convert.ToString(Param.Query_dateEnd)) ? (object)Convert.ToDateTime(Param.Query_dateEnd).ToString("yyyy-MM-dd 23:59:59") : DBNull.Value;

            // This uses the same DbHelper call and ToModels mapping as GetPrintMasterTable and
            // GetPrintMasterLst. A null mapping is returned as null.
            DataTable query = new DbHelper(Param.softid).QueryTable(Utils.ToStringEx(strSql), parameters);

            List<pos_printmasterParam> listModel = ToModels(query);
            if (listModel == null)
            {
                return null;
            }
            return listModel;

        }

        /// <summary>
        /// Unlike the detail page queries, this one takes iPageSize from the caller, so paging
        /// stays on unless the caller passes -1.
        /// </summary>
        public List<pos_printmasterParam> GetPageLst(pos_printmasterParam condition, out PageQueryResult queryResult)
        {
            try
            {
                PageQueryParam queryParam = new PageQueryParam();
                StringBuilder sbWhere = new StringBuilder();
                queryParam.iPageIndex = condition.iPageIndex;
                queryParam.iPageSize = condition.iPageSize;//分页查询，设置-1 为关闭分页功能
                // No DISTINCT is used here, because bi_sect is the only joined table.
                queryParam.sFiled = "a.softid,a.branch_jg,a.sheet_no,a.print_id,a.print_flag,a.print_type,a.dr_no,a.sect_no,s.sect_name ,a.service_man"; //查询字段
                queryParam.sTableName = " pos_printmaster a left join  bi_sect s on a.softid = s.softid and  a.sect_no = s.sect_no "; //查询表
                sbWhere.AppendFormat(" and a.softid={0}", condition.softid);
                if (!string.IsNullOrWhiteSpace(condition.branch_jg))
                {
                    // As in the detail queries, string filters are quoted and embedded quotes are
                    // doubled. For example, ab'c becomes 'ab''c'.
                    sbWhere.AppendFormat(" and a.branch_jg='{0}'", condition.branch_jg.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(condition.sheet_no))
                {
                    sbWhere.AppendFormat(" and a.sheet_no='{0}'", condition.sheet_no.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(condition.print_flag))
                {
                    sbWhere.AppendFormat(" and a.print_flag='{0}'", condition.print_flag.Replace("'", "''"));
                }
                queryParam.sOverKey = " a.softid,a.print_id";
                // Pages are ordered by sheet_no descending, matching the other master queries.
                queryParam.sOrderBy = "a.sheet_no desc";
                queryParam.sWhere = Utils.ToStringEx(sbWhere);
                queryParam.softid = Utils.ToIntEx(condition.softid);

                queryResult = DalCommand.GetPageData(queryParam, true);

                List<pos_printmasterParam> listModel = ToModels(queryResult.dts);

                if (listModel != null && listModel.Count > 0)
                {
                    // Each row's sect_name is replaced by a separate Manager.SectInfo lookup using
                    // that row's softid and sect_no, which means one lookup per returned row.
                    foreach (pos_printmasterParam printModel in listModel)
                    {
                        printModel.sect_name = Manager.SectInfo.GetSectName(printModel.softid, printModel.sect_no);
                    }
                }
                return listModel;
            }
            catch (Exception ex)
            {
                // Exceptions are rethrown unchanged. Unlike the detail queries, nothing is logged
                // here.
                throw ex;
            }
        }
        /// <summary>
        /// 打印完成
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Update(Model.PrintModel.pos_printmasterParam model)
        {
            // The single update command is wrapped in a list so that it runs through
            // ExecuteSqlTran inside a transaction.
            List<MILELOR.DBUtility.CommandInfo> listCmd = new List<MILELOR.DBUtility.CommandInfo>();

            listCmd.Add(Manager.PrintMasterManager.Update(model));
            // A count of zero from ExecuteSqlTran is reported as false, the same as a failed
            // update.
            if (new DbHelper(model.softid).ExecuteSqlTran(listCmd) > 0)
            {
                return true;
            }
            return false;
        }
    }
}
