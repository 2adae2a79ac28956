/*
 * AutoMapper profile that registers type maps from request parameter objects to the DTOs sent
 * onward, and from response records back to model or result types. The constructor calls four
 * group methods, and ReceptionPosService fans out into seven helpers that each add their own
 * CreateMap calls to this one profile. The file-archive, transfer and VIP groups register nothing.
 * Maps without ForMember rely on AutoMapper's matching of member names, while ForMember entries
 * copy values between members whose names differ or turn comma-separated strings into arrays.
 */
using AutoMapper;
using System;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Staff.DTO_Staff;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Item.Item.DTO_Item;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.System.DTO_System;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Item.DTO_Stock;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_Order;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_WXOrder;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Deal.DTO_Deal;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Gift.DTO_Gift;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Clothing.Item.DTO_ClothingStock;

namespace MILELOR.Cloud.ServiceModel.Custom.AutoMapperHelper
{
    /// <summary>
    /// The maps take effect only once AutoMapper builds its configuration with this profile
    /// included.
    /// </summary>
    public class AutoMapperProfile : Profile
    {
        /// <summary>
        /// Each group method only adds maps to this instance and returns nothing, so constructing
        /// the profile is what registers every map below.
        /// </summary>
        public AutoMapperProfile()
        {
            // The method body is empty, so this call and the transfer and VIP calls after it add
            // no maps.
            FilePosService();
            ReceptionPosService();
            TransferPosService();
            VipPosService();
        }

        /// <summary>
        /// 基础档案服务
        /// </summary>
        private void FilePosService()
        {
            
        }

        /// <summary>
        /// 收银host服务
        /// </summary>
        private void ReceptionPosService()
        {
            // Inside this class, System() resolves to the private method below and not to the
            // System namespace.
            Login();
            Item();
            Order();
            WXOrder();
            Deal();
            Gift();
            System();
            
        }

        /// <summary>
        /// 登录
        /// </summary>
        private void Login()
        {
            // iSoftid feeds both softid and DBSoftid, so the two always carry the same value. The
            // sUserId, sUserPwd and sIsfast members are copied into the differently named UserId,
            // UserPwd and IsFast.
            CreateMap<UserInfo, LoginDto>()
                .ForMember(
                    param => param.softid,
                    vip => vip.MapFrom(c => c.iSoftid)
                )
                .ForMember(
                    param => param.UserId,
                    vip => vip.MapFrom(c => c.sUserId)
                )
                .ForMember(
                    param => param.UserPwd,
                    vip => vip.MapFrom(c => c.sUserPwd)
                )
                .ForMember(
                    param => param.IsFast,
                    vip => vip.MapFrom(c => c.sIsfast)
                )
                .ForMember(
                    param => param.DBSoftid,
                    vip => vip.MapFrom(c => c.iSoftid)
                );
            // Only BranchInfo is mapped explicitly from branchInfo, and the remaining members go
            // by name.
            CreateMap<LoginRep, LoginUserResult>()
                .ForMember(
                param => param.BranchInfo,
                vip => vip.MapFrom(c => c.branchInfo)
                );
            CreateMap<sys_jhParam, JhsDto>();
            // The response converts back into the parameter type, so sys_jhParam is both a map
            // source (JhsDto, BandJhDto) and a map destination.
            CreateMap<sys_jhRep, sys_jhParam>();
            CreateMap<sys_jhParam, BandJhDto>();
            CreateMap<log_posver, LogPosverDto>();
            CreateMap<pos_t_sheetno, MaxSheetNoDto>();
        }

