/*
 * Gathers payment settings and helpers for checkout. It reads payment configuration from either
 * the head-office or the branch settings, decrypting the account fields, and builds suggested cash
 * amounts for the quick-pay keys. It also queries card-payment attributes. GetPayInfo picks the
 * source once from the IsPayHq setting and passes it to DePayInfo, which chooses between
 * BizSystem.GetValue and GetBranchValue. Remote queries go to AliSrvProxy in cloud mode and to
 * PosProxy otherwise.
 */
using System.Collections.Generic;
using MILELOR.Food.Model;
using System.Data;
using System;
using MILELOR.Utility;
using MILELOR.SrvProxy;
namespace MILELOR.Food.POS.BLL
{
    public class BizPay
    {
        public static List<pos_pay> Select(string sheet_no)
        {
            List<pos_pay> model = null;
            try
            {
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteDebug(typeof(BizPay), (object)ex);
            }
            return model;
        }

        public static List<PayCard> GetPayCard()
        {
            List<PayCard> lst = null;
            try
            {
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteDebug(typeof(BizPay), (object)ex);
            }
            return lst;
        }

        /// <summary>
        /// 解密支付信息
        /// </summary>
        /// <param name="param">参数名称</param>
        /// <param name="isHq">是否为总店单品牌，多品牌不支持</param>
        /// <returns></returns>
        private static string DePayInfo(string param,bool isHq=true)
        {
            string strValue = string.Empty;
            try
            {
                string value = string.Empty;
                if (isHq)
                {
                    value = BizSystem.GetValue(param, isHq);
                }
                else
                {
                    value = BizSystem.GetBranchValue(param);
                }
                // An empty or missing setting skips decryption and returns an empty string. A
                // lookup or decryption error is logged and also returns an empty string, so
                // callers cannot tell a failure from an unset value.
                if (!string.IsNullOrEmpty(value))
                {
                    strValue = Utility.IOEDString.Out(value, "REPLACE_WITH_PAYINFO_KEY");
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(BizPay), ex);
            }
            return strValue;
        }
        /// <summary>
        /// 获取集团库支付信息或者门店的支付信息,支付类型总店料门店总部库
        /// </summary>
        /// <returns></returns>
        public static SetupPayInfo GetPayInfo()
        {
            SetupPayInfo param = new SetupPayInfo();
            bool isHq = false;
            // Only the exact value "1" of IsPayHq, read with GetValue and isHq false, selects
            // head-office settings. Any other value, including empty, uses the branch settings.
            if (BizSystem.GetValue("IsPayHq", false) == "1") isHq = true;
            else isHq = false;   
            // These eight fields are stored encrypted and go through DePayInfo; the fields set
            // below are read as plain text.
            param.wxAppCode = DePayInfo("WxAppCode", isHq);
            param.wxCerPwd = DePayInfo("WxCerPwd", isHq);
            param.wxStoreId = DePayInfo("WxStoreId", isHq);
            param.wxPublicId = DePayInfo("WxPulicId", isHq);
            param.aliyPayAppCode = DePayInfo("AliyAppCode", isHq);
            param.aliyPayCarId = DePayInfo("AliyPayCarId", isHq);
            param.wxSubStoreId = DePayInfo("WxSubStoreId", isHq);
            param.aliyAppId = DePayInfo("AliyAppId", isHq);
            
            if (isHq)
            {
                // In the head-office case every value comes from GetValue with isHq true, except
                // shop_itemname, which is read from the branch settings in both cases.
                param.aliPayPublic = BizSystem.GetValue("AliPayPublic", isHq);
                param.aliPayMerchantPublic = BizSystem.GetValue("AliPayMerPublic", isHq);
                param.aliPayMerchantPrivate = BizSystem.GetValue("AliPayMerPrivate", isHq);
                param.wxVer = Utility.Utils.ToDecimal(BizSystem.GetValue("WxVer", isHq));
                // aliPayVer is fixed at 2.0 in both cases rather than read from settings.
                param.aliPayVer = 2.0M;
                param.bwPayNo = BizSystem.GetValue("bwPayNo", isHq);
                param.bwPayPwd = BizSystem.GetValue("bwPayPwd", isHq);
                param.out_mch_id = BizSystem.GetValue("tx_out_shopid", isHq);
                param.out_trad_no_key = BizSystem.GetValue("tx_out_trad_no_key", isHq);
                param.out_sub_mch_id = BizSystem.GetValue("tx_sub_mchid", isHq);
                param.authen_key = BizSystem.GetValue("tx_authen_key", isHq);
                param.private_key = BizSystem.GetValue("tx_private_key", isHq);
                param.out_shop_id = BizSystem.GetValue("out_shop_id", isHq);
                param.shop_itemname = BizSystem.GetBranchValue("shop_itemname");
            }
            else
            {
                param.aliPayPublic = BizSystem.GetBranchValue("AliPayPublic");
                param.aliPayMerchantPublic = BizSystem.GetBranchValue("AliPayMerPublic");
                param.aliPayMerchantPrivate = BizSystem.GetBranchValue("AliPayMerPrivate");
                param.wxVer = Utility.Utils.ToDecimal(BizSystem.GetBranchValue("WxVer"));
                param.aliPayVer = 2.0M;
                param.bwPayNo = BizSystem.GetBranchValue("bwPayNo");
                param.bwPayPwd = BizSystem.GetBranchValue("bwPayPwd");
                param.out_mch_id = BizSystem.GetBranchValue("tx_out_shopid");
                param.out_trad_no_key = BizSystem.GetBranchValue("tx_out_trad_no_key");
                param.out_sub_mch_id = BizSystem.GetBranchValue("tx_sub_mchid");
                param.authen_key = BizSystem.GetBranchValue("tx_authen_key");
                param.private_key = BizSystem.GetBranchValue("tx_private_key");
                // In the branch case, out_shop_id still comes from GetValue with isHq false, not
                // from GetBranchValue.
                param.out_shop_id = BizSystem.GetValue("out_shop_id", false);
                param.shop_itemname = BizSystem.GetBranchValue("shop_itemname");
            }
            return param;
        }

