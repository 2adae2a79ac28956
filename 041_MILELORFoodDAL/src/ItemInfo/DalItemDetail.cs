/*
 * Reads combo-item data: component rows in bi_itemcs, substitute rows in bi_itemcs_detail and item
 * rows in bi_item. Each method builds its SQL text with the softid and ids formatted in, runs it
 * through DBHelperMySQL, and then counts the result or maps it with the inherited ToModel or
 * CsToModel. The count methods answer three questions: whether an item has components, whether a
 * pair is a component link, and whether a substitute exists. GetItemcs resolves a substitute id
 * back to its component before joining, and GetAllItemcs and GetRedisData merge both tables into
 * one list. The class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MILELOR.DBUtility;
using MySql.Data.MySqlClient;
using MILELOR.Utility;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.ItemInfo
{

    public class DalItemDetail : MILELOR.Food.DAL.ConvertToModel.ItemDetailCommon, IDalItemDetail
    {
        /// <summary>
        /// 获取组合子商品记录数
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public int GetItemcs(int softid, int itemId)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" select count(1) from  bi_itemcs  ");
            sbSql.AppendFormat(" where softid={0} and item_id={1} ", softid, itemId);
            // count(1) always yields one row, so the scalar is the number of component rows for
            // the item, and 0 means it has none.
            return Utils.ToIntEx(DBHelperMySQL.GetSingle(Utils.ToStringEx(sbSql)));
        }

        /// <summary>
        ///是否组合子商品
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="itemId"></param>
        /// <param name="childId"></param>
        /// <returns></returns>
        public bool EstimateItemcs(int softid, int itemId, int childId)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" select count(1)  from  bi_itemcs ");
            sbSql.AppendFormat("where  softid={0} and item_id={1} and child_id={2} ", softid, itemId, childId);
            // True when at least one row links this component to the combo item; duplicate rows
            // still just give true.
            return Utils.ToIntEx(DBHelperMySQL.GetSingle(Utils.ToStringEx(sbSql))) > 0;
        }

        /// <summary>
        ///是否存在替代组合的子商品
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="itemId"></param>
        /// <param name="childId"></param>
        /// <param name="chgId"></param>
        /// <returns></returns>
        public bool EstimateItemcsdetail(int softid, int itemId, int childId, int chgId)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" select count(1)  from bi_itemcs_detail ");
            sbSql.AppendFormat("where  softid={0}  and item_id={1} ", softid, itemId);
            sbSql.AppendFormat(" and child_id={0}  and chg_id={1} ", childId, chgId);
            // These conditions leave out rows where the component is the combo item itself or
            // where the substitute is the component, so such rows never make the method return
            // true.
            sbSql.Append(" and item_id<>child_id and chg_id<>child_id ");
            return Utils.ToIntEx(DBHelperMySQL.GetSingle(Utils.ToStringEx(sbSql))) > 0;
        }
        /// <summary>
        /// 获取组成组合子商品
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetItemcs(bi_itemcsParam param)
        {
            StringBuilder sbSql = new StringBuilder();
            // This first lookup is limited to the softid, so only a component row of this store
            // makes the substitute step below be skipped.
            sbSql.Append("select * from bi_itemcs where softid=" + param.softid.ToString() + " and child_id=" + param.child_id.ToString());
            // This lookup has no item_id condition either, so a component row under any combo item
            // of the store counts.
            DataTable dts = DBHelperMySQL.QueryTable(Utils.ToStringEx(sbSql));
            // The fallback runs both when the query returns null and when it returns no rows.
            if ((null == dts) || (dts.Rows.Count == 0))
            {
                sbSql.Clear();
                sbSql.Append("select * from  bi_itemcs_detail where softid=" + param.softid.ToString() + " and chg_id=" + param.child_id.ToString());
                dts = DBHelperMySQL.QueryTable(Utils.ToStringEx(sbSql));
                if ((null != dts) && (dts.Rows.Count > 0))
                {
                    // Maps a substitute id back to its component. For example, child_id 205 with a
                    // detail row chg_id=205, child_id=101 makes param.child_id 101. The change is
                    // made on the caller's own param object. With several matching rows the first
                    // one returned is used, since there is no order by.
                    param.child_id = Utils.ToIntEx(dts.Rows[0]["child_id"]);
                }
            }

            sbSql.Clear();
            // add_prc from the component row comes back as salepri, alongside the bi_item columns
            // of the component.
            sbSql.Append(" select a.cs_qty,a.add_prc as salepri, b.softid,b.item_id,b.cls_no,b.brand_no,b.item_flag,b.item_subno,b.item_barcode,b.item_name, ");
            sbSql.Append(" b.item_alias,b.py_code,b.unit_no,b.maxunit_no,b.unit_factor,b.item_size,b.in_prc,b.sale_prc, ");
            sbSql.Append(" b.vipdesk_prc,b.sup_no,item_status,integral_rate,sale_flag,stock_flag,zk_flag,item_sort,big_saleprc, ");
            sbSql.Append(" big_vipprc,big_inprc,big_barcode,itemcs_flag,b.print_flag   ");
            sbSql.Append(" from  bi_itemcs a,bi_item b  ");
            sbSql.Append(" where a.softid=b.softid and a.child_id=b.item_id ");
            sbSql.AppendFormat(" and  a.softid={0} and a.item_id={1} ", param.softid, param.item_id);
            // A child_id of 0 or below returns every component of the combo item; otherwise only
            // the resolved one is returned.
            if ((null != param) && param.child_id > 0)
            {
                sbSql.AppendFormat(" and  child_id={0} ", param.child_id);
            }
            dts = DBHelperMySQL.QueryTable(Utils.ToStringEx(sbSql));
            return ToModel(dts);
        }

        /// <summary>
        /// Lists the component rows and the substitute rows of one combo item together, in the
        /// bi_itemcs_detailParam shape.
        /// </summary>
        public List<bi_itemcs_detailParam> GetAllItemcs(bi_itemcs_detailParam param)
        {
            StringBuilder sbSql = new StringBuilder();
            // Rows from bi_itemcs get chg_id -1, and add_prc is renamed add_amt, so both halves of
            // the union have the same columns. UNION also drops rows that are exactly alike.
            sbSql.Append(" select softid,item_id,child_id,-1 chg_id,add_prc as add_amt,sort_id, cs_qty,last_date, last_change  from bi_itemcs ");
            sbSql.AppendFormat(" where softid={0} and item_id={1}", param.softid, param.item_id);
            sbSql.Append(" union ");
            sbSql.Append(" select softid,item_id,child_id, chg_id ,add_amt as add_amt,sort_id, cs_qty,last_date, last_change  from bi_itemcs_detail");
            sbSql.AppendFormat(" where softid={0} and item_id={1}  ", param.softid, param.item_id);
            return CsToModel(DBHelperMySQL.QueryTable(Utils.ToStringEx(sbSql)));
        }

        /// <summary>
        /// 根据组合子商品ID获取组成子商品
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetItemcsdetail(bi_itemcsParam param)
        {
            StringBuilder sbSql = new StringBuilder();
            // add_amt of the substitute row becomes salepri.
            sbSql.Append(" select a.cs_qty,a.add_amt as salepri,b.softid,b.item_id,b.cls_no,b.brand_no,b.item_flag,b.item_subno,b.item_barcode,b.item_name, ");
            sbSql.Append(" b.item_alias,b.py_code,b.unit_no,b.maxunit_no,b.unit_factor,b.item_size,b.in_prc,b.sale_prc, ");
            sbSql.Append(" b.vipdesk_prc,b.sup_no,item_status,integral_rate,sale_flag,stock_flag,zk_flag,item_sort, ");
            sbSql.Append(" big_saleprc,big_vipprc,big_inprc,big_barcode,itemcs_flag ");
            sbSql.Append(" from bi_itemcs_detail a,bi_item b  ");
            // Joining on chg_id returns the bi_item data of the substitutes, not of the component.
            sbSql.Append(" where  a.softid=b.softid and a.chg_id=b.item_id ");
            sbSql.AppendFormat(" and a.softid={0}  ", param.softid);
            sbSql.AppendFormat(" and a.item_id={0} ", param.item_id);
            sbSql.Append(" and a.item_id<>child_id ");
            // Matches whether the caller passes the component id or a substitute id; rows whose
            // component equals the combo item are left out.
            sbSql.AppendFormat(" and (child_id={0} or chg_id={0} )", param.child_id);
            return ToModel(DBHelperMySQL.QueryTable(Utils.ToStringEx(sbSql)));
        }

        /// <summary>
        /// Pages through bi_itemcs_detail for one softid. iPageSize is copied from the paging
        /// result and stays 0 when that result is null or the call throws.
        /// </summary>
        public List<bi_itemcs_detailParam> GetPageLst(bi_itemcs_detailParam condition, out int iPageSize)
        {
            PageQueryParam queryParam = new PageQueryParam();
            StringBuilder sbWhere = new StringBuilder();
            iPageSize = 0;
            queryParam.iPageIndex = condition.iPageIndex;
            queryParam.iPageSize = condition.iPageSize;
            queryParam.sFiled = " softid ,item_id ,child_id ,chg_id ,sort_id ,cs_qty ,add_amt ,last_date ,last_change ";
            queryParam.sTableName = "bi_itemcs_detail";
            sbWhere.AppendFormat(" and softid={0}", condition.softid);
            // A negative id such as -1 skips its filter, while 0 still filters on 0; the same
            // holds for child_id and chg_id below.
            if (condition.item_id >= 0)
            {
                sbWhere.AppendFormat(" and item_id ={0} ", condition.item_id);
            }
            if (condition.child_id >= 0)
            {
                sbWhere.AppendFormat(" and child_id ={0} ", condition.child_id);
            }
            if (condition.chg_id >= 0)
            {
                sbWhere.AppendFormat(" and chg_id ={0} ", condition.chg_id);
            }
            queryParam.sOverKey = "item_id ,child_id ,chg_id";
            queryParam.sOrderBy = "item_id ,child_id ,chg_id";
            queryParam.softid = condition.softid;
            queryParam.sWhere = Utils.ToStringEx(sbWhere);
            try
            {
                PageQueryResult queryResult = DalCommand.MySqlGetPageData(queryParam, false);
                if (null != queryResult)
                {
                    iPageSize = queryResult.iPageSize;
                    return CsToModel(queryResult.dts);
                }
                return null;

            }
            catch (Exception ex)
            {
                // The where fragment is logged with the exception before it is rethrown.
                Log.WriteLog(typeof(DalItemDetail), "" + ex + ";sql=" + Utils.ToStringEx(sbWhere));
                throw ex;
            }
        }

        /// <summary>
        /// 缓存数据到Redis
        /// </summary>
        /// <returns></returns>
        public List<bi_itemcs_detailParam> GetRedisData(int softid)
        {
            // Not returned when the query throws; the error is logged and passed on to the
            // caller.
            List<bi_itemcs_detailParam> posList = new List<bi_itemcs_detailParam>();
            try
            {
                StringBuilder sbSql = new StringBuilder();
                // Same union as GetAllItemcs but across every combo item of the softid, with
                // bi_itemcs rows again marked by chg_id -1.
                sbSql.Append(" select softid,item_id,child_id,-1 chg_id,add_prc as add_amt,sort_id, cs_qty,last_date, last_change  from bi_itemcs ");
                sbSql.AppendFormat(" where softid={0}", softid);
                sbSql.Append(" union ");
                sbSql.Append(" select softid,item_id,child_id, chg_id ,add_amt as add_amt,sort_id, cs_qty,last_date, last_change  from bi_itemcs_detail");
                sbSql.AppendFormat(" where softid={0} ", softid);
                return CsToModel(DBHelperMySQL.QueryTable(Utils.ToStringEx(sbSql)));

            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                throw;
            }
            return posList;
            
        }
    }
}