        /// <summary>
        /// 货品
        /// </summary>
        private void Item() 
        {
            CreateMap<jxc_stockParam, ItemStockInfosDto>();
            CreateMap<ItemStockInfoRep, jxc_stockResult>();
            // The search key has its single quotes removed and is split on commas, for example
            // "'A01','B02'" becomes "A01,B02" and then ["A01","B02"]. An empty key yields one
            // empty element, not an empty array.
            CreateMap<jxc_stockParam, ItemStockQtysDto>()
                .ForMember(x => x.itemIds,
                     y => y.MapFrom(z => z.sechKey.Replace("'",string.Empty).Split(new char[] {','}))
                );
            // The single-item query copies sechKey unchanged, quotes included, unlike the
            // multi-item map above.
            CreateMap<jxc_stockParam, ItemStockQtyDto>()
            .ForMember(x => x.item_id,
                 y => y.MapFrom(z => z.sechKey)
            );

            #region 服装库存
            //查询多规格库存，普通模式
            CreateMap<jxc_stockmoreParam, ClothingItemStockQtyDto>();
            // Ordinary mode follows the pattern used throughout: the parameter maps to a request
            // DTO and the returned record maps to a result type.
            CreateMap<jxc_stockmoreParam, ClothingItemStockInfosDto>();
            CreateMap<ClothingItemStockInfoRep, jxc_stockmoreResult>();

            //查询多规格库存，超高模式
            CreateMap<jxc_stockmoreParam, ClothingItemStockComplexDto>();
            // The complex-mode response fills the same jxc_stockmoreResult as the ordinary-mode
            // response, so both query modes return one result shape.
            CreateMap<ClothingItemStockComplexRep, jxc_stockmoreResult>();
            #endregion

            // bi_item is mapped outward to bi_itemDto here and is also the destination of
            // bi_itemRep below.
            CreateMap<bi_item, bi_itemDto>();
            CreateMap<bi_itemcolorcm, bi_itemcolorcmDto>();
            CreateMap<bi_itemRep, bi_item>();
        }

        /// <summary>
        /// 订单
        /// </summary>
        private void Order()
        {

            #region 单据
            // One SaleMasterParam feeds three sheet DTOs. Only the master DTO also takes
            // branch_no, and the details and pays DTOs get just sheet_no and softid.
            CreateMap<SaleMasterParam, MasterSheetNoDto>()
                .ForMember(x => x.sheet_no,
                     y => y.MapFrom(z => z.sheetNo)
                 )
                 .ForMember(x => x.branch_no,
                     y => y.MapFrom(z => z.branchNo)
                 )
                 .ForMember(x => x.softid,
                     y => y.MapFrom(z => z.softId)
                 );
            // The master, detail and pay responses each map to their own model type by member
            // names.
            CreateMap<pos_masterRep, pos_master>();
            CreateMap<SaleMasterParam, DetailsSheetNoDto>()
                .ForMember(x => x.sheet_no,
                     y => y.MapFrom(z => z.sheetNo)
                 )
                 .ForMember(x => x.softid,
                     y => y.MapFrom(z => z.softId)
                 );
            CreateMap<pos_detailRep, pos_detail>();
            CreateMap<SaleMasterParam, PaysSheetNoDto>()
                .ForMember(x => x.sheet_no,
                     y => y.MapFrom(z => z.sheetNo)
                 )
                 .ForMember(x => x.softid,
                     y => y.MapFrom(z => z.softId)
                 );
            CreateMap<pos_payRep, pos_pay>();
            #endregion

            #region 销售出库API

            //查询销售单详细
            CreateMap<OrderGoodsInfoRep, selectPosMasterOrderResult>()
                  .ForMember(x => x.pos_orderDetailList, c => c.MapFrom(z => z.masters));

            // The nested details and pays collections are converted element by element. AutoMapper
            // needs maps for their element types, such as those registered just below, when it
            // validates or maps these.
            CreateMap<OrderGoodsMasterRep, pos_masterorderResult>()
                  .ForMember(x => x.pos_orderDetailList, c => c.MapFrom(z => z.details))
                  .ForMember(x => x.pos_orderPayList, c => c.MapFrom(z => z.pays));

            CreateMap<OrderGoodsDetailRep, pos_detailorderResult>();
            CreateMap<OrderGoodsPayRep, pos_payorderResult>();

            //销售商品出库
            CreateMap<PosOrderParam, OrderGoodsDto>()
                .ForMember(x => x.sheet_no,
                y => y.MapFrom(z => z.sheetNo));

            #endregion
        }

