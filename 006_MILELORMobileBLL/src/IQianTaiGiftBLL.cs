/*
 * Declares a base contract for gift and gift-voucher operations, each taking one parameter model
 * and returning a Result. Four operations are abstract, so every concrete subclass must supply
 * them. The others have default bodies that throw NotImplementedException, so a call on a subclass
 * that does not override one fails at run time, not at compile time.
 */
using System;
namespace MILELOR.Mobile.BLL
{
    #region 使用的命名空间
    using MILELOR.Mobile.Model;
    #endregion

    /// <summary>
    /// Being abstract, this class cannot be instantiated, so calls through it always reach a
    /// subclass instance.
    /// </summary>
    public abstract class IQianTaiGiftBLL
    {
        /// <summary>
        /// Takes pos_giftParam, a different model type from the posGiftParam used by
        /// SaveScoreExchange and VipIntegralUse.
        /// </summary>
        public abstract Result GetExchangeLst(MILELOR.Mobile.Model.pos_giftParam param);
        /// <summary>
        /// Unlike the other methods, takes a second argument, a string key, alongside the parameter
        /// model.
        /// </summary>
        public abstract Result SaveScoreExchange(MILELOR.Mobile.Model.posGiftParam param, string key);
        public abstract Result SelectVipSaleFlow(MILELOR.Mobile.Model.vipSaleFlowParam param);
        /// <summary>
        /// Shares the posGiftParam model with SaveScoreExchange but takes no key.
        /// </summary>
        public abstract Result VipIntegralUse(MILELOR.Mobile.Model.posGiftParam param);

        /// <summary>
        /// 员工礼券订单流水表
        /// </summary>
        public virtual Result TgLqSale(MILELOR.Mobile.Model.TGGiftVerificationParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 礼券订单流水表
        /// </summary>
        public virtual Result LqSale(MILELOR.Mobile.Model.GiftVerificationParam param) { throw new NotImplementedException("不存在此接口"); }
        /// <summary>
        /// 礼券订单明细表 
        /// </summary>
        public virtual Result LqUseVerify(MILELOR.Mobile.Model.GiftUseVerifyParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 会员查询可换礼券
        /// </summary>
        public virtual Result SelectLq(MILELOR.Mobile.Model.SelectGiftParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 会员查询可换礼券(新)
        /// </summary>
        public virtual Result SelectLq_new(MILELOR.Mobile.Model.SelectGiftParam param) { throw new NotImplementedException("不存在此接口"); }
        /// <summary>
        /// 员工查询可使用礼券
        /// </summary>
        public virtual Result SelectTgLq(MILELOR.Mobile.Model.TGGiftVerificationParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 查询礼券类型
        /// </summary>
        public virtual Result SelectLqatInfo(MILELOR.Mobile.Model.SelectGiftTypeParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 查询可退积分
        /// </summary>
        public virtual Result GetVipJf(MILELOR.Mobile.Model.GetVipJfParam param) { throw new NotImplementedException("不存在此接口"); }
    }
}
