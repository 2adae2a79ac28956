/*
 * Static helpers for the POS business layer. They request sale sheet numbers from either the cloud
 * proxy or the local POS proxy, map short codes to display labels, round and format amounts,
 * quantities, prices and weights, read and save the upload compression type in Config.xml, ping
 * the configured server and read the executable's version. Several methods catch exceptions, log
 * them through Log.WriteLog and return a default or a failed result instead of throwing. Service
 * calls are routed by the process-wide SysParam.IsCloudModel flag, which IsCloudModel sets from
 * app settings, so that flag has to be set before the calls that read it.
 */
using System;
using MILELOR.Utility;
using MILELOR.Food.ControlEx;
using System.Data;
using System.Windows.Forms;
using MILELOR.SrvProxy;
using MILELOR.Food.Model;

namespace MILELOR.Food.POS.BLL
{
    public class BizCommon
    {
        /// <summary>
        /// 生成销售单号
        /// </summary>
        public static pos_sheetnoResult GetSheetNo()
        {
            // Result is created up front so the catch block has an object to mark as failed; when
            // the proxy call succeeds, it is replaced by the object the proxy returns.
            pos_sheetnoResult Result = new pos_sheetnoResult();
            pos_sheetnoParam Param = new pos_sheetnoParam();
            try
            {
                // ISPosTrade is set only for the NETPOS trade; otherwise it keeps the parameter
                // object's default.
                if (SysParam.Trade == MILELOR.Food.Model.PosTrade.NETPOS)
                {
                    Param.ISPosTrade = true;
                }
                Param.bizType = BizType.type7;
                Param.softid = SysParam.softId;
                Param.jh_no = SysParam.Jh;
                Param.branch_no = SysParam.BranchNo;
                Param.oper_date = DateTimeEx.GetNowDate;
                // The same query key and parameters go to either the cloud proxy or the local POS
                // proxy; only SysParam.IsCloudModel chooses the route.
                if (MILELOR.Food.Model.SysParam.IsCloudModel)
                {
                    Result = MILELOR.SrvProxy.AliSrvProxy.WebRequest<MILELOR.Food.Model.pos_sheetnoResult>(MILELOR.Food.Model.pubQueryModel.CustomerSheetNo, Param);
                }
                else
                {
                    Result = MILELOR.SrvProxy.PosProxy.WebRequest<MILELOR.Food.Model.pos_sheetnoResult>(MILELOR.Food.Model.pubQueryModel.CustomerSheetNo, Param);
                }
            }
            catch (Exception err)
            {
                // Failures, including any exception thrown by the proxy call, come back as a
                // result with bResult false and the exception message rather than as a thrown
                // exception.
                Result.bResult = false;
                Result.errMsg = err.Message;
                Log.WriteLog(typeof(BizCommon), err);
            }

            return Result;
        }

        public static string GetFetchSheetNo()
        {
            // A new Random is made on each call; Next(0, 9) excludes the upper bound, so the
            // suffix digit is 0 to 8.
            Random ran = new Random();
            int RandKey = ran.Next(0, 9);
            string StrNum = string.Empty;
            // The number is "G", then the current time as a UTC file time (100-nanosecond ticks
            // since 1601) passed through Utils.ToStringEx, then the single random digit; two calls
            // in the same tick differ only by that digit.
            StrNum = "G" + Utils.ToStringEx(DateTime.Now.ToFileTimeUtc()) + RandKey.ToString();
            return StrNum;
        }

        /// <summary>
        /// 获取付款方式名称
        /// </summary>
        /// <param name="pos_PayWay"></param>
        public static string GetPos_PayWayName(string pos_PayWay)
        {
            string result = string.Empty;
            bi_payinfoParam Param = new bi_payinfoParam();
            Param.softid = SysParam.softId;
            Param.pay_way = pos_PayWay;
            Param.is_All = true;
            // Pay way code "111" returns a fixed label without querying pay info; every other code
            // is looked up.
            if (pos_PayWay == "111")
            {
                result = "星河会员";
            }
            else
            {
                // With is_All set, the first returned row's pay_name is used; a null or empty list
                // leaves the result as an empty string.
                PageQueryResult<bi_payinfoParam> pr = BizPay.GetPayInfoValue(Param);
                if (pr.LstResult != null && pr.LstResult.Count > 0)
                {
                    result = pr.LstResult[0].pay_name;
                }
            }
            return result;
        }

