/*
 * Uploads a batch of sale records in a single request to the pos_moreSale endpoint, through the
 * cloud or local proxy chosen by SysParam.IsCloudModel.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;

namespace MILELOR.Food.POS.BLL
{
    public class BizPosMoreSale
    {
        #region Insert
        /// <summary>
        /// 批量上传销售信息
        /// </summary>
        /// <returns></returns>
        public BizResult Insert(List<PosSaleParam> posMoreSale)
        {
            BizResult bizResult = new BizResult();
            // The wrapper is built outside the try block, so the software id, branch number and
            // list are set before any call; the list is passed as given, whether it is empty or
            // null.
            PosMoreSaleParam param = new PosMoreSaleParam();
            param.bizType = BizType.添加;
            param.softid = SysParam.softId;
            param.branch_jg = SysParam.BranchNo;
            param.Lst = posMoreSale;
            try
            {
                if (SysParam.IsCloudModel)
                {
                    bizResult = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.pos_moreSale, param);
                }
                else
                {
                    bizResult = MILELOR.SrvProxy.PosProxy.WebRequest(pubQueryModel.pos_moreSale, param);
                }
            }
            catch (Exception ex)
            {
                // Failures here are only put into the result with their message; nothing is
                // written to either log.
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
            }
            return bizResult;
        }
        #endregion
    }
}
