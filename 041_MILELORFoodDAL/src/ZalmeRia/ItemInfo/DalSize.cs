/*
 * Pages through the size rows of one item under a softid by calling the shared
 * SrvCommand.GetPageData. Rows are ordered by item_size and mapped with the inherited ToModel.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.DBUtility;

namespace MILELOR.Food.DAL.ZalmeRia.ItemInfo
{
    /// <summary>
    /// 数据访问类:Bi_Size
    /// </summary>
    public class DalSize : SizeCommon, IDalSize
    {
        /// <summary>
        ///  按条件分页查询
        /// </summary>
        /// <returns>IList</returns>
        public List<bi_sizeParam> GetPageLst(bi_sizeParam condition, out int iPageSize)
        {
            PageQueryParam param = new PageQueryParam();
            StringBuilder strWhere = new StringBuilder();
            // Stays 0 when the paging call returns null, and in that case the method also returns
            // null.
            iPageSize = 0;
            param.sFiled = "softid, item_id, item_size, size_memo, in_prc, sale_prc, vipdesk_prc, togo_prc, house_prc, viphouse_prc, dist_prc, out_prc1, out_prc2, out_prc3, out_prc4, out_prc5";
            param.sTableName = "bi_size";
            param.sOverKey = "softid,item_id,item_size";
            param.sOrderBy = "item_size ";
            param.softid = condition.softid;
            param.iPageSize = condition.iPageSize;
            param.iPageIndex = condition.iPageIndex;
            // Limits the page to the rows of this one item within the softid.
            strWhere.AppendFormat(" and softid={0} and item_id={1} ", condition.softid, condition.item_id);
            param.sWhere = Utils.ToStringEx(strWhere);
            try
            {
                PageQueryResult result = SrvCommand.GetPageData(param);
                if (result != null)
                {
                    iPageSize = result.iPageSize;
                    return ToModel(result.dts);
                }
                return null;
            }
            catch (Exception err)
            {
                // The where fragment is logged together with the error, and the error is then
                // rethrown to the caller.
                Log.WriteLog(typeof(DalSup), err + ";sql=" + Utils.ToStringEx(strWhere));
                throw err;
            }
        }
    }
}
