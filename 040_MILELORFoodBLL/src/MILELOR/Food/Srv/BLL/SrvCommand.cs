/*
 * Maps each pubQueryModel action to the IBizCommand that handles it, through one switch in
 * GetInstance. Each call builds a new handler object, so nothing is cached or shared between
 * requests, and the caller receives the instance to run. Adding an action means adding its enum
 * member and a case here that returns the matching handler.
 */
using System;
using MILELOR.Food.BLL;
using MILELOR.Food.BLL.Android;
using MILELOR.Food.BLL.ZalmeRia.Bookkeeping;
using MILELOR.Food.BLL.ZalmeRia.SendMsg;
using MILELOR.Food.BLL.ZalmeRia.Storage;
using MILELOR.Food.BLL.ZalmeRia.Upgrade;
using MILELOR.Food.BLL.ZalmeRia.VipDebt;
using MILELOR.Food.BLL.ZalmeRia.VipInfo;
using MILELOR.Food.BLL.ZalmeRia.VipIntegralChange;
using MILELOR.Food.BLL.Advertisement;
using MILELOR.Food.BLL.Calculation;
using MILELOR.Food.BLL.Cmpy;
using MILELOR.Food.BLL.CookPrint;
using MILELOR.Food.BLL.DeliverySale;
using MILELOR.Food.BLL.GiftVoucher;
using MILELOR.Food.BLL.HC;
using MILELOR.Food.BLL.ItemInfo;
using MILELOR.Food.BLL.ItemStock;
using MILELOR.Food.BLL.PosSale;
using MILELOR.Food.BLL.PromotionModule;
using MILELOR.Food.BLL.RowNumber;
using MILELOR.Food.BLL.Service;
using MILELOR.Food.BLL.SimpleSaleReport;
using MILELOR.Food.BLL.System;
using MILELOR.Food.BLL.Upgrade;
using MILELOR.Food.BLL.Vpay;
using MILELOR.Food.BLL.VipInfo;
using MILELOR.Food.BLL.WeCharOrder;
using MILELOR.Food.Model;

