/*
 * Handles the jh_no class data of a branch at the business layer. Delete, GetPageLst and Insert
 * each pass softid, branchNo and jh_no from the bi_clsJHParam to the data-access object returned
 * by ItemCls. Each wraps the outcome in a result object and, on an exception, logs it and returns
 * its message.
 */
using MILELOR.Food.Model;
using System;
using MILELOR.Food.DAL;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.SrvProxy;
using System.Transactions;
using System.IO.Compression;
using Newtonsoft.Json;
using MILELOR.Food.DAL.ZalmeRia;
using MILELOR.Food.Model.Static;

namespace MILELOR.Food.BLL
{
    public class BizItemClsJH : IBase<bi_clsJHParam, BizResult>
    {
        /// <summary>
        /// Builds a new data-access object on every access. It uses the ZalmeRia DalItemCls when
        /// StaticModel.ISaliSrv is true and the DAL.DalItemCls otherwise.
        /// </summary>
        protected IDalItemCls ItemCls
        {
            get
            {
                if (StaticModel.ISaliSrv)
                {
                    return new DAL.ZalmeRia.DalItemCls();
                }
                else
                {
                    return new DAL.DalItemCls();
                }
            }
        }

        public override BizResult Delete(bi_clsJHParam condition)
        {
            BizResult biz = new BizResult();
            try
            {
                biz.bResult = ItemCls.DeleteClsjh(condition.softid, condition.branchNo, condition.jh_no);
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
                Log.WriteLog(typeof(BizItemClsJH), ex);
            }
            return biz;
        }

        /// <summary>
        /// Despite the name, the page settings on the condition are not used. One bi_clsJHParam is
        /// returned in Result, echoing the three keys and holding the fetched class data in
        /// clsData.
        /// </summary>
        public override PageQueryResult<bi_clsJHParam> GetPageLst(bi_clsJHParam condition)
        {
            PageQueryResult<bi_clsJHParam> biz = new PageQueryResult<bi_clsJHParam>();
            try
            {
                var clslst = ItemCls.GetClsjh(condition.softid, condition.branchNo, condition.jh_no);
                bi_clsJHParam param = new bi_clsJHParam() { softid = condition.softid, branchNo = condition.branchNo, jh_no = condition.jh_no, clsData = clslst };
                biz.Result = param;
                biz.bResult = true;
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return biz;
        }

        public override BizResult Insert(bi_clsJHParam condition)
        {
            BizResult biz = new BizResult();
            try
            {
                // The class data in condition.clsData is passed as a whole, and bResult takes the
                // DAL's return value.
                biz.bResult = ItemCls.AddClsJH(condition.softid, condition.branchNo, condition.jh_no, condition.clsData);
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
                Log.WriteLog(typeof(BizItemClsJH), ex);
            }
            return biz;
        }
    }
}
