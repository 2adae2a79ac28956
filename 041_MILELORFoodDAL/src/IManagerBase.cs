/*
 * Gathers the data-access contracts into one interface of get-only properties, so callers reach
 * every table manager through a single IManagerBase reference. No property takes parameters or has
 * a setter. Which object each property returns, and whether objects are shared, is up to the
 * implementing class. Several areas overlap. Some expose two interfaces for the same tables, such
 * as PrintDetail and PrintDetailManager, or SheetNo and SheetNoManager. Others can also be reached
 * through nested managers, such as SectInfo through SortDataManager.DalSectInfo.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.DAL.Interface.CookPrint;
using MILELOR.Food.DAL.Interface.ItemInfo;
using MILELOR.Food.DAL.Interface.PosSale;
using MILELOR.Food.DAL.Interface.PromotionModule;
using MILELOR.Food.DAL.Interface.System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.SimpleSaleReport;

namespace MILELOR.Food.DAL
{
    #region WX版IDalBase

    /// <summary>
    /// Only get accessors are declared, so an implementation may build, cache or share each
    /// manager; callers should not assume that two reads return the same instance.
    /// </summary>
    public interface IManagerBase
    {

        #region 微信新版 PosPayManager PosPayManager---

        IDalPosPayManager PosPayManager
        {
            get;
        }

        #endregion

        #region 微信新版 SaleDeskManager ---

        ISaleDeskManager SaleDeskManager
        {
            get;
        }

        #endregion

        #region 点单流水 DalHCManager ---

        IDalHCManager HCManager
        {
            get;
        }

        #endregion

        #region 微信新版 DeskRoomStatusManager ---

        IDeskRoomStatusManager DeskRoomStatusManager
        {
            get;
        }

        #endregion

        #region 微信新版 DetailtasteManager DetailtasteManager---

        IDetailtasteManager DetailtasteManager
        {
            get;
        }

        #endregion

        #region 微信新版 DetailManager DetailManager---

        IDetailManager DetailManager
        {
            get;
        }
        #endregion

        #region 微信新版 DetailcsManager ---

        IDetailcsManager DetailcsManager
        {
            get;
        }

        #endregion

        #region 微信新版 MasterManager ---

        IMasterManager MasterManager
        {
            get;
        }

        #endregion

        #region 微信新版 SectInfo ---

        /// <summary>
        /// Has the same IDalSectInfo type as ISortDataManager.DalSectInfo, so time-period data can
        /// be reached both here and through SortDataManager.
        /// </summary>
        IDalSectInfo SectInfo
        {
            get;
        }

        #endregion

        #region 微信新版 微信整单锁定标志 ---

        IOrderLockManager OrderLockManager
        {
            get;
        }

        #endregion 微信新版 微信整单锁定标志

        #region 微信版 微信订单 ---

        IWXOrderManager WXOrderManager
        {
            get;
        }

        #endregion 微信版 微信订单

        #region 微信新版 CookroomSetupManager ---

        ICookroomSetupManager CookroomSetupManager
        {
            get;
        }
        #endregion


        #region 微信新版 SallClearManager ---

        ISellClearManager SellClearManager
        {
            get;
        }


        #endregion

        #region 微信新版 SheetNoManager ---

        /// <summary>
        /// ISheetNoManager repeats ISheetNo's Exists, GetMaxSheet, Add and Update over
        /// pos_sheetnoParam. It adds overloads keyed by branch_jg, jh_no and oper_txt that return
        /// CommandInfo.
        /// </summary>
        ISheetNoManager SheetNoManager
        {
            get;
        }

        #endregion

        #region 微信新版 SortDataManager ---

        /// <summary>
        /// ISortDataManager itself exposes DalSectInfo and SortClsManager, and SortClsManager in
        /// turn exposes DeskRoomStatusManager, the same interface type as the DeskRoomStatusManager
        /// property here.
        /// </summary>
        ISortDataManager SortDataManager
        {
            get;
        }


        #endregion

        #region 微信新版 CookStyleManager ---

        ICookStyleManager CookStyleManager
        {
            get;
        }

        #endregion

        #region 微信新版 CbInfoManager ---

        ICbInfoManager CbInfoManager
        {
            get;
        }

        #endregion


        #region 微信新版 CookStatusManager ---

        IDalCookStatus CookStatus
        {
            get;
        }

        #endregion

        #region 微信新版 DalAdvertisement ---

        IDalAdvertisement Advertisement
        {
            get;
        }

        #endregion

        #region 微信新版 DalBookkeeping ---

        IDalBookkeeping Bookkeeping
        {
            get;
        }

        #endregion

        #region 微信新版 系统单号 ---

        ISysSheetFlow SysSheetFlow
        {
            get;
        }

        #endregion 微信新版 系统单号

        #region 微信新版 厂商 ---

        IDalCmpy Cmpy
        {
            get;
        }

        #endregion

        #region 微信新版 厂商流水 ---

        IDalCmpyFlow CmpyFlow
        {
            get;
        }

        #endregion

        #region CookStyle

        IDalCookStyle CookStyle
        {
            get;
        }

        #endregion CookStyle

        #region ItemInfo

        IDalItemInfo ItemInfo
        {
            get;
        }

        #endregion

        #region KitchenPrint

        /// <summary>
        /// IDalPrintDetail has the same Update, GetPrintDetailLst and GetPrintDetailcsLst
        /// signatures as IPrintDetailManager. It adds two paged queries that fill an out
        /// PageQueryResult.
        /// </summary>
        IDalPrintDetail PrintDetail
        {
            get;
        }

        IDalPrintInfo PrintInfo
        {
            get;
        }

        IDalPrintDetailTaste PrintDetailTaste
        {
            get;
        }

        IDalPrintMaster PrintMaster
        {
            get;
        }

        #endregion

        #region Promotion Calculation

        IDalPromotionCalculation PromotionCalculation
        {
            get;
        }

        #endregion Promotion Calculation

        #region PosSale
        IDalPosSale PosSale { get; }
        #endregion

        #region System
        /// <summary>
        /// Inside a class that implements this property, an unqualified System. prefix binds to the
        /// property, so framework types in that class need global::System.
        /// </summary>
        IDalSystem System { get; }
        #endregion

        #region 微信新版 DeskRoom
        IDalDeskRoom DeskRoom { get; }
        #endregion

        #region 微信新版 DeskRoomType
        IDalDeskRoomType DeskRoomType { get; }
        #endregion


        #region Discount
        IDalDiscount Discount { get; }
        #endregion Discount

        #region Spec
        IDalSpec Spec { get; }
        #endregion Spec

        #region DALPOSPRICE
        IDalPosPrice PosPrice { get; }
        #endregion DALPOSPRICE

        #region ItemCls
        IDalItemCls ItemCls { get; }
        #endregion

        #region ItemDetail
        IDalItemDetail ItemDetail { get; }
        #endregion

        #region ItemTaste
        IDalItemTaste ItemTaste { get; }
        #endregion

        #region SaleArae
        IDalSaleArea SaleArea { get; }
        #endregion

        #region DeskRoomStatus
        IDalDeskRoomStatus DeskRoomStatus { get; }
        #endregion

        #region KitchenPrint
        IDalKitchenPrint KitchenPrint { get; }
        #endregion

        #region DealPrint
        IDalPosDeal PosDeal { get; }
        #endregion

        #region Taste
        IDalTaste Taste { get; }
        #endregion

        #region StockIn,StockOut
        IDalJxcStock JxcStock { get; }
        #endregion

        #region SysLocalJH
        IDalSysLocalJh SysLocalJh { get; }
        #endregion

        #region SysCode
        IDALSysCode SysCode { get; }
        #endregion SysCode

        #region SysOper

        IDalSysOper SysOper { get; }

        #endregion

        #region SysMenucode

        IDALSysMenuCode SysMenuCode { get; }

        #endregion SysMenucode

        #region VpaySheet

        IDalVpaySheet VpaySheet { get; }

        #endregion VpaySheet

        #region Sup  供货单位

        /// <summary>
        /// IDalSup offers exists, add, update and delete by softid and sup_no. Its GetSupInfo
        /// returns a list, not a single object, and its paged query reports its count through an
        /// int out parameter.
        /// </summary>
        IDalSup Sup { get; }

        #endregion

        #region 客户存

        IDalPosDeposit PosDeposit { get; }

        #endregion

        #region bi_config
        IDalConfig Config { get; }
        #endregion

        #region 品项菜谱
        IDalMenuType MenuType { get; }
        #endregion

        #region 盘店
        IDalPosCheck PosCheck { get; }
        #endregion

        #region 预定
        IDalDeskBooking DeskBooking { get; }
        #endregion

        #region 礼券
        IDalGiftVoucher GiftVoucher { get; }
        #endregion

        #region 应收付发票
        IDalDeal Deal { get; }
        #endregion

        #region 应收付发票汇总
        IDalDealStatic DealStatic { get; }
        #endregion

        #region 付款方式定义页面
        /// <summary>
        /// IDalPayInfo works on bi_payinfoParam, while DalPayTmpInfo works on bi_payinfotmpParam;
        /// both key entries by softid and pay_way, so a change through one does not go through the
        /// other's model.
        /// </summary>
        IDalPayInfo PayInfo { get; }
        #endregion

        #region POS流水
        /// <summary>
        /// This is a different contract from PosDealFlow, which is IDalPosDealFlow.
        /// </summary>
        IDalDealFlow DealFlow { get; }
        #endregion


        #region 挂单，其它
        /// <summary>
        /// Unlike most Add methods reached from here, IDalOtherPay.Add returns a BizResult instead
        /// of bool.
        /// </summary>
        IDalOtherPay OtherPay { get; }
        #endregion

        #region 配送费方式
        IDalDistPrc DistPrc { get; }
        #endregion

        #region 品牌
        IDalBrand Brand { get; }
        #endregion

        #region 菜品价格
        IBranchPrice BranchPrice { get; }
        #endregion

        #region 门店
        IDalBranch Branch { get; }
        #endregion

        #region 图片
        IDalItemImg ItemImg { get; }
        #endregion

        #region 规格子表
        /// <summary>
        /// IDalSize exposes only a paged bi_sizeParam query.
        /// </summary>
        IDalSize Size { get; }
        #endregion

        #region 菜品没有
        IDalItemNothing ItemNothing { get; }
        #endregion

        #region 入库验收单
        IDalRuKuYanShouDan RuKuYanShouDan { get; }
        #endregion

        #region 厂商
        ICmpyFlowManager CmpyFlowManager { get; }
        #endregion

        #region 厂商主表
        ICmpyMasterManager CmpyMasterManager { get; }
        #endregion

        #region 配送库
        ICmpyDetailManager CmpyDetailManager { get; }
        #endregion

        #region 打印主表

        IPrintMasterManager PrintMasterManager { get; }

        #endregion 打印主表

        #region 打印信息

        /// <summary>
        /// IPrintInfoManager's members take int? softid, unlike most contracts here, so null can be
        /// passed. Its Delete, AddBak and UpdateBak return strings rather than bool.
        /// </summary>
        IPrintInfoManager PrintInfoManager { get; }

        #endregion 打印信息

        #region 打印口味

        IPrintDetailTasteManager PrintDetailTasteManager { get; }

        #endregion 打印口味

        #region 打印明细

        /// <summary>
        /// Its members are a subset of PrintDetail's; use PrintDetail when you need a paged query.
        /// </summary>
        IPrintDetailManager PrintDetailManager { get; }

        #endregion 打印明细

        #region 门店
        IBranchManager BranchManager { get; }

        #endregion 门店

        #region 广告

        IAdvertisementManager AdvertisementManager { get; }

        #endregion 广告

        #region 菜谱方案
        ISysMenuColumn SysMenuColumn { get; }
        #endregion

        #region 会员卡
        /// <summary>
        /// IDalVipCard takes int? softid in Exists_MagCard, ExistsVipCardNo and ExistsVipInId but
        /// plain int elsewhere. Its card changes take a flow_id string and return BizResult.
        /// </summary>
        IDalVipCard VipCard { get; }
        #endregion

        #region 会员消费流水
        /// <summary>
        /// IDalVipFlow.Add returns void, so callers get no success flag from it, unlike the bool
        /// Add methods elsewhere.
        /// </summary>
        IDalVipFlow VipFlow { get; }
        #endregion

        #region 会员客户
        /// <summary>
        /// IDalVipInfo.Exists returns int, while IDalVPayVipInfo.Exists on VPayVipInfo returns bool
        /// for the same softid and number pair, so the two cannot be swapped in a condition.
        /// </summary>
        IDalVipInfo VipInfo { get; }
        #endregion

        #region 会员客户
        /// <summary>
        /// Shares the vip_infoParam model with VipInfo but offers only insert, list and exists.
        /// </summary>
        IDalVPayVipInfo VPayVipInfo { get; }
        #endregion

        #region 会员类别
        /// <summary>
        /// IDalVipType only reads: an existence check, one vip_typeinfo by number, or all types for
        /// a softid.
        /// </summary>
        IDalVipType VipType { get; }
        #endregion

        #region 盘点单
        IDalPiMaster PiMaster { get; }
        #endregion

        #region 厂商
        ICmpytotMasterManager CmpytotMasterManager { get; }
        #endregion

        #region 配送库
        ICmpytotDetailManager CmpytotDetailManager { get; }
        #endregion

        #region 品牌信息
        IBrandManager BrandManager { get; }
        #endregion

        #region 微信版订单信息 ---

        IDalWeCharOrder WeCharOrder { get; }

        #endregion

        #region 微信新版 VipIntegralExChange ---

        IVipIntegralExChange VipIntegralExChange { get; }


        #endregion

        #region 微信新版 VipBranchLimit ---

        IVipBranchLimit VipBranchLimit { get; }

        #endregion

        #region 微信新版 VipIntegral ---

        IVipIntegral VipIntegral { get; }

        #endregion

        #region 微信新版 VipRetu ---

        IVipRetu VipRetu { get; }

        #endregion

        #region 微信新版 VipSpareGive ---

        IVipSpareGive VipSpareGive { get; }

        #endregion

        #region 微信新版 Vipdebt ---

        IVipdebt Vipdebt { get; }

        #endregion

        #region 用户桌面
        /// <summary>
        /// IDesktop.Add takes a whole list and returns void.
        /// </summary>
        IDesktop Desktop { get; }
        #endregion

        #region PosException
        IPosException PosException { get; }
        #endregion

        #region OperTateLog
        IOperateLog OperateLog { get; }
        #endregion 操作日志

        #region pos_log_detail
        IOperDetailLog OperDetailLog { get; }
        #endregion

        #region Role
        /// <summary>
        /// IRole's Add, Update, Delete, AddRoleGrant and CopyRoleGrant all return void. Its Exists
        /// is overloaded by int role_id and by string roleName.
        /// </summary>
        IRole Role { get; }
        #endregion Role

        #region SysMenu
        ISysMenu SysMenu { get; }
        #endregion SysRole

        #region 数据导入
        ISysJh SysJh { get; }
        #endregion SysJh

        #region Storage
        IStorage Storage { get; }
        #endregion Storage

        #region 业务报表（流水账）
        ISimpleReport SimpleReport { get; }
        #endregion 流水账

        #region PosService
        IPosService PosService { get; }
        #endregion

        #region 微信新版 WmtelManager---

        IWmtelManager WmtelManager { get; }

        #endregion

        #region 微信新版 IDalPosDealFlow---

        /// <summary>
        /// Offers a single detail query over pos_dealflow.
        /// </summary>
        IDalPosDealFlow PosDealFlow { get;}

        #endregion

        #region POS流水
        IDalPosDealStatic PosDealStatic { get; }
        #endregion POS流水

        #region 微信新版 SheetNo---

        /// <summary>
        /// ISheetNo also has ExistsSheet_No(softid, sheet_no), which ISheetNoManager lacks.
        /// </summary>
        ISheetNo SheetNo { get; }
        #endregion SheetNo


        #region 微信新版 SheetNo---
        /// <summary>
        /// IDalSaleSheetNo works on pos_t_sheetnoParam, a different model from the pos_sheetnoParam
        /// used by SheetNo and SheetNoManager, and offers only Add and Update.
        /// </summary>
        IDalSaleSheetNo SaleSheetNo { get; }
        #endregion SheetNo


        /// <summary>
        /// 桌台状态
        /// </summary>
        IDalPosSaleDesk PosSaleDesk { get; }

        /// <summary>
        /// 备菜明细记录表
        /// </summary>
        IDalReminderFlow ReminderFlow { get; }

        /// <summary>
        /// 已发出下单之前操作流水
        /// </summary>
        IDalPosSaledeskflow PosSaledeskflow { get; }

        /// <summary>
        /// 已发出下单临时表管理员
        /// </summary>
        IDalPosSaleTmpManager PosSaleTmpManager { get; }

        /// <summary>
        /// 客户临时存管理器
        /// </summary>
        IDalPosDepositTmp PosDepositTmp { get; }

        /// <summary>
        /// 付款管理器
        /// </summary>
        IDalPosPay PosPay { get; }

        /// <summary>
        /// 付款方式管理
        /// </summary>
        IDalPayTmpInfo DalPayTmpInfo { get; }

        /// <summary>
        /// 桌台管理
        /// </summary>
        IDesk Desk { get; }

        /// <summary>
        /// 多桌并单管理器
        /// </summary>
        IDalPosMoreSale PosMoreSale { get; }

        /// <summary>
        /// 条单管理
        /// </summary>
        ITDInfo TDInfo { get; }

        /// <summary>
        /// 付款方式临时表管理
        /// </summary>
        IDalPosPayTemp PosPayTemp { get; }

        /// <summary>
        /// 品牌总收银
        /// </summary>
        IDalRptTotCash RptTotCash { get; }

        /// <summary>
        /// 其它费用管理器
        /// </summary>
        IDalOtherCost OtherCost  { get; }

    }

    #endregion

}
