/*
 * Reads and updates print-detail rows for kitchen printing. Update, GetPrintDetailLst and
 * GetPrintDetailcsLst hand their arguments straight to Manager.PrintDetailManager. The two page
 * queries work differently. Each builds a PageQueryParam from a field list, joined tables, an over
 * key, an ordering and a WHERE fragment taken from the condition. It runs that through
 * DalCommand.GetPageData and maps the returned tables with ToModel. GetPrinterPageLst also joins
 * pos_printmaster for print_type. It then calls CookTotalPrintAll, which reads a per-branch
 * setting, and may drop some rows depending on that setting. On failure, both page queries log the
 * exception together with the WHERE text and rethrow it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Model;
using System.Data;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ZalmeRia.CookPrint
{
    /// <summary>
    /// 网单打印数据连接层
    /// </summary>
    public class DalPrintDetail : PrintDetailCommon, IDalPrintDetail
    {
        /// <summary>
        /// 打印数据连接层
        /// </summary>
        /// <param name="model">打印数据模型</param>
        /// <returns></returns>
        public bool Update(pos_printdetailParam model)
        {
            return Manager.PrintDetailManager.Update(model);
        }

        /// <summary>
        /// 获取菜单打印信息
        /// </summary>
        /// <param name="param">打印数据参数模型</param>
        /// <returns></returns>
        public List<pos_printdetailParam> GetPrintDetailLst(pos_printdetailParam param)
        {
            return Manager.PrintDetailManager.GetPrintDetailLst(param);
        }

        /// <summary>
        /// 获取厨房打印信息
        /// </summary>
        /// <param name="softid">账套ID</param>
        /// <param name="sheet_no">订单号</param>
        /// <param name="print_id">打印机ID</param>
        /// <param name="sheet_sort">序号</param>
        /// <returns></returns>
        public List<pos_printdetailParam> GetPrintDetailcsLst(int softid, string sheet_no, string print_id, int sheet_sort)
        {
            return Manager.PrintDetailManager.GetPrintDetailcsLst(softid, sheet_no, print_id, sheet_sort);
        }

        /// <summary>
        /// 获取打印信息
        /// </summary>
        /// <param name="condition">获取打印信息查询模型</param>
        /// <param name="queryResult">查询结果输出</param>
        /// <returns></returns>
        public List<pos_printdetailParam> GetPageLst(pos_printdetailParam condition, out PageQueryResult queryResult)
        {
            // The filter is a tail of clauses, each starting with " and ". The softid clause is
            // always added first, so sWhere is never empty. The other clauses are added only for
            // non-blank strings or dates that have a value.
            PageQueryParam queryParam = new PageQueryParam();
            StringBuilder sbWhere = new StringBuilder();
            queryParam.iPageIndex = condition.iPageIndex;
            queryParam.iPageSize = -1;//分页查询，设置-1 为关闭分页功能
            // DISTINCT folds identical rows that the left joins can repeat. group_sort is the
            // first four characters of sheet_sort; for example, a sheet_sort of 10020 gives
            // '1002'.
            queryParam.sFiled = " DISTINCT  a.softid,a.sheet_no,a.sheet_sort,a.print_id,a.cb_no,cb.cb_name,bc.cls_name,bc.cls_sort,  a.item_id,a.sub_qty,a.unit_no,pv.org_prc,a.real_prc,a.is_itemcs,\r\n" +
                                                    "       a.ret_memo,a.create_date,a.print_date,a.print_memo,a.print_num,a.print_flag,a.item_name,a.item_size,a.sale_memo,a.post_time,\r\n" +
                                                    "       b.hc_no,b.flow_id,c.cls_no,left(a.sheet_sort,4) as group_sort,cb.moredeskmorebill ";//查询字段
            // Every join is a LEFT JOIN, so a print-detail row with no match is still returned and
            // that table's columns are null. bi_cls is matched on the first two characters of the
            // item's cls_no, so an item class '0105' takes cls_name and cls_sort from class '01'.
            queryParam.sTableName = " pos_printdetail a \r\n" +
                                    "LEFT JOIN  pos_hcflow b on a.softid=b.softid and a.sheet_no = b.sheet_no and a.sheet_sort = b.sheet_sort and a.item_id = b.item_id\r\n" +
                                    "LEFT JOIN pos_detail pv on a.softid=pv.softid and a.sheet_no=pv.sheet_no AND a.sheet_sort=pv.sheet_sort AND a.item_id=pv.item_id\r\n" +
                                    "left join bi_item c on a.item_id = c.item_id and a.softid = c.softid\r\n" +
                                    "left join bi_cbinfo cb on a.softid =cb.softid and a.cb_no = cb.cb_no \r\n" +
                                    "LEFT JOIN bi_cls bc ON bc.cls_no =left( c.cls_no,2) AND bc.softid = a.softid";//查询表

            queryParam.sOverKey = " sheet_no,cb_no";
            // Rows come back grouped by printer and then by cb_no. Within a group they run in
            // ascending create_date, and sheet_sort breaks ties.
            queryParam.sOrderBy = "print_id,cb_no,create_date,sheet_sort";
            // softid is an int, so it is written into the fragment unquoted.
            sbWhere.AppendFormat(" and a.softid={0}", condition.softid);

            if (!string.IsNullOrWhiteSpace(condition.sheet_no))
            {
                // String values are wrapped in single quotes, and any quote inside the value is
                // doubled. For example, ab'c becomes the literal 'ab''c'.
                sbWhere.AppendFormat(" and a.sheet_no='{0}'", condition.sheet_no.Replace("'", "''"));
            }
            if (!string.IsNullOrWhiteSpace(condition.print_id))
            {
                sbWhere.AppendFormat(" and a.print_id='{0}'", condition.print_id.Replace("'", "''"));
            }

            if (!string.IsNullOrWhiteSpace(condition.print_flag))
            {
                sbWhere.AppendFormat(" and a.print_flag='{0}'", condition.print_flag.Replace("'", "''"));
            }
            if (condition.Query_dateStart.HasValue)
            {
                // The start bound is pushed back to 00:00:00 and the end bound forward to
                // 23:59:59. As a result, the same day given for both bounds returns every print
                // from that whole day.
                sbWhere.AppendFormat(" and a.print_date >= '{0}'", Convert.ToDateTime(condition.Query_dateStart).ToString("yyyy-MM-dd 00:00:00"));
            }
            if (condition.Query_dateEnd.HasValue)
            {
                sbWhere.AppendFormat(" and a.print_date <='{0}'", Convert.ToDateTime(condition.Query_dateEnd).ToString("yyyy-MM-dd 23:59:59"));
            }
            queryParam.sWhere = Utils.ToStringEx(sbWhere);
            queryParam.softid = condition.softid;
            try
            {
                queryResult = DalCommand.GetPageData(queryParam, false);
                // A null result gives an empty list rather than null, so callers can iterate
                // without checking.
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
                // The log line carries the WHERE fragment built so far, and the exception is
                // rethrown so the caller still sees the failure.
                Log.WriteLog(typeof(DalPrintDetail), ex.ToString() + ";sql=" + Utils.ToStringEx(sbWhere));
                throw ex;
            }
        }
        /// <summary>
        /// 获取打印信息
        /// </summary>
        /// <param name="condition">获取打印信息查询模型</param>
        /// <param name="queryResult">查询结果输出</param>
        /// <returns></returns>
        public List<pos_printdetailParam> GetPrinterPageLst(pos_printdetailParam condition, out PageQueryResult queryResult)
        {
            // This builds the same filter, paging and ordering as GetPageLst. The differences are
            // two extra columns, one extra join, and the filtering applied after the rows are
            // mapped.
            PageQueryParam queryParam = new PageQueryParam();
            StringBuilder sbWhere = new StringBuilder();
            queryParam.iPageIndex = condition.iPageIndex;
            queryParam.iPageSize = -1;//分页查询，设置-1 为关闭分页功能
            // ppm.print_type and c.print_flag are placed before the fields GetPageLst selects.
            // Here c is bi_item, so this c.print_flag is the item's own flag and not the detail
            // row's a.print_flag.
            queryParam.sFiled = " DISTINCT  ppm.print_type,c.print_flag,a.softid,a.sheet_no,a.sheet_sort,a.print_id,a.cb_no,cb.cb_name,bc.cls_name,bc.cls_sort,  a.item_id,a.sub_qty,a.unit_no,pv.org_prc,a.real_prc,a.is_itemcs,\r\n" +
                                                    "       a.ret_memo,a.create_date,a.print_date,a.print_memo,a.print_num,a.print_flag,a.item_name,a.item_size,a.sale_memo,a.post_time,\r\n" +
                                                    "       b.hc_no,b.flow_id,c.cls_no,left(a.sheet_sort,4) as group_sort,cb.moredeskmorebill ";//查询字段
            // pos_printmaster is matched on softid, sheet_no and print_id. Each detail row
            // therefore takes the print_type of the master row for its own printer.
            queryParam.sTableName = " pos_printdetail a \r\n" +
                                    "LEFT JOIN  pos_hcflow b on a.softid=b.softid and a.sheet_no = b.sheet_no and a.sheet_sort = b.sheet_sort and a.item_id = b.item_id\r\n" +
                                    "LEFT JOIN pos_detail pv on a.softid=pv.softid and a.sheet_no=pv.sheet_no AND a.sheet_sort=pv.sheet_sort AND a.item_id=pv.item_id\r\n" +
                                    "left join bi_item c on a.item_id = c.item_id and a.softid = c.softid\r\n" +
                                    "left join bi_cbinfo cb on a.softid =cb.softid and a.cb_no = cb.cb_no \r\n" +
                                    "LEFT JOIN bi_cls bc ON bc.cls_no =left( c.cls_no,2) AND bc.softid = a.softid\r\n" +
                                    "LEFT JOIN pos_printmaster ppm ON a.sheet_no=ppm.sheet_no AND a.softid=ppm.softid  AND a.print_id=ppm.print_id";//查询表

            queryParam.sOverKey = " sheet_no,cb_no";
            queryParam.sOrderBy = "print_id,cb_no,create_date,sheet_sort";
            sbWhere.AppendFormat(" and a.softid={0}", condition.softid);

            if (!string.IsNullOrWhiteSpace(condition.sheet_no))
            {
                sbWhere.AppendFormat(" and a.sheet_no='{0}'", condition.sheet_no.Replace("'", "''"));
            }
            if (!string.IsNullOrWhiteSpace(condition.print_id))
            {
                sbWhere.AppendFormat(" and a.print_id='{0}'", condition.print_id.Replace("'", "''"));
            }
            if (!string.IsNullOrWhiteSpace(condition.print_flag))
            {
                sbWhere.AppendFormat(" and a.print_flag='{0}'", condition.print_flag.Replace("'", "''"));
            }
            if (condition.Query_dateStart.HasValue)
            {
                sbWhere.AppendFormat(" and a.print_date >= '{0}'", Convert.ToDateTime(condition.Query_dateStart).ToString("yyyy-MM-dd 00:00:00"));
            }
            if (condition.Query_dateEnd.HasValue)
            {
                sbWhere.AppendFormat(" and a.print_date <='{0}'", Convert.ToDateTime(condition.Query_dateEnd).ToString("yyyy-MM-dd 23:59:59"));
            }
            queryParam.sWhere = Utils.ToStringEx(sbWhere);
            queryParam.softid = condition.softid;
            try
            {
                queryResult = DalCommand.GetPageData(queryParam, false);
                if (queryResult != null)
                {
                    List<pos_printdetailParam> mListPrinterDetail = ToModel(queryResult.dts);
                    // The setting is read only when at least one row was mapped. A null or empty
                    // mapping skips that database call and returns an empty list.
                    if (mListPrinterDetail?.Count > 0)
                    {
                        bool cookTotalPrint = CookTotalPrintAll(condition.softid, condition.branch_jg);
                        if (!cookTotalPrint)
                        {
                            // When the setting is off, rows whose print_type is 21 and whose
                            // isPrintCook is false are removed, and all other rows are kept. For
                            // example, with three rows of which one is print_type 21 and not
                            // isPrintCook, two rows are returned. FindAll returns a separate list,
                            // so removing its items from mListPrinterDetail does not disturb the
                            // loop.
                            List<pos_printdetailParam> tempLst = mListPrinterDetail.FindAll(p => !p.isPrintCook && p.print_type == 21);
                            if (tempLst?.Count > 0)
                            {
                                foreach (var item in tempLst)
                                {
                                    mListPrinterDetail.Remove(item);
                                }
                            }

                            return mListPrinterDetail;
                        }
                        else
                        {
                            return mListPrinterDetail;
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
                Log.WriteLog(typeof(DalPrintDetail), ex.ToString() + ";sql=" + Utils.ToStringEx(sbWhere));
                throw ex;
            }
        }

        /// <summary>
        /// 是否需要合计打印
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNO"></param>
        /// <returns></returns>
        private bool CookTotalPrintAll(int softid, string branchNO)
        {
            // The default is true, and two cases keep it. A missing setting row keeps it true. A
            // failing query is logged and swallowed, which also keeps it true. In both cases
            // GetPrinterPageLst filters nothing.
            bool returnValue = true;
            // softid is formatted into the text, while the branch is passed as the @branch_no
            // parameter.
            string strSql = string.Format("select sys_value from sys_localsystem where sys_id='btnCookTotalPrintAll' and softid={0} and branch_no=@branch_no", softid);
            try
            {
                SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@branch_no",SqlDbType.VarChar)
                };
                // A null branch is sent as an empty string instead of DBNull.
                parameters[0].Value = branchNO ?? string.Empty;
                object oValue = new DbHelper(softid).GetSingle(strSql, parameters);
                if (oValue == null)
                {
                    returnValue = true;
                }
                else
                {
                    // Only the exact lowercase text "true" turns the setting on. "True", "1" or
                    // any other value gives false.
                    returnValue = Utils.ToStringEx(oValue) == "true" ? true : false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPrintDetail), ex.ToString() + ";sql=" + strSql);
            }
            return returnValue;
        }
    }
}
