/*
 * Supplier operations that call Manager.Sup directly, with no remote path. Insert, Delete and
 * Update wrap the manager's Boolean answer in a BizResult and catch exceptions into it. Exists,
 * GetModel, QueryMaster and GetPageLst return the manager's data without a try block, so their
 * exceptions reach the caller. Comand adds no business types of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.DAL;

namespace MILELOR.Food.BLL
{
    /// <summary>
    /// 供应商
    /// </summary>
    public class BizSup : IBase<bi_supParam, BizResult>
    {
        #region 1,Insert
        /// <summary>
        /// 添加单个供应商信息
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        public override BizResult Insert(bi_supParam master)
        {
            BizResult result = new BizResult();

            try
            {
                // bResult is exactly the Boolean the manager returns, so false can mean either a
                // refused add or a caught exception; errMsg is set only in the latter case.
                result.bResult = Manager.Sup.Add(master);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizBranch), ex);
            }

            return result;
        }
        #endregion

        #region 2,Delete
        /// <summary>
        /// 删除单个供应商信息
        /// </summary>
        /// <param name="param">供应商编号</param>
        /// <returns></returns>
        public override BizResult Delete(bi_supParam param)
        {
            BizResult result = new BizResult();

            try
            {
                // Only softid and sup_no of the parameter are used to identify the supplier to
                // delete.
                result.bResult = Manager.Sup.Delete(param.softid, param.sup_no);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizBranch), ex);
            }

            return result;
        }
        #endregion

        #region 3,Update
        /// <summary>
        /// 更新信息
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        public override BizResult Update(bi_supParam master)
        {
            BizResult result = new BizResult();

            try
            {
                result.bResult = Manager.Sup.Update(master);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizBranch), ex);
            }

            return result;
        }
        #endregion

        #region 2,Exists
        /// <summary>
        /// 是否存在该供应商信息
        /// </summary>
        /// <param name="supNo">供应商编号</param>
        /// <returns></returns>
        public Boolean Exists(string supNo)
        {
            // The first argument is fixed at 0 here, unlike GetModel and QueryMaster, which pass a
            // caller-supplied softid.
            return Manager.Sup.Exists(0, supNo);
        }
        #endregion

        #region 3,GetModel
        /// <summary>
        /// 得到 单个供应商信息
        /// </summary>
        /// <param name="supNo">供应商编号</param>
        /// <returns></returns>
        public bi_supParam GetModel(int softid, string supNo)
        {
            // A null or empty list yields null; otherwise the first match is returned and any
            // further matches are ignored.
            List<bi_supParam> supParam = Manager.Sup.GetSupInfo(softid, supNo);
            if (supParam != null && supParam.Count > 0)
            {
                return supParam.FirstOrDefault();
            }
            return null;
        }
        #endregion

        #region 5,Approve 批准
        /// <summary>
        /// 确认提交
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Approve(IParam param)
        {
            throw new NotImplementedException();
        }
        #endregion

        public List<bi_supParam> QueryMaster(bi_supParam param)
        { 
            // Returns the manager's list directly, without the null check or first-item selection
            // that GetModel applies.
            return Manager.Sup.GetSupInfo(param.softid, param.sup_no);
        }

        #region 6,GetPageLst
        public override BizResult Approve(bi_supParam param)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 得到分页列表
        /// </summary>
        /// <param name="criteria">查询条件</param>
        /// <returns>分页结果信息</returns>
        public override PageQueryResult<bi_supParam> GetPageLst(bi_supParam criteria)
        {
            PageQueryResult<bi_supParam> pageResult = new PageQueryResult<bi_supParam>();

            // Manager.Sup.GetPageLst must assign its out argument before returning normally, so
            // the initial -1 is overwritten before any use below.
            int iPageSize = -1;
            List<bi_supParam> list = Manager.Sup.GetPageLst(criteria, out iPageSize);
            // When the list is null LstResult keeps its default, but the page size is still copied
            // by the assignment after this block; bResult is not set anywhere in this method.
            if (list != null)
            {
                pageResult.LstResult = list;
                pageResult.iPageSize = iPageSize;
            }

            pageResult.iPageSize = iPageSize;

            return pageResult;
        }
        #endregion


        public override object Comand(bi_supParam condition)
        {
            // Forwards every bizType to the base dispatch unchanged.
            return base.Comand(condition);
        }
    }
}
