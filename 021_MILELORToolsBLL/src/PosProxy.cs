/*
 * Static client-side gateway from the point-of-sale tools to a remote SOAP service, plus one HTTP
 * JSON lookup. Each method that calls the SOAP service reads the InstanceSvr property, which
 * builds a fresh BasicHttpBinding client against SysPara.svrAddr, and runs the service call
 * through NetCall.Run. Exceptions are caught rather than thrown: the Result-returning methods
 * report them through a Result with bResult false and a Chinese error message, and TestNet returns
 * false. Most paths also write the shared SysPara.Net flag to record whether the last network
 * attempt worked, though not every method sets it both ways. GetNZNO is separate: it posts a QR
 * code as JSON to SysPara.srvNzSour, using a timeout from app settings, and turns the reply into
 * at most one Nz_Sour_NO.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Xml;
using System.Net;
using System.Text;

using MILELOR.Tools.Model;
using System.Configuration;
using System.ServiceModel;
using MILELOR.Utility;
using System.ServiceModel.Channels;
using MILELOR.Tools.BLL.posSvr;

namespace MILELOR.Tools.BLL
{
    /// <summary>
    /// 客户端代理
    /// </summary>
    public class PosProxy
    {
        /// <summary>
        /// 实体锁定变量
        /// </summary>
        private static object objInstance = new object();

        /// <summary>
        /// 提供服务的实体
        /// </summary>
        private static ServiceClient _instanceSvr;
        
        /// <summary>
        /// 联网请求
        /// </summary>
        /// <param name="action">动作</param>
        /// <param name="json">Json字符串</param>
        /// <param name="md5">Md5码</param>
        /// <returns></returns>
        public static Result NetRequest(Condition action, string json,string md5,string key)
        {
            // Mono's HttpWebRequest awaits the reply on the caller's SynchronizationContext (058 NetCall).
            return NetCall.Run(() => DoNetRequest(action, json, md5, key));
        }

        /// <summary>
        /// Dispatches one request by action: each case forwards the same json, md5 and key to one
        /// service operation and stores its string reply in oResult. Some Condition names differ
        /// from the operation they reach, e.g. DownData calls DownLoadDataPage, GetJh calls
        /// GetJhNo, GetVipFullAmt calls GetStoreGive and GetSOMaster calls GetSOSaleMaster, so
        /// trace calls by the case mapping, not by the names.
        /// </summary>
        private static Result DoNetRequest(Condition action, string json,string md5,string key)
        {
            // bResult starts true and is cleared only in a catch block, so any call that returns
            // without throwing counts as success, whatever text the service sent back.
            Result objResult = new Result() { bResult = true };
            string strResult = string.Empty;
            try
            {
                switch (action)
                {
                    case Condition.Login://登录:
                        // Every case reads InstanceSvr afresh, so each request builds its own
                        // client; if building fails the property returns null and the call throws
                        // NullReferenceException, which lands in the general Exception catch with
                        // the message 网络异常！.
                        strResult = InstanceSvr.Login(json, md5, key);
                        break;
                        
                    case Condition.NewVipInfo://新会员：
                        strResult = InstanceSvr.NewVipInfo(json, md5, key);
                        break;
                    case Condition.UpdateVipInfo:
                        strResult = InstanceSvr.UpdateVipInfo(json, md5, key);
                        break;
                    case Condition.SelectVipInfo:
                        strResult = InstanceSvr.SelectVipInfo(json, md5, key);
                        break;
                    
                    case Condition.DownData://分页获取数据
                        strResult = InstanceSvr.DownLoadDataPage(json, md5, key);
                        break;
                    case Condition.IsDownData:
                        strResult = InstanceSvr.IsDownData(json, md5, key);
                        break;
                    case Condition.GetFreeNO://单据获取单号：
                        strResult = InstanceSvr.GetFreeNO(json, md5, key);
                        break;
                    case Condition.GetJh://单据获取进货单号：
                        strResult = InstanceSvr.GetJhNo(json, md5, key);
                        break;
                    case Condition.SelectStock://查询库存
                        strResult = InstanceSvr.SelectStock(json, md5, key);
                        break;
                    case Condition.selectStockNum:
                        strResult = InstanceSvr.SelectStockNum(json, md5, key);//选择库存货号获取可用库存 并返回load_time
                        break;
                    case Condition.SelectStockNumS:
                        strResult = InstanceSvr.SelectStockNumS(json, md5, key);//选择库存货号获取可用库存 并返回load_time
                        break;
                    case Condition.GetBigPic://获取货品图片：
                        strResult = InstanceSvr.GetBigPic(json, md5, key);
                        break;
                    case Condition.GetMaxSheetNo:
                        strResult = InstanceSvr.GetMaxSheetNO(json, md5, key);//获取当天小票流水号
                        break;

                    case Condition.Viprecharge:
                        strResult = InstanceSvr.Viprecharge(json, md5, key);//根据会员卡号或会员手机号获取会员消费信息
                        break;
                    case Condition.GetPublicInfo:
                        strResult = InstanceSvr.GetPublicInfo(json, md5, key);//获取基础信息
                        break;
                    case Condition.NewItemInfo://获取6面码
                        strResult = InstanceSvr.NewItemInfo(json, md5, key);
                        break;
                    case Condition.GetGiftLst:
                        strResult = InstanceSvr.GetGiftLst(json, md5, key);
                        break;
                    case Condition.SaveScoreExchange:
                        strResult = InstanceSvr.SaveScoreExchange(json, md5, key);
                        break;
                    case Condition.VipSoreExChange:
                        strResult = InstanceSvr.VipSoreExChange(json, md5, key);
                        break;
                    case Condition.VipExistCardNo:
                        strResult = InstanceSvr.VipExistCardNo(json, md5, key);
                        break;

                    case Condition.GetVipFullAmt://获取店铺会员赠送信息
                        strResult = InstanceSvr.GetStoreGive(json, md5, key);
                        break;
                    // Condition.Viprecharge above reaches the Viprecharge operation, while this
                    // case reaches a different operation, GetViprecharge.
                    case Condition.GetVipFullAmtForDeal://收银传会员卡号和消费金额获确认赠送礼券信息
                        strResult = InstanceSvr.GetViprecharge(json, md5, key);
                        break;
                    case Condition.GetInstoreMaster://进货查询
                        strResult = InstanceSvr.GetInStoreMaster(json, md5, key);
                        break;
                    case Condition.GetInstoreDetail:
                        strResult = InstanceSvr.GetInStoreDetail(json, md5, key);
                        break;
                    case Condition.DownCheckData:
                        strResult = InstanceSvr.DownCheckData(json, md5, key);
                        break;
                    case Condition.UpCheckData://上传盘点数据
                        strResult = InstanceSvr.UpCheckData(json, md5, key);
                        break;
                    case Condition.GetStoreRequstMaster://获取转库单
                        strResult = InstanceSvr.GetStoreRequstMaster(json, md5, key);
                        break;
                    case Condition.GetStoreRequstDetail:
                        strResult = InstanceSvr.GetStoreRequstDetail(json, md5, key);
                        break;
                    case Condition.DownCheckDataFZ:
                        strResult = InstanceSvr.DownCheckDataFZ(json, md5, key);
                        break;
                    case Condition.DownCheckDataQty:
                        strResult = InstanceSvr.DownCheckDataQty(json, md5, key);
                        break;
                    case Condition.DownCheckDataFZQty:
                        strResult = InstanceSvr.DownCheckDataFZQty(json, md5, key);
                        break;
                    case Condition.GetDInstoreMaster:
                        strResult = InstanceSvr.GetDInStoreMaster(json, md5, key);
                        break;
                    case Condition.GetDInstoreDetail:
                        strResult = InstanceSvr.GetDInStoreDetail(json, md5, key);
                        break;
                    case Condition.GetDInstoreQty:
                        strResult = InstanceSvr.GetDInStoreQty(json, md5, key);
                        break;
                    case Condition.GetZPOrderMaster:
                        strResult = InstanceSvr.GetZPOrderMaster(json, md5, key);
                        break;
                    case Condition.GetZPOrderDetail:
                        strResult = InstanceSvr.GetZPOrderDetail(json, md5, key);
                        break;
                    case Condition.GetZPOrderQty:
                        strResult = InstanceSvr.GetZPOrderQty(json, md5, key);
                        break;
                    case Condition.GetInstoreQty:
                        strResult = InstanceSvr.GetInStoreQty(json, md5, key);
                        break;
                    case Condition.GetStoreRequstQty:
                        strResult = InstanceSvr.GetStoreRequstQty(json, md5, key);
                        break;
                    case Condition.GetSelItemInfo:
                        strResult = InstanceSvr.GetSelItemInfo(json, md5, key);
                        break;
                    case Condition.GetSelItemInfoQty:
                        strResult = InstanceSvr.GetSelItemInfoQty(json, md5, key);
                        break;
                    case Condition.SelectStockNumFZ:
                        strResult = InstanceSvr.SelectStockNumFZ(json, md5, key);
                        break;
                    case Condition.SelectStockNowNumFZ:
                        strResult = InstanceSvr.SelectStockNowNumFZ(json, md5, key);
                        break;
                    case Condition.GetSOMaster:
                        strResult = InstanceSvr.GetSOSaleMaster(json, md5, key);
                        break;
                    case Condition.GetSODetail:
                        strResult = InstanceSvr.GetSOSaleDetail(json, md5, key);
                        break;
                    case Condition.GetSOQty:
                        strResult = InstanceSvr.GetSOSaleQty(json, md5, key);
                        break;
                    case Condition.GetPmMaster:
                        strResult = InstanceSvr.GetPmMaster(json, md5, key);
                        break;
                    case Condition.GetPmDetail:
                        strResult = InstanceSvr.GetPmDetail(json, md5, key);
                        break;
                    case Condition.GetNZSourNo://查询Sour1_no
                        strResult = InstanceSvr.GetNzSourNo(json, md5, key);
                        break;
                    case Condition.LabNewPrintUp:
                        strResult = InstanceSvr.LabNewPrintUp(json, md5, key);
                        break;
                    case Condition.LabNewPrintQuery:
                        strResult = InstanceSvr.LabNewPrintQuery(json, md5, key);
                        break;
                    case Condition.LabNewPrintDel:
                        strResult = InstanceSvr.LabNewPrintDel(json, md5, key);
                        break;
                    case Condition.UploadPrintModeToServer:
                        strResult = InstanceSvr.UploadPrintModeToServer(json, md5, key);
                        break;
                    case Condition.DownloadPrintModeToServer:
                        strResult = InstanceSvr.DownloadPrintModeToServer(json, md5, key);
                        break;
                    case Condition.GetDOutstoreMaster:
                        strResult = InstanceSvr.GetDOutStoreMaster(json, md5, key);
                        break;
                    case Condition.GetDOutstoreDetail:
                        strResult = InstanceSvr.GetDOutStoreDetail(json, md5, key);
                        break;
                    case Condition.GetDOutstoreQty:
                        strResult = InstanceSvr.GetDOutstoreQty(json, md5, key);
                        break;
                    case Condition.GetPrSheet:
                        strResult = InstanceSvr.GetPrSheet(json, md5, key);
                        break;
                    case Condition.GetPrData:
                        strResult = InstanceSvr.GetPrData(json, md5, key);
                        break;
                    case Condition.AddPr:
                        strResult = InstanceSvr.AddPr(json, md5, key);
                        break;

                    // An action with no case makes no call: oResult becomes the empty string,
                    // bResult stays true and SysPara.Net is set true, so the caller sees an empty
                    // success.
                    default:
                        break;
                }
                objResult.oResult = strResult;
                // Net is set true only after the switch finished without throwing, which includes
                // the default case.
                MILELOR.Tools.Model.SysPara.Net = true;
            }
            catch (WebException ex)
            {
                // WebException is the only path in this method that marks the network as down;
                // CommunicationException and other exceptions below leave SysPara.Net unchanged.
                objResult.bResult = false;
                objResult.errMsg = "网络无法连接！";
                Log.WriteLog(typeof(PosProxy), ex);
                MILELOR.Tools.Model.SysPara.Net = false;
            }
            catch (CommunicationException ex)
            {
                // A WCF CommunicationException gets the same "cannot connect" message as a
                // WebException. Both specific catches must stay above the general Exception catch,
                // as C# requires.
                objResult.bResult = false;
                objResult.errMsg = "网络无法连接！";
                Log.WriteLog(typeof(PosProxy), ex);
            }
            catch (Exception ex)
            {
                // Any other failure, including a null client from InstanceSvr or a binding
                // timeout, gets the generic message 网络异常！ instead of the connection message.
                objResult.bResult = false;
                Log.WriteLog(typeof(PosProxy), ex);
                objResult.errMsg = "网络异常！";
            }
            return objResult;
        }        

        /// <summary>
        /// 获取文件更新信息
        /// </summary>
        /// <param name="strVer"></param>
        /// <returns></returns>
        public static Result GetUpFilesInfo(string strVer)
        {
            // Unlike DoNetRequest, only the service call itself is wrapped in NetCall.Run here,
            // and no md5 or key is sent; only the version string goes to GetUpdateFiles.
            Result objResult = new Result() { bResult = true };
            string strResult = string.Empty;
            try
            {
                strResult = NetCall.Run(() => InstanceSvr.GetUpdateFiles(strVer));
                // Success here does not set SysPara.Net true; only the WebException path below
                // changes it.
                objResult.oResult = strResult;
            }
            catch (WebException ex)
            {
                objResult.bResult = false;
                objResult.errMsg = "网络无法连接！";
                Log.WriteLog(typeof(PosProxy), ex);
                MILELOR.Tools.Model.SysPara.Net = false;
            }
            catch (Exception ex)
            {
                // Other exceptions, including a null client, leave SysPara.Net as it was.
                objResult.bResult = false;
                Log.WriteLog(typeof(PosProxy), ex);
                objResult.errMsg = "网络异常！";
            }
            return objResult;
        }
        public static Result GetUpFilesZip(string strListFiles)
        {
            // Same shape as GetUpFilesInfo: strListFiles is passed unchanged to GetUpdateFileZip,
            // the returned string goes into oResult, and only a WebException clears SysPara.Net.
            Result objResult = new Result() { bResult = true };
            string strResult = string.Empty;
            try
            {
                strResult = NetCall.Run(() => InstanceSvr.GetUpdateFileZip(strListFiles));
                objResult.oResult = strResult;
            }
            catch (WebException ex)
            {
                objResult.bResult = false;
                objResult.errMsg = "网络无法连接！";
                Log.WriteLog(typeof(PosProxy), ex);
                MILELOR.Tools.Model.SysPara.Net = false;
            }
            catch (Exception ex)
            {
                objResult.bResult = false;
                Log.WriteLog(typeof(PosProxy), ex);
                objResult.errMsg = "网络异常！";
            }
            return objResult;
        }
        /// <summary>
        /// 获取POS系统的版本号
        /// </summary>
        /// <returns>成功则返回版本号，不成功返回给定的错误信息描述字符串</returns>
        public static Result GetSysVer()
        {
            // bResult is not preset here, unlike DoNetRequest; it is set true only on the success
            // line below, so the failure paths return whatever value the Result constructor gives
            // it.
            Result objResult = new Result();
            try
            {
                string strVer = NetCall.Run(() => InstanceSvr.ChkVer());
                objResult.oResult = strVer;
                // The chained assignment sets bResult true and copies that value into SysPara.Net,
                // so the two change together, and only once ChkVer has returned.
                MILELOR.Tools.Model.SysPara.Net = objResult.bResult = true;
            }
            catch (WebException ex)
            {
                objResult.errMsg = "网络出现异常！";
                Log.WriteLog(typeof(PosProxy), ex);
                MILELOR.Tools.Model.SysPara.Net = false;
            }
            catch (Exception ex)
            {
                // Both catch blocks set SysPara.Net false with the same message, so here any
                // failure, not only a WebException, marks the network as down.
                MILELOR.Tools.Model.SysPara.Net = false;
                Log.WriteLog(typeof(PosProxy), ex);
                objResult.errMsg = "网络出现异常！";
            }
            return objResult;
        }

        /// <summary>
        /// 连通服务器
        /// </summary>
        /// <returns>true:通，false:不通</returns>
        public static bool TestNet()
        {
            try
            {
                // The lambda's true is discarded; reaching the next line without an exception is
                // what shows that Test succeeded.
                NetCall.Run(() => { InstanceSvr.Test(); return true; });
                return true;
            }
            catch (Exception ex)
            {
                // Failures go to WriteDebug rather than WriteLog, and any exception, including one
                // from a null client, yields false.
                Log.WriteDebug(typeof(PosProxy), ex);
            }
            return false;
        }
        /// <summary>
        /// 获取wcf服务的实例
        /// </summary>
        private static MILELOR.Tools.BLL.posSvr.ServiceClient InstanceSvr
        {
            get
            {
                // Every read of InstanceSvr builds a new client from the current SysPara.svrAddr,
                // so an address change takes effect on the next call. If building it throws, the
                // error is logged and null is returned.
                int second = 300;
                try
                {
                    // All four binding timeouts use second = 300, so each is 5 minutes; a stalled
                    // call can hold the caller that long before a TimeoutException reaches the
                    // caller's general catch.
                    BasicHttpBinding basic = new BasicHttpBinding();
                    basic.ReceiveTimeout = new TimeSpan(0, 0, second);
                    basic.OpenTimeout = new TimeSpan(0, 0, second);
                    basic.SendTimeout = new TimeSpan(0, 0, second);
                    basic.CloseTimeout = new TimeSpan(0, 0, second);
                    // 256548536 bytes is about 245 MB; the binding rejects any reply larger than
                    // this.
                    basic.MaxReceivedMessageSize = 256548536;
                    // Array length and string content quotas are raised to Int32.MaxValue so that
                    // large string replies are not limited by the XML reader's default quotas.
                    basic.ReaderQuotas = new XmlDictionaryReaderQuotas() { MaxArrayLength = Int32.MaxValue, MaxStringContentLength = Int32.MaxValue };
                    // The endpoint is read from SysPara.svrAddr at the moment of this read; a null
                    // or malformed address makes EndpointAddress throw, and the catch below turns
                    // that into a null return.
                    _instanceSvr = new MILELOR.Tools.BLL.posSvr.ServiceClient(basic, new EndpointAddress(SysPara.svrAddr));
                }
                catch (Exception ex)
                {
                    _instanceSvr = null;
                    Log.WriteLog(typeof(MILELOR.Tools.BLL.PosProxy), ex);
                }
                // The static field holds only the most recently built client, because every read
                // replaces it.
                return _instanceSvr;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="json">JSON对象</param>
        /// <returns></returns>
        public static Result Updata(string json, string md5)
        {
            // The key sent is always SysPara.Key, never a caller argument. On success the whole
            // Result is replaced by the one deserialized from the service's JSON reply, so bResult
            // and errMsg then come from the server.
            Result objResult = new Result();
            try
            {
                string strResult = NetCall.Run(() => InstanceSvr.UpdataInfo(json, md5, MILELOR.Tools.Model.SysPara.Key));
                // If the service call or deserialization throws, objResult is still the fresh
                // Result created above, and the catch fills in its errMsg.
                objResult = JsonHelp.ToObject<Result>(strResult);
                MILELOR.Tools.Model.SysPara.Net = true;
            }
            catch (WebException ex)
            {
                objResult.errMsg = "网络出现异常！";
                Log.WriteLog(typeof(PosProxy), ex);
                MILELOR.Tools.Model.SysPara.Net = false;
            }
            catch (Exception ex)
            {
                // As in GetSysVer, every failure here clears SysPara.Net.
                MILELOR.Tools.Model.SysPara.Net = false;
                Log.WriteLog(typeof(PosProxy), ex);
                objResult.errMsg = "网络出现异常！";
            }
            return objResult;
        }

        /// <summary>
        /// 获取超时时间
        /// </summary>
        /// <returns></returns>
        private static int GetTimeout()
        {
            // 3000 stays in place when reading or converting the setting throws, and is also used
            // when the value is too small.
            int iTime = 3000;
            try
            {
                try
                {
                    // Any exception from reading or converting the Timeout setting is swallowed,
                    // so iTime keeps the 3000 set above.
                    iTime = Utils.ToIntEx(ConfigurationManager.AppSettings["Timeout"]);
                }
                catch
                {

                }
            }
            finally
            {
                // This clamp in finally runs on every path: any value below 300 becomes 3000, e.g.
                // a setting of 120 returns 3000 while 500 returns 500.
                if (iTime < 300)
                {
                    iTime = 3000;
                }
            }
            return iTime;
        }

        /// <summary>
        /// 读取ZHP3最新条码数据
        /// </summary>
        /// <param name="qrcode"></param>
        /// <param name="Res1"></param>
        /// <returns></returns>
        public static List<Nz_Sour_NO> GetNZNO(string qrcode,out SourItem Res1)
        {

            // Removes one trailing slash so that appending "/Goods/GetGoodsInfo" below does not
            // produce a double slash. The trimmed value is written back to SysPara.srvNzSour and
            // persists for later calls. This runs before the try, so a null srvNzSour throws to
            // the caller.
            if (SysPara.srvNzSour.EndsWith("/"))
                SysPara.srvNzSour = SysPara.srvNzSour.Substring(0, SysPara.srvNzSour.Length - 1);
            List<Nz_Sour_NO> listReturn = new List<Nz_Sour_NO>();
            
            // Res1 is set to null before the try, so the out parameter is assigned on every normal
            // return, including the empty-list returns.
            Res1 = null;
            string url = SysPara.srvNzSour + "/Goods/GetGoodsInfo";

            // This timeout from app settings goes to BWWebClient and is separate from the
            // 300-second WCF binding timeouts.
            int timeout = GetTimeout();
            BWWebClient client = new BWWebClient(timeout);


            try
            {
                NZSourNoParm data = new NZSourNoParm();
                data.qrcode = qrcode;
                string strdata = JsonHelp.ToString<NZSourNoParm>(data);
                byte[] loginInfo = Encoding.UTF8.GetBytes(strdata);
                // The body is the NZSourNoParm JSON encoded as UTF-8, sent with a matching JSON
                // content type.
                client.Headers.Add("Content-Type", "application/json;charset=utf-8");
                byte[] recData = null;
                recData = client.UploadData(new Uri(url), "POST", loginInfo);
                // A null reply returns an empty list with Res1 still null.
                if (recData == null)
                        return listReturn;
                string strRec =Encoding.UTF8.GetString(recData);
                NZSourNoResult resultOri = JsonHelp.ToObject<NZSourNoResult>(strRec);
                if (resultOri != null)
                {
                    // Both IsSuccess and a non-null Data are required; otherwise the failure is
                    // only logged and the empty list is returned.
                    if (resultOri.IsSuccess && resultOri.Data!=null)
                    {
                        Res1 = resultOri.Data;
                        if (Res1 != null)
                        {
                            // At most one entry is produced from the single returned SourItem:
                            // flow_id is converted to int by Utils.ToIntEx and SoftId comes from
                            // SysPara.softid.
                            listReturn.Add(new Nz_Sour_NO
                            {
                                Flow_id = Utils.ToIntEx(Res1.flow_id),
                                Item_Size = Res1.item_size,
                                Nz_no = Res1.nz_no,
                                Nz_No_qrCode = Res1.nz_no_qrcode,
                                SoftId = SysPara.softid
                            });
                        }
                        else
                        {
                            Log.WriteLog(typeof(PosProxy), new Exception("获取SourNo失败！字典库没有返回SourNO"));
                        }
                    }
                    else
                    {
                        Log.WriteLog(typeof(PosProxy), new Exception("获取SourNo失败！"));
                    }
                }
                else
                {
                    Log.WriteLog(typeof(PosProxy), new Exception("发生错误"));
                }
            }
            catch (Exception fex)
            {
                // Any exception, such as a network timeout or unreadable JSON, is logged and the
                // method still returns normally; if it is thrown after Res1 was set, the caller
                // gets a non-null Res1 with an empty list.
                Log.WriteLog(typeof(PosProxy), fex);
            }

            // The list has one element when the lookup succeeded and is empty otherwise.
            return listReturn;

        }
    }
}
