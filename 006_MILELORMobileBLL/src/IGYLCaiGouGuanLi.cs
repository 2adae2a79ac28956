/*
 * Abstract base whose three abstract methods each return a Result: two take a CGItemOrderParam and
 * one takes a peUpdata, with subclasses supplying the behaviour.
 */
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    public abstract class IGYLCaiGouGuanLi
    {
        /// <summary>
        /// 加载采购订单
        /// </summary>
        public abstract Result SelectPeMaster(CGItemOrderParam param);

        /// <summary>
        /// 加载采购订单明细
        /// </summary>
        public abstract Result SelectPeDetail(CGItemOrderParam param);

        /// <summary>
        /// 采购门店订单一键订后
        /// </summary>
        public abstract Result PeAdd(peUpdata models);
    }
}
