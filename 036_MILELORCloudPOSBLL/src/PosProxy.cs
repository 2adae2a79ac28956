/*
 * Routes POS client requests to remote SOAP services and wraps each outcome in a Model.Result that
 * carries a success flag, the reply text, an error message and an error code. NetRequest passes
 * the work to NetCall.Run. DoNetRequest then either forwards the request to ConvertHelper for the
 * new POS, or checks the offline flags, picks one service operation by Condition and updates the
 * shared SysPara.Net flag from the outcome. The private Instance properties build a fresh
 * BasicHttpBinding client on every read, using an address from SysPara and the timeout from
 * GetTimeout. Most of the other public methods call one service operation, a raw HTTP POST or the
 * NZ goods endpoint. They log failures through Log.WriteLog and report them as a failed Result,
 * false or an empty value rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MILELOR.Cloud.POS.BLL.posSvr;
using System.Net;
using System.IO;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL.BwGds;
using System.ServiceModel;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 代理类
    /// </summary>
    public class PosProxy
    {
        /// <summary>
        /// Each client field is overwritten with a newly built client every time its Instance
        /// property is read, and nothing else reads it. It therefore holds only the most recent
        /// client, or null after a failed build.
        /// </summary>
        private static ServiceClient _instanceSvr = null;
        private static ServiceClient _instanceVipSvr = null;
        private static ServiceClient _instanceTestSvr = null;
        private static ServiceClient _instanceTestVipSvr = null;
        private static BWServiceSoapClient _instanceGdsSvr = null;
        private static object objInstance = new object();

        /// <summary>
        /// Public entry point for every Condition-based request. json is the payload, md5 and key
        /// go to the service unchanged, and the whole of DoNetRequest runs inside NetCall.Run,
        /// whose return value is passed straight back.
        /// </summary>
        public static MILELOR.Cloud.POS.Model.Result NetRequest(MILELOR.Cloud.POS.Model.Condition action, string json, string md5, string key)
        {
            // Mono's HttpWebRequest awaits the reply on the caller's SynchronizationContext (058 NetCall).
            return NetCall.Run(() => DoNetRequest(action, json, md5, key));
        }

        /// <summary>
        /// Builds the Result in three stages: new-POS forwarding, offline refusal, then one service
        /// call chosen by action. On success oResult holds the reply string and bResult is true. On
        /// failure bResult is false, and sErrCode says whether the network (NetNotConn) or
        /// something else (OtherEx) failed.
        /// </summary>
        private static MILELOR.Cloud.POS.Model.Result DoNetRequest(MILELOR.Cloud.POS.Model.Condition action, string json, string md5, string key)
        {
            // For the new POS, every action except 获取商品大图 goes to ConvertHelper.NetRequest, which
            // receives no md5. That path skips the offline checks, the timing log and the catch
            // blocks below, so nothing here catches an exception it throws.
            if (SysPara.IsNewPos&&action!=Condition.获取商品大图)
                return MILELOR.Cloud.Service.ServiceHttpPos.ConvertHelper.ConvertHelper.NetRequest(action,json,key);
            // r is created before the offline checks so that each early exit can fill it in and
            // return it.
            MILELOR.Cloud.POS.Model.Result r = new MILELOR.Cloud.POS.Model.Result();
            // Manual offline mode is checked first and also forces SysPara.Net to false. After
            // LostNet is cleared, the next request still fails at the Net check until something
            // sets Net back to true.
            if(SysPara.LostNet)
            {
                r.bResult = false;
                r.errMsg = "手动断网模式无法连接网络！";
                r.sErrCode = Utils.ToStringEx(MILELOR.Cloud.POS.Model.ResultCode.NetNotConn);
                SysPara.Net = false;
                return r;
            }
            // While Net is false this method refuses every request before touching the network,
            // and its own success path cannot run. Within this class, Net is set back to true only
            // by a successful GetSysVer, one of the Updata-style methods, SendHttpGet or
            // SendHttpPost.
            if (!SysPara.Net)
            {
                r.bResult = false;
                r.errMsg = "断网状态无法连接网络！";
                r.sErrCode = Utils.ToStringEx(MILELOR.Cloud.POS.Model.ResultCode.NetNotConn);
                SysPara.Net = false;
                return r;
            }
            // bResult is set to true before the call and every catch below clears it. It stays
            // true only if the chosen service call and the logging after it both complete.
            r.bResult = true;
            string rs = string.Empty;
            try
            {
                    // The stopwatch covers client construction, the remote call and everything up
                    // to the Stop call, and its total in milliseconds goes to the debug log below.
                    System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                    sw.Reset();
                    sw.Start();
                    
                    // Each case reads one Instance property, which builds a new client, then makes
                    // one synchronous call with the same three arguments. Stacked case labels let
                    // a Chinese Condition name and its English alias share one operation.
                    switch (action)
                    {
                        // AddYinYuanJiaoKuanDan and 现金账返款 both go through CashierPayout, so the
                        // service sees only json, md5 and key, never which of the two Conditions
                        // was used.
                        case Condition.AddYinYuanJiaoKuanDan:
                        case Condition.现金账返款:
                            rs = InstanceSvr.CashierPayout(json, md5, key);
                            break;
                        case Condition.南增扫码取商品:
                            rs = InstanceSvr.GetItemInfoFromNZ(json, md5, key);
                            break;
                        case Condition.添加南增SourNo:
                            rs = InstanceSvr.AddNzSourNo(json, md5, key);
                            break;
                        case Condition.南增SN码是否存在:
                            rs = InstanceSvr.ExistsItemFromNZNO(json, md5, key);
                            break;
                        case Condition.获取南增SourNo:
                            rs = InstanceSvr.GetNzSourNo(json, md5, key);
                            break;
                        case Condition.获取挂单详情:
                            rs = InstanceSvr.GetGuaDanDetailLst(json, md5, key);
                            break;
                        case Condition.获取挂单列表:
                            rs = InstanceSvr.GetGuaDanMasterList(json, md5, key);
                            break;
                        case Condition.删除挂单:
                            rs = InstanceSvr.DelGuaDan(json, md5, key);
                            break;
                        // These three login Conditions call Login on InstanceSvr at svrAddr. The
                        // member-server login further down calls the operation of the same name on
                        // InstanceVipSvr at vipAddr.
                        case Condition.登录:
                        case Condition.UserLogin:
                        case Condition.scale_login:
                            rs = InstanceSvr.Login(json, md5, key);
                            break;
                        case Condition.卡库存单唯一性验证:
                            rs = InstanceSvr.IsExistSaleSheetNo(json, md5, key);
                            break;
                        // Member operations like this one go through InstanceVipSvr, which points
                        // at SysPara.vipAddr. Moving a Condition between the two clients changes
                        // which server receives it.
                        case Condition.新增会员信息:
                            rs = InstanceVipSvr.NewVipInfo(json, md5, key);
                            break;
                        case Condition.修改会员信息:
                            rs = InstanceVipSvr.UpdateVipInfo(json, md5, key);
                            break;
                        case Condition.查询会员信息:
                            rs = InstanceVipSvr.SelectVipInfo(json, md5, key);
                            break;
                        case Condition.下载数据:
                            rs = InstanceSvr.DownLoadDataPage(json, md5, key);
                            break;
                        case Condition.数据可下载:
                            rs = InstanceSvr.IsDownData(json, md5, key);
                            break;
                        case Condition.获取免单号:
                            rs = InstanceVipSvr.GetFreeNO(json, md5, key);
                            break;
                        case Condition.获取进货单号:
                            rs = InstanceSvr.GetJhNo(json, md5, key);
                            break;
                        case Condition.柜台库存:
                            rs = InstanceSvr.SelectStock(json, md5, key);
                            break;
                        case Condition.获取批次过期日:
                            rs = InstanceSvr.GetStockValidDate(json, md5, key);
                            break;
                        // GetSQLSTOCKItemID and 获取库存详情 share SelectStockNum, while 查询库存详情 just
                        // below uses the separate SelectStockNumS operation.
                        case Condition.GetSQLSTOCKItemID:
                        case Condition.获取库存详情:
                            rs = InstanceSvr.SelectStockNum(json, md5, key);
                            break;
                        case Condition.查询库存详情:
                            rs = InstanceSvr.SelectStockNumS(json, md5, key);
                            break;
                        // 获取商品大图 is the only action that reaches this switch even when
                        // SysPara.IsNewPos is true, because the forwarding check above excludes
                        // it.
                        case Condition.获取商品大图:
                            rs = InstanceSvr.GetBigPic(json, md5, key);
                            break;
                        case Condition.获取当前最大单号:
                        case Condition.MaxSheetNo:
                            rs = InstanceSvr.GetMaxSheetNO(json, md5, key);
                            break;
                        case Condition.储值会员充值:
                            rs = InstanceVipSvr.Viprecharge(json, md5, key);
                            break;
                        case Condition.获取会员公共参数:
                            rs = InstanceVipSvr.GetPublicInfo(json, md5, key);
                            break;
                        case Condition.新增商品:
                            rs = InstanceSvr.NewItemInfo(json, md5, key);
                            break;
                        case Condition.可兑换礼品列表:
                            rs = InstanceVipSvr.GetGiftLst(json, md5, key);
                            break;
                        case Condition.积分兑换礼品:
                            rs = InstanceVipSvr.SaveScoreExchange(json, md5, key);
                            break;
                        case Condition.会员积分兑换明细:
                            rs = InstanceVipSvr.VipSoreExChange(json, md5, key);
                            break;
                        case Condition.会员卡可用校验:
                            rs = InstanceVipSvr.VipExistCardNo(json, md5, key);
                            break;
                        case Condition.获取会员赠送模式:
                            rs = InstanceVipSvr.GetStoreGive(json, md5, key);
                            break;
                        case Condition.会员储值充值查询:
                            rs = InstanceVipSvr.GetViprecharge(json, md5, key);
                            break;
                        case Condition.销售单查询:
                            rs = InstanceSvr.GetSaleMasterLst(json, md5, key);
                            break;
                        case Condition.SourNo服饰销售查询:
                            rs = InstanceSvr.GetSaleMasterList(json, md5, key);
                            break;
                        case Condition.销售单明细:
                            rs = InstanceSvr.GetSaleDetailLst(json, md5, key);
                            break;
                        case Condition.销售单明细新:
                            rs = InstanceSvr.GetSaleDetailNew(json, md5, key);
                            break;
                        case Condition.销售付款明细:
                            rs = InstanceSvr.GetSalePayLst(json, md5, key);
                            break;
                        // In the online-order group, each Chinese Condition is paired with a Wshop
                        // or PosShop alias, and both names reach the same operation.
                        case Condition.产生线上销售订单:
                        case Condition.WshopPosSelectOrder:
                            rs = InstanceSvr.GetWshopSaleMasterLst(json, md5, key);
                            break;
                        case Condition.记录线上订单扫码明细:
                        case Condition.PosShopOrderDetailInfo:
                            rs = InstanceSvr.GetWshopSaleDetailLst(json, md5, key);
                            break;
                        case Condition.记录线上订单付款单信息:
                        case Condition.PosShopOrderPayInfo:
                            rs = InstanceSvr.GetWshopSalePayLst(json, md5, key);
                            break;
                        case Condition.新增订单付款明细:
                        case Condition.WshopPosOrderUpdatePayInfo:
                            rs = InstanceSvr.UpdateWshopSalePayList(json, md5, key);
                            break;
                        case Condition.设置订单为出库状态:
                        case Condition.PosShopOrderStatusEdit:
                            rs = InstanceSvr.SetWshopOrderStatus(json, md5, key);
                            break;
                        case Condition.线上线下挂起退货:
                        case Condition.WshopHandUpRefund:
                            rs = InstanceSvr.WshopHandUpRefund(json, md5, key);
                            break;
                        case Condition.线上线下退货:
                        case Condition.WshopPosRefundPayment:
                            rs = InstanceSvr.WshopRefundPay(json, md5, key);
                            break;
                        case Condition.获取其他商品大图:
                            rs = InstanceSvr.GetOtherBigPic(json, md5, key);
                            break;
                        case Condition.进货单备份界面查询:
                            rs = InstanceSvr.GetJhLst(json, md5, key);
                            break;
                        case Condition.进货单备份:
                            rs = InstanceSvr.SaveJh(json, md5, key);
                            break;
                        case Condition.用户统计信息:
                            rs = InstanceSvr.SysUserStatistic(json, md5, key);
                            break;
                        case Condition.积分返现:
                            rs = InstanceVipSvr.GetVipRetuAmt(json, md5, key);
                            break;
                        case Condition.积分返利:
                            rs = InstanceVipSvr.GetVipRetuJF(json, md5, key);
                            break;
                        case Condition.积分转现金:
                            rs = InstanceVipSvr.IntegralChangeCash(json, md5, key);
                            break;
                        case Condition.积分返现查询:
                            rs = InstanceVipSvr.GetVipRetuAmtList(json, md5, key);
                            break;
                        case Condition.支付宝扫码充值:
                            rs = InstanceSvr.CYAlirecharge(json, md5, key);
                            break;
                        case Condition.微信扫码充值:
                            rs = InstanceSvr.CYWeiXinrecharge(json, md5, key);
                            break;
                        case Condition.储值余额变动流水:
                            rs = InstanceVipSvr.GetVipFlow(json, md5, key);
                            break;
                        case Condition.Pay退款查询附加数据:
                            rs = InstanceSvr.GetDeal(json, md5, key);
                            break;
                        case Condition.Pay退款查询:
                            rs = InstanceSvr.GetDealFlow(json, md5, key);
                            break;
                        // shop_stockmore_num and 南增扫码商品 share SelectStockNumFZ. The "query all
                        // goods" variants below use SelectStockFZ and, later, SelectStockFZNew.
                        case Condition.shop_stockmore_num:
                        case Condition.南增扫码商品:
                            rs = InstanceSvr.SelectStockNumFZ(json, md5, key);
                            break;
                        case Condition.南增扫码查询所有商品信息:
                            rs = InstanceSvr.SelectStockFZ(json, md5, key);
                            break;
                        case Condition.获取库存详情查询:
                            rs = InstanceSvr.SelectStockNumNew(json, md5, key);
                            break;
                        case Condition.查询库存详情及服饰信息:
                            rs = InstanceSvr.SelectStockNew(json, md5, key);
                            break;
                        case Condition.储值余额变动流水新:
                            rs = InstanceVipSvr.GetVipFlowNew(json, md5, key);
                            break;
                        case Condition.会员积分兑换礼品:
                            rs = InstanceVipSvr.SaveScoreExchangeNew(json, md5, key);
                            break;
                        case Condition.会员兑换品线上:
                            rs = InstanceVipSvr.WshopScoreExchange(json, md5, key);
                            break;
                        case Condition.GetExchangeMaster:
                            rs = InstanceSvr.GetExchangeMaster(json, md5, key);
                            break;
                        case Condition.GetExchangeDetail:
                            rs = InstanceSvr.GetExchangeDetail(json, md5, key);
                            break;
                        case Condition.CkeckOutExchangeItem:
                            rs = InstanceSvr.CkeckOutExchangeItem(json, md5, key);
                            break;
                        case Condition.停用会员卡:
                            rs = InstanceVipSvr.StopVipCardNo(json, md5, key);
                            break;
                        case Condition.补卡:
                            rs = InstanceVipSvr.SupplementVipCardNo(json, md5, key);
                            break;
                        case Condition.写入会员流水:
                            rs = InstanceVipSvr.WriteVipFlow(json, md5, key);
                            break;
                        case Condition.储值余额变动流水汇总数据:
                            rs = InstanceVipSvr.GetVipFlowCount(json, md5, key);
                            break;
                        case Condition.会员赠送礼品选择:
                            rs = InstanceVipSvr.GetVipGiveList(json, md5, key);
                            break;
                        case Condition.查询颜色CM信息:
                            rs = InstanceSvr.GetItemColorCm(json, md5, key);
                            break;
                        case Condition.会员寄存查看:
                            rs = InstanceVipSvr.GetVipStoragelist(json, md5, key);
                            break;
                        case Condition.会员寄存:
                            rs = InstanceVipSvr.VipStoreageIns(json, md5, key);
                            break;
                        case Condition.添加经手导购:
                            rs = InstanceVipSvr.VipStoreageInsAddSaleMan(json, md5, key);
                            break;
                        case Condition.会员取货:
                            rs = InstanceVipSvr.VipStoreageOut(json, md5, key);
                            break;
                        case Condition.添加经手导购2:
                            rs = InstanceVipSvr.VipStoreageOutAddSaleMan(json, md5, key);
                            break;
                        case Condition.查询寄存库存:
                            rs = InstanceVipSvr.SelectVipInsNum(json, md5, key);
                            break;
                        case Condition.查询寄存库存7非百威:
                            rs = InstanceVipSvr.SelectVipInsNums(json, md5, key);
                            break;
                        case Condition.可兑换礼券列表:
                            rs = InstanceVipSvr.GetGiftTokenList(json, md5, key);
                            break;
                        case Condition.查询会员类型商品分类:
                            rs = InstanceVipSvr.GetVipcpTypeItemCls(json, md5, key);
                            break;
                        case Condition.更新礼券信息:
                            rs = InstanceVipSvr.UpdateTokenInfo(json, md5, key);
                            break;
                        case Condition.查询是否存在赊账:
                            rs = InstanceVipSvr.SelectVipDebt(json, md5, key);
                            break;
                        // GetPosSetting and 更新基础资料 share DownloadSetup, while 关门更新基础资料 uses the
                        // separate DownloadShut operation.
                        case Condition.GetPosSetting:
                        case Condition.更新基础资料:
                            rs = InstanceSvr.DownloadSetup(json, md5, key);
                            break;
                        case Condition.关门更新基础资料:
                            rs = InstanceSvr.DownloadShut(json, md5, key);
                            break;
                        case Condition.InsertBakSetup:
                        case Condition.上传基础资料:
                            rs = InstanceSvr.UploadSetup(json, md5, key);
                            break;
                        // Unlike 登录 and UserLogin, these two Conditions call Login on the VIP
                        // client.
                        case Condition.会员服务器登录:
                        case Condition.GetUserKey:
                            rs = InstanceVipSvr.Login(json, md5, key);
                            break;
                        case Condition.查询POS侧单信息:
                        case Condition.POS_Order_Master_Select_28001:
                            rs = InstanceSvr.SelectPosOrderInfo(json, md5, key);
                            break;
                        case Condition.提交POS侧单信息:
                        case Condition.POS_Order_Master_Update_28002:
                            rs = InstanceSvr.UpPosOrderInfo(json, md5, key);
                            break;
                        case Condition.查询POS订单金额:
                        case Condition.POS_Sale_Order_Amt_161:
                            rs = InstanceSvr.SelectPosOrderAmt(json, md5, key);
                            break;
                        case Condition.查询订单金额:
                        case Condition.POS_Sale_Order_Amt_160:
                            rs = InstanceSvr.SelectOrderAmt(json, md5, key);
                            break;
                        case Condition.积分兑换礼券退回:
                            rs = InstanceVipSvr.IntegralChangeRetu(json, md5, key);
                            break;
                        case Condition.会员修改明文密码:
                            rs = InstanceVipSvr.UpdatePwd(json, md5, key);
                            break;
                        // 上传日志文件 and UploadLogPosver both reach UploadLogPosver on the main
                        // service.
                        case Condition.上传日志文件:
                        case Condition.UploadLogPosver:
                            rs = InstanceSvr.UploadLogPosver(json, md5, key);
                            break;
                        case Condition.改磁条补卡:
                            rs = InstanceVipSvr.SupplementMagVipCardNo(json, md5, key);
                            break;
                        case Condition.改磁条修改:
                            rs = InstanceVipSvr.StopMagVipCardNo(json, md5, key);
                            break;
                        case Condition.basic_stock_info:
                        case Condition.查询库存详情及服饰价:
                            rs = InstanceSvr.SelectStockNew2(json, md5, key);
                            break;
                        case Condition.shop_stockmore_info:
                        case Condition.南增扫码查询所有商品信息新:
                            rs = InstanceSvr.SelectStockFZNew(json, md5, key);
                            break;
                        case Condition.查询促销单头:
                            rs = InstanceSvr.GetPmMaster(json, md5, key);
                            break;
                        case Condition.查询促销单身:
                            rs = InstanceSvr.GetPmDetail(json, md5, key);
                            break;
                        case Condition.保存促销单:
                            rs = InstanceSvr.SavePmPriceMaster(json, md5, key);
                            break;
                        case Condition.删除促销单:
                            rs = InstanceSvr.DeletePmMaster(json, md5, key);
                            break;
                        case Condition.审批促销单:
                            rs = InstanceSvr.ApprovePmMaster(json, md5, key);
                            break;
                        case Condition.查卡在该店无免单类别:
                            rs = InstanceVipSvr.SelectNoTokenList(json, md5, key);
                            break;
                        case Condition.查询商品卡店使用限制:
                            rs = InstanceVipSvr.SelectVipBranchLimit(json, md5, key);
                            break;
                        case Condition.查询订货单:
                            rs = InstanceSvr.GetDingHuoOrderNum(json, md5, key);
                            break;
                        case Condition.更新进销存表:
                            rs = InstanceSvr.DownCheckData(json, md5, key);
                            break;
                        case Condition.查询更新数据量:
                            rs = InstanceSvr.DownCheckDataQty(json, md5, key);
                            break;
                        case Condition.店铺宝Master登录:
                            rs = InstanceSvr.DTLogin(json, md5, key);
                            break;
                        case Condition.店铺宝活动查询:
                            rs = InstanceSvr.DTGetJH(json, md5, key);
                            break;
                        case Condition.店铺宝查询首页信息:
                            rs = InstanceSvr.DTGetHomeInfo(json, md5, key);
                            break;
                        case Condition.店铺宝会员充值:
                            rs = InstanceSvr.DTUpBwPay(json, md5, key);
                            break;
                        case Condition.审批单据:
                            rs = InstanceSvr.ApproveSheet(json, md5, key);
                            break;
                        case Condition.查询调拨单:
                        case Condition.POS_pi:
                            rs = InstanceSvr.SelectPiMaster(json, md5, key);
                            break;
                        case Condition.查询配货单:
                            rs = InstanceSvr.SelectPdMaster(json, md5, key);
                            break;
                        case Condition.查询出货单身:
                            rs = InstanceSvr.SelectPdDetail(json, md5, key);
                            break;
                        case Condition.查询调拨单身:
                        case Condition.POS_piDetail:
                            rs = InstanceSvr.SelectPiDetail(json, md5, key);
                            break;
                        case Condition.查询调拨单身新:
                        case Condition.POS_PIDetail:
                            rs = InstanceSvr.SelectPiDetailNew(json, md5, key);
                            break;
                        case Condition.更新商品主表信息:
                            rs = InstanceSvr.UpdateItemInfo(json, md5, key);
                            break;
                        case Condition.修改操作员密码:
                            rs = InstanceSvr.UpOperPwd(json, md5, key);
                            break;
                        case Condition.查询商品有效期:
                            rs = InstanceSvr.SelectStockValidDate(json, md5, key);
                            break;
                        case Condition.会员手机号是否存在:
                            rs = InstanceVipSvr.VipExistMobile(json, md5, key);
                            break;
                        case Condition.查询会员礼品清单:
                            rs = InstanceVipSvr.GetVipGiftList(json, md5, key);
                            break;
                        case Condition.查询会员的礼品使用门店列表:
                            rs = InstanceVipSvr.GetVipGiftUseBranchList(json, md5, key);
                            break;
                        case Condition.手机线上获取PosMaster_List:
                            rs = InstanceSvr.DealPosMasterQuery(json, md5, key);
                            break;
                        case Condition.获取开票信息:
                            rs = InstanceSvr.GetInvoiceLoginInfo(json, md5, key);
                            break;
                        case Condition.获取某个流水号的SaleMaster表信息:
                            rs = InstanceSvr.GetLastSaleMaster(json, md5, key);
                            break;
                        case Condition.会员管理页面按手机号禁用THR:
                            break;
                        case Condition.根据手机不能取绿包:
                            break;
                        case Condition.删除会员所属钱包:
                            break;
                        case Condition.验证会员手机:
                            rs = InstanceVipSvr.SendMsg(json, md5, key);
                            break;
                        case Condition.查询享受礼品的会员:
                            rs = InstanceVipSvr.SelectVpayVip(json, md5, key);
                            break;
                        case Condition.验证并注册会员:
                            rs = InstanceVipSvr.VpayNewVip(json, md5, key);
                            break;
                        case Condition.获取会员未结清赊账:
                            rs = InstanceVipSvr.GetUnsettledVipDebt(json, md5, key);
                            break;
                        case Condition.会员空卡异动:
                            rs = InstanceVipSvr.VipRePayment(json, md5, key);
                            break;
                        case Condition.获取会员赊账:
                            rs = InstanceVipSvr.GetVipDebt(json, md5, key);
                            break;
                        // 会员还款 is sent to InstanceSvr, not the VIP client, even though the
                        // neighbouring debt queries use InstanceVipSvr.
                        case Condition.会员还款:
                            rs = InstanceSvr.vipRePay(json, md5, key);
                            break;
                        case Condition.查询需购单据:
                            rs = InstanceSvr.GetPrSheet(json, md5, key);
                            break;
                        case Condition.查询需购单身:
                            rs = InstanceSvr.GetPrData(json, md5, key);
                            break;
                        case Condition.生成需购单:
                            rs = InstanceSvr.AddPr(json, md5, key);
                            break;
                        // 查询采购需求申请 and the GetVpaySheet case further down call the same operation
                        // through separate cases. The same holds for the Add and Delete pairs.
                        case Condition.查询采购需求申请:
                            rs = InstanceSvr.GetVpaySheet(json, md5, key);
                            break;
                        case Condition.生成采购需求申请:
                            rs = InstanceSvr.AddVpaySheet(json, md5, key);
                            break;
                        case Condition.删除采购需求申请:
                            rs = InstanceSvr.DeleteVpaySheet(json, md5, key);
                            break;
                        case Condition.查询退厂索引表:
                        case Condition.GetIsRetSheet:
                            rs = InstanceSvr.GetRetMasterList(json, md5, key);
                            break;
                        case Condition.判断该交易是否已上传:
                            rs = InstanceSvr.GetExisitDeal(json, md5, key);
                            break;
                        case Condition.关门清空:
                            rs = InstanceSvr.GetDataClearFlow(json, md5, key);
                            break;
                        case Condition.查询进货订单:
                        case Condition.POS_po:
                            rs = InstanceSvr.SelectPoMaster(json, md5, key);
                            break;
                        case Condition.查询进货订单身:
                        case Condition.POS_podetail:
                            rs = InstanceSvr.SelectPoDetail(json, md5, key);
                            break;
                        case Condition.查询进货订单身ForPoMore:
                            rs = InstanceSvr.SelectPoDetailmore(json, md5, key);
                            break;
                        case Condition.查询退厂订单:
                            rs = InstanceSvr.SelectRoMaster(json, md5, key);
                            break;
                        case Condition.查询退厂订单身:
                            rs = InstanceSvr.SelectRoDetail(json, md5, key);
                            break;
                        case Condition.查询退厂订单身ForPoMore:
                            rs = InstanceSvr.SelectRoDetailmore(json, md5, key);
                            break;
                        case Condition.保存进货单:
                        case Condition.POS_NewPI:
                            rs = InstanceSvr.AddPI(json, md5, key);
                            break;
                        case Condition.保存退厂单:
                        case Condition.POS_addro:
                            rs = InstanceSvr.AddRO(json, md5, key);
                            break;
                        case Condition.获取供应商公司门店:
                            rs = InstanceSvr.GetSupBranch(json, md5, key);
                            break;
                        case Condition.获取调拨单价和POImemo:
                        case Condition.POS_GetPIPri:
                            rs = InstanceSvr.GetPIPri(json, md5, key);
                            break;
                        case Condition.获取退厂明细:
                        case Condition.POS_GetpoDetail:
                            rs = InstanceSvr.GetRODetail(json, md5, key);
                            break;
                        case Condition.线下获取门店信息:
                            rs = InstanceSvr.GetPosInfo(json, md5, key);
                            break;
                        case Condition.获取折扣码信息:
                            rs = InstanceSvr.GetZKMInfo(json, md5, key);
                            break;
                        case Condition.获取折扣码列表:
                            rs = InstanceSvr.GetZKMLst(json, md5, key);
                            break;
                        case Condition.更新单据打印次数:
                            rs = InstanceSvr.UpdatePrintNum(json, md5, key);
                            break;
                        // This case calls the same IsDataClear operation as the public IsDataClear
                        // method, but it goes through the offline checks and passes the caller's
                        // key instead of SysPara.Key.
                        case Condition.判断该天流水是否已清空:
                            rs = InstanceSvr.IsDataClear(json, md5, key);
                            break;
                        case Condition.大数据包可下载:
                            rs = InstanceSvr.CheckBigDataDownLoad(json, md5, key);
                            break;
                        case Condition.下载大包数据:
                            rs = InstanceSvr.BigDataDownLoad(json, md5, key);
                            break;
                        case Condition.线下获取缴款单数据:
                            rs = InstanceSvr.GetDayPay(json, md5, key);
                            break;
                        case Condition.GetVpaySheet:
                            rs = InstanceSvr.GetVpaySheet(json, md5, key);
                            break;
                        case Condition.AddVpaySheet:
                            rs = InstanceSvr.AddVpaySheet(json, md5, key);
                            break;
                        case Condition.DelVpaySheet:
                            rs = InstanceSvr.DeleteVpaySheet(json, md5, key);
                            break;
                    }
                    // oResult holds the raw reply text for the caller to parse. A Condition with
                    // no case here leaves it as string.Empty while bResult stays true.
                    r.oResult = rs;
                    // Reaching this point means the service call returned, so the shared Net flag
                    // is confirmed as true.
                    SysPara.Net = true;
                    sw.Stop();
                    // When a key is set, the logged payload is IOEDString.Out of json with the
                    // first eight characters of SysPara.Key; otherwise it is json itself. A key
                    // shorter than eight characters makes Substring throw. The general catch then
                    // marks the request failed, even though oResult already holds the reply.
                    string sjson = string.IsNullOrEmpty(SysPara.Key) ? json : IOEDString.Out(json, SysPara.Key.Substring(0, 8));
                    // Enum.GetName gives the declared Condition name for the log line, and the
                    // elapsed time is written in milliseconds.
                    Log.WriteDebug(string.Format("调用PosProxy.NetRequest,action:{0}，Json:【{1}】，花费时间:{2}毫秒", System.Enum.GetName(typeof(MILELOR.Cloud.POS.Model.Condition), action), sjson, sw.Elapsed.TotalMilliseconds));
            }
            catch (WebException ex)
            {
                // A WebException means the HTTP transport failed. The request counts as a lost
                // connection, and Net drops to false so that later NetRequest calls fail fast.
                r.bResult = false;
                r.errMsg = "网络无法连接！";
                r.sErrCode = Utils.ToStringEx(MILELOR.Cloud.POS.Model.ResultCode.NetNotConn);
                Log.WriteLog(typeof(PosProxy), ex);
                SysPara.Net = false;
            }
            catch (FaultException ex)
            {
                // The service answered with a fault, so the connection stands.
                r.bResult = false;
                // FaultException derives from CommunicationException, so this clause must stay
                // before the CommunicationException one. It reports OtherEx and leaves Net
                // unchanged.
                r.errMsg = "网络无法连接！";
                Log.WriteLog(typeof(PosProxy), ex);
                r.sErrCode = Utils.ToStringEx(MILELOR.Cloud.POS.Model.ResultCode.OtherEx);
            }
            catch (CommunicationException ex)
            {
                // Other WCF communication failures, such as EndpointNotFoundException or an
                // exceeded message-size quota, count as a lost connection, just like a
                // WebException.
                r.bResult = false;
                r.errMsg = "网络无法连接！";
                Log.WriteLog(typeof(PosProxy), ex);
                r.sErrCode = Utils.ToStringEx(MILELOR.Cloud.POS.Model.ResultCode.NetNotConn);
                SysPara.Net = false;
            }
            catch (Exception ex)
            {
                // Anything else, including a null client from a failed Instance getter or an
                // exception thrown while logging, reports OtherEx and leaves Net as it was.
                r.bResult = false;
                Log.WriteLog(typeof(PosProxy), ex);
                r.sErrCode = Utils.ToStringEx(MILELOR.Cloud.POS.Model.ResultCode.OtherEx);
                r.errMsg = "网络异常！";
            }
            return r;
        }

        /// <summary>
        /// http请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static MILELOR.Cloud.POS.Model.Result Post(string url, string param)
        {
            // Sends param to url as a UTF-8, form-urlencoded POST body and returns the full
            // response text in oResult. Unlike DoNetRequest, it ignores LostNet and Net and does
            // not go through NetCall.Run.
            MILELOR.Cloud.POS.Model.Result r = new MILELOR.Cloud.POS.Model.Result();
            try
            {
                System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest)WebRequest.Create(url);
                Encoding encoding = Encoding.UTF8;
                // ContentLength must be the byte count, not the character count. For example,
                // param "a=中" is 3 characters but 5 UTF-8 bytes, so the header says 5.
                byte[] mybyte = Encoding.UTF8.GetBytes(param);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                httpWebRequest.ContentLength = mybyte.Length;
                // The body is written and its stream disposed before GetResponse, which sends the
                // request and waits for the reply.
                using (Stream stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(mybyte, 0, mybyte.Length);
                    stream.Close();
                }
                // GetResponse throws WebException for a non-success HTTP status as well as for a
                // transport failure, so both cases land in the first catch.
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    // The reply is decoded as UTF-8 whatever charset the server declares.
                    using (StreamReader myStreamReader = new StreamReader(httpWebResponse.GetResponseStream(), encoding))
                    {
                        r.bResult = true;
                        r.oResult = myStreamReader.ReadToEnd().ToString();

                    }
                }
                return r;
            }
            catch (WebException ex)
            {
                // Only this WebException branch marks the shared Net flag offline.
                r.bResult = false;
                r.errMsg = "网络无法连接！";
                r.sErrCode = Utils.ToStringEx(MILELOR.Cloud.POS.Model.ResultCode.NetNotConn);
                Log.WriteLog(typeof(PosProxy), ex);
                SysPara.Net = false;
            }
            catch (CommunicationException ex)
            {
                // Here a CommunicationException reports OtherEx and leaves Net alone, whereas
                // DoNetRequest treats it as NetNotConn.
                r.bResult = false;
                r.errMsg = "网络无法连接！";
                Log.WriteLog(typeof(PosProxy), ex);
                r.sErrCode = Utils.ToStringEx(MILELOR.Cloud.POS.Model.ResultCode.OtherEx);
            }
            catch (Exception ex)
            {
                r.bResult = false;
                Log.WriteLog(typeof(PosProxy), ex);
                r.sErrCode = Utils.ToStringEx(MILELOR.Cloud.POS.Model.ResultCode.OtherEx);
                r.errMsg = "网络异常！";
            }
            return r;
        }


        /// <summary>
        /// 获取更新文件
        /// </summary>
        /// <param name="strVer"></param>
        /// <returns></returns>
        public static MILELOR.Cloud.POS.Model.Result GetUpFilesInfo(string strVer)
        {
            // Fetches the update file information for strVer from the main service. It makes no
            // LostNet or Net check, and success does not set Net to true.
            MILELOR.Cloud.POS.Model.Result r = new MILELOR.Cloud.POS.Model.Result();
            r.bResult = true;
            string rs = string.Empty;
            try
            {
                // NetCall.Run returns the service's string, which is stored unparsed in oResult.
                rs = NetCall.Run(() => InstanceSvr.GetUpdateFiles(strVer));
                r.oResult = rs;
            }
            catch (WebException ex)
            {
                r.bResult = false;
                r.errMsg = "网络无法连接！";
                r.sErrCode = Utils.ToStringEx(MILELOR.Cloud.POS.Model.ResultCode.NetNotConn);
                Log.WriteLog(typeof(PosProxy), ex);
                SysPara.Net = false;
            }
            catch (Exception ex)
            {
                r.bResult = false;
                Log.WriteLog(typeof(PosProxy), ex);
                r.sErrCode = Utils.ToStringEx(MILELOR.Cloud.POS.Model.ResultCode.OtherEx);
                r.errMsg = "网络异常！";
            }
            return r;
        }

        /// <summary>
        /// Same shape as GetUpFilesInfo but calls GetUpdateFileZip with strListFiles. A
        /// WebException also sets Net to false, while other errors leave it unchanged.
        /// </summary>
        public static MILELOR.Cloud.POS.Model.Result GetUpFilesZip(string strListFiles)
        {
            MILELOR.Cloud.POS.Model.Result r = new MILELOR.Cloud.POS.Model.Result();
            r.bResult = true;
            string rs = string.Empty;
            try
            {
                rs = NetCall.Run(() => InstanceSvr.GetUpdateFileZip(strListFiles));
                r.oResult = rs;
            }
            catch (WebException ex)
            {
                r.bResult = false;
                r.errMsg = "网络无法连接！";
                r.sErrCode = Utils.ToStringEx(MILELOR.Cloud.POS.Model.ResultCode.NetNotConn);
                Log.WriteLog(typeof(PosProxy), ex);
                SysPara.Net = false;
            }
            catch (Exception ex)
            {
                r.bResult = false;
                Log.WriteLog(typeof(PosProxy), ex);
                r.sErrCode = Utils.ToStringEx(MILELOR.Cloud.POS.Model.ResultCode.OtherEx);
                r.errMsg = "网络异常！";
            }
            return r;
        }

        /// <summary>
        /// 确认系统版本是否最新
        /// </summary>
        /// <returns></returns>
        public static MILELOR.Cloud.POS.Model.Result GetSysVer()
        {
            // r is not marked successful up front. bResult becomes true only together with Net,
            // once ChkVer returns.
            MILELOR.Cloud.POS.Model.Result r = new MILELOR.Cloud.POS.Model.Result();
            try
            {
                r.oResult = NetCall.Run(() => InstanceSvr.ChkVer());
                // The chained assignment sets bResult to true and confirms the shared Net flag,
                // which is one of the ways Net recovers after DoNetRequest has marked it false.
                SysPara.Net = r.bResult = true;
            }
            catch (WebException ex)
            {
                r.errMsg = "网络出现异常！";
                r.sErrCode = Utils.ToStringEx(MILELOR.Cloud.POS.Model.ResultCode.NetNotConn);
                Log.WriteLog(typeof(PosProxy), ex);
                SysPara.Net = false;
            }
            catch (Exception ex)
            {
                // Here any failure, not just a WebException, marks Net as false.
                SysPara.Net = false;
                Log.WriteLog(typeof(PosProxy), ex);
                r.sErrCode = Utils.ToStringEx(MILELOR.Cloud.POS.Model.ResultCode.OtherEx);
                r.errMsg = "网络出现异常！";
            }
            return r;
        }

        /// <summary>
        /// 确认系统版本是否最新
        /// </summary>
        /// <returns></returns>
        public static MILELOR.Cloud.POS.Model.Result GetSysVer(string sProName)
        {
            // This overload asks GetVer about sProName. It sets no sErrCode on failure, so callers
            // can rely only on bResult and errMsg.
            MILELOR.Cloud.POS.Model.Result r = new MILELOR.Cloud.POS.Model.Result();
            try
            {
                r.oResult = NetCall.Run(() => InstanceSvr.GetVer(sProName));
                SysPara.Net = r.bResult = true;
            }
            catch (WebException ex)
            {
                r.errMsg = "网络出现异常！";
                Log.WriteLog(typeof(PosProxy), ex);
                SysPara.Net = false;
            }
            catch (Exception ex)
            {
                SysPara.Net = false;
                Log.WriteLog(typeof(PosProxy), ex);
                r.errMsg = "网络出现异常！";
            }
            return r;
        }

        /// <summary>
        /// 获取上传的阿里云OSS数据
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public static MILELOR.Cloud.POS.Model.Result GetOSSAddress(string softid)
        {
            // Reads the OSS address for softid. Neither success nor failure touches SysPara.Net.
            MILELOR.Cloud.POS.Model.Result r = new Model.Result();
            r.bResult = true;
            try
            {
                r.oResult = NetCall.Run(() => InstanceSvr.GetOSSAddress(softid));
            }
            catch (WebException ex)
            {
                r.errMsg = "网络出现异常！";
                Log.WriteLog(typeof(PosProxy), ex);
                r.bResult = false;
            }
            catch (Exception ex)
            {
                r.bResult = false;
                Log.WriteLog(typeof(PosProxy), ex);
                r.errMsg = "网络出现异常！";
            }
            return r;
        }

        /// <summary>
        /// 确认是否能连接网络
        /// </summary>
        /// <returns></returns>
        public static bool TestNet()
        {
            // Probes the main service with Test. The lambda returns true only so that NetCall.Run
            // has a value to return, and that value is discarded. Any exception yields false, and
            // SysPara.Net is not updated either way.
            try
            {
                NetCall.Run(() => { InstanceSvr.Test(); return true; });
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PosProxy), ex);
            }
            return false;
        }

        /// <summary>
        /// 确认是否能连接网络
        /// </summary>
        /// <returns></returns>
        public static bool TestNetMain()
        {
            // InstanceTestSvr is built the same way, and at the same svrAddr, as InstanceSvr, so
            // this probe reaches the same endpoint as TestNet.
            try
            {
                NetCall.Run(() => { InstanceTestSvr.Test(); return true; });
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PosProxy), ex);
            }
            return false;
        }

        /// <summary>
        /// 确认会员后台是否能连接网络
        /// </summary>
        /// <returns></returns>
        public static bool TestVipNet()
        {
            // Unlike TestNet, this probe records its outcome in SysPara.VipNet. Both catch clauses
            // do the same thing.
            try
            {
                NetCall.Run(() => { InstanceVipSvr.Test(); return true; });
                SysPara.VipNet = true;
                return true;
            }
            catch (WebException ex)
            {
                Log.WriteLog(typeof(PosProxy), ex);
                SysPara.VipNet = false;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PosProxy), ex);
                SysPara.VipNet = false;
            }
            return false;
        }

        /// <summary>
        /// 确认会员后台是否能连接网络
        /// </summary>
        /// <returns></returns>
        public static bool TestVipNetMain()
        {
            // Same probe as TestVipNet, made through InstanceTestVipSvr, which also targets
            // SysPara.vipAddr.
            try
            {
                NetCall.Run(() => { InstanceTestVipSvr.Test(); return true; });
                SysPara.VipNet = true;
                return true;
            }
            catch (WebException ex)
            {
                Log.WriteLog(typeof(PosProxy), ex);
                SysPara.VipNet = false;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PosProxy), ex);
                SysPara.VipNet = false;
            }
            return false;
        }

        /// <summary>
        /// 获取百威公共库数据
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public static MILELOR.Cloud.POS.Model.Result GetBwGdsInfo(string barcode)
        {
            // Looks up barcode in the dictionary service at srvBwGds. It honours LostNet but not
            // Net, and calls the client directly rather than through NetCall.Run.
            MILELOR.Cloud.POS.Model.Result r = new MILELOR.Cloud.POS.Model.Result();
            r.bResult = true;
            string rs1 = string.Empty, rs2 = string.Empty;
            if (SysPara.LostNet)
            {
                r.bResult = false;
                r.errMsg = "手动断网无法访问百威公共字典库！";
                r.sErrCode = Utils.ToStringEx(MILELOR.Cloud.POS.Model.ResultCode.NetNotConn);
                return r;
            }
            try
            {
                // bResult comes from the service's boolean return and oResult from the first out
                // value; the second out value is discarded. A null client from InstanceGdsSvr
                // throws here and lands in the general catch as OtherEx.
                r.bResult = InstanceGdsSvr.GetGoodsInfosJson("YOUR_GDS_CODE", barcode, out rs1, out rs2);
                r.oResult = rs1;
            }
            catch (WebException ex)
            {
                r.bResult = false;
                r.errMsg = "网络无法连接！";
                r.sErrCode = Utils.ToStringEx(MILELOR.Cloud.POS.Model.ResultCode.NetNotConn);
                Log.WriteLog(typeof(PosProxy), ex);
                // A WebException from this dictionary service also marks the main Net flag false,
                // after which NetRequest refuses requests.
                SysPara.Net = false;
            }
            catch (Exception ex)
            {
                r.bResult = false;
                Log.WriteLog(typeof(PosProxy), ex);
                r.sErrCode = Utils.ToStringEx(MILELOR.Cloud.POS.Model.ResultCode.OtherEx);
                r.errMsg = "网络异常！";
            }
           
            return r;
        }

        /// <summary>
        /// Builds a new client for the dictionary service at srvBwGds on every access. If
        /// construction throws, the error is logged and the getter returns null.
        /// </summary>
        static MILELOR.Cloud.POS.BLL.BwGds.BWServiceSoapClient InstanceGdsSvr
        {
            get
            {
                int iTimeout = GetTimeout();
                try
                {

                    BasicHttpBinding httpBind = new BasicHttpBinding();
                    // TimeSpan(0, 0, iTimeout) treats the value as seconds. The default of 3000
                    // gives 50 minutes for each of the four timeouts, and the smallest accepted
                    // value, 300, gives 5 minutes.
                    httpBind.ReceiveTimeout = new TimeSpan(0, 0, iTimeout);
                    httpBind.OpenTimeout = new TimeSpan(0, 0, iTimeout);
                    httpBind.SendTimeout = new TimeSpan(0, 0, iTimeout);
                    httpBind.CloseTimeout = new TimeSpan(0, 0, iTimeout);
                    // Larger replies are rejected when the call is made, and the error surfaces as
                    // a CommunicationException.
                    httpBind.MaxReceivedMessageSize = 256548536L;
                    // The array and string quotas are raised to int.MaxValue so that large text or
                    // byte fields in a reply are not rejected by the default reader limits.
                    httpBind.ReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas() { MaxArrayLength = 2147483647, MaxStringContentLength = 2147483647 };
                    _instanceGdsSvr = new MILELOR.Cloud.POS.BLL.BwGds.BWServiceSoapClient(httpBind, new EndpointAddress(SysPara.srvBwGds));
                }
                catch (Exception ex)
                {
                    // On failure the field is reset to null, so the getter never returns a client
                    // left over from an earlier read.
                    _instanceGdsSvr = null;
                    Log.WriteLog(typeof(PosProxy), ex);
                }
                return _instanceGdsSvr;
            }
        }

        /// <summary>
        /// Builds a new client for the main POS service at SysPara.svrAddr on every read, with the
        /// same binding settings as the dictionary client. The field holds only the latest client,
        /// and a construction failure is logged and yields null.
        /// </summary>
        static MILELOR.Cloud.POS.BLL.posSvr.ServiceClient InstanceSvr
        {
            get
            {
                int iTimeout = GetTimeout();
                try
                {

                    BasicHttpBinding httpBind = new BasicHttpBinding();
                    httpBind.ReceiveTimeout = new TimeSpan(0, 0, iTimeout);
                    httpBind.OpenTimeout = new TimeSpan(0, 0, iTimeout);
                    httpBind.SendTimeout = new TimeSpan(0, 0, iTimeout);
                    httpBind.CloseTimeout = new TimeSpan(0, 0, iTimeout);
                    httpBind.MaxReceivedMessageSize = 256548536L;
                    httpBind.ReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas() { MaxArrayLength = 2147483647, MaxStringContentLength = 2147483647 };
                    _instanceSvr = new ServiceClient(httpBind, new EndpointAddress(SysPara.svrAddr));
                }
                catch (Exception ex)
                {
                    _instanceSvr = null;
                    Log.WriteLog(typeof(PosProxy), ex);
                }
                return _instanceSvr;
            }
        }

        /// <summary>
        /// Same construction as InstanceSvr but against SysPara.vipAddr. Each read yields a
        /// distinct client, so two calls in a row never share one.
        /// </summary>
        static MILELOR.Cloud.POS.BLL.posSvr.ServiceClient InstanceVipSvr
        {
            get
            {
                int iTimeout = GetTimeout();
                try
                {

                    BasicHttpBinding httpBind = new BasicHttpBinding();
                    httpBind.ReceiveTimeout = new TimeSpan(0, 0, iTimeout);
                    httpBind.OpenTimeout = new TimeSpan(0, 0, iTimeout);
                    httpBind.SendTimeout = new TimeSpan(0, 0, iTimeout);
                    httpBind.CloseTimeout = new TimeSpan(0, 0, iTimeout);
                    httpBind.MaxReceivedMessageSize = 256548536L;
                    httpBind.ReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas() { MaxArrayLength = 2147483647, MaxStringContentLength = 2147483647 };
                    _instanceVipSvr = new ServiceClient(httpBind, new EndpointAddress(SysPara.vipAddr));
                }
                catch (Exception ex)
                {
                    _instanceVipSvr = null;
                    Log.WriteLog(typeof(PosProxy), ex);
                }
                return _instanceVipSvr;

            }
        }

        /// <summary>
        /// Identical to InstanceSvr, svrAddr endpoint included, but it stores its client in
        /// _instanceTestSvr. In this class only TestNetMain reads it.
        /// </summary>
        static MILELOR.Cloud.POS.BLL.posSvr.ServiceClient InstanceTestSvr
        {
            get
            {
                int iTimeout = GetTimeout();
                try
                {

                    BasicHttpBinding httpBind = new BasicHttpBinding();
                    httpBind.ReceiveTimeout = new TimeSpan(0, 0, iTimeout);
                    httpBind.OpenTimeout = new TimeSpan(0, 0, iTimeout);
                    httpBind.SendTimeout = new TimeSpan(0, 0, iTimeout);
                    httpBind.CloseTimeout = new TimeSpan(0, 0, iTimeout);
                    httpBind.MaxReceivedMessageSize = 256548536L;
                    httpBind.ReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas() { MaxArrayLength = 2147483647, MaxStringContentLength = 2147483647 };
                    _instanceTestSvr = new ServiceClient(httpBind, new EndpointAddress(SysPara.svrAddr));
                }
                catch (Exception ex)
                {
                    _instanceTestSvr = null;
                    Log.WriteLog(typeof(PosProxy), ex);
                }
                return _instanceTestSvr;
            }
        }

        /// <summary>
        /// Identical to InstanceVipSvr, endpoint included, with its own field. In this class only
        /// TestVipNetMain reads it.
        /// </summary>
        static MILELOR.Cloud.POS.BLL.posSvr.ServiceClient InstanceTestVipSvr
        {
            get
            {
                int iTimeout = GetTimeout();
                try
                {

                    BasicHttpBinding httpBind = new BasicHttpBinding();
                    httpBind.ReceiveTimeout = new TimeSpan(0, 0, iTimeout);
                    httpBind.OpenTimeout = new TimeSpan(0, 0, iTimeout);
                    httpBind.SendTimeout = new TimeSpan(0, 0, iTimeout);
                    httpBind.CloseTimeout = new TimeSpan(0, 0, iTimeout);
                    httpBind.MaxReceivedMessageSize = 256548536L;
                    httpBind.ReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas() { MaxArrayLength = 2147483647, MaxStringContentLength = 2147483647 };
                    _instanceTestVipSvr = new ServiceClient(httpBind, new EndpointAddress(SysPara.vipAddr));
                }
                catch (Exception ex)
                {
                    _instanceTestVipSvr = null;
                    Log.WriteLog(typeof(PosProxy), ex);
                }
                return _instanceTestVipSvr;
            }
        }
        /// <summary>
        /// Uploads json with md5 and the stored SysPara.Key through UpdataInfo. It returns the
        /// server's own Result, deserialized from the reply JSON, rather than wrapping the reply
        /// text.
        /// </summary>
        public static MILELOR.Cloud.POS.Model.Result Updata(string json, string md5)
        {
            MILELOR.Cloud.POS.Model.Result r = new Model.Result();
            try
            {
                // r is replaced only after both the call and the deserialization succeed. If
                // either throws, the catch fills in the fresh Result created above.
                r = MILELOR.Utility.JsonHelp.ToObject<MILELOR.Cloud.POS.Model.Result>(NetCall.Run(() => InstanceSvr.UpdataInfo(json, md5, SysPara.Key)));
                SysPara.Net = true;
            }
            catch (WebException ex)
            {
                r.bResult = false;
                r.errMsg = "网络出现异常！";
                Log.WriteLog(typeof(PosProxy), ex);
                SysPara.Net = false;
            }
            catch (Exception ex)
            {
                // Any failure here, including malformed reply JSON, marks Net as false.
                r.bResult = false;
                SysPara.Net = false;
                Log.WriteLog(typeof(PosProxy), ex);
                r.errMsg = "程序出现异常！";
            }
            return r;
        }

        /// <summary>
        /// Same pattern as Updata, calling IsDataClear. Unlike the 判断该天流水是否已清空 case in
        /// DoNetRequest, it skips the LostNet and Net checks. It can therefore reach the server
        /// while Net is false and, on success, set Net back to true.
        /// </summary>
        public static MILELOR.Cloud.POS.Model.Result IsDataClear(string json, string md5)
        {
            MILELOR.Cloud.POS.Model.Result r = new Model.Result();
            try
            {
                r = MILELOR.Utility.JsonHelp.ToObject<MILELOR.Cloud.POS.Model.Result>(NetCall.Run(() => InstanceSvr.IsDataClear(json, md5, SysPara.Key)));
                SysPara.Net = true;
            }
            catch (WebException ex)
            {
                r.bResult = false;
                r.errMsg = "网络出现异常！";
                Log.WriteLog(typeof(PosProxy), ex);
                SysPara.Net = false;
            }
            catch (Exception ex)
            {
                r.bResult = false;
                SysPara.Net = false;
                Log.WriteLog(typeof(PosProxy), ex);
                r.errMsg = "程序出现异常！";
            }
            return r;
        }

        /// <summary>
        /// Same as Updata, but through UpdataInfoNew.
        /// </summary>
        public static MILELOR.Cloud.POS.Model.Result UpdataNew(string json, string md5)
        {
            MILELOR.Cloud.POS.Model.Result r = new Model.Result();
            try
            {
                r = MILELOR.Utility.JsonHelp.ToObject<MILELOR.Cloud.POS.Model.Result>(NetCall.Run(() => InstanceSvr.UpdataInfoNew(json, md5, SysPara.Key)));
                SysPara.Net = true;
            }
            catch (WebException ex)
            {
                r.bResult = false;
                r.errMsg = "网络出现异常！";
                Log.WriteLog(typeof(PosProxy), ex);
                SysPara.Net = false;
            }
            catch (Exception ex)
            {
                r.bResult = false;
                SysPara.Net = false;
                Log.WriteLog(typeof(PosProxy), ex);
                r.errMsg = "程序出现异常！";
            }
            return r;
        }

        /// <summary>
        /// Same pattern against the VIP client's VipUpdataInfo, yet it writes the main Net flag,
        /// not VipNet.
        /// </summary>
        public static MILELOR.Cloud.POS.Model.Result VipUpdata(string json, string md5)
        {
            MILELOR.Cloud.POS.Model.Result r = new Model.Result();
            try
            {
                r = MILELOR.Utility.JsonHelp.ToObject<MILELOR.Cloud.POS.Model.Result>(NetCall.Run(() => InstanceVipSvr.VipUpdataInfo(json, md5, SysPara.Key)));
                SysPara.Net = true;
            }
            catch (WebException ex)
            {
                r.bResult = false;
                r.errMsg = "网络出现异常！";
                Log.WriteLog(typeof(PosProxy), ex);
                SysPara.Net = false;
            }
            catch (Exception ex)
            {
                r.bResult = false;
                SysPara.Net = false;
                Log.WriteLog(typeof(PosProxy), ex);
                r.errMsg = "程序出现异常！";
            }
            return r;
        }

        /// <summary>
        /// Same as VipUpdata, through VipUpdataInfoNew.
        /// </summary>
        public static MILELOR.Cloud.POS.Model.Result VipUpdataNew(string json, string md5)
        {
            MILELOR.Cloud.POS.Model.Result r = new Model.Result();
            try
            {
                r = MILELOR.Utility.JsonHelp.ToObject<MILELOR.Cloud.POS.Model.Result>(NetCall.Run(() => InstanceVipSvr.VipUpdataInfoNew(json, md5, SysPara.Key)));
                SysPara.Net = true;
            }
            catch (WebException ex)
            {
                r.bResult = false;
                r.errMsg = "网络出现异常！";
                Log.WriteLog(typeof(PosProxy), ex);
                SysPara.Net = false;
            }
            catch (Exception ex)
            {
                r.bResult = false;
                SysPara.Net = false;
                Log.WriteLog(typeof(PosProxy), ex);
                r.errMsg = "程序出现异常！";
            }
            return r;
        }

        /// <summary>
        /// 获取时间
        /// </summary>
        /// <returns></returns>
        private static int GetTimeout()
        {
            // Starts from 3000 so that a missing or unreadable setting still yields a usable
            // value.
            int imeout = 3000;
            try
            {
                try
                {
                    // The inner catch swallows any error from reading or converting the Timeout
                    // app setting and keeps the default.
                    imeout = MILELOR.Utility.Utils.ToIntEx(System.Configuration.ConfigurationManager.AppSettings["Timeout"]);
                }
                catch
                {
                }
            }
            finally
            {
                // Values below 300 are replaced by 3000. A setting of 100 gives 3000, 300 stays
                // 300 and 600 stays 600, and negative values also fall back to 3000.
                if (imeout < 300) imeout = 3000;
            }
            return imeout;
        }

        /// <summary>
        /// Same Updata pattern, through UpdataFarmPic.
        /// </summary>
        public static MILELOR.Cloud.POS.Model.Result UpdataFarmPic(string json, string md5)
        {
            MILELOR.Cloud.POS.Model.Result r = new Model.Result();
            try
            {
                r = MILELOR.Utility.JsonHelp.ToObject<MILELOR.Cloud.POS.Model.Result>(NetCall.Run(() => InstanceSvr.UpdataFarmPic(json, md5, SysPara.Key)));
                SysPara.Net = true;
            }
            catch (WebException ex)
            {
                r.bResult = false;
                r.errMsg = "网络出现异常！";
                Log.WriteLog(typeof(PosProxy), ex);
                SysPara.Net = false;
            }
            catch (Exception ex)
            {
                r.bResult = false;
                SysPara.Net = false;
                Log.WriteLog(typeof(PosProxy), ex);
                r.errMsg = "程序出现异常！";
            }
            return r;
        }

        /// <summary>
        /// 线下第二种一键下单模式提交
        /// </summary>
        /// <param name="json"></param>
        /// <param name="md5"></param>
        /// <returns></returns>
        public static MILELOR.Cloud.POS.Model.Result UpdataPosSale(string json, string md5)
        {
            // Same pattern, sent to the service's UpdataOrderInfo operation.
            MILELOR.Cloud.POS.Model.Result r = new Model.Result();
            try
            {
                r = MILELOR.Utility.JsonHelp.ToObject<MILELOR.Cloud.POS.Model.Result>(NetCall.Run(() => InstanceSvr.UpdataOrderInfo(json, md5, SysPara.Key)));
                SysPara.Net = true;
            }
            catch (WebException ex)
            {
                r.bResult = false;
                r.errMsg = "网络出现异常！";
                Log.WriteLog(typeof(PosProxy), ex);
                SysPara.Net = false;
            }
            catch (Exception ex)
            {
                r.bResult = false;
                SysPara.Net = false;
                Log.WriteLog(typeof(PosProxy), ex);
                r.errMsg = "程序出现异常！";
            }
            return r;
        }

        /// <summary>
        /// NZ获取商品SNCODE
        /// </summary>
        /// <param name="qrcode"></param>
        /// <returns></returns>
        public static List<Nz_Sour_NO> GetNZNO(string qrcode, out SourItem Res1)
        {
            // The trim rewrites the shared SysPara.srvNzSour itself and removes one slash per
            // call. A value ending in "x/" becomes "x", so the path joined below has a single
            // separator; "x//" needs two calls to lose both slashes.
            if (SysPara.srvNzSour.EndsWith("/")) SysPara.srvNzSour = SysPara.srvNzSour.Substring(0, SysPara.srvNzSour.Length - 1);
            List<Nz_Sour_NO> rNZG = new List<Nz_Sour_NO>();
            // Res1 is set to null first because an out parameter must be assigned on every path,
            // including the exception and early-return paths.
            Res1 = null;

            string url = SysPara.srvNzSour + "/Goods/GetGoodsInfo";
            int Timeout = GetTimeout();
            // BWWebClient takes the GetTimeout value in its constructor. This request does not use
            // NetCall.Run and ignores both LostNet and Net.
            System.Net.BWWebClient WbTemp = new System.Net.BWWebClient(Timeout);
            try
            {
                NZSourNoParm parm = new NZSourNoParm();
                parm.qrcode = qrcode;
                // The qrcode is sent as a JSON object serialized from NZSourNoParm and encoded as
                // UTF-8, matching the charset in the header below.
                string Temp = MILELOR.Utility.JsonHelp.ToString(parm);
                byte[] Temps = System.Text.Encoding.UTF8.GetBytes(Temp);

                WbTemp.Headers.Add("Content-Type", "application/json;charset=utf-8");
                byte[] rTemp = null;
                rTemp = WbTemp.UploadData(new Uri(url), "POST", Temps);
                // A null reply returns the empty list, with Res1 still null.
                if (rTemp == null) return rNZG;
                string s = System.Text.Encoding.UTF8.GetString(rTemp);
                // Parse errors and other exceptions are caught and logged below, again returning
                // the list empty; callers see any failure as an empty list.
                NZSourNoResult Rtemp= MILELOR.Utility.JsonHelp.ToObject<NZSourNoResult>(s);
                if (Rtemp != null) 
                {
                    // Only a reply with IsSuccess set and non-null Data produces an entry, so the
                    // list holds at most one item. SoftId comes from SysPara.softid, not from the
                    // reply.
                    if (Rtemp.IsSuccess && Rtemp.Data != null)
                    {
                        Res1 = Rtemp.Data;
                        if (Res1 != null)
                        {
                            rNZG.Add(new Nz_Sour_NO()
                            {
                                Flow_id = MILELOR.Utility.Utils.ToIntEx(Res1.flow_id),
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
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PosProxy), ex);
            }
            return rNZG;
        }

        /// <summary>
        /// Passes httpGet and verifyDTO to the main service's SendHttpGet operation and returns its
        /// reply text. Any failure returns string.Empty and marks Net false, while success marks it
        /// true.
        /// </summary>
        public static string SendHttpGet(string httpGet,string verifyDTO)
        {
            string tempStr = string.Empty;
            try
            {
                tempStr = NetCall.Run(() => InstanceSvr.SendHttpGet(httpGet, verifyDTO));
                SysPara.Net = true;
            }

            catch (WebException ex)
            {
                Log.WriteLog(typeof(PosProxy), ex);
                SysPara.Net = false;
            }
            catch (Exception ex)
            {
                SysPara.Net = false;
                Log.WriteLog(typeof(PosProxy), ex);
            }
            return tempStr;
        }

        /// <summary>
        /// Same as SendHttpGet but with a body, through SendHttpPost. An empty return cannot be
        /// told apart from an empty reply.
        /// </summary>
        public static string SendHttpPost(string httpGet,string verifyDTO,string body)
        {
            string tempStr = string.Empty;
            try
            {
                tempStr = NetCall.Run(() => InstanceSvr.SendHttpPost(httpGet, verifyDTO,body));
                SysPara.Net = true;
            }

            catch (WebException ex)
            {
                Log.WriteLog(typeof(PosProxy), ex);
                SysPara.Net = false;
            }
            catch (Exception ex)
            {
                SysPara.Net = false;
                Log.WriteLog(typeof(PosProxy), ex);
            }
            return tempStr;
        }

    }
}