namespace MILELOR.Food.Srv.BLL
{
    public class SrvCommand
    {
        /// <summary>
        /// Only the action value picks the handler and no other state is read, so the same value
        /// always yields a new object of the same class.
        /// </summary>
        public IBizCommand GetInstance(pubQueryModel action)
        {
            IBizCommand biz = null;
            switch (action)
            {
                // The two category actions are served by different classes: UpActionBar returns
                // BizItemCls, while UpSwitchCls, labelled 吉惠, returns BizItemClsJH.
                case pubQueryModel.UpActionBar: // 分类
                    biz = new BizItemCls();
                    break;
                case pubQueryModel.UpSwitchCls: // 分类-吉惠
                    biz = new BizItemClsJH();
                    break;
                case pubQueryModel.UpActionItem: // 商品
                    biz = new BizItemInfo();
                    break;
                case pubQueryModel.SearchCond: // 菜品详情
                    biz = new BizItemDetail();
                    break;
                // upBrandPrice returns BizItemcsDetail. The later upCffPosDetailSet carries the
                // same 菜品换价 label but returns BizPosPrice, so the label alone does not tell which
                // handler runs.
                case pubQueryModel.upBrandPrice: // 菜品换价
                    biz = new BizItemcsDetail();
                    break;
                case pubQueryModel.upActionBrand: // 菜品口味及要求
                    biz = new BizItemTaste();
                    break;
                // From here the enum member names often differ from the handler they select; for
                // example DelPayId returns BizDeskRoomType and upActionCode returns BizSaleArea.
                // When tracing a request, search by handler class rather than by member name.
                case pubQueryModel.DelPayId: // 台位类型
                    biz = new BizDeskRoomType();
                    break;
                case pubQueryModel.upActionCode: // 餐厅
                    biz = new BizSaleArea();
                    break;
                case pubQueryModel.upDishVoid: // 台位信息
                    biz = new BizDeskRoom();
                    break;
                case pubQueryModel.UpdHisSale: // 台位状态
                    biz = new BizDeskRoomStatus();
                    break;
                // UpdPosTips has the same 台位信息 label as upDishVoid above, but it returns
                // BizPosSaleDesk rather than BizDeskRoom.
                case pubQueryModel.UpdPosTips: // 台位信息
                    biz = new BizPosSaleDesk();
                    break;
                // Each bill record kind (master, taste, requirement, flow and detail) has its own
                // handler class, selected by the next five members in turn.
                case pubQueryModel.upCffPosMaster: // 账单主表
                    biz = new BizPosDeal();
                    break;
                case pubQueryModel.upBrandTaste: //账单口味表
                    biz = new BizTaste();
                    break;
                case pubQueryModel.upBrandAsset: //账单要求表
                    biz = new BizPosDetailcs();
                    break;
                case pubQueryModel.UpBrandBlank: //流水表
                    biz = new BizPosSaledeskflow();
                    break;
                case pubQueryModel.DelMenu: //账单详情表
                    biz = new BizPosSale();
                    break;
                case pubQueryModel.upCffPosDetailSet://菜品换价
                    biz = new BizPosPrice();
                    break;
                case pubQueryModel.upCffstatues://查询库存
                    biz = new BizJxcStock();
                    break;
                case pubQueryModel.PicMaster: //本地服务连接
                    biz = new BizSysLocalJh();
                    break;
                // upCffpay, with a lower-case p, returns BizSheetNo. The separate member upCffPay
                // further down returns BizPosPay. C# names are case-sensitive, so the two are
                // distinct members.
                case pubQueryModel.upCffpay: //账单号
                    biz = new BizSheetNo();
                    break;
                case pubQueryModel.UpBrandRoom: //组合CODE码
                    biz = new BizSysCode();
                    break;
                case pubQueryModel.DelTasteNo: //配置表
                    biz = new BizSystem();
                    break;
                case pubQueryModel.upSysOper: //操作员信息
                    biz = new BizSysOper();
                    break;
                // SaleNothing returns BizItemNothing. GaunQingType near the end returns
                // BizMenuType for the related type list.
                case pubQueryModel.SaleNothing: // 菜品估清
                    biz = new BizItemNothing();
                    break;
                // upCffPosMasterStatic returns BizPosDealStatic, a different class from the
                // BizDealStatic returned by the DealStatic case below.
                case pubQueryModel.upCffPosMasterStatic: //订单转换
                    biz = new BizPosDealStatic();
                    break;
                case pubQueryModel.upDownData: //下发数据
                    biz = new BizDownData();
                    break;
                case pubQueryModel.upUpData: //上传数据
                    biz = new BizUpData();
                    break;
                // Member handlers are spread through the switch rather than grouped. Besides
                // upVipInfo, they include upVipFlow, upBrandRight, DelSaleDetail, GetVipIntegral,
                // HisGetVipInfo, VipDebt, VipSettle, IntegralChange, VPayVipInfo and VipType, each
                // returning its own class.
                case pubQueryModel.upVipInfo: //会员信息查询
                    biz = new BizVipInfo();
                    break;
                case pubQueryModel.UpBrandCompany: //企业信息全行修改
                    biz = new BizCmpy();
                    break;
                case pubQueryModel.upCustPermInfo: //菜单权限分配
                    biz = new BizSysMenuCode();
                    break;
                case pubQueryModel.upVipFlow: //会员流水表
                    biz = new BizVipFlow();
                    break;
                case pubQueryModel.upBrandRight: //赠送项目
                    biz = new BizVipSpareGive();
                    break;
                case pubQueryModel.upCmpyFlow: //企业流水表
                    biz = new BizCmpyFlow();
                    break;
                case pubQueryModel.upReminderFlow: //提示音流水表
                    biz = new BizReminderFlow();
                    break;
                case pubQueryModel.upItemSize://菜品规格信息
                    biz = new BizSize();
                    break;
                // upItemImg and UpItemImg differ only in case and are distinct members. Both are
                // labelled 菜品图片表, but the first returns BizItemImg and the second, below, returns
                // BizDownItemImg.
                case pubQueryModel.upItemImg://菜品图片表
                    biz = new BizItemImg();
                    break;
                case pubQueryModel.UpActionInfo://门店信息
                    biz = new BizBranch();
                    break;
                case pubQueryModel.UpItemImg://菜品图片表
                    biz = new BizDownItemImg();
                    break;
                case pubQueryModel.getOperLogInfo://操作日志
                    biz = new BizOperateLog();
                    break;
                case pubQueryModel.getOperDetailLog://流水操作详细表
                    biz = new BizOperDetailLog();
                    break;
                case pubQueryModel.upBranchPrice://菜品门店折扣表
                    biz = new BizBranchPrice();
                    break;
                // UpKanban_master returns BizBrand, which this case labels as the store notice
                // table.
                case pubQueryModel.UpKanban_master:  //门店公告宣传表
                    biz = new BizBrand();
                    break;
                case pubQueryModel.pub_rCust_perm_info_log:  //平台客户权限表
                    biz = new BizCust();
                    break;
                // DistrButnPrice returns BizDistPrc. It is a third price-related handler, separate
                // from BizItemcsDetail and BizPosPrice.
                case pubQueryModel.DistrButnPrice:  //各服务换价
                    biz = new BizDistPrc();
                    break;
                case pubQueryModel.upPosException:
                    biz = new BizPosException();
                    break;
                case pubQueryModel.DelSaleDetail:  //会员
                    biz = new BizVipCard();
                    break;
                // The kitchen print group is CookStatus, PrintInfo, PrintDetail, AddTmp and
                // PrintDetailTaste. Of these, AddTmp is the member that selects the kitchen bill
                // master BizPrintMaster.
                case pubQueryModel.CookStatus:  //出品状态
                    biz = new BizCookStatus();
                    break;
                case pubQueryModel.PrintInfo: //打印参数
                    biz = new BizPrintInfo();
                    break;
                case pubQueryModel.OtherPay: //其他支付配置表
                    biz = new BizOtherPay();
                    break;
                case pubQueryModel.PrintDetail://分厨菜品详情
                    biz = new BizPrintDetail();
                    break;
                case pubQueryModel.AddTmp://分厨账单表
                    biz = new BizPrintMaster();
                    break;
                case pubQueryModel.PrintDetailTaste: //分厨菜品口味详情
                    biz = new BizPrintDetailTaste();
                    break;
                // upCffPosMenu returns BizPosMenu, and upCffDeskMaster returns BizPosMaster. These
                // are separate from the upCffPosMaster case above, which returns BizPosDeal.
                case pubQueryModel.upCffPosMenu: //菜品详情
                    biz = new BizPosMenu();
                    break;
                case pubQueryModel.upCffDeskMaster:  //桌台账单表
                    biz = new BizPosMaster();
                    break;
                case pubQueryModel.upStoreFlow: //正在进行流水
                    biz = new BizDealFlow();
                    break;
                case pubQueryModel.HisPayInfo://历史支付流水表
                    biz = new BizPayInfo();
                    break;
                // Each delivery record (master, address and courier) has its own class:
                // BizPosDelivery, BizPosDeliveryAddr and BizPosDeliveryAstName.
                case pubQueryModel.upCffDelivery: //外卖主表
                    biz = new BizPosDelivery();
                    break;
                case pubQueryModel.upCffDeliveryaddress: //外卖地址表
                    biz = new BizPosDeliveryAddr();
                    break;

                case pubQueryModel.upCffDeliveryAstName: //外卖送餐人员
                    biz = new BizPosDeliveryAstName();
                    break;
                case pubQueryModel.upCffDeskSheet:		//账单日结表
                    biz = new BizSaleSheetNo();
                    break;
                // UpDataCloudflow returns BizPosSortData_Local, and the unlabelled UpCloudVipflow
                // returns BizPosSortcls.
                case pubQueryModel.UpDataCloudflow: //流水表上送数据缓存
                    biz = new BizPosSortData_Local();
                    break;
                case pubQueryModel.UpCloudVipflow:
                    biz = new BizPosSortcls();
                    break;
                case pubQueryModel.SendMessages://发送消息通知
                    biz = new BizSendMessages();
                    break;
                // upCffSysOper and upCffSystem return the BizAli handlers. The similar earlier
                // members upSysOper and DelTasteNo return BizSysOper and BizSystem.
                case pubQueryModel.upCffSysOper: //操作员信息
                    biz = new BizAliSysOper();
                    break;
                case pubQueryModel.upCffSystem: //数据连接
                    biz = new BizAliSystem();
                    break;
                case pubQueryModel.HCQueryInfo:	//核餐核销
                    biz = new BizPosHCFlow();
                    break;
                case pubQueryModel.CookStyle://出品类型
                    biz = new BizCookStyle();
                    break;
                case pubQueryModel.DealStatic://订单统计
                    biz = new BizDealStatic();
                    break;
                case pubQueryModel.Deal://单据统计
                    biz = new BizDeal();
                    break;
                // LoaclSystem and upSysJh share the 系统配置 label but return different classes:
                // BizLocalSystem and BizSysJh.
                case pubQueryModel.LoaclSystem://系统配置
                    biz = new BizLocalSystem();
                    break;
                case pubQueryModel.WeCharOrder:
                    biz = new BizWeCharOrder();
                    break;
                // The two upgrade actions return BizProgramUpgrade and BizYDProgramUpgrade. The
                // usings bring in two separate Upgrade namespaces for them.
                case pubQueryModel.PgmUpgrade:
                    biz = new BizProgramUpgrade();
                    break;
                case pubQueryModel.PgmYDUpgrade:
                    biz = new BizYDProgramUpgrade();
                    break;
                case pubQueryModel.upSysJh://系统配置
                    biz = new BizSysJh();
                    break;
                case pubQueryModel.GetVipIntegral:
                    biz = new BizVipPay();
                    break;
                case pubQueryModel.AndoirdUpload://安卓上传记录
                    biz = new BizAndroidUpload();
                    break;
                case pubQueryModel.Advert://广告轮播图
                    biz = new BizAdvertisement();
                    break;
                case pubQueryModel.Service:
                    biz = new BizPosService();
                    break;
                case pubQueryModel.MinConsAmt://最低消费折扣
                    biz = new BizDiscount();
                    break;
                case pubQueryModel.HisGetVipInfo:
                    biz = new BizVipRetu();
                    break;
                case pubQueryModel.GetPromotionCalculation:
                    biz = new BizPromotionCalculation();
                    break;
                // VipDebt and VipSettle return BizVipDebt and BizVipSettle, while GiftVoucher next
                // returns BizGiftVoucher.
                case pubQueryModel.VipDebt://虚拟余额欠款
                    biz = new BizVipDebt();
                    break;
                case pubQueryModel.VipSettle://会员结算
                    biz = new BizVipSettle();
                    break;
                case pubQueryModel.GiftVoucher:
                    biz = new BizGiftVoucher();
                    break;
                case pubQueryModel.IntegralChange://会员积分兑换
                    biz = new BizVipIntegral();
                    break;
                // GetConBason112 is used as it stands; the case labels it as the exchange record
                // list and returns Bizoo_master.
                case pubQueryModel.GetConBason112://兑换记录
                    biz = new Bizoo_master();
                    break;
                case pubQueryModel.SaveSheetflow://日结流水表
                    biz = new BizSys_Sheet_flow();
                    break;
                case pubQueryModel.UpCffDeskBooking://订台信息
                    biz = new BizDeskBooking();
                    break;
                case pubQueryModel.StorageCount://预付金余额
                    biz = new BizStorage();
                    break;
                case pubQueryModel.SimpleReport://简单销售统计
                    biz = new BizSimpleReport();
                    break;
                case pubQueryModel.UpCheckNo://盘点主清单
                    biz = new BizPosCheck();
                    break;
                case pubQueryModel.GaunQingType://菜品估清类型
                    biz = new BizMenuType();
                    break;
                // BwAction is labelled as the action used only to query stored procedures, and it
                // returns BizConfig.
                case pubQueryModel.BwAction://专门查询存储过程
                    biz = new BizConfig();
                    break;
                // upCffDeposit returns BizPosDeposit. The later UpCffDepositTmp returns
                // BizPosDepositTmp, so the two deposit paths use different classes.
                case pubQueryModel.upCffDeposit://桌台定金
                    biz = new BizPosDeposit();
                    break;
                case pubQueryModel.upCffsupp: //查询供应商
                    biz = new BizSup();
                    break;
                // Check returns RuKuYanShouDan, the only handler in this switch whose class name
                // lacks the Biz prefix.
                case pubQueryModel.Check:
                    biz = new RuKuYanShouDan();
                    break;
                // csyqc is used as it stands and returns BizVpay.
                case pubQueryModel.csyqc:
                    biz = new BizVpay();
                    break;
                // IntegralNotes, Sendbookingdesk and pubSendTELMsg have no labels; they return
                // BizBookkeeping, BizSendbookingdeskMsg and BizSendTELMsg.
                case pubQueryModel.IntegralNotes:
                    biz = new BizBookkeeping();
                    break;
                case pubQueryModel.Sendbookingdesk:
                    biz = new BizSendbookingdeskMsg();
                    break;
                case pubQueryModel.pubSendTELMsg:
                    biz = new BizSendTELMsg();
                    break;
                case pubQueryModel.UpCffDepositTmp:
                    biz = new BizPosDepositTmp();
                    break;

                // This is the upper-case upCffPay member, distinct from the upCffpay case that
                // returns BizSheetNo.
                case pubQueryModel.upCffPay:
                    biz = new BizPosPay();
                    break;
                case pubQueryModel.upCmpyPayInfo:
                    biz = new BizPayTmpInfo();
                    break;
                case pubQueryModel.upDesk:
                    biz = new BizDesk();
                    break;
                case pubQueryModel.upMoreMenu:
                    biz = new BizPosMoreSale();
                    break;
                // RptTotCashVchr returns BizRptTotCash. The remaining unlabelled members TDInfo,
                // VPayVipInfo and VipType return their own like-named handlers.
                case pubQueryModel.RptTotCashVchr:
                    biz = new BizRptTotCash();
                    break;
                case pubQueryModel.TDInfo:
                    biz = new BizTDInfo();
                    break;
                case pubQueryModel.VPayVipInfo:
                    biz = new BizVPayVipInfo();
                    break;
                case pubQueryModel.VipType:
                    biz = new BizVipType();
                    break;
                default:
                    new NotSupportedException("接口未实现！");
                    break;
            }

            // biz was set only by the matching case, so any action without a case returns null
            // here; callers must check for null before running the result.
            return biz;
        }
    }
}
