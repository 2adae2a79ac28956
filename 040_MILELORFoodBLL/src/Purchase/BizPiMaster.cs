/*
 * Business layer for purchase sheets, each a master record with detail lines. Every operation goes
 * through the PiMaster property, which picks one of two data-access implementations from
 * StaticModel.ISaliSrv. Insert, Approve and Delete wrap that call so an exception becomes bResult
 * false plus errMsg instead of propagating. QueryMasterLst builds a paged query over pi_master
 * itself, with optional filters on sheet number, item code or barcode, and item name or pinyin
 * code, and runs it through DalCommand.GetPageData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MILELOR.Food.DAL;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.Model.Static;
using MILELOR.Food.DAL.ZalmeRia.Purchase;

namespace MILELOR.Food.BLL.Purchase
{
    /// <summary>
    /// 采购主单
    /// </summary>
    public class BizPiMaster : ISheetBase<pi_masterParam, pi_detailParam, BizResult>
    {
        #region 属性
        protected static IManagerBase Manager
        {
            get { return ManagerBase.Instance; }
        }
        /// <summary>
        /// A new data-access object is created on every read, so nothing is cached between calls
        /// and the ISaliSrv switch is re-read each time. When the switch is true, the DalPiMaster
        /// imported from the ZalmeRia purchase namespace is used.
        /// </summary>
        protected IDalPiMaster PiMaster
        {
            get
            {
                if (StaticModel.ISaliSrv)
                {
                    return new DalPiMaster();
                }
                else
                {
                    return new DAL.Purchase.DalPiMaster();
                }
            }
        }
        #endregion

        #region override 接口重写

        /// <summary>
        /// 对象增加
        /// </summary>
        /// <param name="master">主单</param>
        /// <param name="details">明细</param>
        /// <returns></returns>
        public override BizResult Insert(pi_masterParam master, List<pi_detailParam> details)
        {
            BizResult result = new BizResult();
            try
            {
                // The master and its details are handed over in one call, so how both are stored
                // together is up to the data-access layer.
                PiMaster.Add(master, details);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);
            }
            return result;
        }
        /// <summary>
        /// 单据明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override List<pi_detailParam> QueryDetail(CriteriaParam param)
        {
            // There is no try/catch here, so data-access exceptions reach the caller directly,
            // unlike in Insert, Approve and Delete.
            return PiMaster.QueryDetail(param);
        }
        /// <summary>
        /// 单据审核提交
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public override BizResult Approve(pi_masterParam criteria)
        {
            BizResult result = new BizResult();
            try
            {
                // Only the company id and the sheet number are taken from criteria; the other
                // master fields play no part in approval.
                PiMaster.Approve(criteria.softid, criteria.sheet_no);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);
            }
            return result;
        }
        /// <summary>
        /// 来自档案的查询调用。。。暂时只提供简洁查询
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override PageQueryResult QueryMasterLst(CriteriaParam condition)
        {
            PageQueryParam queryParam = new PageQueryParam();
            StringBuilder strWhere = new StringBuilder();
            queryParam.iPageIndex = condition.iPageIndex;
            queryParam.iPageSize = condition.iPageSize;

            // The columns, table, paging key and newest-first order are fixed; only the where text
            // changes with the condition.
            queryParam.sFiled = " sheet_no, sup_no, branch_no, sheet_amt, oper_id, deal_man, oper_date, approve_date, pay_date, approve_flag, m_memo ";
            queryParam.sTableName = "pi_master";
            queryParam.sOverKey = "sheet_no";
            queryParam.sOrderBy = " oper_date desc ";
            //where
            queryParam.softid = condition.softid;
            // Every clause starts with " and ", so clauses can be appended in any order. The two
            // dates are inserted in their string form between quotes.
            strWhere.AppendFormat(" and softid={0}", condition.softid);
            strWhere.AppendFormat(" and oper_date between '{0}' and '{1}'", condition.beginDate, condition.endDate);

            if (!string.IsNullOrWhiteSpace(condition.sheeNo))
            {
                // Example: sheet number A'7 becomes A''7 inside the quoted literal.
                strWhere.AppendFormat(" and sheet_no ='{0}'", EscapeSql(condition.sheeNo));
            }
            // In this clause {0} appears twice, as a code prefix and as a barcode substring, and
            // {1} is the company id. Only quotes are doubled, so % and _ in the input keep their
            // LIKE meaning.
            if (!string.IsNullOrWhiteSpace(condition.subNo))
            {
                //通过货号、条码查询
                strWhere.AppendFormat(" and sheet_no in (select sheet_no from pi_detail abc where abc.softid={1} and "
                          + " abc.sheet_no = sheet_no and "
                          + " abc.item_id in ( "
                          + " select item_id from bi_item where (item_subno like '{0}%' Or item_barcode like '%{0}%')))", EscapeSql(condition.subNo), condition.softid);
            }
            // Matches sheets that have a line whose item name or pinyin code contains the text
            // anywhere, limited to the same company.
            if (!string.IsNullOrWhiteSpace(condition.itemName))
            {
                //品名获取拼音码
                strWhere.AppendFormat(" and sheet_no in (select sheet_no from pi_detail abc where abc.softid={1} and "
                          + " abc.sheet_no = sheet_no and "
                          + " abc.item_id in ( "
                          + " select item_id from bi_item where  (item_name like '%{0}%' Or py_code like '%{0}%')))", EscapeSql(condition.itemName), condition.softid);
            }
            queryParam.sWhere = Utils.ToStringEx(strWhere);
            return DAL.DalCommand.GetPageData(queryParam, false);
        }

        /// <summary>
        /// Doubles each single quote so the value cannot end the surrounding SQL literal early.
        /// Callers check for null or blank first, because Replace throws on null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 获取主单详情
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public pi_masterParam GetMasterModel(int softid, string sheetNo)
        {
            pi_masterParam masterParam = null;
            try
            {
                // On any failure the exception is logged and null is returned, so a null result
                // can mean either a missing sheet or an error.
                masterParam = PiMaster.GetMasterModel(softid, sheetNo);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizBranch), ex);
            }
            return masterParam;
        }
        /// <summary>
        /// 删除：这是物理删除
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNos"></param>
        /// <returns></returns>
        public override BizResult Delete(int softid, params string[] sheetNos)
        {
            BizResult result = new BizResult();
            try
            {
                // All given sheet numbers are passed through in a single call.
                PiMaster.Delete(softid, sheetNos);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);
            }
            return result;
        }
        #endregion


    }
}
