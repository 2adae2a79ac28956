/*
 * Holds process-wide hook points: each public delegate type describes a callback signature, and a
 * matching public static field stores the handler that code elsewhere assigns and later invokes.
 * The fields are shared global state and all start as null, so a handler must be assigned before
 * any call through its field. Because the fields are plain public fields, any code can replace a
 * handler with = or chain extra ones with +=.
 */
using System;
using System.Collections.Generic;

using MILELOR.Food.Model.ShopMall;
using System.Runtime.Serialization.Formatters.Binary;

namespace MILELOR.Food.Model.Static
{
    /// <summary> 
    /// 静态代理类
    /// </summary> 
    public static class StaticDelegate
    {
        /// <summary>
        /// The field for this type, _AutomaticOrderDlg, is declared further down, with the other
        /// payment slots.
        /// </summary>
        public delegate void AutomaticOrderDelegate(bool isAutomaticOrder, string sheetNo);

        public delegate void VariedPayDelegate(int Type, bool ISOptionalMode);
        /// <summary>
        /// These three dictionary-taking delegates have identical signatures but are distinct
        /// types, so a value stored in one field cannot be assigned to another field without
        /// wrapping it.
        /// </summary>
        public delegate void GiftVoucherPay(Dictionary<string, decimal> dic);
        public delegate void ZDStampPay(Dictionary<string, decimal> dic);
        public delegate void NoNumGiftVoucherPay(Dictionary<string, decimal> dic);


        public delegate void StaRefreshPrint(bool Find);

        /// <summary>
        /// Num is optional, so an invoker may pass only the item and the handler then sees 0. If
        /// several handlers are chained, the call returns only the last handler's bool.
        /// </summary>
        public delegate bool StaCheckItemNothing(bi_itemParam itemInfo, decimal Num = 0);

        /// <summary>
        /// Invoking any of these fields while it is still null throws NullReferenceException, so
        /// invokers must check for null or use ?.Invoke.
        /// </summary>
        public static StaRefreshPrint _StaRefreshPrint = null;

        public static StaCheckItemNothing _StaCheckItemNothing = null;

        public delegate bool StaTCCheckItemNothing(List<bi_itemParam> itemInfo);

        public static StaTCCheckItemNothing _StaTCCheckItemNothing = null;

        public delegate void SetCurDeskInfo(bi_deskroom_statusParam param);

        public static SetCurDeskInfo _SetCurDeskInfo = null;

        public delegate void RefreshPayPic(string service_amt, string cover_amt, bool mlAmt);

        public static RefreshPayPic _RefreshPayPic = null;

        public delegate void CombinationPosSaleParam(PosSaleParam saleParam, vip_infoParam vipInfo,ZDVipInfo zdvipInfo, string sheet_no);

        public static CombinationPosSaleParam _CombinationPosSaleParam = null;


        public delegate void RefreshOnPayPic(bi_deskroom_statusParam deskInfo, string drtype_no, int peopleNum, vip_infoParam vipInfo, decimal MLAmt, decimal orgAmt, decimal discount);

        public static RefreshOnPayPic _RefreshOnPayPic = null;

        /// <summary>
        /// A null slot gives no sheet number, so callers must guard the call rather than rely on a
        /// default.
        /// </summary>
        public delegate string GetSheetNo();

        public static GetSheetNo _GetSheetNo = null;

        public delegate void EventResultDeskInfo(bi_deskroom_statusParam desk);

        public static EventResultDeskInfo _EventResultDeskInfo = null;

        public delegate void StaRefreshData();

        public static StaRefreshData _StaRefreshData = null;

        /// <summary>
        /// This field reuses the StaRefreshData type but is a separate slot, so assigning or
        /// clearing one never affects the other.
        /// </summary>
        public static StaRefreshData _StaRefreshDataYJ = null;

        public delegate void StaRefreshDisplay(PosSaleParam saleParam, string pay);

        public static StaRefreshDisplay _StaRefreshDisplay = null;

        public delegate void StaRefreshVip(vip_infoParam vipInfo, ZDVipInfo zdvipInfo);

        public static StaRefreshVip _StaRefreshVip = null;

        public delegate void StaClearDisplay();

        public static StaClearDisplay _StaClearDisplay = null;

        public delegate void StaRefreshQCcode(string WXQCcodeUrl, string ZFBQCcodeUrl);

        public static StaRefreshQCcode _StaRefreshQCcode = null;

        /// <summary>
        /// Lst is typed as object, so each handler must cast it to the list type it expects.
        /// </summary>
        public delegate void StaRefreshShoppingCart(object Lst, int IndexPage);

        public static StaRefreshShoppingCart _StaRefreshShoppingCart = null;

        /// <summary>
        /// itemSize is optional, so invokers can request an integral value without a size.
        /// </summary>
        public delegate decimal GetVipIntegral(int softid, string branch_jg, vip_infoParam vipInfo, ZDVipInfo zdvipInfo, decimal realAmt, int itemId, string itemSize = "");

        public static GetVipIntegral _GetVipIntegral = null;

        public delegate vip_infoParam SelectVip(int softid, string Vip_No, string branchNo = "");

        public static SelectVip _SelectVip = null;

        /// <summary>
        /// The last three parameters are optional, so a call needs only the sale and sheet number.
        /// </summary>
        public delegate List<pos_detail> GetPosdetailList(PosSaleParam param, string sheet_no, bool ISPOS = false, string Vip_no = "", MILELOR.Food.Model.ShopMall.ZDVipInfo zdvipInfo = null);

        public static GetPosdetailList _GetPosdetailList = null;

        public static AutomaticOrderDelegate _AutomaticOrderDlg = null;

        public delegate void RefreshSaleCard();

        public static RefreshSaleCard _RefreshSaleCard = null;

        public delegate void RefreshCard(bool bo);

        public static RefreshCard _RefreshCard = null;

        public delegate void KCPrintPay(PosSaleParam posSaleParam);

        public static KCPrintPay _KCPrintPay = null;

        /// <summary>
        /// These four fields hold handlers for the payment delegate types declared near the top of
        /// the class.
        /// </summary>
        public static VariedPayDelegate _VariedPay = null;

        public static GiftVoucherPay _GiftVoucherPay = null;

        public static ZDStampPay _ZDStampPay = null;

        public static NoNumGiftVoucherPay _NoNumGiftVoucherPay = null;

        public delegate void InitPortMachine(bool bMessage);

        public static InitPortMachine _InitPortMachine = null;

        public delegate void SnackVipPay(List<pos_pay> LstPay,decimal amt);
        /// <summary>
        /// LstPay is passed by reference, so a handler that changes the list changes the caller's
        /// list.
        /// </summary>
        public static SnackVipPay _SnackVipPay = null;

        public delegate void ReCookPrint();

        public static ReCookPrint _ReCookPrint = null;

        public delegate void Discount(string discount);
        public static Discount _Discount = null;

        public delegate void RefreshSetup();
        public static RefreshSetup _RefreshSetup = null;

        public delegate void DepditAmtAction(decimal amt);
        public static DepditAmtAction _DepditAmtAction = null;
    }
}
