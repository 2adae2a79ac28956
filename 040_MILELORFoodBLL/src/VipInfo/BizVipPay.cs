/*
 * Handles VIP stored-value payment by passing the PosSaleParam to QianTaiXiaoShouBLL.VipPayAmt. It
 * then turns the returned SaveReturnResult into a BizResult. Comand sends both the
 * payment-verification type and the VipPayAmt type to this one method.
 */
using MILELOR.Food.BLL.QianTai;
using MILELOR.Food.DAL.PosSale;
using MILELOR.Food.DAL.VipInfo;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
namespace MILELOR.Food.BLL.VipInfo
{
    public class BizVipPay : IBase<PosSaleParam, BizResult>
    {
        /// <summary>
        /// 会员储值支付,对账查询使用
        /// </summary>
        private BizResult VipPayAmt(PosSaleParam condition)
        {
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "失败";
            // A new front-desk sales object is created on every call. There is no try here, so
            // exceptions from VipPayAmt reach the caller.
            BLL.QianTai.QianTaiXiaoShouBLL qt = new QianTaiXiaoShouBLL();
            SaveReturnResult qianTai = new SaveReturnResult();
            qianTai = qt.VipPayAmt(condition);
            // On success, bResult is copied and a fixed message is set. On failure, bResult stays
            // false and the front-desk error message is passed through.
            if(qianTai.boolReturn)
            {
                result.bResult = qianTai.boolReturn;
                result.errMsg="成功";
            }
            else
            {
                result.errMsg=qianTai.errmessage;

            }
            return result;

        }

        /// <summary>
        /// Only VipPayAmt (also sent as 付款验证) is handled here; other types go to the base Comand.
        /// </summary>
        public override object Comand(PosSaleParam condition)
        {
            switch (condition.bizType)
            {
                case BizType.付款验证:
                case BizType.VipPayAmt:
                    return VipPayAmt(condition);
                default:
                    return base.Comand(condition);
            }
        }
    }
}
