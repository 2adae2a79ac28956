/*
 * Reads combination-item data for a tenant: bi_itemcs holds each combination's base child items
 * and bi_itemcs_detail holds replacement items (chg_id) for those children. Counting methods
 * answer whether a combination or a link exists. Two item-list methods join these tables to
 * bi_item to return full item rows. The union queries merge both tables into one detail-shaped
 * list and mark base rows with chg_id -1. The direct queries are built as text with the numeric
 * ids formatted into them and run on a DbHelper created for the given softid, while paging goes
 * through SrvCommand.GetPageData.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using MILELOR.DBUtility;//Please add references
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.DAL.ConvertToModel;
namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// 数据访问类:bi_itemcInfo
    /// </summary>
    public class DalItemDetail : ItemDetailCommon,  IDalItemDetail
    {
        #region 扩展方法

        /// <summary>
        /// 单品组合列表
        /// </summary>
        public int GetItemcs(int softid, int itemId)
        {
            // Counts only the combination's base child rows, so 0 means the item has no children
            // in bi_itemcs; replacement rows in bi_itemcs_detail are not counted.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select count(1) from  bi_itemcs  ");
            strSql.AppendFormat(" where softid={0} and item_id={1} ", softid, itemId);
            return Utils.ToIntEx(new DbHelper(softid).GetSingle(Utils.ToStringEx(strSql)));
        }

        /// <summary>
        /// 是否有组成的组合商品
        /// </summary>
        public bool EstimateItemcs(int softid, int itemId, int childId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select count(1)  from  bi_itemcs ");
            strSql.AppendFormat("where  softid={0} and item_id={1} and child_id={2} ",softid, itemId, childId);
            // True when this exact item and child pair exists in bi_itemcs for the tenant.
            return Utils.ToIntEx(new DbHelper(softid).GetSingle(Utils.ToStringEx(strSql))) > 0;
        }

        /// <summary>
        /// 是否有组成的组合商品
        /// </summary>
        public bool EstimateItemcsdetail(int softid, int itemId, int childId, int chgId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select count(1)  from bi_itemcs_detail ");
            strSql.AppendFormat("where  softid={0}  and item_id={1} ", softid, itemId);
            strSql.AppendFormat(" and child_id={0}  and chg_id={1} ", childId, chgId);
            // Rows that link an item to itself as its child, or a child to itself as its
            // replacement, are excluded, so only real replacements count.
            strSql.Append(" and item_id<>child_id and chg_id<>child_id ");
            return Utils.ToIntEx(new DbHelper(softid).GetSingle(Utils.ToStringEx(strSql))) > 0;
        }
        /// <summary>
        /// 获取组成的单品信息
        /// </summary>
        public List<bi_itemParam> GetItemcs(bi_itemcsParam param)
        {

            StringBuilder strSql = new StringBuilder();
            DbHelper dbhelper = new DbHelper(param.softid);
            // First checks whether the requested id is a base child of any combination in the
            // tenant; item_id is not part of this test.
            strSql.Append("select * from bi_itemcs where child_id=" + param.child_id + " and softid=" + param.softid );
            global::System.Data.DataTable dataTable = dbhelper.QueryTable(Utils.ToStringEx(strSql));
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                strSql.Clear();
                // When it is not, the id is treated as a replacement: the first bi_itemcs_detail
                // row with that chg_id supplies its base child_id. That value is written back into
                // the caller's param, so the join below looks up the base child.
                strSql.Append("select * from  bi_itemcs_detail where chg_id=" + param.child_id  + " and softid=" + param.softid);
                dataTable = dbhelper.QueryTable(Utils.ToStringEx(strSql));
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    param.child_id = Utils.ToIntEx(dataTable.Rows[0]["child_id"]);
                }
            }
            strSql.Clear();
            // Joins the combination's base rows to bi_item on child_id, returning each child's
            // item data with cs_qty and the combination's add_prc exposed as salepri.
            strSql.Append(" select a.cs_qty,a.add_prc as salepri, b.softid,b.item_id,b.cls_no,b.brand_no,b.item_flag,b.item_subno,b.item_barcode,b.item_name, ");
            strSql.Append(" b.item_alias,b.py_code,b.unit_no,b.maxunit_no,b.unit_factor,b.item_size,b.in_prc,b.sale_prc, ");
            strSql.Append(" b.vipdesk_prc,b.sup_no,item_status,integral_rate,sale_flag,stock_flag,zk_flag,item_sort,big_saleprc, ");
            strSql.Append(" big_vipprc,big_inprc,big_barcode,itemcs_flag,b.print_flag   ");
            strSql.Append(" from  bi_itemcs a,bi_item b  ");
            strSql.Append(" where a.softid=b.softid and a.child_id=b.item_id ");
            strSql.AppendFormat(" and  a.softid={0} and a.item_id={1} ", param.softid, param.item_id);
            // A child_id of 0 or below leaves the child unfiltered, so all base children of
            // param.item_id are returned; child_id 7, or a replacement mapped to 7 above, narrows
            // the result to that child.
            if (param != null && param.child_id>0)
            {
                strSql.AppendFormat(" and  child_id={0} ", param.child_id);
            }
          
              dataTable = dbhelper.QueryTable(Utils.ToStringEx(strSql));
            return ToModel(dataTable);

        }

        public List<bi_itemcs_detailParam> GetAllItemcs(bi_itemcs_detailParam param)
        {
            StringBuilder strSql = new StringBuilder();
            // Base rows get chg_id -1, and add_prc is renamed add_amt, so both selects have the
            // same columns for the union; UNION also drops rows that are identical in both parts.
            strSql.Append(" select softid,item_id,child_id,-1 chg_id,add_prc as add_amt,sort_id, cs_qty,last_date, last_change  from bi_itemcs ");
            strSql.AppendFormat(" where softid={0} and item_id={1}" ,param.softid,param.item_id);
            strSql.Append(" union ");
            strSql.Append(" select softid,item_id,child_id, chg_id ,add_amt as add_amt,sort_id, cs_qty,last_date, last_change  from bi_itemcs_detail");
            strSql.AppendFormat(" where softid={0} and item_id={1}  ",param.softid, param.item_id);
            DbHelper dbhelper = new DbHelper(param.softid);
            global::System.Data.DataTable dataTable = dbhelper.QueryTable(Utils.ToStringEx(strSql));
            return CsToModel(dataTable);
        }

        /// <summary>
        /// 获取组成的单品明细
        /// </summary>
        public List<bi_itemParam> GetItemcsdetail(bi_itemcsParam param)
        {
            StringBuilder strSql = new StringBuilder();
            // Joins replacement rows to bi_item on chg_id, so the item data returned belongs to
            // the replacement items, with their add_amt exposed as salepri.
            strSql.Append(" select a.cs_qty,a.add_amt as salepri,b.softid,b.item_id,b.cls_no,b.brand_no,b.item_flag,b.item_subno,b.item_barcode,b.item_name, ");
            strSql.Append(" b.item_alias,b.py_code,b.unit_no,b.maxunit_no,b.unit_factor,b.item_size,b.in_prc,b.sale_prc, ");
            strSql.Append(" b.vipdesk_prc,b.sup_no,item_status,integral_rate,sale_flag,stock_flag,zk_flag,item_sort, ");
            strSql.Append(" big_saleprc,big_vipprc,big_inprc,big_barcode,itemcs_flag ");
            strSql.Append(" from bi_itemcs_detail a,bi_item b  ");
            strSql.Append(" where  a.softid=b.softid and a.chg_id=b.item_id ");
            strSql.AppendFormat(" and a.softid={0}  ", param.softid);
            strSql.AppendFormat(" and a.item_id={0} ", param.item_id);
            strSql.Append(" and a.item_id<>child_id ");
            // Matches rows where the given id is either the base child or the replacement, while
            // rows whose item_id equals child_id are left out.
            strSql.AppendFormat(" and (child_id={0} or chg_id={0} )",param.child_id);
            DbHelper dbhelper = new DbHelper(param.softid);
            global::System.Data.DataTable dataTable = dbhelper.QueryTable(Utils.ToStringEx(strSql));
            return ToModel(dataTable);
        }

        public List<bi_itemcs_detailParam> GetPageLst(bi_itemcs_detailParam condition, out int iPageSize)
        {
            PageQueryParam param = new PageQueryParam();
            StringBuilder where = new StringBuilder();
            iPageSize = 0;
            param.iPageIndex = condition.iPageIndex;
            param.iPageSize = condition.iPageSize;
            param.sFiled = " softid ,item_id ,child_id ,chg_id ,sort_id ,cs_qty ,add_amt ,last_date ,last_change ";
            param.sTableName = "bi_itemcs_detail";
            where.AppendFormat(" and softid={0}", condition.softid);
            if (condition.item_id >= 0)
            {
                where.AppendFormat(" and item_id ={0} ",condition.item_id);
            }
            if (condition.child_id  >= 0)
            {
                where.AppendFormat(" and child_id ={0} ", condition.child_id);
            }
            if (condition.chg_id  >= 0)
            {
                where.AppendFormat(" and chg_id ={0} ", condition.chg_id);
            }


            param.sOverKey = "item_id ,child_id ,chg_id";
            param.sOrderBy = "item_id ,child_id ,chg_id";
            param.softid = condition.softid;
            param.sWhere = Utils.ToStringEx(where);
            try
            {
                // iPageSize stays 0 and null is returned when the page service yields no result;
                // otherwise iPageSize is copied from the result and its table is mapped with
                // CsToModel.
                PageQueryResult dt = SrvCommand.GetPageData(param);

                if (dt != null)
                {
                    iPageSize = dt.iPageSize;
                    return CsToModel(dt.dts);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // The where fragment is logged with the exception, which shows the filter in use,
                // and then the exception is rethrown.
                Log.WriteLog(typeof(DalItemDetail), ex.ToString()+";sql=" + Utils.ToStringEx(where));
                throw ex;
            }
        }

        /// <summary>
        ///  获取缓存
        /// </summary>
        public List<bi_itemcs_detailParam> GetRedisData(int softid)
        {
            List<bi_itemcs_detailParam> lst = new List<bi_itemcs_detailParam>();
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Runs the same union as GetAllItemcs, but across every item of the tenant, giving
                // all base and replacement rows in one list.
                strSql.Append(" select softid,item_id,child_id,-1 chg_id,add_prc as add_amt,sort_id, cs_qty,last_date, last_change  from bi_itemcs ");
                strSql.AppendFormat(" where softid={0}" , softid);
                strSql.Append(" union ");
                strSql.Append(" select softid,item_id,child_id, chg_id ,add_amt as add_amt,sort_id, cs_qty,last_date, last_change  from bi_itemcs_detail");
                strSql.AppendFormat(" where softid={0} ", softid);
                DbHelper dbhelper = new DbHelper(softid);
                global::System.Data.DataTable dataTable = dbhelper.QueryTable(Utils.ToStringEx(strSql));
                return CsToModel(dataTable);
            }
            catch (Exception ex)
            {
                // Errors are logged and passed on, so a failed load is not mistaken for a tenant
                // with no combo data.
                Log.WriteLog(this.GetType(), ex);
                throw;
            }
            return lst;
        }

        #endregion
    }
}
