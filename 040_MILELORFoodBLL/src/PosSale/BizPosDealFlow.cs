/*
 * Query layer for bill flow records. GetDealDetail calls DalPosDealFlow directly rather than going
 * through Manager. It returns the rows in LstResult, or bResult false plus errMsg when the call
 * throws. Comand maps the GetDealDetail bizType to it and leaves every other request to the base
 * class.
 */
using System;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.DAL.PosSale;

namespace MILELOR.Food.BLL.PosSale
{
    /// <summary>
    /// 账单流水
    /// </summary>
    public class BizPosDealFlow : IBase<pos_dealflow, BizResult>
    {
        /// <summary>
        /// 账单流水查询
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<pos_dealflow> GetDealDetail(pos_dealflow condition)
        {
            PageQueryResult<pos_dealflow> result = new PageQueryResult<pos_dealflow>();
            try
            {
                // bResult is set true first, and the catch block overrides it if the query throws.
                result.bResult = true;
                result.LstResult = dalPosDealDetail.GetDealDetail(condition);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosDealFlow), ex);
            }
            return result;
        }

        /// <summary>
        /// One data-access object exists per BizPosDealFlow instance. It is created by the field
        /// initializer during construction, so it is ready before any method runs.
        /// </summary>
        DalPosDealFlow dalPosDealDetail = new DalPosDealFlow();

        public override object Comand(pos_dealflow condition)
        {
            switch (condition.bizType)
            {
                case BizType.GetDealDetail:
                    return GetDealDetail(condition);
            }
            return base.Comand(condition);
        }
    }
}
