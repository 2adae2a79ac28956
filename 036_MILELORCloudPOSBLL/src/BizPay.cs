/*
 * Business layer for a POS's pay ways and payment settings. Most methods create a fresh DalPosPay
 * and pass it the current SysPara.softid where the data call takes one. They return whatever the
 * data layer gives, and on an exception they log it and return a default (null, an empty string,
 * an empty list or a failed Result) instead of throwing. GetPayInfo gathers all payment-channel
 * settings into one SetupPayInfo, choosing between head-office and branch sources, decoding some
 * through DePayInfo and deriving the final bwPayPwd. GetQuickKeyLst is plain arithmetic that
 * suggests round tender amounts. The class keeps no state of its own beyond its constants; it
 * reads shared settings from SysPara and BizSystem.
 */
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILELOR.Cloud.POS.BLL
{
    public class BizPay : BizBase
    {
        // The pay ways (pos_pay.pay_way, PayTypeSetUpEx.CardNo) by name, as 055's pay screen FrmPay
        // (003 FrmPay.VipDebtAndShown) switches on them; custom pay ways are numbered from 800.
        public const string PayType101_GiftTokePay = "101";
        public const string PayType102_VipDebtPay = "102";
        public const string PayType105_Coupon = "105";
        public const string PayType200_VipSpare = "200";
        public const string PayType202_VipChangeAmt = "202";
        public const string PayType203_VipRetuAmt = "203";
        public const string PayType300_UnionpPay = "300";
        public const string PayType400_ZhiFB = "400";
        public const string PayType500_WeiXin = "500";
        public const string PayType502_VPay = "502";
        public const string PayType503_SVPay = "503";

        /// <summary>
        /// Builds a pos_payparam filtered by the current softid and the given sheet_no and returns
        /// the data layer's list as it comes; the final return is reached only after an exception,
        /// so the caller gets null then.
        /// </summary>
        public static List<pos_pay> Select(string sheet_no)
        {
            List<pos_pay> list = null;
            try
            {
                DalPosPay dal = new DalPosPay();
                pos_payparam param = new pos_payparam();
                param.softid = SysPara.softid.ToStringEx();
                param.sheet_no = sheet_no;
                return dal.Select(param);
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(BizPay), ex);
            }
            return list;
        }

        /// <summary>
        /// 获取支付方式:
        /// </summary>
        /// <returns></returns>
        public static List<PayCard> GetPayCard()
        {
            // Returns the data layer's GetBankCar list for the current softid, or null if that
            // call throws.
            List<PayCard> list = null;
            try
            {
                DalPosPay dal = new DalPosPay();
                list = dal.GetBankCar(SysPara.softid);
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(BizPay), ex);
            }
            return list;
        }

        /// <summary>
        /// 获取系统支付方式
        /// </summary>
        /// <returns></returns>
        public static List<PayCard> GetAllPayCard()
        {
            // Same pattern as GetPayCard but through the data layer's GetPayCard; null on
            // exception.
            List<PayCard> list = null;
            try
            {
                DalPosPay dal = new DalPosPay();
                list = dal.GetPayCard(SysPara.softid);
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(BizPay), ex);
            }
            return list;

        }

        /// <summary>
        /// Reads one setting from head-office values (GetValue with isHq) or branch values
        /// (GetBranchValue), then decodes it with IOEDString.Out; an empty setting is returned as
        /// an empty string without decoding, and a failure in reading or decoding is logged and
        /// also yields an empty string, so callers see no difference between a missing and an
        /// undecodable value.
        /// </summary>
        private static string DePayInfo(string param, bool isHq = true)
        {
            string result = string.Empty;
            try
            {
                string val = string.Empty;
                if (isHq)
                {
                    val = BizSystem.GetValue(param, isHq);
                }
                else
                {
                    val = BizSystem.GetBranchValue(param);
                }
                if (!string.IsNullOrEmpty(val))
                {
                    result = IOEDString.Out(val, "<IOED_KEY>");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPay), ex);
            }
            return result;
        }

        /// <summary>
        /// The pay settings, as GetPayInfo() reads them (055's pay screen and SQB login, 003's
        /// pay screen pass false; 003's sale screen true after a download): read afresh each time.
        /// </summary>
        public static SetupPayInfo GetPayInfo(bool isRefresh)
        {
            return GetPayInfo();
        }

        /// <summary>
        /// Fills a new SetupPayInfo field by field; if any read throws, the exception is logged and
        /// the object is returned with the fields set so far, the rest left at their defaults.
        /// </summary>
        public static SetupPayInfo GetPayInfo()
        {
            SetupPayInfo info = new SetupPayInfo();
            try
            {
                // Only for this one softid are aMrchNo and aMrchPassword read, from the custom
                // branch settings, and the merchant number is written to the debug log; for any
                // other softid both stay unset.
                if (SysPara.softid == 108203)
                {
                    info.aMrchNo = BizSystem.GetCustomBranchValue("aMrchNo");
                    Log.WriteDebug(typeof(BizPay), info.aMrchNo);
                    info.aMrchPassword = BizSystem.GetCustomBranchValue("aMrchPassword");
                }

                // GetIsPayHq picks the source for the whole method: true reads head-office values,
                // false reads branch values; the eight DePayInfo fields below pass the flag on, so
                // they are decoded from whichever source it picks.
                bool isHq = BizSystem.GetIsPayHq();
                info.wxAppCode = DePayInfo("WxAppCode", isHq);
                info.wxCerPwd = DePayInfo("WxCerPwd", isHq);
                info.wxStoreId = DePayInfo("WxStoreId", isHq);
                info.wxPublicId = DePayInfo("WxPulicId", isHq);

                info.aliyPayAppCode = DePayInfo("AliyAppCode", isHq);
                info.aliyPayCarId = DePayInfo("AliyPayCarId", isHq);

                info.wxSubStoreId = DePayInfo("WxSubStoreId", isHq);
                info.aliyAppId = DePayInfo("AliyAppId", isHq);

                // The remaining settings are read as stored, without IOEDString decoding; this
                // branch and the else branch fill the same set of fields and differ only in where
                // each value comes from.
                if (isHq)
                {
                    info.aliPayPublic = BizSystem.GetValue("AliPayPublic", isHq);
                    info.aliPayMerchantPublic = BizSystem.GetValue("AliPayMerPublic", isHq);
                    info.aliPayMerchantPrivate = BizSystem.GetValue("AliPayMerPrivate", isHq);
                    info.wxVer = BizSystem.GetValue("WxVer", isHq).ToDecimal();
                    // aliPayVer is fixed at 2.0 rather than read from any setting.
                    info.aliPayVer = 2.0M;
                    info.CYAppId = BizSystem.GetValue("CYAppId", isHq);
                    info.CYStoreCode = BizSystem.GetValue("CYStoreCode", isHq);
                    info.CYMacAddr = BizSystem.GetValue("CYMacAddr", isHq);
                    info.CYAppKey = BizSystem.GetValue("CYAppKey", isHq);
                    //使用本地设置的威支付
                    if (SysPara.Instance.setupOpSet.IsUseBwPayLocal)
                    {
                        // With IsUseBwPayLocal set, the bwPay fields come from the _Local values
                        // through GetBranchValueNew whatever isHq says; the branch path repeats
                        // this same block.
                        info.bwPayNo = BizSystem.GetBranchValueNew("bwPayNo_Local");
                        info.bwPayPwd = BizSystem.GetBranchValueNew("bwPayPwd_Local");
                        string isEncPwd = BizSystem.GetBranchValueNew("qt_LocalIsEncPwd");
                        // Decryption is tried only when the flag is "1" and the password, as
                        // ToStringEx(true) gives it, is not empty; if DesDecrypt throws, only its
                        // message is logged and bwPayPwd keeps the stored text, which then still
                        // goes through the MD5 step at the end.
                        if (isEncPwd == "1" && info.bwPayPwd.ToStringEx(true) != "")
                        {
                            try
                            {
                                info.bwPayPwd = HashEncode.DesDecrypt(info.bwPayPwd, "<DES_KEY>");
                            }
                            catch (Exception encEx)
                            {
                                Log.WriteLog(typeof(BizPay), "本地威支付密钥解密异常：" + encEx.Message);
                            }
                        }

                        info.isItemSaleFunc = BizSystem.GetBranchValueNew("isItemSaleFunc_Local");

                        info.bwPayVer = BizSystem.GetBranchValueNew("bwPayVer_Local");
                    }
                    else
                    {
                        info.bwPayNo = BizSystem.GetValue("bwPayNo", isHq);
                        info.bwPayPwd = BizSystem.GetValue("bwPayPwd", isHq);
                        string isEncPwd = BizSystem.GetValue("qt_IsEncPwd", isHq);
                        // Here the flag alone decides; a throwing DesDecrypt is logged and the
                        // stored value is kept.
                        if (isEncPwd == "1")
                        {
                            try
                            {
                                info.bwPayPwd = HashEncode.DesDecrypt(info.bwPayPwd, "<DES_KEY>");
                            }
                            catch (Exception encEx)
                            {
                                Log.WriteLog(typeof(BizPay), "威支付密钥解密异常：" + encEx.Message);
                            }
                        }

                        info.isItemSaleFunc = BizSystem.GetValue("isItemSaleFunc", isHq);

                        info.bwPayVer = BizSystem.GetValue("bwPayVer", isHq);
                    }

                    // The tx_ settings land in fields with other names, for example tx_out_shopid
                    // goes to out_mch_id and tx_sub_mchid to out_sub_mch_id.
                    info.out_mch_id = BizSystem.GetValue("tx_out_shopid", isHq);
                    info.out_trad_no_key = BizSystem.GetValue("tx_out_trad_no_key", isHq);
                    info.out_sub_mch_id = BizSystem.GetValue("tx_sub_mchid", isHq);
                    info.authen_key = BizSystem.GetValue("tx_authen_key", isHq);
                    info.private_key = BizSystem.GetValue("tx_private_key", isHq);
                    info.out_shop_id = BizSystem.GetValue("out_shop_id", isHq);
                }
                else
                {
                    // Branch path: the same fields are read through GetBranchValue, except
                    // out_shop_id, which is read through GetValue with false.
                    info.aliPayPublic = BizSystem.GetBranchValue("AliPayPublic");
                    info.aliPayMerchantPublic = BizSystem.GetBranchValue("AliPayMerPublic");
                    info.aliPayMerchantPrivate = BizSystem.GetBranchValue("AliPayMerPrivate");
                    info.wxVer = BizSystem.GetBranchValue("WxVer").ToDecimal();
                    info.aliPayVer = 2.0M;
                    info.CYAppId = BizSystem.GetBranchValue("CYAppId");
                    info.CYStoreCode = BizSystem.GetBranchValue("CYStoreCode");
                    info.CYMacAddr = BizSystem.GetBranchValue("CYMacAddr");
                    info.CYAppKey = BizSystem.GetBranchValue("CYAppKey");
                    //使用本地设置的威支付
                    if (SysPara.Instance.setupOpSet.IsUseBwPayLocal)
                    {
                        info.bwPayNo = BizSystem.GetBranchValueNew("bwPayNo_Local");
                        info.bwPayPwd = BizSystem.GetBranchValueNew("bwPayPwd_Local");
                        string isEncPwd = BizSystem.GetBranchValueNew("qt_LocalIsEncPwd");
                        if (isEncPwd == "1" && info.bwPayPwd.ToStringEx(true) != "")
                        {
                            try
                            {
                                info.bwPayPwd = HashEncode.DesDecrypt(info.bwPayPwd, "<DES_KEY>");
                            }
                            catch (Exception encEx)
                            {
                                Log.WriteLog(typeof(BizPay), "本地威支付密钥解密异常：" + encEx.Message);
                            }
                        }

                        info.isItemSaleFunc = BizSystem.GetBranchValueNew("isItemSaleFunc_Local");

                        info.bwPayVer = BizSystem.GetBranchValueNew("bwPayVer_Local");
                    }
                    else
                    {
                        // Without the local setting, the bwPay values here come from GetSysValue
                        // with false, while the encryption flag is read through GetValue with
                        // false.
                        info.bwPayNo = BizSystem.GetSysValue("bwPayNo", false);
                        info.bwPayPwd = BizSystem.GetSysValue("bwPayPwd", false);
                        string isEncPwd = BizSystem.GetValue("qt_IsEncPwd", false);
                        if (isEncPwd == "1")
                        {
                            try
                            {
                                info.bwPayPwd = HashEncode.DesDecrypt(info.bwPayPwd, "<DES_KEY>");
                            }
                            catch (Exception encEx)
                            {
                                Log.WriteLog(typeof(BizPay), "威支付密钥解密异常：" + encEx.Message);
                            }
                        }

                        info.isItemSaleFunc = BizSystem.GetSysValue("isItemSaleFunc", false);

                        info.bwPayVer = BizSystem.GetSysValue("bwPayVer", false);
                    }

                    info.out_mch_id = BizSystem.GetBranchValue("tx_out_shopid");
                    info.out_trad_no_key = BizSystem.GetBranchValue("tx_out_trad_no_key");
                    info.out_sub_mch_id = BizSystem.GetBranchValue("tx_sub_mchid");
                    info.authen_key = BizSystem.GetBranchValue("tx_authen_key");
                    info.private_key = BizSystem.GetBranchValue("tx_private_key");
                    info.out_shop_id = BizSystem.GetValue("out_shop_id", false);
                }

                // For any bwPayVer other than exactly "2.0", empty or null included, the password
                // (after any decryption) is replaced by the MD5 of itself wrapped in a fixed
                // prefix and suffix; for example, "1.0" yields the hash, while "2.0" keeps the
                // password as read.
                if (info.bwPayVer != "2.0")
                {
                    string s = $"{"<PAY_SALT_PREFIX>"}{info.bwPayPwd}{"<PAY_SALT_SUFFIX>"}";
                    info.bwPayPwd = DEncrypt.GetMD5(s);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPay), ex);
            }
            return info;
        }

        /// <summary>
        /// Suggests round amounts above input for quick cash tender: for each base 1, 5, 10, 20,
        /// 50, 100 that does not divide input, it takes the next multiple of that base above input,
        /// skipping duplicates and input itself; for example, 23 gives 25, 30, 40, 50 and 100,
        /// while base 1 adds nothing because it divides 23.
        /// </summary>
        public static List<decimal> GetQuickKeyLst(decimal input)
        {
            decimal tmpValue = 0;
            List<decimal> nums = new List<decimal>();
            List<decimal> baseNums = new List<decimal>() { 1, 5, 10, 20, 50, 100 };
            decimal rest = 0;
            foreach (decimal num in baseNums)
            {
                rest = input % num;
                if (rest != 0)
                {
                    tmpValue = num * (Math.Floor(input / num) + 1);
                    if (!nums.Exists(s => s.Equals(tmpValue)) && input != tmpValue) nums.Add(tmpValue);
                }
            }

            // When input is over 50 and input % 100 is at least 50 or exactly 0, one more
            // candidate is added: the smallest 50 + k×20 at or above input, kept only if it
            // differs from input; for 160, (160−50)=110 is not a multiple of 20, so it gives
            // (5+1)×20+50 = 170.
            if ((input % 100 >= 50 || input % 100 == 0) && input > 50)
            {
                tmpValue = (input - 50) % 20 == 0 ? input : (Math.Floor((input - 50) / 20) + 1) * 20 + 50;
                if (!nums.Exists(s => s.Equals(tmpValue)) && input != tmpValue) nums.Add(tmpValue);
            }
            // Sorting happens before padding, so amounts added below are appended after the sorted
            // ones and the returned list need not be ascending.
            nums.Sort();
            int Count = nums.Count;
            // Fewer than four candidates are padded with bases from the largest down that are not
            // yet in the list, without comparing them to input: 160 gives 170, 200, then 100, 50;
            // 100 gives 110, 100, 50, 20; 0 gives 100, 50, 20, 10.
            if (Count < 4)
            {
                for (int i = 0; nums.Count < 4; i++)
                {
                    if (!nums.Exists(s => s.Equals(baseNums[(6 - 1) - i]))) nums.Add(baseNums[(6 - 1) - i]);
                }
            }
            return nums;
        }

        /// <summary>
        /// Host认证Key
        /// </summary>
        /// <returns></returns>
        public static string GetHostKey(string pay_way)
        {
            // Passes pay_way straight to the data layer with no softid; returns an empty string if
            // that call throws.
            string result = string.Empty;
            try
            {
                DalPosPay dal = new DalPosPay();
                result = dal.GetHostKey(pay_way);
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(BizPay), ex);
            }
            return result;
        }

        public static List<PayTypeSetUpEx> GetPayCardNew(bool isAll = true, bool isSystem = false)
        {
            // Stays null if the data call throws; if the data call succeeds but the filtering
            // below throws, the unfiltered list is returned.
            List<PayTypeSetUpEx> list = null;

            try
            {
                DalPosPay dal = new DalPosPay();
                list = dal.GetBankCarNew(SysPara.softid, isAll, isSystem);

                //判断是否要显示电话支付方式
                if (!SysPara.IsZDVisible && list?.Count > 0)
                {
                    var zdhCard = list.Find(p => p.CardNo == "ZDH");
                    if (zdhCard != null)
                        list.Remove(zdhCard);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(BizPay), ex);
            }
            return list;
        }

        /// <summary>
        /// 获取快餐系统支付方式
        /// </summary>
        /// <returns></returns>
        public static List<PayTypeSetUpEx> GetPayCardFood(bool isAll = true)
        {
            // Same pattern as GetPayCardNew but through GetBankCarFood, with no ZDH filtering;
            // null on exception.
            List<PayTypeSetUpEx> list = null;

            try
            {
                DalPosPay dal = new DalPosPay();
                list = dal.GetBankCarFood(SysPara.softid, isAll);
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(BizPay), ex);
            }
            return list;
        }

        /// <summary>
        /// Starts as failure; bResult is set once the data layer update completes (it throws on failure).
        /// </summary>
        public static Result UpdatePayType( List<PayTypeSetUpEx> listPayType)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "修改支付方式失败";
            try
            {
                DalPosPay dal = new DalPosPay();
                dal.UpdatePayType(listPayType);
                result.bResult = true;
                if (result.bResult)
                    result.errMsg = string.Empty;
            }
            catch (Exception ex)
            {
                // On exception errMsg keeps the default failure text and the exception itself is
                // only logged, not passed to the caller.
                Log.WriteLog(typeof(BizPay), ex);
            }
            return result;
        }

        /// <summary>
        /// Instance method, unlike the static ones: nothing is written when pays is null or empty,
        /// and any exception is logged and not rethrown, so the caller has no result or error to
        /// check.
        /// </summary>
        public void AddVipPay(int softid, string deal_no, List<vip_pay> pays)
        {
            try
            {
                DalPosPay dal = new DalPosPay();
                if (pays != null && pays.Count > 0)
                    dal.AddVipPay(softid, deal_no, pays);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPay), ex);
            }
        }

        /// <summary>
        /// Same as the overload above, but vipNo is also passed to the data layer.
        /// </summary>
        public void AddVipPay(int softid, string deal_no, string vipNo, List<vip_pay> pays)
        {
            try
            {
                DalPosPay dal = new DalPosPay();
                if (pays != null && pays.Count > 0)
                    dal.AddVipPay(softid, deal_no, vipNo, pays);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPay), ex);
            }
        }

        /// <summary>
        /// 获取支付方式名称
        /// </summary>
        /// <param name="payway"></param>
        /// <returns></returns>
        public static string GetPayName(List<string> payway)
        {
            // Passes the whole list of pay ways together with the current softid and returns the
            // single string the data layer builds, or an empty string if it throws.
            string result = string.Empty;
            try
            {
                DalPosPay dal = new DalPosPay();
                result = dal.GetPayName(SysPara.softid, payway);
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(BizPay), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取支付方式名称
        /// </summary>
        /// <param name="payway"></param>
        /// <returns></returns>
        public static string GetPayName(string payway)
        {
            // Single-pay-way form of the lookup above; an empty string on exception.
            string result = string.Empty;
            try
            {
                DalPosPay dal = new DalPosPay();
                result = dal.GetPayName(SysPara.softid, payway);
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(BizPay), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取支付方式名称
        /// </summary>
        /// <returns></returns>
        public List<bi_payinfo> GetPayName()
        {
            // Starts from an empty list, so an exception before the data call returns gives an
            // empty list rather than null; otherwise whatever the data layer returns replaces it.
            List<bi_payinfo> result = new List<bi_payinfo>();
            try
            {
                DalPosPay dal = new DalPosPay();
                result = dal.GetPayName(SysPara.softid);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPay), ex);
            }
            return result;
        }
    }
}
