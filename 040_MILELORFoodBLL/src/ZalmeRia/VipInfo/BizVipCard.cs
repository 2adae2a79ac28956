/*
 * Handles member card insert, update, existence checks, replacement and loss reporting by
 * delegating to a card data-access object. Before each write it asks
 * DBCommonBLL.GetFreeNOFromTable for an unused flow_id in vip_flow for the condition's softid, and
 * it passes that number to the data layer alongside the card data. There is no try/catch here, so
 * errors from the number lookup or the data layer reach the caller.
 */
using MILELOR.Food.Model;
using MILELOR.Food.DAL;
using MILELOR.Utility;
using MILELOR.SrvProxy;

namespace MILELOR.Food.BLL.ZalmeRia.VipInfo
{
    public class BizVipCard : IBase<vip_cardParam, BizResult>
    {

        /// <summary>
        /// A new DalVipCard is built on every access, and only when StaticModel.ISaliSrv is set. No
        /// instance is kept between calls.
        /// </summary>
        protected IDalVipCard VipCard
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new DAL.ZalmeRia.VipInfo.DalVipCard();
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 补办会员卡
        /// </summary>
        public BizResult SupplementMagVipCardNo(vip_cardParam condition)
        {
            return VipCard.SupplementMagVipCardNo(condition, MILELOR.Food.BLL.Command.DBCommonBLL.GetFreeNOFromTable(condition.softid, "vip_flow", "flow_id"));
        }
        /// <summary>
        /// 挂失会员卡
        /// </summary>
        public BizResult StopMagVipCardNo(vip_cardParam condition)
        {
            return VipCard.StopMagVipCardNo(condition, MILELOR.Food.BLL.Command.DBCommonBLL.GetFreeNOFromTable(condition.softid, "vip_flow", "flow_id"));
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="condition">新增参数</param>
        public override BizResult Insert(vip_cardParam condition)
        {
            //会员卡insert  增加会员流水
            return VipCard.Add(condition, MILELOR.Food.BLL.Command.DBCommonBLL.GetFreeNOFromTable(condition.softid, "vip_flow", "flow_id"));
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="condition">修改参数</param>
        public override BizResult Update(vip_cardParam condition)
        {
            return VipCard.Update(condition, MILELOR.Food.BLL.Command.DBCommonBLL.GetFreeNOFromTable(condition.softid, "vip_flow", "flow_id"));
        }

        /// <summary>
        /// 存卡号是否存在
        /// </summary>
        public BizResult Exists(vip_cardParam condition)
        {
            BizResult result = new BizResult();
            // bResult carries the answer itself: true means a card with this card_no exists under
            // this softid. errMsg is left unset.
            result.bResult = VipCard.Exists(condition.softid, condition.card_no);
            return result;
        }

        /// <summary>
        /// 重写基类的业务的 统一业务调用接口的方法。
        /// 常用于获取指定的某些信息。　
        /// </summary>
        public override object Comand(vip_cardParam condition)
        {

            switch (condition.bizType)
            {
                // Both 按条件查询 and Exists lead to the existence check, so a query by condition here
                // returns a BizResult rather than a list.
                case Model.BizType.按条件查询:
                case Model.BizType.Exists:
                    return Exists(condition);
                case Model.BizType.CardNoSupplementMag:    //会员卡补办
                    return SupplementMagVipCardNo(condition);
                case Model.BizType.CardNoStopMag:          //会员卡挂失
                    return StopMagVipCardNo(condition);
                default:
                    return base.Comand(condition);
            }

        }
    }
}
