/*
 * Reads station-to-style links from bi_cbstyle. GetPageLst goes through DalCommand.GetPageData
 * with a WHERE clause built as text. GetRedisData loads every row for one softid. Both map rows
 * with ToModels.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface.CookPrint;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;

namespace MILELOR.Food.DAL.ZalmeRia.CookPrint
{
    public class DalCookStyle : CookStyleCommon, IDalCookStyle
    {
        public List<bi_cbstyleParam> GetPageLst(bi_cbstyleParam condition, out PageQueryResult queryResult)
        {
            PageQueryParam CaCommPrint_diancai_01_qry = new PageQueryParam();
            StringBuilder StrWhere = new StringBuilder();
            CaCommPrint_diancai_01_qry.iPageIndex = condition.iPageIndex;
            CaCommPrint_diancai_01_qry.iPageSize = -1;
            CaCommPrint_diancai_01_qry.sFiled = @" softid,cb_no,print_style,print_no";
            CaCommPrint_diancai_01_qry.sTableName = " bi_cbstyle ";
            // softid goes in as a number, and cb_no and print_style go inside quotes with each '
            // doubled. Blank filters are left out.
            StrWhere.AppendFormat(" and softid={0}", condition.softid);
            if (!string.IsNullOrWhiteSpace(condition.cb_no))
            {
                StrWhere.AppendFormat(" and cb_no ='{0}' ", condition.cb_no.Replace("'", "''"));
            }
            if (!string.IsNullOrWhiteSpace(condition.print_style))
            {
                StrWhere.AppendFormat(" and print_style ='{0}' ", condition.print_style.Replace("'", "''"));
            }
            CaCommPrint_diancai_01_qry.sOverKey = " cb_no";
            //  数据排序
            CaCommPrint_diancai_01_qry.sOrderBy = "cb_no";
            CaCommPrint_diancai_01_qry.sWhere = StrWhere.ToStringEx();
            CaCommPrint_diancai_01_qry.softid = condition.softid.ToIntEx();
            try
            {
                queryResult = DalCommand.GetPageData(CaCommPrint_diancai_01_qry, false);
                // A null paging result gives an empty list rather than null.
                if(queryResult!=null)
                    return ToModels(queryResult.dts);
                return new List<bi_cbstyleParam>();
            }
            catch (Exception ex)
            {

                // The WHERE text is logged together with the exception before the exception is
                // rethrown.
                Log.WriteLog(typeof(DalCookStyle), ex.ToString() + ";sql=" + StrWhere.ToStringEx());
                throw ex;
            }
        }

        public List<bi_cbstyleParam> GetRedisData(int softid) {
            var list = new List<bi_cbstyleParam>();
           
                // Errors are logged and swallowed. A failed query therefore returns the empty list
                // created above instead of throwing.
                try
                {
                var strSql = string.Format("select * from bi_cbstyle where softid={0}", softid);
                var dt = new DbHelper(softid).QueryTable(strSql, new DbParameter[0]);
                list = ToModels(dt);
            }
            catch (Exception ex)
                {
                Log.WriteLog(GetType(), ex);
                }

            return list;
        }
    }
}