        /// <summary>
        /// 挂单
        /// </summary>
        private void WXOrder()
        {
            #region 挂单
            // The paging and filter members are renamed from camel case (indexPage, pageSize,
            // branchNo, orderNo, orderStatus) to the DTO's names.
            CreateMap<WshopPosMasterParam, WXMasterDto>()
                   .ForMember(x => x.PageIndex,
                    y => y.MapFrom(z => z.indexPage)
                   )
                   .ForMember(x => x.PageSize,
                     y => y.MapFrom(z => z.pageSize)
                   )
                   .ForMember(x => x.branch_no,
                     y => y.MapFrom(z => z.branchNo)
                   ).ForMember(x => x.order_no,
                     y => y.MapFrom(z => z.orderNo)
                   ).ForMember(x => x.order_status,
                     y => y.MapFrom(z => z.orderStatus)
                   );
            // The orders collection becomes appMasterLst, and pageSize takes the value of
            // DataCount.
            CreateMap<wshop_t_ordersRep, WshopMasterResult>()
               .ForMember(x => x.appMasterLst,
                  y => y.MapFrom(z => z.orders)
               )
               .ForMember(x => x.pageSize,
                  y => y.MapFrom(z => z.DataCount)
               );

            // The goods and payment lookups below each need only the order number.
            CreateMap<WshopPosMasterParam, WXDetailsOrderNoDto>()
                 .ForMember(x => x.order_no,
                     y => y.MapFrom(z => z.orderNo)
                 );
            CreateMap<wshop_t_order_goodsRep, wshop_t_order_goods>();

            CreateMap<WshopPosMasterParam, WXPaysOrderNoDto>()
                 .ForMember(x => x.order_no,
                     y => y.MapFrom(z => z.orderNo)
                 );
            CreateMap<wshop_t_paymentsRep, wshop_t_payment>();

            // The same payment record maps to both WXPayInfoDto and, further down,
            // WXRefundPayInfoDto.
            CreateMap<wshop_t_payment, WXPayInfoDto>();


            // The status request's sheetNo becomes the DTO's order_no.
            CreateMap<WshopPosMasterStatusParam, WXOrderStatusInfoDto>()
                .ForMember(x => x.order_no,
                     y => y.MapFrom(z => z.sheetNo)
                )
                 .ForMember(x => x.branch_no,
                     y => y.MapFrom(z => z.branchNo)
                 )
                 .ForMember(x => x.softid,
                     y => y.MapFrom(z => z.softId)
                 );




            // The refund request carries the branch as well as the order number.
            CreateMap<WshopPosMasterParam, WXRefundOrderNoDto>()
                .ForMember(x => x.order_no, y => y.MapFrom(z => z.orderNo))
                .ForMember(x => x.branch_no, y => y.MapFrom(z => z.branchNo));
            CreateMap<wshop_t_payment, WXRefundPayInfoDto>();
            #endregion


        }

        /// <summary>
        /// 业务
        /// </summary>
        private void Deal()
        {

            // Each deal query follows the same pattern: the parameter maps to a DTO and the
            // response maps to a model.
            CreateMap<pos_dealparam, DealDto>();
            CreateMap<pos_dealRep, pos_deal>();

            CreateMap<pos_dealparam, DealFlowDto>();
            CreateMap<DealFlowsRep, pos_dealflow>();


            //查询单据金额
            CreateMap<SePosOrderParam, OrderGoodsAmtDto>()
                .ForMember(x => x.deal_no,
                y => y.MapFrom(z => z.dealNo));
            // OrderGoodsAmtInfoRep fills the same pos_payorderResult type as OrderGoodsPayRep in
            // the order maps, so that result type has two possible sources.
            CreateMap<OrderGoodsAmtInfoRep, pos_payorderResult>();
        }

        /// <summary>
        /// 会员
        /// </summary>
        private void Gift()
        {

            #region 礼券
            // card_status is cleaned and split the same way as the stock search key, so "'1','2'"
            // becomes ["1","2"].
            CreateMap<vip_tokenParam, GiftDto>()
                .ForMember(x => x.card_status,
                     y => y.MapFrom(z => z.card_status.Replace("'",string.Empty).Split(new char[] { ',' }))
                 );
            CreateMap<GiftInfoRep, vip_tokenResult>();


            // card_ids is split into an array in the same way.
            CreateMap<vip_tokenParam, GiftIssueDto>()
               .ForMember(x => x.card_ids,
                     y => y.MapFrom(z => z.card_ids.Replace("'", string.Empty).Split(new char[] { ',' }))
                 );
            // The sale DTO takes every value by matching names, with no conversion.
            CreateMap<vip_tokenParam, GiftSaleDto>();
            #endregion
        }

        /// <summary>
        /// 系统
        /// </summary>
        private void System()
        {
            #region 数据备份
            // The backup parameter maps to the shared base request type, which fills only the
            // members whose names match.
            CreateMap<pos_setupbakParam, BaseClass.BaseRequestSoftidBranchNo>();
            CreateMap<pos_setupbakRep, pos_setupbakResult>();
            CreateMap<pos_setupbakParam, SetupbakInfoDto>();
            #endregion
        }

        /// <summary>
        /// 入库host服务
        /// </summary>
        private void TransferPosService()
        {
            
        }

        /// <summary>
        /// 调用会员host服务
        /// </summary>
        private void VipPosService()
        {

        }

    }

}
