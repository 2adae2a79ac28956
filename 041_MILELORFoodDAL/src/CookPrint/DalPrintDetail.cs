/*
 * Reads and updates kitchen print-detail lines (pos_printdetail). Update and the two list readers
 * pass straight through to Manager.PrintDetailManager. The three paged readers build the same
 * optional filters on softid, sheet_no, print_id, print_flag and print date, then run them through
 * DalCommand.MySqlGetPageData and map the result with ToModel. GetPrinterPageLst then calls
 * CookTotalPrintAll, which reads a switch from sys_localsystem and decides whether some rows are
 * removed before they are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Model;
using MySql.Data.MySqlClient;
using MILELOR.Utility;
using MILELOR.DBUtility;

namespace MILELOR.Food.DAL.CookPrint
{
    public class DalPrintDetail : PrintDetailCommon, IDalPrintDetail
    {

        public bool Update(pos_printdetailParam model)
        {

            return Manager.PrintDetailManager.Update(model);

        }

        public List<MILELOR.Food.Model.PrintModel.pos_printdetailParam> GetPrintDetailLst(MILELOR.Food.Model.PrintModel.pos_printdetailParam param)
        {
            return Manager.PrintDetailManager.GetPrintDetailLst(param);
        }

        public List<MILELOR.Food.Model.PrintModel.pos_printdetailParam> GetPrintDetailcsLst(int softid, string sheet_no, string print_id, int sheet_sort)
        {
            return Manager.PrintDetailManager.GetPrintDetailcsLst(softid, sheet_no, print_id, sheet_sort);
        }

        /// <summary>
        /// DISTINCT removes duplicate rows that the left joins could produce when a joined table
        /// has several matches.
        /// </summary>
        public List<MILELOR.Food.Model.PrintModel.pos_printdetailParam> GetPageLst(MILELOR.Food.Model.PrintModel.pos_printdetailParam condition, out MILELOR.Food.Model.PageQueryResult queryResult)
        {
            PageQueryParam pageQueryParam = new PageQueryParam();

            StringBuilder sql = new StringBuilder();

            pageQueryParam.iPageIndex = condition.iPageIndex;
            pageQueryParam.iPageSize = -1;

            // group_sort takes the first four characters of sheet_sort, so a sheet_sort of
            // "123456" gives "1234".
            pageQueryParam.sFiled = @" DISTINCT  a.softid,a.sheet_no,a.sheet_sort,a.print_id,a.cb_no,cb.cb_name,bc.cls_name,bc.cls_sort, a.item_id,a.sub_qty,a.unit_no,a.org_prc,a.real_prc,a.is_itemcs,
                                                    a.ret_memo,a.create_date,a.print_date,a.print_memo,a.print_num,a.print_flag,a.item_name,a.item_size,a.sale_memo,a.post_time,
                                                    b.hc_no,b.flow_id,c.cls_no,SUBSTRING(a.sheet_sort,1,4) as group_sort,cb.moredeskmorebill,a.oper_id ";
            // bi_cls is matched on the first two characters of the item's cls_no, so an item class
            // "0102" shows the name of class "01". Left joins keep detail lines that lack a flow,
            // item, kitchen or class row, with those columns null.
            pageQueryParam.sTableName = @" pos_printdetail a 
                                                                LEFT JOIN  pos_hcflow b on a.sheet_no = b.sheet_no and a.sheet_sort = b.sheet_sort and a.item_id = b.item_id
                                                                left join bi_item c on a.item_id = c.item_id and a.softid = c.softid
                                                                left join bi_cbinfo cb on a.softid =cb.softid and a.cb_no = cb.cb_no 
                                                                LEFT JOIN bi_cls bc ON bc.cls_no =left( c.cls_no,2) AND bc.softid = a.softid";
            pageQueryParam.sOverKey = " a.sheet_no,a.cb_no";
            pageQueryParam.sOrderBy = "a.print_id,a.cb_no,a.create_date,a.sheet_sort";

            sql.AppendFormat(" and a.softid={0}", condition.softid);
            if (!string.IsNullOrWhiteSpace(condition.sheet_no))
            {
                sql.AppendFormat(" and a.sheet_no='{0}'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.sheet_no));
            }

            if (!string.IsNullOrWhiteSpace(condition.print_id))
            {
                sql.AppendFormat(" and a.print_id='{0}'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.print_id));
            }
            if (!string.IsNullOrWhiteSpace(condition.print_flag))
            {
                sql.AppendFormat(" and a.print_flag='{0}'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.print_flag));
            }
            // The start date is widened to 00:00:00 and the end date to 23:59:59, so a start and
            // end on the same day cover that whole day.
            if (condition.Query_dateStart.HasValue)
            {
                sql.AppendFormat(" and a.print_date >= '{0}'", Convert.ToDateTime(condition.Query_dateStart).ToString("yyyy-MM-dd 00:00:00"));
            }
            if (condition.Query_dateEnd.HasValue)
            {
                sql.AppendFormat(" and a.print_date <='{0}'", Convert.ToDateTime(condition.Query_dateEnd).ToString("yyyy-MM-dd 23:59:59"));
            }

            pageQueryParam.sWhere = sql.ToStringEx();
            pageQueryParam.softid = condition.softid;

            try
            {

                queryResult = DalCommand.MySqlGetPageData(pageQueryParam, false);

                if (queryResult != null)
                {
                    return ToModel(queryResult.dts);
                }
                else
                {
                    return new List<pos_printdetailParam>();
                }
            }

            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPrintDetail), ex.ToString() + ";sql=" + sql.ToStringEx());
                throw ex;
            }

        }

        /// <summary>
        /// Same filters and paging as GetPageLst, except that org_prc is read from pos_v_detail
        /// through an extra join instead of from pos_printdetail.
        /// </summary>
        public List<pos_printdetailParam> GetPageLst_bak(pos_printdetailParam condition, out PageQueryResult queryResult)
        {
            PageQueryParam pageQueryParam = new PageQueryParam();

            StringBuilder sql = new StringBuilder();

            pageQueryParam.iPageIndex = condition.iPageIndex;
            pageQueryParam.iPageSize = -1;

            pageQueryParam.sFiled = @" DISTINCT  a.softid,a.sheet_no,a.sheet_sort,a.print_id,a.cb_no,cb.cb_name,bc.cls_name,bc.cls_sort, a.item_id,a.sub_qty,a.unit_no,pv.org_prc,a.real_prc,a.is_itemcs,
                                                    a.ret_memo,a.create_date,a.print_date,a.print_memo,a.print_num,a.print_flag,a.item_name,a.item_size,a.sale_memo,a.post_time,
                                                    b.hc_no,b.flow_id,c.cls_no,SUBSTRING(a.sheet_sort,1,4) as group_sort,cb.moredeskmorebill,a.oper_id ";
            pageQueryParam.sTableName = @" pos_printdetail a 
                                                                LEFT JOIN  pos_hcflow b on a.sheet_no = b.sheet_no and a.sheet_sort = b.sheet_sort and a.item_id = b.item_id
                                                                LEFT JOIN pos_v_detail pv on a.sheet_no=pv.sheet_no AND a.sheet_sort=pv.sheet_sort AND a.item_id=pv.item_id
                                                                left join bi_item c on a.item_id = c.item_id and a.softid = c.softid
                                                                left join bi_cbinfo cb on a.softid =cb.softid and a.cb_no = cb.cb_no 
                                                                LEFT JOIN bi_cls bc ON bc.cls_no =left( c.cls_no,2) AND bc.softid = a.softid";
            pageQueryParam.sOverKey = " a.sheet_no,a.cb_no";
            pageQueryParam.sOrderBy = "a.print_id,a.cb_no,a.create_date,a.sheet_sort";

            sql.AppendFormat(" and a.softid={0}", condition.softid);
            if (!string.IsNullOrWhiteSpace(condition.sheet_no))
            {
                sql.AppendFormat(" and a.sheet_no='{0}'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.sheet_no));
            }

            if (!string.IsNullOrWhiteSpace(condition.print_id))
            {
                sql.AppendFormat(" and a.print_id='{0}'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.print_id));
            }
            if (!string.IsNullOrWhiteSpace(condition.print_flag))
            {
                sql.AppendFormat(" and a.print_flag='{0}'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.print_flag));
            }
            if (condition.Query_dateStart.HasValue)
            {
                sql.AppendFormat(" and a.print_date >= '{0}'", Convert.ToDateTime(condition.Query_dateStart).ToString("yyyy-MM-dd 00:00:00"));
            }
            if (condition.Query_dateEnd.HasValue)
            {
                sql.AppendFormat(" and a.print_date <='{0}'", Convert.ToDateTime(condition.Query_dateEnd).ToString("yyyy-MM-dd 23:59:59"));
            }

            pageQueryParam.sWhere = sql.ToStringEx();
            pageQueryParam.softid = condition.softid;

            try
            {

                queryResult = DalCommand.MySqlGetPageData(pageQueryParam, false);

                if (queryResult != null)
                {
                    return ToModel(queryResult.dts);
                }
                else
                {
                    return new List<pos_printdetailParam>();
                }
            }

            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPrintDetail), ex.ToString() + ";sql=" + sql.ToStringEx());
                throw ex;
            }

        }

        /// <summary>
        /// Like GetPageLst_bak, plus a join to pos_printmaster for print_type and the item's
        /// print_flag. Afterwards, rows may be removed depending on the sys_localsystem switch.
        /// </summary>
        public List<pos_printdetailParam> GetPrinterPageLst(pos_printdetailParam condition, out PageQueryResult queryResult)
        {
            PageQueryParam pageQueryParam = new PageQueryParam();

            StringBuilder sql = new StringBuilder();

            pageQueryParam.iPageIndex = condition.iPageIndex;
            pageQueryParam.iPageSize = -1;

            try
            {
                pageQueryParam.sFiled = @" DISTINCT ppm.print_type,c.print_flag, a.softid,a.sheet_no,a.sheet_sort,a.print_id,a.cb_no,cb.cb_name,bc.cls_name,bc.cls_sort, a.item_id,a.sub_qty,a.unit_no,pv.org_prc,a.real_prc,a.is_itemcs,
                                                    a.ret_memo,a.create_date,a.print_date,a.print_memo,a.print_num,a.print_flag,a.item_name,a.item_size,a.sale_memo,a.post_time,
                                                    b.hc_no,b.flow_id,c.cls_no,SUBSTRING(a.sheet_sort,1,4) as group_sort,cb.moredeskmorebill,a.oper_id ";
                pageQueryParam.sTableName = @" pos_printdetail a 
                                                                LEFT JOIN  pos_hcflow b on a.sheet_no = b.sheet_no and a.sheet_sort = b.sheet_sort and a.item_id = b.item_id
                                                                LEFT JOIN pos_v_detail pv on a.sheet_no=pv.sheet_no AND a.sheet_sort=pv.sheet_sort AND a.item_id=pv.item_id
                                                                left join bi_item c on a.item_id = c.item_id and a.softid = c.softid
                                                                left join bi_cbinfo cb on a.softid =cb.softid and a.cb_no = cb.cb_no 
                                                                LEFT JOIN bi_cls bc ON bc.cls_no =left( c.cls_no,2) AND bc.softid = a.softid
                                                                LEFT JOIN pos_printmaster ppm ON a.sheet_no=ppm.sheet_no AND a.softid=ppm.softid  AND a.print_id=ppm.print_id";
                pageQueryParam.sOverKey = " a.sheet_no,a.cb_no";
                pageQueryParam.sOrderBy = "a.print_id,a.cb_no,a.create_date,a.sheet_sort";

                sql.AppendFormat(" and a.softid={0}", condition.softid);
                if (!string.IsNullOrWhiteSpace(condition.sheet_no))
                {
                    sql.AppendFormat(" and a.sheet_no='{0}'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.sheet_no));
                }

                if (!string.IsNullOrWhiteSpace(condition.print_id))
                {
                    sql.AppendFormat(" and a.print_id='{0}'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.print_id));
                }
                if (!string.IsNullOrWhiteSpace(condition.print_flag))
                {
                    sql.AppendFormat(" and a.print_flag='{0}'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.print_flag));
                }
                if (condition.Query_dateStart.HasValue)
                {
                    sql.AppendFormat(" and a.print_date >= '{0}'", Convert.ToDateTime(condition.Query_dateStart).ToString("yyyy-MM-dd 00:00:00"));
                }
                if (condition.Query_dateEnd.HasValue)
                {
                    sql.AppendFormat(" and a.print_date <='{0}'", Convert.ToDateTime(condition.Query_dateEnd).ToString("yyyy-MM-dd 23:59:59"));
                }

                pageQueryParam.sWhere = sql.ToStringEx();
                pageQueryParam.softid = condition.softid;

                queryResult = DalCommand.MySqlGetPageData(pageQueryParam, false);

                if (queryResult != null)
                {
                    List<MILELOR.Food.Model.PrintModel.pos_printdetailParam> models = ToModel(queryResult.dts);


                    // Any result with no rows, including a null list from ToModel, becomes a new
                    // empty list.
                    if (models?.Count > 0)
                    {
                        // When the switch is off, rows with print_type 21 whose isPrintCook is
                        // false are removed. When it is on, every row is kept.
                        if (!CookTotalPrintAll())
                        {
                            // FindAll copies the matches first, so removing them from models does
                            // not change the collection being looped over.
                            var cookItems = models.FindAll(p => !p.isPrintCook && p.print_type == 21);
                            if (cookItems?.Count > 0)
                            {
                                foreach (var item in cookItems)
                                {
                                    models.Remove(item);
                                }
                            }
                            return models;
                        }
                        else
                        {
                            return models;
                        }
                    }
                    else
                    {
                        return new List<pos_printdetailParam>();
                    }
                }
                else
                {
                    return new List<pos_printdetailParam>();
                }
            }

            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPrintDetail), ex.ToString() + ";sql=" + sql.ToStringEx());
                throw ex;
            }

        }

        /// <summary>
        /// 反结账补录厨房指令
        /// </summary>
        /// <returns></returns>
        private bool CookTotalPrintAll()
        {
            // Returns false only when the 'btnCookTotalPrintAll' row exists with a value other
            // than exactly "true". A missing row, a null value or a failed query leaves the result
            // true.
            bool ret = true;
            string sql = "select sys_value from sys_localsystem where sys_id='btnCookTotalPrintAll'";

            try
            {
                var obj = DBHelperMySQL.GetSingle(sql);

                if (obj == null)
                {
                    ret = true;
                }
                else
                {
                    // The comparison is case-sensitive, so "True" or "TRUE" counts as off.
                    if (obj.ToStringEx() == "true")
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                }
            }

            catch (Exception ex)
            {
                // The error is only logged, and ret keeps its initial true.
                Log.WriteLog(typeof(DalPrintDetail), ex.ToString() + ";sql=" + sql);
            }

            return ret;
        }
    }


}
