/*
 * Reads and changes the branch's service-fee settings through the posService endpoint. Every
 * method stamps an operation kind, the software id and the branch number from SysParam. It then
 * routes the request through AliSrvProxy or PosProxy according to SysParam.IsCloudModel.
 * Exceptions become a result with bResult false and the exception message, and nothing is logged.
 * No state is shared, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;

namespace MILELOR.Food.POS.BLL
{
    public class BizPosService
    {
        /// <summary>
        /// 获取所有的服务费
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<pos_serviceParam> GetAllInfo()
        {
            PageQueryResult<pos_serviceParam> bizResult = new PageQueryResult<pos_serviceParam>();
            pos_serviceParam param = new pos_serviceParam();
            try
            {
                param.bizType = BizType.查询;
                param.softid = SysParam.softId;
                // The query is limited to the current branch through branch_jg, and no page size
                // is set on it.
                param.branch_jg = SysParam.BranchNo;
                if (SysParam.IsCloudModel)
                {
                    bizResult = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<pos_serviceParam>(pubQueryModel.posService, param);
                }
                else
                {
                    bizResult = MILELOR.SrvProxy.PosProxy.WebRequestQuery<pos_serviceParam>(pubQueryModel.posService, param);
                }
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
            }
            return bizResult;
        }

        //修改服务费状态
        public BizResult Update(List<int> ids)
        {
            BizResult bizResult = new BizResult();
            try
            {
                pos_serviceParam param = new pos_serviceParam();
                param.bizType = BizType.批量修改;
                param.oper_id = SysParam.operId;
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                // A null list makes string.Join throw ArgumentNullException, which the catch turns
                // into a failed result carrying that message.
                param.ids = string.Join(",",ids);
                if (SysParam.IsCloudModel)
                {
                    bizResult = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.posService, param);
                }
                else
                {
                    bizResult = MILELOR.SrvProxy.PosProxy.WebRequest(pubQueryModel.posService, param);
                }
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
            }
            return bizResult;
        }
        public BizResult Update(pos_serviceParam param)
        {
            BizResult bizResult = new BizResult();
            try
            {
                // The single update overwrites the operation kind, operator, software id and
                // branch on the caller's object, and keeps the fee fields it already holds.
                param.bizType = BizType.修改;
                param.oper_id = SysParam.operId;
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                if (SysParam.IsCloudModel)
                {
                    bizResult = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.posService, param);
                }
                else
                {
                    bizResult = MILELOR.SrvProxy.PosProxy.WebRequest(pubQueryModel.posService, param);
                }
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
            }
            return bizResult;
        }
        public BizResult Delete()
        {
            BizResult bizResult = new BizResult();
            try
            {
                // Delete sends a PosSaleParam to posService rather than a pos_serviceParam, and
                // sets the branch through BranchNo instead of branch_jg; so the request names only
                // the software id and branch, with no record id.
                PosSaleParam param = new PosSaleParam();
                param.bizType = BizType.删除;
                param.softid = SysParam.softId;
                param.BranchNo = SysParam.BranchNo;
                if (SysParam.IsCloudModel)
                {
                    bizResult = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.posService, param);
                }
                else
                {
                    bizResult = MILELOR.SrvProxy.PosProxy.WebRequest(pubQueryModel.posService, param);
                }
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
            }
            return bizResult;
        }
    }
}
