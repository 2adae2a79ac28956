/*
 * Reads kitchen output-style rows from bi_cbstyle. GetPageLst builds an escaped WHERE fragment and
 * hands it to the shared paged query, logging and rethrowing on failure. GetRedisData loads every
 * row for one softid and returns an empty list when the load throws. ToModels maps the result
 * tables to bi_cbstyleParam objects in both methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Food.DAL.Interface.CookPrint;
using System.Data;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using MySql.Data.MySqlClient;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.CookPrint
{
	public class DalCookStyle : CookStyleCommon, IDalCookStyle
	{     
		#region  ExtensionMethod
        /// <summary>
        /// softid is always filtered; cb_no and print_style are added only when not blank. A null
        /// queryResult yields an empty list instead of null.
        /// </summary>
        public virtual List<MILELOR.Food.Model.PrintModel.bi_cbstyleParam> GetPageLst(bi_cbstyleParam condition, out PageQueryResult queryResult)
        {
            PageQueryParam pageQueryParam = new PageQueryParam();

            StringBuilder sql = new StringBuilder();

            pageQueryParam.iPageIndex = condition.iPageIndex;
            pageQueryParam.iPageSize = -1;

            pageQueryParam.sFiled = @" softid,cb_no,print_style,print_no";
            pageQueryParam.sTableName = " bi_cbstyle ";


            sql.AppendFormat(" and softid={0}", condition.softid);
            if (!string.IsNullOrWhiteSpace(condition.cb_no))
            {
                sql.AppendFormat(" and cb_no ='{0}' ", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.cb_no));
            }
            if (!string.IsNullOrWhiteSpace(condition.print_style))
            {
                sql.AppendFormat(" and print_style ='{0}' ", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.print_style));
            }


            pageQueryParam.sOverKey = " cb_no";
            pageQueryParam.sOrderBy = "cb_no";

            pageQueryParam.sWhere = sql.ToStringEx();
            pageQueryParam.softid = condition.softid.ToIntEx();

            try
            {

                queryResult = DalCommand.MySqlGetPageData(pageQueryParam, false);

                if (queryResult != null)
                {
                    return ToModels(queryResult.dts);
                }
                else
                {
                    return new List<bi_cbstyleParam>();
                }
            }

            catch (Exception ex)
            {
                // The log records only the WHERE fragment, not the full statement that
                // MySqlGetPageData runs.
                Log.WriteLog(typeof(DalCookStyle), ex.ToString() + ";sql=" + sql.ToStringEx());
                throw ex;
            }
        }

        /// <summary>
        /// On any exception the error is logged and the list created at the start is returned, so a
        /// failure looks the same to callers as "no rows".
        /// </summary>
        public List<bi_cbstyleParam> GetRedisData(int softid)
        {

            List<bi_cbstyleParam> list = new List<bi_cbstyleParam>();

            try
            {
                DataTable dt = DBHelperMySQL.QueryTable(string.Format("select * from bi_cbstyle where softid={0}", softid));

                list = this.ToModels(dt);

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return list;
        }
		#endregion
 
	}
}
