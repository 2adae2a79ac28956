/*
 * Settles a POS sale with the remote membership system in two stages. First it deducts each member
 * card's pending balance payments through WMVipClient.VipConsumption. Then it awards points on the
 * summed detail amounts through WMVipClient.VipIntegralCompute. Failures are gathered into one
 * message instead of stopping the run, and bResult is set true only when no call failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Food.Model;
using MILELOR.Food.POS.ServiceModel.BaseClass;
using MILELOR.Food.POS.ServiceModel.WMVIP;
using MILELOR.Utility;

namespace MILELOR.Food.POS.Service.WMVIP
{
    public class WMVipService
    {
        /// <summary>
        /// 会员消费积分
        /// </summary>
        public static BizResult<string> VipConsumptionIntegralCompute(PosSaleParam param)
        {
            BizResult<string> result = new BizResult<string>();
            try
            {
                string errmsg = string.Empty;
                List<pos_pay> vipPays = new List<pos_pay>();

                #region

                // Keeps payments with pay_way "103" that are not yet marked isPay and merges them
                // per card; for example, card A with 30 and 20 plus card B with 15 become two
                // entries, A 50 and B 15.
                vipPays = param.posPays.FindAll(x => {
                    return x.pay_way == "103"&&x.isPay==false;
                }).GroupBy(x => x.card_no).Select(x => {
                    return new pos_pay {
                        pay_amt = x.Sum(z => z.pay_amt),
                        card_no=x.Key
                    };
                }).ToList();

                //非整单会员且没有会员支付时直接返回
                if (string.IsNullOrEmpty(param.master.vip_no))
                {
                    // A sale with neither a member number nor such payments has nothing to send,
                    // so it succeeds without making any call.
                    if (vipPays == null || vipPays.Count <= 0)
                    {
                        result.bResult = true;
                        return result;
                    }
                }

                #endregion

                //会员扣款
                WMVipConsumptionDto vipConsumptionDto = new WMVipConsumptionDto()
                {
                    aFlowNo = param.master.sheet_no,
                    aDiscount = 100,
                    aIsPoint = 0,
                    aOperId = param.master.oper_id,
                    aRealAmt = Convert.ToDouble(param.master.real_amt.ToDecimal()),
                    aRemark = "线下消费",
                    aReturnCashAmt = 0,
                    aTotalAmt = Convert.ToDouble(param.master.org_amt.ToDecimal()),
                    aPointAmt = 0,
                    aCashAmt = 0
                 };
                // One dto is reused for every card: the flow number and amounts from the sale
                // master stay the same, and each pass sets only the card number and that card's
                // summed amount.
                foreach (var item in vipPays)
                {
                    vipConsumptionDto.aCardNo = item.card_no;
                    vipConsumptionDto.aBalanceAmt = Convert.ToDouble(item.pay_amt.ToDecimal());

                    // A failed deduction does not stop the loop; the remaining cards are still
                    // processed and the failure text is appended to errmsg.
                    if (!WMVipClient.VipConsumption(vipConsumptionDto).bResult)
                    {
                        result.bResult = false;
                        errmsg += $" {item.card_no}会员，扣款{item.pay_amt.ToDecimal()}失败！";
                    }
                }



                //会员积分
                decimal consumeMoney = 0;
                foreach (pos_detail item in param.details)
                {
                    // Signed values are summed, so returned or negative lines reduce the points
                    // base.
                    consumeMoney += item.real_amt.ToDecimal();
                }
                //消费金额为零不计积分
                if (consumeMoney <= 0)
                {
                    // With a zero or negative points base no points call is made, and the result
                    // still reports any deduction failures.
                    if (string.IsNullOrEmpty(errmsg))
                    {
                        result.bResult = true;
                    }
                    else
                    {
                        result.sErrMsg = errmsg;
                    }
                    return result;
                }
                string vipNo = param.master.vip_no;
                if (string.IsNullOrEmpty(vipNo))
                {
                    // Reaching this line without a master vip_no means the early return did not
                    // apply, so vipPays has at least one entry and the first card gets the points.
                    vipNo = vipPays[0].card_no;
                }
                // aIntegral comes from converting the summed detail amount with ToIntEx, and the
                // sale's sheet_no is reused as the flow number, as in the deductions.
                WMVipIntegralComputeDto vipIntegralComputeDto = new WMVipIntegralComputeDto()
                {
                    aCardNo = vipNo,
                    aFlowNo = param.master.sheet_no,
                    aIntegral = consumeMoney.ToIntEx(), //计算积分
                    aOperId = param.master.oper_id,
                    aRemark = "线下积分",
                };
                if (!WMVipClient.VipIntegralCompute(vipIntegralComputeDto).bResult)
                {
                    result.bResult = false;
                    errmsg += $" {vipNo}会员，增加{consumeMoney}积分失败！";
                }
                // bResult is set true only when errmsg is empty; otherwise the collected message
                // goes into sErrMsg.
                if (string.IsNullOrEmpty(errmsg))
                {
                    result.bResult = true;
                }
                else
                {
                    result.sErrMsg = errmsg;
                }
                return result;
            }
            catch (Exception ex)
            {
                // An exception from any step, such as a null master or a null details list, ends
                // the run with its message, and deductions made before it stay in place.
                result.bResult = false;
                result.sErrMsg = ex.Message;
                return result;
            }
        }
    }
}