        /// <summary>
        /// 获取找零类型名称
        /// </summary>
        /// <param name="payType"></param>
        public static string GetPayTypeName(string payType)
        {
            string result = string.Empty;
            // Codes not listed here, such as "03", yield an empty string.
            switch (payType)
            {
                case "00":
                    result = "找零"; break;
                case "01":
                    result = "支付"; break;
                case "02":
                    result = "免单"; break;
                case "04":
                    result = "抹零"; break;
            }
            return result;
        }

        /// <summary>
        /// 获取交易类型
        /// </summary>
        /// <param name="sheetType_no"></param>
        public static string GetSheetDetailTyname(string sheetType_no)
        {
            string result = string.Empty;
            // Upper-casing lets "a" match "A"; the argument must not be null, because ToUpper is
            // called on it before any check.
            sheetType_no = sheetType_no.ToUpper();
            switch (sheetType_no)
            {
                case "A":
                    result = "销售"; break;
                case "D":
                    result = "挂单"; break;
                case "B":
                    result = "退货"; break;
                case "C":
                    result = "赠送"; break;
            }
            return result;
        }


        /// <summary>
        /// 获取锁屏时间
        /// </summary>
        public static int GetLockTime()
        {
            // Defaults to 1 when PosConfig or its setupOpSet is missing or reading it throws; such
            // exceptions are logged, not rethrown.
            int LockTime = 1;
            try
            {
                PosConfig posCon = PosConfig.PosInstance;
                if (posCon != null && posCon.setupOpSet != null)
                {
                    LockTime = posCon.setupOpSet.LockTime;
                }
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(BizCommon), err);
            }
            return LockTime;
        }

        /// <summary>
        /// 获取商品类型描述
        /// </summary>
        /// <param name="value"></param>
        public static string GetSpectype(string value)
        {
            string result = string.Empty;
            // Unknown codes return an empty string.
            switch (value)
            {
                case "00":
                    result = "零售特价"; break;
                case "01":
                    result = "零售折扣"; break;
                case "10":
                    result = "会员特价"; break;
                case "11":
                    result = "会员折扣"; break;
                case "40":
                    result = "零售特价打包促销"; break;
                case "50":
                    result = "全场促销"; break;
            }
            return result;
        }

