/*
 * Exposes a promotion free-amount calculation through the generic IBase query entry point.
 * GetPageLst does no paging: it asks Manager.PromotionCalculation for the free amount and returns
 * it inside a single PromotionModel. Comand passes every bizType to the base class.
 */
using MILELOR.Food.Model;
using MILELOR.Food.DAL;
using System;
using MILELOR.Utility;
using MILELOR.Food.Model.PromotionModuleModel;
using MILELOR.Food.Model.Static;

namespace MILELOR.Food.BLL.PromotionModule
{
    public class BizPromotionCalculation : IBase<PromotionModel, BizResult>
    {
        #region override 不做处理
        public override PageQueryResult<PromotionModel> GetPageLst(PromotionModel condition)
        {
            PageQueryResult<PromotionModel> queryResult = new PageQueryResult<PromotionModel>();
            try
            {
                PromotionModel promotion = new PromotionModel();
                // The free amount depends on the company id, the real amount and the VIP type. Any
                // failure, including one from the softid cast, lands in the catch and gives
                // bResult false with the message.
                promotion.AmtFree=Manager.PromotionCalculation.GetAmtFree((Int32)condition.softid, condition.Real_Amt, condition.Vip_Type);
                queryResult.Result = promotion;
                queryResult.bResult = true;
            }
            catch (Exception ex)
            {
                queryResult.bResult = false;
                queryResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPromotionCalculation), ex);
            }
            return queryResult;
        }
        #endregion

        #region 调用方法
        public override object Comand(PromotionModel condition)
        {
            switch (condition.bizType)
            {
                // No case of its own is handled, so every bizType reaches the base implementation.
                default: return base.Comand(condition);
            }
            
        }
        #endregion
    }
}