        /// <summary>
        /// Builds suggested cash amounts above input. For each base note 1, 5, 10, 20, 50 and 100
        /// that input is not a multiple of, it adds the next multiple of that note and skips
        /// duplicates. Example: 37 gives 40 (from 5; 10 and 20 also give 40), then 50 and 100.
        /// </summary>
        public static List<decimal> GetQuickKeyLst(decimal input)
        {
            List<decimal> lst = new List<decimal>();
            decimal tmpValue = 0;
            List<decimal> baseNums = new List<decimal>();
            baseNums.Add(1);
            baseNums.Add(5);
            baseNums.Add(10);
            baseNums.Add(20);
            baseNums.Add(50);
            baseNums.Add(100);
            decimal tmp = 0;
            foreach (decimal num in baseNums)
            {
                tmp = input % num;
                if (tmp!=0)
                {
                    tmpValue = num * (Math.Floor(input / num) + 1);
                    if ((!lst.Exists(s => s.Equals(tmpValue))) && input != tmpValue)
                    {
                        lst.Add(tmpValue);
                    }
                }
            }
            // For input above 50 whose remainder mod 100 is 0 or at least 50, it also adds 50 plus
            // the next multiple of 20 above input - 50. Example: for 100, 50 % 20 = 10, so (2 + 1)
            // * 20 + 50 = 110. An exact fit such as 150 yields input itself and is skipped.
            if (((input % 100) >= 50 || (input % 100) == 0) && input > 50)
            {
                tmpValue = (input - 50) % 20 == 0 ? input : (Math.Floor((input - 50) / 20) + 1) * 20 + 50;
                if ((!lst.Exists(s => s.Equals(tmpValue))) && input != tmpValue)
                {
                    lst.Add(tmpValue);
                }
            }

            // Sorting happens before padding, so padded values are appended unsorted at the end.
            // The list is never trimmed when the first stage finds more than four values.
            lst.Sort();
            
            Int32 count = lst.Count;
            if (count < 4)
            {
                int i = 0;
                // Pads to four entries with base notes from 100 downwards, skipping notes already
                // present but not skipping the input itself. Example: 37 gives 40, 50, 100, 20;
                // 100 gives 110, 100, 50, 20; 0 gives 100, 50, 20, 10. The six distinct base notes
                // always suffice to reach four.
                while (lst.Count < 4)
				{
                    if (!lst.Exists(s => s.Equals(baseNums[5 - i])))
					    lst.Add(baseNums[5 - i]);
                    i++;
				}
            }
            List<decimal> dt = lst;

            return dt;
        }

        /// <summary>
        /// 获取此刷卡支付用到的一些属性
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static PageQueryResult<bi_payinfoParam> GetPayInfoValue(bi_payinfoParam param)
        {
            PageQueryResult<bi_payinfoParam> result = new PageQueryResult<bi_payinfoParam>();
            try
            {
                // Overwrites bizType and iPageSize on the caller's object; other filter fields are
                // sent as given. A null param throws inside the try and returns bResult false with
                // errMsg.
                param.bizType = BizType.Item_Query;
                param.iPageSize = -1;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_payinfoParam>(pubQueryModel.bi_PayInfo, param);
                }
                else
                    result = PosProxy.WebRequestQuery<bi_payinfoParam>(pubQueryModel.bi_PayInfo, param);
                
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizPay), ex);
            }
            return result;
        }
    }
}
