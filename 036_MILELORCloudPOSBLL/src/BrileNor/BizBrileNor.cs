/*
 * Builds requests to the cloud service and returns the service's answers as Result objects. Each
 * public method serializes its parameter to JSON, encrypts it with IOEDString keyed by the first
 * eight characters of SysPara.Key, and takes an MD5 hash of the ciphertext. It then sends both
 * through PosProxy: NetRequest with a Condition code, or Updata via UpdataSvr for uploads. All but
 * DTUpBwPay and the two uploads parse the reply's oResult as JSON into a second Result. Every
 * public method catches exceptions and logs them, so callers check bResult and errMsg instead of
 * catching.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.BrileNor;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.BLL.BrileNor
{
    public class BizBrileNor
    {
        /// <summary>
        /// 主页 信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public Result GetDTMainInfo(bi_dt_home_Param param)
        {
            // Starts as a default Result; if any step throws, this default is what the caller
            // receives.
            Result result = new Result();
            try
            {
                // The key is read once, so the eight-character prefix used for encryption and the
                // full key passed to NetRequest come from the same value; Substring throws when
                // the key is shorter than eight characters, and the catch below logs that.
                string key = SysPara.Key;
                //0.把参数转成ParamString
                string ParamString = JsonHelp.ToString(param);
                //1.iOE3Des加密调用参数
                string Request = IOEDString.Request(ParamString, key.Substring(0, 8));
                //2.md5加密
                string Hashtr = HashEncode.GetMD5(Request);
                //3.调用服务接口
                Result resIIDAQ = PosProxy.NetRequest(Condition.brilenor_93, Request, Hashtr, key);
                //4.解析返回数据
                result = JsonHelp.ToObject<Result>(resIIDAQ.oResult.ToStringEx());
            }
            catch (Exception ex) { Log.WriteLog(typeof(BizBrileNor), ex.Message); }
            return result;
        }

        /// <summary>
        /// Sends branch payment settings through the same encrypt-and-hash steps but returns
        /// PosProxy's Result directly, without parsing oResult; the preset failure message stays
        /// only if a step throws.
        /// </summary>
        public Result DTUpBwPay(sys_system_branchParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "威支付参数设置失败！";
            try
            {
                //0.把参数转成ParamString
                string ParamString = JsonHelp.ToString(param);
                //1.iOE3Des加密调用参数
                string Request = IOEDString.Request(ParamString, SysPara.Key.Substring(0, 8));
                //2.md5加密
                string Hashtr = HashEncode.GetMD5(Request);
                //3.调用服务接口
                result = PosProxy.NetRequest(Condition.brilenor_94, Request, Hashtr, SysPara.Key);
            }
            catch (Exception ex) { Log.WriteLog(typeof(BizBrileNor), ex); }
            return result;
        }


        /// <summary>
        /// 盘点功能,上传盘点数据至服务器
        /// </summary>
        /// <param name="master"></param>
        /// <param name="dList"></param>
        /// <returns></returns>
        public Result UpdataPD(pd_master master, List<pd_detail> dList)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "盘点数据上传失败！";
            try
            {
                string json = string.Empty;//map数据
                // The upload is sent only when SysPara.Net is true; otherwise the preset failure
                // Result is returned and nothing is sent.
                if (SysPara.Net)
                {
                    // The service takes a list of master/detail pairs, so one sheet is wrapped as
                    // a one-element list; for example, one pd_master with three pd_detail rows
                    // serializes as an array holding one object with master and a three-item
                    // detail.
                    List<pdUpdata> list = new List<pdUpdata>();
                    list.Add(new pdUpdata()
                    {
                        master = master,
                        detail = dList
                    });
                    json = JsonHelp.ToString(list);

                    // The sheet number is wrapped in single quotes, so PD001 is passed as 'PD001'.
                    result = UpdataSvr(UpInfo.盘点, string.Format("'{0}'", master.sheet_no), json, true);
                }
            }
            catch (Exception ex) { Log.WriteLog(typeof(BizBrileNor), ex.Message); }
            return result;
        }


        /// <summary>
        /// 入库信息,上传入库数据至服务器
        /// </summary>
        /// <param name="master"></param>
        /// <param name="dList"></param>
        /// <returns></returns>
        public Result UpdataPI(pi_master master, List<pi_detail> dList)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "入库数据上传失败！";
            try
            {
                string json = string.Empty;//map数据
                // Same flow as UpdataPD with the pi types and the inbound upload type; when
                // SysPara.Net is false, the preset failure is returned.
                if (SysPara.Net)
                {
                    List<piUpdata> list = new List<piUpdata>();
                    list.Add(new piUpdata()
                    {
                        master = master,
                        detail = dList
                    });
                    json = JsonHelp.ToString(list);

                    result = UpdataSvr(UpInfo.入库, string.Format("'{0}'", master.sheet_no), json, true);
                }
            }
            catch (Exception ex) { Log.WriteLog(typeof(BizBrileNor), ex.Message); }
            return result;
        }

        /// <summary>
        /// 上传数据到服务器
        /// </summary>
        /// <param name="sheetNo">单号，也可以指条件</param>
        /// <param name="updata">上传数据</param>
        private Result UpdataSvr(UpInfo upInfo, string sheetNo, string updata, bool isSync)
        {
            //1.构造json字符串
            string Request = string.Empty;
            string Hashtr = string.Empty;

            // This method has no try/catch of its own, so an exception here, such as from a key
            // shorter than eight characters, propagates to UpdataPD or UpdataPI, whose catch logs
            // it.
            Result result = new Result();
            PosUpDataParam param = new PosUpDataParam();
            param.softId = SysPara.softid.ToStringEx();
            param.upInfo = upInfo.ToStringEx();//上传业务类型
            param.userID = SysPara.operId;
            param.updata = updata;
            Request = JsonHelp.ToString(param);
            // Only the JSON of the PosUpDataParam wrapper is encrypted and hashed; unlike
            // NetRequest, Updata is given no Condition code and no key.
            Request = IOEDString.Request(Request, SysPara.Key.Substring(0, 8));
            Hashtr = HashEncode.GetMD5(Request);
            //调用服务
            result = PosProxy.Updata(Request, Hashtr);
            return result;

        }

        #region 云盘审核单据

        /// <summary>
        /// Sends a sheet approval with the same encrypt, hash and NetRequest steps as GetDTMainInfo
        /// and returns the inner Result parsed from the reply's oResult.
        /// </summary>
        public Result ApproveSheet(ApproveParam param)
        {
            Result result = new Result();
            try
            {
                string key = SysPara.Key;
                //0.把参数转成ParamString
                string ParamString = JsonHelp.ToString(param);
                //1.iOE3Des加密调用参数
                string Request = IOEDString.Request(ParamString, key.Substring(0, 8));
                //2.md5加密
                string Hashtr = HashEncode.GetMD5(Request);
                //3.调用服务接口
                Result resIIDAQ = PosProxy.NetRequest(Condition.brilenor_95, Request, Hashtr, key);
                //4.解析返回数据
                result = JsonHelp.ToObject<Result>(resIIDAQ.oResult.ToStringEx());
            }
            catch (Exception ex) { Log.WriteLog(typeof(BizBrileNor), ex.Message); }
            return result;
        }

        #endregion 云盘审核单据

        #region 单据查询主表及明细

        public Result SelectMaster(PosOrderParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "单据查询主表";
            try
            {
                // softid is overwritten from SysPara before serializing, so any value the caller
                // set is replaced and the request carries the configured softid.
                param.softid = SysPara.softid;
                //0.把参数转成ParamString
                string ParamString = JsonHelp.ToString(param);
                //1.iOE3Des加密调用参数
                string Request = IOEDString.Request(ParamString, SysPara.Key.Substring(0, 8));
                //2.md5加密
                string Hashtr = HashEncode.GetMD5(Request);
                //3.调用服务接口
                if (param.s_type=="0") result = PosProxy.NetRequest(Condition.brilenor_96, Request, Hashtr, SysPara.Key);
                else result = PosProxy.NetRequest(Condition.brilenor_98, Request, Hashtr, SysPara.Key);
                //4.解析返回数据
                if (result.bResult)
                {
                    // Only a successful reply is unwrapped; the parsed inner Result replaces the
                    // outer one, so the server's own bResult and errMsg reach the caller.
                    result = JsonHelp.ToObject<Result>(result.oResult.ToStringEx());
                }
                else {
                    // A failed call keeps PosProxy's Result but replaces its message with a
                    // network failure text.
                    result.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex) { Log.WriteLog(typeof(BizSaleOrder), ex); result.bResult = false; result.errMsg = ex.Message; }
            // After an exception, the catch has already set bResult to false and errMsg to the
            // exception message.
            return result;
        }

        /// <summary>
        /// 查询明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public Result SelectDetail(PosOrderParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "单据查询明细";
            try
            {
                // Mirrors SelectMaster: s_type "0" selects one Condition code, and any other
                // value, including null, selects the other.
                param.softid = SysPara.softid;
                //0.把参数转成ParamString
                string ParamString = JsonHelp.ToString(param);
                //1.iOE3Des加密调用参数
                string Request = IOEDString.Request(ParamString, SysPara.Key.Substring(0, 8));
                //2.md5加密
                string Hashtr = HashEncode.GetMD5(Request);
                //3.调用服务接口
                if (param.s_type == "0") result = PosProxy.NetRequest(Condition.brilenor_97, Request, Hashtr, SysPara.Key);
                else result = PosProxy.NetRequest(Condition.brilenor_99, Request, Hashtr, SysPara.Key);
                //4.解析返回数据
                if (result.bResult)
                {
                    // As in SelectMaster, the detail rows come back inside oResult and are parsed
                    // into the Result returned to the caller.
                    result = JsonHelp.ToObject<Result>(result.oResult.ToStringEx());
                }
                else
                {
                    result.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex) { Log.WriteLog(typeof(BizSaleOrder), ex); result.bResult = false; result.errMsg = ex.Message; }
            return result;
        }

        #endregion

         
    }
}
