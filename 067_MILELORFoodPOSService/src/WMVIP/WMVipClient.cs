/*
 * Wraps the native WNVipDLL calls for member initialization, release, lookup, consumption, points,
 * coupon write-off, coupon listing and recharge, and turns each call into a BizResult. Every
 * method follows the same steps: it allocates a StringBuilder as the native output buffer, calls
 * the DLL, treats a return of 1 as success and copies the buffer text into sErrMsg on failure. Any
 * exception becomes a failed result. A finally block writes a log line whenever the result ends
 * unsuccessful. GetVipInfo and GetVipGifts parse the buffer as JSON, and the other methods return
 * the raw buffer text in Data.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MILELOR.Food.POS.ServiceModel.WMVIP;
using MILELOR.Food.POS.ServiceModel.BaseClass;
using MILELOR.Utility;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Model;

namespace MILELOR.Food.POS.Service.WMVIP
{
    /// <summary>
    /// 微盟会员操作DLL
    /// </summary>
    public class WMVipClient
    {

        /// <summary>
        /// 微盟会员初始化
        /// </summary>
        public static BizResult<string> Initialization(WMInitializationDto dto)
        {
            // result is created before the try block so the finally block can read bResult and
            // sErrMsg on every path.
            BizResult<string> result = new BizResult<string>();
            try
            {
                // The buffer is marshalled as an LPStr output, and its capacity of 1024 characters
                // sets how much text the native call can write back.
                StringBuilder pResult = new StringBuilder(1024);
                int resultFlag = WNVipDLL.esp_init2(dto.aPlatId,
                                                                dto.aBusinessId,
                                                                dto.aAccessToken,
                                                                dto.aRefreshToken,
                                                                pResult);

                // Only a return value of exactly 1 counts as success; 0, negative values and any
                // other code are failures.
                result.bResult = resultFlag == 1;

                if (!result.bResult)
                {
                    result.sErrMsg = pResult.ToString();
                }
                // Data gets the buffer text on both success and failure, so after a failure Data
                // and sErrMsg hold the same text.
                result.Data = pResult.ToString();
                return result;
            }
            catch (Exception ex)
            {
                // Exceptions, such as a missing DLL or entry point or a null dto, become a failed
                // result carrying the exception message instead of being thrown to the caller.
                result.bResult = false;
                result.sErrMsg = ex.Message;
                return result;
            }
            finally
            {
                // finally runs after the return value is chosen; because result is a reference,
                // the log sees its final state.
                if (!result.bResult)
                {
                    // dto?. lets the log line be built even when dto was null and the try block
                    // threw on it; the token values are not written to the log.
                    Log.WriteLog(typeof(WMVipClient), "微盟会员初始化错误：参数：账套ID:" + dto?.aPlatId + ",营业点ID:" + dto?.aBusinessId + " 错误：" + result.sErrMsg);
                }
            }
        }

        /// <summary>
        /// 微盟会员反初始化
        /// </summary>
        public static BizResult<string> Release()
        {
            BizResult<string> result = new BizResult<string>();
            try
            {
                StringBuilder pResult = new StringBuilder(1024);
                // Only the output buffer is passed, and the same rule of 1 meaning success
                // applies.
                int resultFlag = WNVipDLL.esp_free(pResult);

                result.bResult = resultFlag == 1;

                if (!result.bResult)
                {
                    result.sErrMsg = pResult.ToString();
                }
                result.Data = pResult.ToString();
                return result;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.sErrMsg = ex.Message;
                return result;
            }
            finally
            {
                if (!result.bResult)
                {
                    Log.WriteLog(typeof(WMVipClient), "微盟会员反初始化错误：" + result.sErrMsg);
                }
            }
        }

        /// <summary>
        /// 获取单个会员信息
        /// </summary>
        /// <param name="CardMobileNo">会员卡号（会员号/卡号/手机号）</param>
        public static BizResult<WMVipInfo> GetVipInfo(string CardMobileNo)
        {
            BizResult<WMVipInfo> result = new BizResult<WMVipInfo>();
            try
            {
                StringBuilder pResult = new StringBuilder(1024);
                // The same input is sent as both the card number and the mobile number, so one
                // value can match on either field.
                int resultFlag = WNVipDLL.esp_vip_getinfo(CardMobileNo, CardMobileNo, pResult);

                result.bResult = resultFlag == 1;

                // On failure the method returns before parsing, so Data stays unset and no JSON is
                // read from an error message.
                if (!result.bResult)
                {
                    result.sErrMsg = pResult.ToString();
                    return result;
                }
                // A buffer that is not valid JSON throws here, and the catch block turns it into a
                // failed result.
                result.Data = JsonHelp.ToObject<WMVipInfo>(pResult.ToString());
                //转换微盟过来的类型关联为本地类型关联
                vip_typeinfo typeInfo = StaticModel.typeinfos.Find(x => {
                    // Looks for the local type whose wmtype_no equals the remote type_no; Find
                    // returns only the first match.
                    return x.wmtype_no == result.Data.type_no;
                });
                // When no local type matches, type_no and type_name keep the values that came back
                // from the remote side.
                if (typeInfo != null)
                {
                    result.Data.type_no = typeInfo.viptype_no;
                    result.Data.type_name = typeInfo.viptype_name;
                }

                return result;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.sErrMsg = ex.Message;
                return result;
            }
            finally
            {
                if (!result.bResult)
                {
                    Log.WriteLog(typeof(WMVipClient), "微盟获取单个会员错误：参数：" + CardMobileNo + " 错误：" + result.sErrMsg);
                }
            }
        }


        /// <summary>
        /// 会员消费
        /// </summary>
        public static BizResult<string> VipConsumption(WMVipConsumptionDto dto)
        {
            BizResult<string> result = new BizResult<string>();
            try
            {
                StringBuilder pResult = new StringBuilder(1024);
                // Arguments follow the exact order of the native signature; swapping two of the
                // double amounts would still compile but would send the wrong values.
                int resultFlag = WNVipDLL.esp_vip_consume(dto.aCardNo, dto.aFlowNo, dto.aTotalAmt, dto.aRealAmt, dto.aBalanceAmt, dto.aIsPoint,
                dto.aPointAmt, dto.aCashAmt, dto.aReturnCashAmt, dto.aDiscount, dto.aOperId, dto.aRemark, pResult);

                result.bResult = resultFlag == 1;

                if (!result.bResult)
                {
                    result.sErrMsg = pResult.ToString();
                }
                result.Data = pResult.ToString();
                return result;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.sErrMsg = ex.Message;
                return result;
            }
            finally
            {
                if (!result.bResult)
                {
                    // The whole dto is serialized to JSON for the log, so every amount that was
                    // sent can be checked afterwards.
                    Log.WriteLog(typeof(WMVipClient), "微盟会员消费错误：参数：" + JsonHelp.ToString<WMVipConsumptionDto>(dto) + " 错误：" + result.sErrMsg);
                }
            }
        }

        /// <summary>
        /// 会员积分
        /// </summary>
        public static BizResult<string> VipIntegralCompute(WMVipIntegralComputeDto dto)
        {
            BizResult<string> result = new BizResult<string>();
            try
            {
                StringBuilder pResult = new StringBuilder(1024);

                // aIntegral goes over as a whole-number Int32, so any conversion of the points to
                // an integer happens before this method is called.
                int resultFlag = WNVipDLL.esp_vip_integral(dto.aCardNo, dto.aFlowNo, dto.aIntegral,
                                                                        dto.aOperId, dto.aRemark, pResult);

                result.bResult = resultFlag == 1;

                if (!result.bResult)
                {
                    result.sErrMsg = pResult.ToString();
                }

                result.Data = pResult.ToString();

                return result;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.sErrMsg = ex.Message;
                return result;
            }
            finally
            {
                if (!result.bResult)
                {
                    Log.WriteLog(typeof(WMVipClient), "微盟会员积分错误：参数：" + JsonHelp.ToString<WMVipIntegralComputeDto>(dto) + " 错误：" + result.sErrMsg);
                }
            }
        }

        /// <summary>
        /// 礼券核销
        /// </summary>
        /// <param name="GiftNo">礼券券号</param>
        public static BizResult<string> GiftWriteOff(string GiftNo, string OperId)
        {
            BizResult<string> result = new BizResult<string>();
            try
            {
                StringBuilder pResult = new StringBuilder(1024);
                // Writes off one coupon by its number for the given operator; the buffer text is
                // returned in Data whether or not the call succeeded.
                int resultFlag = WNVipDLL.esp_coupon_use(GiftNo, OperId, pResult);
                result.bResult = resultFlag == 1;

                if (!result.bResult)
                {
                    result.sErrMsg = pResult.ToString();
                }

                result.Data = pResult.ToString();

                return result;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.sErrMsg = ex.Message;
                return result;
            }
            finally
            {
                if (!result.bResult)
                {
                    Log.WriteLog(typeof(WMVipClient), "微盟礼券核销错误：参数：券号:" + GiftNo + ",操作员" + OperId + "。错误：" + result.sErrMsg);
                }
            }
        }

        /// <summary>
        /// 获取会员礼券信息
        /// </summary>
        /// <param name="vipNo">会员号</param>
        public static BizResult<List<WMGiftInfo>> GetVipGifts(string vipNo)
        {
            BizResult<List<WMGiftInfo>> result = new BizResult<List<WMGiftInfo>>();
            try
            {
                // This buffer holds 51,200 characters, 50 times the size of the others, which
                // leaves room for a whole coupon list.
                StringBuilder pResult = new StringBuilder(1024 * 50);
                int resultFlag = WNVipDLL.esp_vip_coupon_get(vipNo, pResult);

                result.bResult = resultFlag == 1;

                if (!result.bResult)
                {
                    result.sErrMsg = pResult.ToString();
                    return result;
                }
                // The reply is parsed as a WMGift wrapper and only its list is kept; a reply that
                // fails to parse throws and becomes a failed result.
                result.Data = JsonHelp.ToObject<WMGift>(pResult.ToString()).list;

                return result;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.sErrMsg = ex.Message;
                return result;
            }
            finally
            {
                if (!result.bResult)
                {
                    Log.WriteLog(typeof(WMVipClient), "微盟获取会员礼券信息错误：参数：会员号:" + vipNo+ "。错误：" + result.sErrMsg);
                }
            }
        }

        /// <summary>
        /// 会员充值
        /// </summary>
        public static BizResult<string> VipRecharge(string vipNo, decimal Amount)
        {
            BizResult<string> result = new BizResult<string>();
            try
            {
                StringBuilder pResult = new StringBuilder(1024);
                //使用门店号+pos机编号+服务员+时间串 作为唯一号
                string flowNo = SysParam.BranchNo + SysParam.Jh+ SysParam.operId + JsonHelp.GetTimeStamp();

                // The decimal amount is converted to double for the native call, so 100.50m is
                // sent as 100.5; the operator comes from SysParam.operId and the remark is fixed.
                int resultFlag = WNVipDLL.esp_vip_recharge(vipNo,flowNo, Convert.ToDouble(Amount), SysParam.operId,"线下充值", pResult);

                result.bResult = resultFlag == 1;

                if (!result.bResult)
                {
                    result.sErrMsg = pResult.ToString();
                }
                result.Data = pResult.ToString();

                return result;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.sErrMsg = ex.Message;
                return result;
            }
            finally
            {
                if (!result.bResult)
                {
                    // The log message includes the member number, the amount and the error, but
                    // not the flow number.
                    Log.WriteLog(typeof(WMVipClient), string.Format("微盟会员充值错误：参数：会员号:{0}，充值金额{1}。错误：{2}", vipNo, Amount, result.sErrMsg));
                }
            }
        }

    }
}