        /// <summary>
        /// 控制小数点位置，四舍五入
        /// </summary>
        /// <param name="v"></param>
        public static decimal? GetPosRound(decimal? v, decimal? v2, int? var)
        {
            // A null v is returned at once; result starts as v, so the branches that exit early
            // when a helper returns null hand back the input unchanged.
            decimal? result = v;
            if (null == v)
            {
                return result;
            }
            // Modes outside 0 to 9 become 1. A null var compares false both ways, stays null,
            // matches no case and reaches default, so v is returned untouched. For example, var 12
            // is treated as mode 1.
            var = (var > 9 || var < 0) ? 1 : var;
            decimal? value = null;
            decimal? valueCut = null;
            switch (var)
            {
                case 0:  //四舍五入
                    result = v.ToDecimalRound(2).ToDecimalCut(2);
                    break;
                case 1:  //四舍五入角
                    result = v.ToDecimalRound(1).ToDecimalCut(1);
                    break;
                case 2:  //四舍五入元
                    result = v.ToDecimalRound(0).ToDecimalCut(0);
                    break;
                case 3:  //只取角
                    result = v.ToDecimalCut(1);
                    break;
                case 4:   //只取元
                    result = v.ToDecimalCut(0);
                    break;
                case 5:   //保留原折扣，打印凑整
                    // Mode 5 subtracts v2 (null counts as 0) from v before rounding to two places;
                    // it is the only mode that reads v2.
                    result = (v ?? 0) - (v2 ?? 0);
                    result = result.ToDecimalRound(2);
                    break;
                case 6:   //保留原折扣，直接进
                    result = v.ToDecimalIn(2);
                    break;
                case 7: //只保留角，后面是大人，前面是小人
                    // Mode 7 compares ToDecimalCut(1) with ToDecimalCut(0): a positive difference
                    // selects ToDecimalIn(1), otherwise ToDecimalCut(0) is used; a null from
                    // either helper returns the input unchanged.
                    value = v.ToDecimalCut(1);
                    valueCut = v.ToDecimalCut(0);
                    if (null == value || null == valueCut)
                    {
                        return result;
                    }
                    decimal? minValue = value - valueCut;
                    if (minValue > 0)
                    {
                        result = v.ToDecimalIn(1);
                    }
                    else
                    {
                        result = v.ToDecimalCut(0);
                    }
                    break;
                case 8:  //元+角 后面是大人，前面是小人
                    // Mode 8 follows mode 7 but takes the finer value from ToDecimalCut(2), so the
                    // comparison reaches one more decimal place.
                    valueCut = v.ToDecimalCut(0);
                    value = v.ToDecimalCut(2);
                    if (null == valueCut || null == value)
                    {
                        return result;
                    }
                    decimal? minValue2 = value - valueCut;
                    if (minValue2 > 0)
                    {
                        result = v.ToDecimalIn(1);
                    }
                    else
                    {
                        result = v.ToDecimalCut(0);
                    }
                    break;
                case 9:
                    // Mode 9 keeps v unchanged.
                    result = v;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// 网络Ping
        /// </summary>   
        public static bool NetPing()
        {
            bool IsSucc = false;
            System.Net.NetworkInformation.Ping pingSender = null;
            try
            {
                pingSender = new System.Net.NetworkInformation.Ping();
                String sIp = SysParam.svrAddr;
                // svrAddr must parse as an absolute URI; only its host is pinged, so port and path
                // play no part, and a malformed address throws and is reported as false.
                Uri uri = new Uri(sIp);
                string ip = uri.Host;
                System.Net.NetworkInformation.PingReply PingSt = pingSender.Send(ip);
                if (PingSt == null)
                { IsSucc = false; }
                else
                {
                    if (PingSt.Status == System.Net.NetworkInformation.IPStatus.Success)
                    {
                        IsSucc = true;
                    }
                }
            }
            catch
            {
                // Any exception, including a PingException from Send when the host cannot be
                // reached, yields false.
                IsSucc = false;
            }
            finally
            {
                pingSender.Dispose();
            }
            return IsSucc;
        }

        /// <summary>
        /// 获取本地上传压缩格式
        /// </summary>
        public static string GetZipType()
        {
            // Falls back to "zip" when Config.xml has no setupOther section, the stored type is
            // empty, or loading throws.
            string ZipType = "zip";
            try
            {
                SetupSet _Config = Xml.LoadCoinfig<SetupSet>("Config.xml");
                if (_Config != null && _Config.setupOther != null)
                {
                    ZipType = _Config.setupOther.ZipType;
                    if (string.IsNullOrEmpty(ZipType))
                    {
                        ZipType = "zip";
                    }
                }
                else
                {
                    ZipType = "zip";
                }
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(BizCommon), err);
            }
            return ZipType;
        }

        /// <summary>
        /// 保存本地压缩方式
        /// </summary>
        public static void SaveZipType(string zipType)
        {
            try
            {
                // An empty argument is stored as "zip", matching the default GetZipType reports.
                if (string.IsNullOrEmpty(zipType))
                {
                    zipType = "zip";
                }
                SetupSet _Config = Xml.LoadCoinfig<SetupSet>("Config.xml");
                if (_Config != null && _Config.setupOther != null)
                {
                    _Config.setupOther.ZipType = zipType;
                }
                else if (_Config != null)
                {
                    // A missing setupOther section is created so the value has a place in the
                    // config before the whole file is written back.
                    SetupOther setupOther = new SetupOther();
                    setupOther.ZipType = zipType;
                    _Config.setupOther = setupOther;
                }
                Xml.SaveConfig<SetupSet>(_Config, "", "Config.xml");
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(BizCommon), err);
            }
        }


