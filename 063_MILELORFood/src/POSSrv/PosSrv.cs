/*
 * Implements both service contracts on one WCF class and routes each call to business-layer
 * objects by an action value. Request passes the typed action to SrvCommand, which yields a
 * command whose Run receives the raw criteria text, and the elapsed time of each call is logged.
 * IOSAndroidRequest splits actions in two: a fixed set of seven is handled with the raw request
 * values, and every other action first goes through ChkRequestData. The checked data string from
 * that step goes to a handler chosen by the lower-cased action name. ThirdParty serves a single
 * case-sensitive action.
 */
using System;
using System.ServiceModel;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Token;
using System.ServiceModel.Web;
using MILELOR.Utility;
using MILELOR.Food.Srv.BLL;
using MILELOR.Food.Srv.SrvBLL;
using SrvBLL = MILELOR.Food.Srv.SrvBLL;

namespace MILELOR.Food.POSSrv
{
    /// <summary>
    /// PerCall gives each operation its own PosSrv instance, so the srvCmd field is never shared
    /// between calls even though ConcurrencyMode.Multiple allows concurrent calls; ASP.NET
    /// compatibility is allowed but not required.
    /// </summary>
    [ServiceBehavior(
        ConcurrencyMode = ConcurrencyMode.Multiple, InstanceContextMode = InstanceContextMode.PerCall)]
    [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode =
    System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    public class PosSrv : IPosSrv, IIOSAndroid
    {
        /// <summary>
        /// Created once per service instance; under PerCall that means one SrvCommand for each
        /// incoming operation.
        /// </summary>
        SrvCommand srvCmd = new SrvCommand();

        /// <summary>
        /// Returns whatever the command chosen for the action produces, or, on any exception, just
        /// the exception's message text, so an error reaches the caller as an ordinary string;
        /// every call, failed or not, logs the action description, criteria and elapsed
        /// milliseconds.
        /// </summary>
        public string Request(pubQueryModel action, string criteria)
        {
            string result = string.Empty;
            // Timer for the debug log in the finally block; it is stopped on both the success path
            // and the exception path before that log reads Elapsed.
            System.Diagnostics.Stopwatch swIns = new System.Diagnostics.Stopwatch();
            swIns.Reset();
            swIns.Start();
            try
            {
                Log.WriteDebug("接口开始");
                // GetInstance picks the command for the action, and Run receives the criteria
                // string unchanged; the two debug lines only bracket this call.
                result = srvCmd.GetInstance(action).Run(criteria);
                Log.WriteDebug("接口结束");
                swIns.Stop();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PosSrv), ex);
                // The client gets only the message; the full exception goes to the log on the line
                // above.
                result = ex.Message;
                swIns.Stop();
            }
            finally
            {
                // Runs after success or failure; the format is assembled from concatenated pieces
                // where {0} is the newline, {1} the action description, {2} the criteria and {3}
                // the milliseconds.
                Log.WriteDebug(typeof(PosSrv), string.Format("方法：Request,{0}" + "action:{1},{0}" + "criteria:{2}{0}" + "耗时{3}豪秒", Environment.NewLine, action.GetDescription(), criteria, swIns.Elapsed.TotalMilliseconds));
            }
            return result;
        }

        /// <summary>
        /// Passes the log model straight to BizToken; the activeusermonitoring action of
        /// IOSAndroidRequest reaches the same BizToken call only after its MD5 comparison and
        /// decryption.
        /// </summary>
        public void ActiveUserMonitoring(log_posverModel log)
        {
            new MILELOR.Food.BLL.Token.BizToken().ActiveUserMonitoring(log);
            return;
        }



