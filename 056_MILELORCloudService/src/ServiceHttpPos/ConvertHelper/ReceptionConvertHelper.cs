/*
 * Routes front-end POS requests. NetRequest switches on the Condition action, turns the incoming
 * json into a service DTO with ConvertTM, calls the matching service and wraps its reply in a
 * Result through the inherited converters. All services are held in static fields, so every
 * request shares one instance of each. A few actions go through private helpers that need extra
 * steps: building a stock dictionary, composing an item DTO with its colour list, choosing between
 * gift issue and sale, or defaulting paging. Any action the switch does not handle returns null.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.Service.ServiceHttpPos.ReceptionPosService.Deal;
using MILELOR.Cloud.Service.ServiceHttpPos.ReceptionPosService.Gift;
using MILELOR.Cloud.Service.ServiceHttpPos.ReceptionPosService.Item;
using MILELOR.Cloud.Service.ServiceHttpPos.ReceptionPosService.Order;
using MILELOR.Cloud.Service.ServiceHttpPos.ReceptionPosService.Staff;
using MILELOR.Cloud.Service.ServiceHttpPos.ReceptionPosService.System;
using MILELOR.Cloud.Service.ServiceHttpPos.ReceptionPosService.Clothing.Item;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Clothing.Item.DTO_ClothingStock;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_Order;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_WXOrder;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Deal.DTO_Deal;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Gift.DTO_Gift;
using System.Collections.Generic;
using MILELOR.Cloud.ServiceModel.BaseClass;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Item.Item.DTO_Item;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Item;
using MILELOR.Cloud.ServiceModel.Custom.AutoMapperHelper;

namespace MILELOR.Cloud.Service.ServiceHttpPos.ConvertHelper
{
    class ReceptionConvertHelper : BaseConvertHelper
    {
        /// <summary>
        /// These fields are created once when the class is first used and are shared by all calls
        /// from every caller.
        /// </summary>
        private static readonly SystemService systemService = new SystemService();
        private static readonly StaffService staffService = new StaffService();
        private static readonly OrderService orderService = new OrderService();
        private static readonly StockService stockService = new StockService();
        private static readonly ClothingStockService clothingStockService = new ClothingStockService();
        private static readonly ItemService itemService = new ItemService();
        private static readonly WXOrderService wXOrderService = new WXOrderService();
        private static readonly DealService dealService = new DealService();
        /// <summary>
        /// The gift service is held as giftPos; it serves the gift lookup case and both branches of
        /// UpdateTokenInfo.
        /// </summary>
        private static readonly GiftService giftPos = new GiftService();

        /// <summary>
        /// 前台cs框架业务方法
        /// </summary>
        /// <param name="action"></param>
        /// <param name="json"></param>
        /// <returns></returns>
        public static Result NetRequest(Condition action, string json)
        {
            // Every case returns directly, so no case falls through into another. Each one names a
            // model type and a DTO type for ConvertTM, then names the service reply type and the
            // response type for the wrapping converter.
            switch (action)
            {
                //服务员登录 inputString lng=操作用户 lpzt=密码 || out bool true/false
                case Condition.staffLogin: return ConvertResultJC<LoginUserResult, MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Staff.DTO_Staff.LoginRep>(staffService.Login(ConvertTM<UserInfo, MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Staff.DTO_Staff.LoginDto>(json)));
                //获取门店Pos机参数
                case Condition.getJhs: return ConvertDResult<List<sys_jhParam>, List<MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.System.DTO_System.sys_jhRep>>(systemService.GetJhs(ConvertTM<sys_jhParam, MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.System.DTO_System.JhsDto>(json)));
                //绑定Pos
                case Condition.bandJh: return ConvertDResult<string>(systemService.BandJh(ConvertTM<sys_jhParam, MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.System.DTO_System.BandJhDto>(json)));

                // This is the only case here wrapped with ConvertResult instead of ConvertDResult
                // or a JC variant.
                case Condition.UploadLogPosver: return ConvertResult<string>(systemService.UploadLogPosver(ConvertTM<log_posver, MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.System.DTO_System.LogPosverDto>(json)));

                //根据单据头获取最大的单据号
                case Condition.getMaxSheetNo: return ConvertDResult<string>(orderService.GetMaxSheetNo(ConvertTM<pos_t_sheetno, MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_Order.MaxSheetNoDto>(json)));

                //批量查询商品库存 json => [{item_id:xxx}]  返回list<StockResult> json格式
                case Condition.GetItemStocks: return ConvertDResult<List<jxc_stockResult>, List<MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Item.DTO_Stock.ItemStockInfoRep>>(stockService.GetItemStocks(ConvertTM<jxc_stockParam, MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Item.DTO_Stock.ItemStockInfosDto>(json)));
                //返回Dictionary<int, decimal> key=商品内码 value=库存
                case Condition.GetItemStockQtys: return GetItemStockQtys(json);
                //返回指定商品的库存量 inputString json => {item_id = x,stockSiteNo = x,stockTypeNo = x} OutPut decimal
                case Condition.GetItemStockQty: return ConvertDResult<decimal>(stockService.GetItemStockQty(ConvertTM<jxc_stockParam, MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Item.DTO_Stock.ItemStockQtyDto>(json)));

                //返回指定商品库存数量 输出 decimal
                case Condition.ClothingGetItemStockQty: return ConvertDResult<decimal>(clothingStockService.GetItemStockQty(ConvertTM<jxc_stockmoreParam, ClothingItemStockQtyDto>(json)));

                // Clothing stock details: the service's jxc_stockmoreResult list is mapped to
                // ClothingItemStockInfoRep rows.
                case Condition.ClothingGetItemStockInfos: return ConvertDResult<List<jxc_stockmoreResult>, List<ClothingItemStockInfoRep>>(clothingStockService.GetItemStockInfos(ConvertTM<jxc_stockmoreParam, ClothingItemStockInfosDto>(json)));
                //新增商品
                case Condition.AddItemInfo: return AddItemInfo(json);
                //根据订单获取订单头   json =>  {retailer_id = x}  参数可空
                case Condition.GetPosMaster: return ConvertDResult<pos_master, pos_masterRep>(orderService.GetOrderMaster(ConvertTM<SaleMasterParam, MasterSheetNoDto>(json)));
                //根据订单获取订单明细  json =>  {retailer_id = x}
                case Condition.GetPosDetails: return ConvertDResult<List<pos_detail>, List<pos_detailRep>>(orderService.GetOrderDetails(ConvertTM<SaleMasterParam, DetailsSheetNoDto>(json)));
                //根据订单获取订单付款 json =>  {retailer_id = x}
                case Condition.GetPosPays: return ConvertDResult<List<pos_pay>, List<pos_payRep>>(orderService.GetOrderPays(ConvertTM<SaleMasterParam, PaysSheetNoDto>(json)));

                //根据条件查询线上订单表
                case Condition.OnLineOrderMaster: return ConvertDResultJC<WshopMasterResult, wshop_t_ordersRep>(wXOrderService.GetWXOrderMasters(ConvertTM<WshopPosMasterParam, WXMasterDto>(json)));
                //根据订单号查询线上订单明细表
                case Condition.OnLineOrderDetails: return ConvertDResult<List<wshop_t_order_goods>, List<wshop_t_order_goodsRep>>(wXOrderService.GetWXOrderDetails(ConvertTM<WshopPosMasterParam, WXDetailsOrderNoDto>(json)));
                //根据订单号查询线上订单付款表
                case Condition.OnLineOrderPays: return ConvertDResult<List<wshop_t_payment>, List<wshop_t_paymentsRep>>(wXOrderService.GetWXOrderPays(ConvertTM<WshopPosMasterParam, WXPaysOrderNoDto>(json)));

                //添加付款信息(不需要确认返回)
                case Condition.InsertWXPayInfo: return ConvertDResult<bool>(wXOrderService.AddWXOrderPayInfo(ConvertTM<wshop_t_payment, WXPayInfoDto>(json)));
                //批量修改线上订单状态 只修改Order_status字段
                case Condition.SetWXOrderStatus: return ConvertDResult<bool>(wXOrderService.SetWXOrderStatus(ConvertTM<WshopPosMasterStatusParam, WXOrderStatusInfoDto>(json)));
                //根据订单号退款 线上明细
                case Condition.WXOrderRefund: return ConvertDResult<bool>(wXOrderService.WXOrderRefund(ConvertTM<WshopPosMasterParam, WXRefundOrderNoDto>(json)));
                //添加退款信息
                case Condition.InsertWXRefundPayInfo: return ConvertDResult<bool>(wXOrderService.AddWXOrderRefundPay(ConvertTM<wshop_t_payment, WXRefundPayInfoDto>(json)));
                //查询抵用单
                case Condition.GetDealInfo: return ConvertDResult<List<pos_deal>, List<pos_dealRep>>(dealService.GetDeals(ConvertTM<pos_dealparam, DealDto>(json)));
                //抵用单使用
                case Condition.GetDealFlowInfo: return ConvertDResult<List<pos_dealflow>, List<DealFlowsRep>>(dealService.GetDealFlows(ConvertTM<pos_dealparam, DealFlowDto>(json)));
                //查询礼品信息
                case Condition.GetGiftInfo: return ConvertDResult<List<vip_tokenResult>, List<GiftInfoRep>>(giftPos.GetGiftInfos(ConvertTM<vip_tokenParam, GiftDto>(json)));
                //更新礼品卡信息
                case Condition.UpdateTokenInfo: return UpdateTokenInfo(json);

                //获取pos机设置列表
                case Condition.GetPosSetupbak: return ConvertDResult<List<pos_setupbakResult>, List<MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.System.DTO_System.pos_setupbakRep>>(systemService.GetReceptionSystems(ConvertTM<pos_setupbakParam, BaseRequestSoftidBranchNo>(json)));
                //修改或者新增pos机设置   
                case Condition.UpSetupbakInfo: return ConvertDResult<bool>(systemService.UpSetupbakInfo(ConvertTM<pos_setupbakParam, MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.System.DTO_System.SetupbakInfoDto>(json)));

                //综合查询订单
                case Condition.GetPosOrderInfo: return SelectPosOrderInfo(json);
                //查询订单商品金额
                case Condition.GetOrderGoodsAmtInfos: return ConvertDResult<List<pos_payorderResult>, List<MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Deal.DTO_Deal.OrderGoodsAmtInfoRep>>(dealService.GetOrderGoodsAmtInfos(ConvertTM<SePosOrderParam, MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Deal.DTO_Deal.OrderGoodsAmtDto>(json)));
                //查询库存 快库查询
                case Condition.ClothingItemStockComplex:
                    return ConvertDResult<List<jxc_stockmoreResult>, List<MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Clothing.Item.DTO_ClothingStock.ClothingItemStockComplexRep>>(clothingStockService.GetItemStockComplexs(ConvertTM<jxc_stockmoreParam, ClothingItemStockComplexDto>(json)));
            }
            // Reached only for actions with no case above, so callers get null and not a failed
            // Result.
            return null;
        }

        /// <summary>
        /// The reply is wrapped twice. The inner Result holds the dictionary as JSON in oResult,
        /// and the returned Result holds the inner Result serialized as JSON in its own oResult, so
        /// callers must decode twice.
        /// </summary>
        private static Result GetItemStockQtys(string json)
        {
            var resultInfo = stockService.GetItemStockQtys(ConvertTM<jxc_stockParam, MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Item.DTO_Stock.ItemStockQtysDto>(json));

            Result firstResult = new Result();
            Result result1 = new Result();

            // Both Results copy the same success flag, error code and message, so the outer status
            // always matches the inner one.
            firstResult.bResult = result1.bResult = resultInfo.IsSuccess;
            firstResult.sErrCode = result1.sErrCode = resultInfo.ErrCode;
            firstResult.errMsg = result1.errMsg = resultInfo.ErrMsg;

            Dictionary<int, decimal> dicResult = new Dictionary<int, decimal>();
            // A failed, null or empty service reply still produces a serialized empty dictionary,
            // never a null oResult.
            if (resultInfo.IsSuccess && resultInfo.Data != null && resultInfo.Data.Count > 0)
            {
                foreach (var item in resultInfo.Data)
                {
                    // Dictionary.Add throws ArgumentException if two rows share an item_id, so
                    // each item must appear once in the reply. Rows (7, 3.5) and (9, 0) map item 7
                    // to 3.5 and item 9 to 0.
                    dicResult.Add(item.item_id, item.stock_qty);
                }
            }

            // The dictionary is serialized before the inner Result, because the inner Result's
            // JSON must already contain it.
            firstResult.oResult = MILELOR.Utility.JsonHelp.ToString<Dictionary<int, decimal>>(dicResult);

            result1.oResult = MILELOR.Utility.JsonHelp.ToString(firstResult);
            return result1;
        }



        private static Result AddItemInfo(string json)
        {

            // The json is read straight into a bi_item and not through ConvertTM, and that object
            // is then split into the two parts ItemInfoDto holds.
            var info = MILELOR.Utility.JsonHelp.ToObject<global::MILELOR.Cloud.POS.Model.bi_item>(json);
            var instance = new MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Item.Item.DTO_Item.ItemInfoDto();
            instance.softid = info.softid;
            // The item maps to bi_itemDto, its bi_itemcolorcm list maps to the colour DTO list,
            // and softid is copied across by hand.
            instance.itemDto = AutoMapperHelper.MapTo<global::MILELOR.Cloud.POS.Model.bi_item, global::MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Item.Item.DTO_Item.bi_itemDto>(info);
            instance.itemcolorcmDtos = AutoMapperHelper.MapTo<List<global::MILELOR.Cloud.POS.Model.bi_itemcolorcm>, List<MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Item.Item.DTO_Item.bi_itemcolorcmDto>>(info.bi_itemcolorcm);
            var dto = instance;
            // The service's returned bi_item is mapped to bi_itemRep inside the Result.
            return ConvertDResult<global::MILELOR.Cloud.POS.Model.bi_item, MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Item.Item.DTO_Item.bi_itemRep>(itemService.AddItemInfo(dto));
        }

        //更新礼品卡信息
        private static Result UpdateTokenInfo(string json)
        {
            var info = MILELOR.Utility.JsonHelp.ToObject<vip_tokenParam>(json);
            // updateType 0 issues the gift, and every other value, including unexpected ones, goes
            // to the sale path.
            if (info.updateType == 0)//领用
                return ConvertDResult<bool>(giftPos.GiftIssue(AutoMapperHelper.MapTo<vip_tokenParam, MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Gift.DTO_Gift.GiftIssueDto>(info)));
            else
                return ConvertDResult<bool>(giftPos.GiftSale(AutoMapperHelper.MapTo<vip_tokenParam, MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Gift.DTO_Gift.GiftSaleDto>(info)));
        }

        //综合查询订单
        private static Result SelectPosOrderInfo(string json)
        {
            var info = MILELOR.Utility.JsonHelp.ToObject<PosOrderParam>(json);
            // Non-positive paging values are replaced before mapping, so PageIndex 0 and PageSize
            // -5 become page 1 with 50 rows; positive values pass through unchanged.
            if (info.PageIndex <= 0)
                info.PageIndex = 1;
            if (info.PageSize <= 0)
                info.PageSize = 50;
            // The adjusted parameters are mapped to OrderGoodsDto, and the service's order result
            // is mapped to OrderGoodsInfoRep.
            return ConvertDResult<selectPosMasterOrderResult, MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_Order.OrderGoodsInfoRep>(orderService.GetOrderGoodsInfos(AutoMapperHelper.MapTo<PosOrderParam, MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_Order.OrderGoodsDto>(info)));
        }
    }
}