        /// <summary>
        /// 格式化数量
        /// </summary>
        /// <param name="value"></param>
        public static string FormatQty(decimal value)
        {
            string result = string.Empty;

            // The decimals_length system value chooses the places; anything other than 0, 1, 3, 4
            // or 5, including "2" or an empty value, gives two. For example, 1.2346 with "3"
            // formats as "1.235".
            string decimals_length = BizSystem.GetValue("decimals_length", false);

            switch (decimals_length)
            {
                case "0":
                    result = value.ToString("0");
                    break;
                case "1":
                    result = value.ToString("0.0");
                    break;
                case "3":
                    result = value.ToString("0.000");
                    break;
                case "4":
                    result = value.ToString("0.0000");
                    break;
                case "5":
                    result = value.ToString("0.00000");
                    break;
                default:
                    result = value.ToString("0.00");
                    break;
            }
            return result;
        }
        /// <summary>
        /// 格式化价格
        /// </summary>
        /// <param name="value"></param>
        public static string FormatPrice(decimal value)
        {
            string result = string.Empty;

            // Same scheme as FormatQty, but driven by the price_length system value.
            string price_length = BizSystem.GetValue("price_length", false);

            switch (price_length)
            {
                case "0":
                    result = value.ToString("0");
                    break;
                case "1":
                    result = value.ToString("0.0");
                    break;
                case "3":
                    result = value.ToString("0.000");
                    break;
                case "4":
                    result = value.ToString("0.0000");
                    break;
                case "5":
                    result = value.ToString("0.00000");
                    break;
                default:
                    result = value.ToString("0.00");
                    break;
            }
            return result;
        }

        /// <summary>
        /// 去掉小数点后无效0
        /// </summary>
        /// <param name="value"></param>
        public static string TrimZero(string value)
        {
            string result = string.Empty;
            try
            {
                // An exact "0" is returned early so trimming cannot reduce it to an empty string.
                if (value == "0")
                    return result = "0";

                // Values accepted by RegexUtilities.CkeckNumber come back unchanged; others lose
                // trailing zeros and then a trailing dot, so "12.500" becomes "12.5" and "3.00"
                // becomes "3"; null or whitespace gives an empty string.
                if (RegexUtilities.CkeckNumber(value))
                    return value;

                if (!string.IsNullOrWhiteSpace(value))
                    result = value.TrimEnd('0').TrimEnd('.');
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(BizCommon), err);
                result = value;
            }
            return result;
        }
        /// <summary>
        /// 小数点格式化
        /// </summary>
        /// <param name="value"></param>
        public static string FormatWeight(decimal value)
        {
            string result = string.Empty;

            // Weight places come from the scale display settings in PosConfig rather than from
            // system values; there is no "5" case, so "5" and any other value fall to three
            // places.
            string weightNum = PosConfig.PosInstance.SelScaleShow.WeightNum;

            switch (weightNum)
            {
                case "0":
                    result = value.ToString("0");
                    break;
                case "1":
                    result = value.ToString("0.0");
                    break;
                case "3":
                    result = value.ToString("0.000");
                    break;
                case "4":
                    result = value.ToString("0.0000");
                    break;
                default:
                    result = value.ToString("0.000");
                    break;
            }

            return result;
        }

        public static string GetLocalVer()
        {
            string result = "1.0.0.1";
            try
            {
                string fileName = Application.ExecutablePath;
                System.Reflection.Assembly ky = System.Reflection.Assembly.LoadFile(fileName);
                System.Reflection.AssemblyName kyName = ky.GetName();
                result = kyName.Version.ToString();
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(BizCommon), err);
            }
            return result;
        }

        //加载是否是云模式
        public static bool IsCloudModel()
        {
            try
            {
                // Convert.ToBoolean treats a missing (null) setting as false and throws on text
                // other than true or false; that exception is logged and the current flag is
                // returned.
                string IsCloudModel = System.Configuration.ConfigurationManager.AppSettings["IsCloudModel"];
                // The flag is only ever switched on here; a false setting leaves whatever value
                // SysParam already held.
                if (Convert.ToBoolean(IsCloudModel))
                    MILELOR.Food.Model.SysParam.IsCloudModel = true;
                return MILELOR.Food.Model.SysParam.IsCloudModel;
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(BizCommon), err);
            }
            return MILELOR.Food.Model.SysParam.IsCloudModel;
        }

    }
}
