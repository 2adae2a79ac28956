/*
 * Fetches one page of price rows from bi_size for a single item. It fills a PageQueryParam with
 * the columns, table, key columns, ordering and where fragment, and passes it to
 * DalCommand.MySqlGetPageData. The returned table is then mapped through ToModel from SizeCommon.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using MySql.Data.MySqlClient;
using MILELOR.Utility;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    public class DalSize : MILELOR.Food.DAL.SizeCommon, IDalSize
    {
        /// <summary>
        /// 得到分页型数据
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="iPageSize"></param>
        /// <returns></returns>
        public List<MILELOR.Food.Model.bi_sizeParam> GetPageLst(MILELOR.Food.Model.bi_sizeParam condition, out int iPageSize)
        {
            PageQueryParam logParam = new PageQueryParam();
            StringBuilder sb = new StringBuilder();
            iPageSize = 0;
            logParam.sFiled = @"softid, item_id, item_size, size_memo, in_prc, sale_prc, vipdesk_prc, togo_prc, house_prc, viphouse_prc, dist_prc, out_prc1, out_prc2, out_prc3, out_prc4, out_prc5";
            logParam.sTableName = @"bi_size";
            logParam.sOverKey = @"softid,item_id,item_size";
            logParam.sOrderBy = "item_size ";
            logParam.softid = condition.softid;
            ((IParam)logParam).iPageSize = ((IParam)condition).iPageSize;
            ((IParam)logParam).iPageIndex = ((IParam)condition).iPageIndex;

            // The where fragment starts with "and" and formats softid and item_id as numbers, so
            // the rows requested all belong to that one item.
            sb.AppendFormat(" and softid={0} and item_id={1} ", condition.softid, condition.item_id);

            logParam.sWhere = sb.ToStringEx();

            try
            {
                PageQueryResult pqResult = DalCommand.MySqlGetPageData(logParam, false);

                if (pqResult!=null)
                {
                    iPageSize = pqResult.iPageSize;
                    return ToModel(pqResult.dts);    
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSup), (ex==null?null:ex.ToString())+";sql="+ sb.ToStringEx());
                throw ex;
            }
        }
    }
}