        /// <summary>
        /// 心跳--用于APP
        /// </summary>
        public string GetDate()
        {
            // Server local time on a 24-hour clock with zero-padded fields, returned as a plain
            // string; the getdate action of IOSAndroidRequest returns the same text wrapped in a
            // serialized BizResult.
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public string Test(string sinput)
        {
            // Echoes the input unchanged, with no logging or processing.
            return sinput;
        }


        /// <summary>
        /// Entry point for mobile clients. The action is lower-cased, so matching ignores case, and
        /// action must not be null because ToLower is called before any try block. Unless a branch
        /// assigns result, the client receives the fallback text set below, which is a plain string
        /// rather than JSON.
        /// </summary>
        public string IOSAndroidRequest(string json, string md5, string key, string action)
        {
            // Bundles the three raw request values; the whitelisted handlers receive this whole
            // object, while the other branch only feeds its fields into ChkRequestData.
            RequestParam reqParam = new RequestParam();
            reqParam.Json = json;
            reqParam.Md5 = md5;
            reqParam.key = key;
            string result = "接口未实现！";
            // These seven actions skip ChkRequestData; the switch below has a case for each of
            // them, so its default is never reached from this branch.
            if (action.ToLower() == "down" || action.ToLower() == "login" || action.ToLower() == "logonrecord" || action.ToLower() == "testnetwork" || action.ToLower() == "test" || action.ToLower() == "activeusermonitoring" || action.ToLower() == "getdate")
            {
                switch (action.ToLower())
                {
                    case "down":
                        // down, login, logonrecord and testnetwork receive Json, Md5 and key
                        // unprocessed inside the RequestParam.
                        result = new SrvBLL.BLPosInfo().DownData(reqParam);
                        break;
                    case "login":
                        result = new SrvBLL.BLPosInfo().ServiceLogin(reqParam);
                        break;
                    case "logonrecord":
                        result = new SrvBLL.BLPosInfo().LogonRecord(reqParam);
                        break;
                    case "testnetwork":
                        // The only whitelisted action that writes a debug line before calling its
                        // handler.
                        Log.WriteDebug(this.GetType(), "进入网络");
                        result = new SrvBLL.BLPosInfo().TestNetwork(reqParam);
                        break;
                    case "test":
                        // Fixed plain-text reply without touching any business object.
                        result = "测试连接成功!";
                        break;
                    case "getdate":
                        // Unlike the fixed text of the test case, this reply is JSON: a BizResult
                        // whose oResult carries the time string.
                        BizResult brt = new BizResult { oResult = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), bResult = true };
                        result = JsonHelp.ToString(brt);
                        break;
                    case "activeusermonitoring":
                        BizResult br = new BizResult();
                        br.bResult = true;
                        // Error code 1001 marks a null or empty payload; nothing is recorded then.
                        if (string.IsNullOrEmpty(reqParam.Json))
                        {
                            br.sErrCode = 1001.ToStringEx();
                        }
                        else
                        {
                            // The hash is taken over the payload with every '-' turned into '+',
                            // so "ab-c" is hashed as "ab+c", while decryption below still receives
                            // the unchanged reqParam.Json; the client's md5 must therefore match
                            // the replaced text.
                            string requestjson = reqParam.Json.Replace("-", "+");
                            Log.WriteDebug(typeof(SrvBLL.BLPosInfo), "活跃用户监控 第一步：requestjson = " + requestjson + " ; reqParam.Json = " + reqParam.Json);
                            // The payload is decrypted and stored only when the computed MD5
                            // equals the supplied one.
                            if (HashEncode.GetMD5(requestjson) == reqParam.Md5)
                            {
                                try
                                {
                                    // IOEDString.Out receives the original payload and a fixed
                                    // key, and its result is then parsed as the JSON of a
                                    // log_posverModel.
                                    string decryptJson = IOEDString.Out(reqParam.Json, "DECRYPT_KEY_PLACEHOLDER");
                                    var log = new log_posverModel();
                                    log = JsonHelp.ToObject<log_posverModel>(decryptJson);
                                    // Same storage call as the ActiveUserMonitoring operation, now
                                    // with the decrypted model.
                                    new MILELOR.Food.BLL.Token.BizToken().ActiveUserMonitoring(log);
                                }
                                catch
                                {
                                    // Any exception from decryption, deserialization or storage
                                    // lands here and is reported only as error code 1002; the
                                    // exception itself is not logged, only a fixed debug message.
                                    br.sErrCode = 1002.ToStringEx();
                                    Log.WriteDebug(typeof(SrvBLL.BLPosInfo), "活跃用户监控第四步：解密Json错误");
                                }
                            }
                        }
                        // In this case the reply is a serialized BizResult on every path.
                        result = JsonHelp.ToString(br);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                BizResult br = new BizResult();
                try
                {

                    br.bResult = false;
                    // ChkRequestData replaces the BizResult created above; it receives the
                    // payload, hash and key, and on success carries the checked data in oResult.
                    br = MILELOR.Food.BLL.BLUitil.ChkRequestData(reqParam.Json, reqParam.Md5, reqParam.key);
                    // A failed check goes back to the client as a serialized BizResult without
                    // running any handler.
                    if (!br.bResult)
                    {
                        result = JsonHelp.ToString(br);
                        return result;
                    }
                    // The resulting string is the only input any handler below receives.
                    string data = br.oResult.ToStringEx();//获取解密数据
                    Log.WriteDebug("action:" + action + ",data:" + data);
                    // Each case creates a new business object, or calls a static one, and passes
                    // it data; the handler's return string is sent back as is. An action without a
                    // case leaves result at the fallback text from the top of the method.
                    switch (action.ToLower())
                    {
                        case "getgrant":
                            result = new  SrvBLL.BLPosInfo().GetGrant(data);
                            break;
                        case "sendmessage":
                            result = new SrvBLL.BLPosInfo().SendMessage(data);
                            break;
                        case "drtype":
                            result = new SrvBLL.BLDesk().DeskRoomType(data);
                            break;
                        case "bdroom":
                            result = new SrvBLL.BLDesk().BindDeskRoom(data);
                            break;
                        case "posins":
                            result = new SrvBLL.BLPosInfo().PosSaleInsert(data);
                            break;
                        case "getdesk":
                            result = new SrvBLL.BLDesk().GetDeskRomm(data);
                            break;
                        case "getmax":
                            result = new SrvBLL.BLPosInfo().GetSaleMaxNo(data);
                            break;
                        case "turndesk" ://转台
                            result = new SrvBLL.BLDesk().TurnDesk(data);
                            break;
                        case "uniondesk" ://并台
                            result = new SrvBLL.BLDesk().UnionDesk(data);
                            break;
                        case "chdesk":          //拼台
                            result = new SrvBLL.BLDesk().ChangeDesk(data);
                            break;
                        case "joindesk":          //拼台加新台
                            result = new SrvBLL.BLDesk().JoinDesk(data);
                            break;
                        case "upmasterret":    //修改账单返还
                            result = new SrvBLL.BLDesk().UpdateMasterRet(data);
                            break;
                        case "tuicai":         //退菜
                            result = new SrvBLL.BLDesk().RetreatFood(data);
                            break;
                        case "opendesk"://开台
                            result = new SrvBLL.BLDesk().OpenDesk(data);
                            break;
                        case "desklock":
                            result = new SrvBLL.BLDesk().DeskLock(data);
                            break;
                        case "updesk"://修改台位面积和用餐数
                            result = new SrvBLL.BLDesk().UpdateDesk(data);
                            break;
                        case "seldeskres"://查询预定
                            result = new SrvBLL.BLDesk().SelDeskReservation(data);
                            break;
                        case "cuicai"://催菜
                            result = new SrvBLL.BLDesk().ReminderFood(data);
                            break;
                        case "selnewcaipu"://查询最新菜谱信息
                            result = new SrvBLL.BLDesk().NewCaiPu(data);
                            break;
                        case "selsect":
                            result = new SrvBLL.BLDesk().NewCaiPu(data);
                            break;
                        case "exlockorder"://执行开台方法
                            result = new SrvBLL.BLOrderInfo().ExLockOrder(data);
                            break;
                        case "lockorder"://开台
                            result = new SrvBLL.BLOrderInfo().LockOrder(data);
                            break;
                        case "clearorder"://关台
                            result = new SrvBLL.BLOrderInfo().ClearOrder(data);
                            break;
                        case "getorder":
                            result = new SrvBLL.BLOrderInfo().GetOrder(data);
                            break;
                        case "getsale":
                            Log.WriteDebug("进入订单详情");
                            result = new SrvBLL.BLPosInfo().GetSale(data);
                            break;
                        case "qj":
                            result = new SrvBLL.BLPosInfo().QiJiao(data);
                            break;
                        case "addtemposins":
                            result = new SrvBLL.BLPosInfo().TemPosSaleInsert(data);
                            break;
                        case "gettemsale":
                            result = new SrvBLL.BLPosInfo().GetTemSale(data);
                            break;
                        case "scanrefuseorder":
                            result = new SrvBLL.BLPosInfo().ScanRefuseOrder(data);
                            break;
                        case "scanrefusegoods":
                            result = new SrvBLL.BLPosInfo().ScanRefuseGoods(data);
                            break;
                        case "scangetpagelst":
                            result = new SrvBLL.BLPosInfo().ScanGetPageLst(data);
                            break;
                        case "scanselectorderlist":
                            result = new SrvBLL.BLPosInfo().ScanSelectOrderList(data);
                            break;
                        case "scanautomaticordering":
                            result = new SrvBLL.BLPosInfo().ScanaAutomaticOrdering(data);
                            break;
                        case "scangetuntreated":
                            result = new SrvBLL.BLPosInfo().ScanGetUntreated(data);
                            break;
                        case "scanisoperate":
                            result = new SrvBLL.BLPosInfo().ScanIsOperate(data);
                            break;
                        case "deleteorder":
                            result = new SrvBLL.BLPosInfo().DeleteOrder(data);
                            break;
                        case "compareversions":
                            result = new SrvBLL.BLPosInfo().CompareVersions(data);
                            break;
                        case "getjhlst":
                            // The jh actions call static methods on BLSysJh instead of creating an
                            // instance.
                            result = BLSysJh.GetJhLst(data);
                            break;
                        case "getjhval":
                            result = BLSysJh.GetJhValue(data);
                            break;
                        case "authjh":
                            result = BLSysJh.AuthJh(data);
                            break;
                        case "savejh":
                            result = BLSysJh.SaveJh(data);
                            break;
                        case "getjhterminal":
                            result = BLSysJh.GetJhTerminal(data);
                            break;
                        case "uppeonum":
                            result = new SrvBLL.BLPosInfo().UpdatePeopleNum(data);
                            break;
                        case "getserlst":
                            result = new SrvBLL.BLPosService().GetServiceLst(data);
                            break;
                        case "saveser":
                            result = new SrvBLL.BLPosService().SaveService(data);
                            break;
                        case "insser":
                            result = new SrvBLL.BLPosService().InsertService(data);
                            break;
                        case "delser":
                            result = new SrvBLL.BLPosService().DeleteService(data);
                            break;
                        case "getqueuetype":
                            result = new SrvBLL.BLPosSortData().GetQueueDeskType(data);
                            break;
                        case "getqueuelist":
                            result = new SrvBLL.BLPosSortData().GetPosQueueList(data);
                            break;
                        case "insqueue":
                            result = new SrvBLL.BLPosSortData().InsertPosQueue(data);
                            break;
                        case "edt":
                            result = new SrvBLL.BLPosSortData().Edt(data);
                            break;
                        case "passnumber":
                            result = new SrvBLL.BLPosSortData().PassNumber(data);
                            break;
                        case "queryvipinfo"://查询会员信息
                            result = new SrvBLL.BLSettleAccounts().QueryVipInfo(data);
                            break;
                        case "queryvipdiscount"://会员折扣
                            result = new SrvBLL.BLSettleAccounts().QueryVipDiscount(data);
                            break;
                        case "cancelvipdiscount"://取消会员折扣
                            result = new SrvBLL.BLSettleAccounts().CancelVipDiscount(data);
                            break;
                        case "free"://单菜免单
                            result = new SrvBLL.BLSettleAccounts().Free(data);
                            break;
                        case "singleproductdiscount"://单菜打折
                            result = new SrvBLL.BLSettleAccounts().SingleProductDiscount(data);
                            break;
                        case "canceldiscount"://解除单菜打折
                            result = new SrvBLL.BLSettleAccounts().CancelDiscount(data);
                            break;
                        case "orderdiscount"://整单打折
                            result = new SrvBLL.BLSettleAccounts().OrderDiscount(data);
                            break;
                        case "cancelorderdiscount"://解除整单打折
                            result = new SrvBLL.BLSettleAccounts().CancelOrderDiscount(data);
                            break;
                        case "gethousecost"://获取餐厅系统设置信息
                            result = new SrvBLL.BLSettleAccounts().GetHouseCost(data);
                            break;
                        case "settleaccounts"://结算开台
                            result = new SrvBLL.BLSettleAccounts().SettleAccounts(data);
                            break;
                        case "memberdeduction"://会员抵扣现金，获取是否存在会员
                            result = new SrvBLL.BLSettleAccounts().MemberDeduction(data);
                            break;
                        case "choicemember"://选择会员
                            result = new SrvBLL.BLSettleAccounts().ChoiceMember(data);
                            break;
                        case "custompayment"://自定义结账
                            result = new SrvBLL.BLSettleAccounts().CustomPayment(data);
                            break;
                        case "getsysvalue"://获取对应线键值
                            result = new SrvBLL.BLSettleAccounts().GetSysValue(data);
                            break;
                        case "getsysvalueall"://获取对应键值对集合
                            result = new SrvBLL.BLSettleAccounts().GetSysValueAll(data);
                            break;
                        case "getposdecimal"://获取POS小数配置
                            result = new SrvBLL.BLSettleAccounts().GetPosDecimal(data);
                            break;
                        case "memberdever":    //会员抵扣（升级）
                            result = new SrvBLL.BLSettleAccounts().MemberDeductionVer(data);
                            break;
                        case "getpromotioninfo": //获取优惠信息
                            result = new SrvBLL.BLSettleAccounts().GetPromotionInfo(data);
                            break;
                        case "giftvoucherquery"://电子券查询
                            result = new SrvBLL.BLSettleAccounts().GiftVoucherQuery(data);
                            break;
                        case "tradingpay":
                            result = new SrvBLL.BLSettleAccounts().TradingPay(data);
                            break;
                        case "kcsetacc":
                            result = new SrvBLL.BLSettleAccounts().KuaiCanSettleAccounts(data);
                            break;
                        case "getsaleprice":
                            result = new SrvBLL.BLSettleAccounts().KuaiCanGetSalePrice(data);
                            break;
                        case "deal":
                            result = new SrvBLL.BLPosDeal().Deal(data);
                            break;
                        case "getdealno":
                            result = new SrvBLL.BLPosDeal().GetDealNo(data);
                            break;
                        case "getdealinfo":
                            result = new SrvBLL.BLPosDeal().GetDealInfo(data);
                            break;
                        case "getdealoff":
                            result = new SrvBLL.BLPosDeal().GetDealOff(data);
                            break;
                        case "getbedealoffxx":   //获取线下支付的转台数据
                            result = new SrvBLL.BLPosDeal().GetBeDealOffInfoByXianXia(data);
                            break;
                        case "getbedealal":
                            result = new SrvBLL.BLPosDeal().GetBeDealOffInfoByAL(data);
                            break;
                        case "getdealltal":
                            result = new SrvBLL.BLPosDeal().GetDealOffListByAL(data);
                            break;
                        case "getaffershiftal":
                            result = new SrvBLL.BLPosDeal().GetAfferShiftingByAL(data);
                            break;
                        case "insposlog":
                            result = new SrvBLL.BLPosDeal().InsertPosLog(data);
                            break;
                        case "selpossaleall":
                            result = new SrvBLL.BLPosDeal().SelPosSaleAll(data);
                            break;
                        case "selpossalebysheetno":
                            result = new SrvBLL.BLPosDeal().SelPosSaleBySheetNo(data);
                            break;
                        case "cookprintbysheetno":
                            result = new SrvBLL.BLPosDeal().O2O_CookPrintBySheetNo(data);
                            break;
                        case "selposmemo":
                            result = new SrvBLL.BLPosDeal().SelPosCodeMemo(data);
                            break;
                        case "seltaste":
                            result = new SrvBLL.BLDesk().SelTaste(data);
                            break;
                        case "inswzfpay":
                            result = new SrvBLL.BLSettleAccounts().InsWzfPay(data);
                            break;
                        case "getalemanlist":
                            result = new SrvBLL.BLPosInfo().GetSaleManList(data);
                            break;

                    }
                }
                catch (Exception ex)
                {
                    // Any exception thrown by ChkRequestData or a handler becomes a JSON BizResult
                    // with bResult false and errMsg set to the exception message, and is also
                    // written to the log.
                    br.bResult = false;
                    br.errMsg = ex.Message;
                    Log.WriteLog(typeof(PosSrv), ex);
                    result = JsonHelp.ToString(br);
                }
            }
            // Reached by both branches; the only early return is for a failed ChkRequestData
            // check.
            return result;
        }

        /// <summary>
        /// Unlike IOSAndroidRequest, action is matched exactly as sent, and json is used directly
        /// without ChkRequestData. A null action falls to the default case, since a C# string
        /// switch matches no case label for null.
        /// </summary>
        public string ThirdParty(string action, string json)
        {
            switch (action)
            {
                case "RowNumber":
                    //获取排序分单数据
                    MILELOR.Food.BLL.IBase<MILELOR.Food.Model.RowNumber.pos_sortdata_local, BizResult> btPosSortData = new MILELOR.Food.BLL.RowNumber.BizPosSortData_Local();
                    // json is read as the softid number, so "12" queries the sort data for softid
                    // 12 through the IBase GetPageLst call.
                    var n = btPosSortData.GetPageLst(new MILELOR.Food.Model.RowNumber.pos_sortdata_local { softid = json.ToIntEx() });
                    // Serialized with JsonHelp.ToTimeString rather than JsonHelp.ToString as
                    // elsewhere in this class.
                    return JsonHelp.ToTimeString(n);
                default:
                    // Plain-text reply for any other action, including other casings such as
                    // "rownumber".
                    return "方法未实现";
            }
        }





        /// <summary>
        /// Writes a debug line, then forces a full garbage collection and blocks until pending
        /// finalizers have run, so each call costs a whole-heap collection.
        /// </summary>
        public void Dispose()
        {
            Log.WriteDebug("释放接口");
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }

}
