/*
 * Manages sale areas. Lookups and list queries go through the DalSaleArea data layer, except that
 * SelectSaleArea outside cloud mode asks the local POS proxy. Insert, Delete, Update and
 * GetPageLst catch exceptions and report them in the returned result. Exists, GetMaxNo and
 * GetPageDataTable pass calls straight through, so their exceptions reach the caller. GetModel and
 * GetSaleArea build on GetPageLst and take its first row.
 */
using MILELOR.Food.DAL.PosSale;
using System;
using System.Data;
using System.Collections.Generic;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using System.Linq;
namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 营业区块管理
    /// </summary>
    public class BizSaleArea
    {
        /// <summary>
        /// 营业区块基本信息
        /// </summary>   
        public bi_saleareaParam SelectSaleArea(int softid, string branchno, string salearea_no)
        {
            // Returns null when the lookup fails or throws. The exception is logged, not rethrown.
            PageQueryResult<bi_saleareaParam> pageResult = null;
            bi_saleareaParam saleArea = null;
            try
            {
                bi_saleareaParam saleAreaParam = new bi_saleareaParam();
                saleAreaParam.softid = softid;
                saleAreaParam.branch_jg = branchno;
                saleAreaParam.salearea_no = salearea_no;
                saleAreaParam.bizType = BizType.EDIT;
                // In cloud mode the area is read through the local data layer by GetSaleArea. If
                // that returns null, reading Result throws and the method returns null.
                if (SysParam.IsCloudModel)
                {
                    pageResult = GetSaleArea(saleAreaParam);
                }
                else
                {
                    pageResult = PosProxy.WebRequestQuery<bi_saleareaParam>(pubQueryModel.SALEAREA_QUERY, saleAreaParam);
                }
                saleArea = pageResult.Result;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSaleArea), ex);
            }
            return saleArea;
        }


        /// <summary>
        /// 增加营业区块
        /// </summary>
        public BizResult Insert(bi_saleareaParam criteria)
        {
            BizResult result = new BizResult();
            try
            {
                // A data-layer exception becomes bResult false with its message; nothing is logged
                // here.
                new DalSaleArea().Add(criteria);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 删除营业区块
        /// </summary>
        public BizResult Delete(bi_saleareaParam criteria)
        {
            BizResult result = new BizResult();
            try
            {
                // The delete is keyed by softid, branch and area number from the criteria.
                new DalSaleArea().Delete(criteria.softid, criteria.branch_jg, criteria.salearea_no);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 更新营业区块
        /// </summary>
        public BizResult Update(bi_saleareaParam criteria)
        {
            BizResult result = new BizResult();
            try
            {
                new DalSaleArea().Update(criteria);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 营业区块是否存在
        /// </summary>
        public bool Exists(int softid, string salearea_no)
        {
            return new DalSaleArea().Exists(softid, salearea_no);
        }

        /// <summary>
        /// 营业区块当前最大编号
        /// </summary>
        public string GetMaxNo(int softid)
        {
            return new DalSaleArea().GetMaxNo(softid);
        }

        /// <summary>
        /// 营业区块列表
        /// </summary>
        public DataTable GetPageDataTable(bi_saleareaParam param)
        {
            return new DalSaleArea().GetPageDataTable(param);
        }

        /// <summary>
        /// 分页查询营业区块
        /// </summary>
        public PageQueryResult<bi_saleareaParam> GetPageLst(bi_saleareaParam param)
        {
            PageQueryResult<bi_saleareaParam> result = new PageQueryResult<bi_saleareaParam>();

            try
            {
                // iPageSize in the result carries the total row count from the data layer, not the
                // page length.
                int totalCount = -1;
                List<bi_saleareaParam> list = new DalSaleArea().GetPageLst(param, out totalCount);
                // A null list leaves LstResult unset and bResult at its default.
                if (list != null)
                {
                    result.LstResult = list;
                    result.iPageSize = totalCount;
                    result.bResult = true;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged.
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSaleArea), ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 获取营业区块参数
        /// </summary>
        public bi_saleareaParam GetModel(int softid, string saleAreaNo)
        {
            // Queries by softid and area number and takes the first match. It returns null when
            // nothing matches or the list is null.
            List<bi_saleareaParam> list = GetPageLst(new bi_saleareaParam { softid = softid, salearea_no = saleAreaNo }).LstResult;

            if (list != null)
                return list.FirstOrDefault();
            else
                return null;
        }
        public PageQueryResult<bi_saleareaParam> GetSaleArea(bi_saleareaParam param)
        {
            // Copies the first row into Result so callers can read the single area directly. It
            // returns null instead of the result when the list is null.
            var result = GetPageLst(param);
            if (result.LstResult != null)
            {
                result.Result = result.LstResult.FirstOrDefault();
                return result;
            }
            else
                return null;
        }
    }
}
