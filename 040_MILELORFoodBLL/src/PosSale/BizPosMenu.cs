/*
 * Queries menu headers in pos_menu_master. GetPageLst builds a PageQueryParam with fields, table,
 * filter and ordering. It sends that to DalCommand.GetPageData when StaticModel.ISaliSrv is true,
 * otherwise to DalCommand.MySqlGetPageData, and maps the returned DataTable into models with
 * DataRowToModels. GetItemModel reuses that query and keeps the first row. Comand routes the
 * GetMenu bizType to GetItemModel and passes other requests to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Utility;
using MILELOR.Food.Model;
using System.Data;
using MILELOR.Food.Model.Static;
using MILELOR.Food.DAL;

namespace MILELOR.Food.BLL.PosSale
{
    /// <summary>
    /// 菜单
    /// </summary>
    public class BizPosMenu : IBase<pos_menu_master, BizResult>
    {
        public override PageQueryResult<pos_menu_master> GetPageLst(pos_menu_master condition)
        {
            Food.Model.PageQueryParam pageQueryPage = new PageQueryParam();
            PageQueryResult<pos_menu_master> result = new PageQueryResult<pos_menu_master>();
            DataTable dts = new DataTable();

            global::System.Text.StringBuilder strWhere = new global::System.Text.StringBuilder();
            try
            {
                // Paging comes straight from the caller. GetItemModel passes its condition
                // unchanged, so the caller's paging settings apply there too.
                pageQueryPage.iPageIndex = condition.iPageIndex;
                pageQueryPage.iPageSize = condition.iPageSize;

                // These columns must include all seven that DataRowToModels reads, or its row
                // indexing throws.
                pageQueryPage.sFiled = " softid,menu_no,menu_name,branch_jg,m_memo,last_date,last_change ";    //查询字段
                pageQueryPage.sTableName = "pos_menu_master";//表名
                // The softid filter is always present, which keeps results within one softid.
                strWhere.AppendFormat(" and softid={0}", condition.softid);
                // The menu_no filter is added only for a non-blank value; otherwise every menu for
                // the softid is returned, page by page.
                if (!string.IsNullOrWhiteSpace(condition.menu_no))
                {
                    // The value is escaped before it is embedded in quotes. When ISaliSrv is true,
                    // single quotes are doubled, so A'B becomes A''B; otherwise
                    // MySqlHelper.EscapeString backslash-escapes MySQL special characters.
                    string menuNo = StaticModel.ISaliSrv
                        ? condition.menu_no.Replace("'", "''")
                        : MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.menu_no);
                    strWhere.AppendFormat(" and menu_no='{0}'", menuNo);
                }
                // menu_no serves as the unique key and the sort order, so pages come back in
                // menu_no order.
                pageQueryPage.sOverKey = "menu_no";//保证唯一的key
                pageQueryPage.sOrderBy = "menu_no";
                pageQueryPage.softid = condition.softid;
                pageQueryPage.sWhere = strWhere.ToString();
                PageQueryResult LastDataMsg = null;
                // The same flag that chose the escaping picks the data call, so the escaping style
                // always matches the call that runs the query.
                if (StaticModel.ISaliSrv)
                {
                    LastDataMsg = DalCommand.GetPageData(pageQueryPage, false);
                }
                else
                {
                    LastDataMsg = DalCommand.MySqlGetPageData(pageQueryPage, false);
                }
                // Only the page size and the table are taken from the DAL result, and bResult is
                // not assigned on this path.
                result.iPageSize = LastDataMsg.iPageSize;
                dts = LastDataMsg.dts;
                // A null table from the DAL makes LstResult null, which GetItemModel treats as no
                // menu.
                result.LstResult = DataRowToModels(dts);

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        public List<pos_menu_master> DataRowToModels(DataTable dts)
        {
            List<pos_menu_master> lst = new List<pos_menu_master>();
            pos_menu_master model = null;
            // A null table returns null rather than an empty list; a table with no rows gives an
            // empty list.
            if (dts == null) return null;
            foreach (DataRow row in dts.Rows)
            {
                // A new object is created for every row, so reusing the variable does not make
                // list entries share state.
                model = new pos_menu_master();
                // Each column is converted with a Utils helper and read by name, so a row missing
                // any of these columns throws here.
                model.softid = Utils.ToIntEx(row["softid"]);
                model.menu_no = Utils.ToStringEx(row["menu_no"]);
                model.menu_name = Utils.ToStringEx(row["menu_name"]);
                model.m_memo = Utils.ToStringEx(row["m_memo"]);
                model.branch_jg = Utils.ToStringEx(row["branch_jg"]);
                model.last_date = Utils.ToDateTimeEx(row["last_date"]);
                model.last_change = Utils.ToIntEx(row["last_change"]);
                lst.Add(model);
            }
            return lst;
        }

        /// <summary>
        /// 获取一个菜单 
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public pos_menu_master GetItemModel(pos_menu_master condition)
        {
            // With menu_no set, the filter narrows the result to that menu. With menu_no blank,
            // this returns the first menu of the requested page in menu_no order.
            PageQueryResult<pos_menu_master> rs = GetPageLst(condition);
            if (rs.LstResult != null)
                return rs.LstResult.FirstOrDefault();
            return null;
        }

        /// <summary>
        /// 菜单业务扩展
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override object Comand(pos_menu_master condition)
        {
            // Only GetMenu is handled here, and it returns a single model or null rather than a
            // result wrapper.
            if (condition.bizType == BizType.GetMenu)
                return GetItemModel(condition);
            return base.Comand(condition);
        }
    }
}
