/*
 * Static callback slots, one field per hook, each typed by Action or by a delegate type declared
 * at the end of the class. A field is null until some caller assigns a handler, and plain
 * assignment replaces any earlier one. Invoking a field that was never set throws
 * NullReferenceException, so callers need a handler in place or ?.Invoke.
 */
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Model.Enum;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.SettleAccount;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model.Static
{
    /// <summary>
    /// Not declared static, unlike CommonStatic and CookiesData, but it has only static fields and
    /// nested types, so an instance carries no state.
    /// </summary>
    public class StaticDelegate
    {
        public static GetItemInfos _GetItemInfos;

        public static System.Action<ItemQueryParam, List<bi_item>> _ShowItemInfos;

        public static AddItemInfo _AddItemInfo;

        public static System.Action _ShowOrder;

        public static GetCacheService _GetCacheService;

        public static GetPosRound _GetPosRound;

        public static System.Action<SettleAccountsParmeter> _SettleAccounts;

        public static ShowSettleForm _ShowSettleForm;

        public static SetLblMsg _SetLblMsg;

        /// <summary>
        /// 记录操作日志
        /// </summary>
        public static OperatorLog _OperatorLog;

        /// <summary>
        /// 记录操作日志（支持批量）
        /// </summary>
        public static OperatorLogs _OperatorLogs;

        public static ShowSubScreenOrder _ShowSubScreenOrder;

        public static System.Action<decimal> _ShowSubScreenWeight;

        /// <summary>
        /// 切换窗体委托
        /// </summary>
        public static ChangeFormMainDelegate _ChangeFormMainDelegate;

        /// <summary>
        /// The default of null for order is applied whenever a caller invokes _AddItemInfo without
        /// that argument.
        /// </summary>
        public delegate void AddItemInfo(bi_item item_Info, OrderInfo order = null);

        public static System.Action<NewOrderParmeter> _NewOrder;

        public static System.Action<PayDisplayOrderInfo> _PayDisplay;

        public static ShowMoreFrm _showMoreFrm;

        public static System.Action ReferenceUserSysPara;

        public static System.Action<int> ResetSale;


        public static SelVipInfo _SelVipInfo;
        public static CancelVipInfo _CancelVipInfo;

        /// <summary>
        /// Neither this type nor InvalidateGridView below is used by any field of this class.
        /// </summary>
        public delegate void Invalidate(string GUID);
        public delegate void InvalidateGridView(string GUID, int GridViewSort);
        public delegate bi_item GetItemInfos(List<bi_item> item_Infos, string GUID = "");
        /// <summary>
        /// Optional defaults declared on a delegate type apply when a caller invokes a field of
        /// that type and leaves the arguments out, whatever defaults the assigned handler method
        /// declares itself.
        /// </summary>
        public delegate void OperatorLog(string Text, LogType Type, string flow_no = "", int? item_id = null, string other1 = "", string other2 = "", string other3 = "");
        public delegate void OperatorLogs(List<pos_log> logs);
        public delegate void ShowSubScreenOrder(List<OrderItemControl> orderItems, int selectedSort);
        public delegate void ChangeFormMainDelegate(ChangeFormMainParmeter changeFormMainParmeter);
        public delegate string GetCacheService(string sysid);
        public delegate void SetLblMsg(string Text);
        public delegate PayDisplayOrderInfo ShowSettleForm(ShowSettleFormParmete parmete);
        public delegate void ShowMoreFrm(EnumChildrenFrm childrenfrm);

        /// <summary>
        /// Both parameters are nullable, and RoundDic defaults to null when omitted, so a handler
        /// has to cope with null in either.
        /// </summary>
        public delegate decimal GetPosRound(decimal? dic, decimal? RoundDic = null);
        /// <summary>
        /// If several handlers are combined into a field of a value-returning type like this,
        /// invoking it runs all of them and returns only the last one's result.
        /// </summary>
        public delegate decimal SelVipInfo(vip_infoResult vip);
        public delegate decimal CancelVipInfo();
    }
}
