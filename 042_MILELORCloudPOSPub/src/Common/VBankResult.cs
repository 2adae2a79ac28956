/*
 * Wraps four VPayController calls (branch binding, unattended-state query, state switch and
 * customer-service call) behind one lazily created singleton. Each Do method builds the same
 * parameter set, sends it with the bwPayVer from SysPara.VPayInfo, and stores the returned
 * PayResultNew in its own VBankResult subclass instance. The Ok, Msg and Status properties then
 * read those stored results, so they reflect the latest call of each kind. Each subclass turns
 * ret_code and pay_status into a message and logs it at debug level whenever Msg is read.
 * SysPara.VPayInfo must be set, as ParamHelper does after login, before any Do method runs.
 */
using System;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Utility;
using MILELOR.Pay.Model;
using MILELOR.Cloud.POS.Pay.WPayNew;

namespace MILELOR.Cloud.POS.Pub.Common
{
    /// <summary>
    /// VBanc统一操作入口实现类
    /// </summary>
	public class VBankResults
	{
        /// <summary>
        /// 单例实现
        /// </summary>
        private static VBankResults instance;
        /// <summary>
        /// 禁止实例化
        /// </summary>
        private VBankResults() { }

        /// <summary>
        /// 对外提供实例
        /// </summary>
        public static VBankResults Instance
        {
            get 
            {
                if (instance == null) 
                {
                    // All four result holders are created together with the instance, so the
                    // properties below read them without null checks; each starts with no
                    // payResult.
                    instance = new VBankResults();
                    // Each holder gets its action enum, whose description becomes part of every
                    // message it builds.
                    instance.bindBranchResult = new BindBranchResult(VBankAction.BindBranch);
                    instance.queryStateResult = new QueryStateResult(VBankAction.QueryState);
                    instance.switchStateResult = new SwitchStateResult(VBankAction.SwitchState);
                    instance.storeCallResult = new StoreCallResult(VBankAction.StoreCall);
                }
                return instance; 
            }
        }

        #region [ 每组操作结果实例 ]
        /// <summary>
        /// 门店绑定结果
        /// </summary>
        private BindBranchResult bindBranchResult { get; set; }
        /// <summary>
        /// 无人自助状态查询结果
        /// </summary>
        private QueryStateResult queryStateResult { get; set; }
        /// <summary>
        /// 无人自助状态切换结果
        /// </summary>
        private SwitchStateResult switchStateResult { get; set; }
        /// <summary>
        /// 呼叫客服结果
        /// </summary>
        private StoreCallResult storeCallResult { get; set; }
        #endregion

        #region 操作成功与否
        /// <summary>
        /// 门店绑定操作是否成功
        /// </summary>
        public bool IsBindBranchOk
        {
            // False until a bind call has stored a result whose ret_code is "1".
            get { return bindBranchResult != null && bindBranchResult.IsOk; }
        }

        /// <summary>
        /// 无人自助状态查询是否成功
        /// </summary>
        public bool IsQueryStateOk
        {
            get { return bindBranchResult != null && queryStateResult.IsOk; }
        }

        /// <summary>
        /// 无人自助状态切换是否成功
        /// </summary>
        public bool IsSwitchStateOk {
            get { return bindBranchResult != null && switchStateResult.IsOk; } 
        }

        /// <summary>
        /// 呼叫客服操作是否成功
        /// </summary>
        public bool IsStoreCallOk {
            get { return bindBranchResult != null && storeCallResult.IsOk;  }
        }
        #endregion

        #region 操作结果描述
        /// <summary>
        /// 门店绑定描述
        /// </summary>
        public string BindBranchMsg {
            // Before any bind call payResult is null, so this gives the "result unknown" text
            // rather than failing.
            get { return bindBranchResult.Msg; }
        }

        public string QueryStateMsg
        {
            get { return queryStateResult.Msg; }
        }   

        /// <summary>
        /// 无人自助状态切换描述
        /// </summary>
        public string SwitchStateMsg
        {
            get { return switchStateResult.Msg; }
        }

        /// <summary>
        /// 呼叫客服描述
        /// </summary>
        public string StoreCallMsg {
            get { return storeCallResult.Msg; }
        }
        #endregion
 
        #region 操作结果Status值
        /// <summary>
        /// 门店绑定结果Status
        /// </summary>
        public int BindBranchStatus {
            // Returns -1 before any call, otherwise the pay_status the service returned;
            // DoBindBranch treats only 1 as a completed binding.
            get { return bindBranchResult.PayStatus; }
        }

        /// <summary>
        /// 无人自助状态查询结果Status
        /// </summary>
        public int QueryStateStatus {
            get { return queryStateResult.PayStatus; }
        }

        public int SwitchStateStatus {
            get { return switchStateResult.PayStatus; }
        }

        /// <summary>
        /// 呼叫客服结果Status
        /// </summary>
        public int StoreCallStatus {
            get { return storeCallResult.PayStatus; }
        }
        #endregion

        #region 操作逻辑处理
        /// <summary>
        /// 门店绑定
        /// </summary>
        /// <returns></returns>
        public bool DoBindBranch()
        {
            //如果之前已成功操作，且帮客返回成功，则为成功，不再进行调用
            if (bindBranchResult.IsOk && this.BindBranchStatus == 1)
            {
                return true;
            }

            try
            {
                string version = SysPara.VPayInfo.bwPayVer;
                // A fresh parameter object with the fixed tpc_no and intf_type is built for each
                // call.
                VPayParam payParam = BuildPayParam();
                VPayController payor = new VPayController();
                // The result is stored before success is judged, so Msg and Status describe this
                // attempt even when it failed; an exception leaves the previous result in place.
                bindBranchResult.payResult = payor.BKBindBranch(payParam, version);
                // Both ret_code "1" and pay_status 1 are needed; for example ret_code "1" with
                // pay_status 0 returns false and will be retried on the next call.
                return bindBranchResult.IsOk && this.BindBranchStatus == 1; ;
            }
            catch (Exception ex)
            {
                Log.Error("门店绑定操作失败。", ex);
                return false;
            }
        }

        /// <summary>
        /// 执行无人自助状态查询
        /// </summary>
        /// <returns></returns>
        public bool DoQueryState()
        {
            try
            {
                string version  = SysPara.VPayInfo.bwPayVer;
                VPayParam payParam = BuildPayParam();
                VPayController payor = new VPayController();
                queryStateResult.payResult = payor.BKQueryState(payParam, version);
                // Success here needs only ret_code "1"; the state itself is carried in pay_status
                // and read through QueryStateStatus or QueryStateMsg.
                return queryStateResult.IsOk;
            }
            catch (Exception ex)
            {
                Log.Error("无人值守状态查询失败。", ex);
                return false;
            }
        }

        /// <summary>
        /// 执行无人自助状态切换
        /// </summary>
        /// <returns></returns>
        public bool DoSwitchState(string state = "0")
        {
            try
            {
                string version = SysPara.VPayInfo.bwPayVer;
                VPayParam payParam = BuildPayParam();
                // The requested state is carried in the pay_way field of the shared parameter
                // object.
                payParam.pay_way = state;//0值守1无人自助
                VPayController payor = new VPayController();
                switchStateResult.payResult = payor.BKSwitchState(payParam, version);
                // As with binding, the switch counts as done only when pay_status is also 1.
                return switchStateResult.IsOk && this.SwitchStateStatus == 1; ;
            }
            catch (Exception ex)
            {
                Log.Error("无人值守状态切换失败。", ex);
                return false;
            }
        }

        /// <summary>
        /// 执行呼叫客服操作
        /// </summary>
        /// <returns></returns>
        public bool DoStoreCall()
        {
            try
            {
                string version  = SysPara.VPayInfo.bwPayVer;
                VPayParam payParam = BuildPayParam();
                VPayController payor = new VPayController();             
                storeCallResult.payResult = payor.BKStoreCall(payParam, version);
                // Only ret_code is checked; pay_status decides whether StoreCallMsg reports
                // success or failure.
                return storeCallResult.IsOk;
            }
            catch (Exception ex)
            {
                Log.Error("呼叫客服失败。", ex);
                return false;
            }
        }

        /// <summary>
        /// 构建帮刻参数
        /// </summary>
        /// <returns></returns>
        private VPayParam BuildPayParam()
        {
            // Every call shares these fixed values; other fields keep whatever the VPayParam(0)
            // constructor gives them.
            VPayParam payParam = new VPayParam(0);
            payParam.tpc_no = "bkyunpos";
            payParam.intf_type = 1;
            return payParam;
        }
        #endregion
    }

    /// <summary>
    /// VBank返回值的基类
    /// </summary>
    public class VBankResult
    {
        /// <summary>
        /// VBank帮刻操作类型
        /// </summary>
        protected string actionDesc;

        /// <summary>
        /// VBank操作返回值
        /// </summary>
        public PayResultNew payResult { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="aBankAction">帮刻操作枚举</param>
        public VBankResult(VBankAction aBankAction)
        {
            // The enum's description is resolved once here and inserted into every message this
            // instance builds.
            this.actionDesc = JsonHelp.GetDescription(aBankAction);
        }

        /// <summary>
        /// 操作是否成功
        /// </summary>
        public bool IsOk
        {
            get 
            {
                if (payResult == null) return false;
                // Only the exact string "1" counts as success; any other ret_code, including null,
                // is a failure.
                return payResult.ret_code == "1"; 
            }
        }

        /// <summary>
        /// 支付操作返回值
        /// </summary>
        public int PayStatus 
        {
            get 
            {
                // -1 is returned while no call has stored a result.
                if (payResult == null) return -1;
                return payResult.pay_status;
            }
        }   

        /// <summary>
        /// VBank支付调用后的返回自定义处理结果
        /// </summary>
        public virtual string Msg
        {
            // Msg is recomputed on every read, so in the subclasses each read also writes a debug
            // log line.
            get { return GetMsg(); }
        }

        /// <summary>
        /// 获取返回结果描述
        /// </summary>
        /// <returns></returns>
        protected virtual string GetMsg()
        {
            // The base class supplies no text; each subclass below overrides this.
            return string.Empty;
        }
    }

    /// <summary>
    /// 门店绑定返回值实例
    /// </summary>
    public class BindBranchResult : VBankResult
    {
        public BindBranchResult(VBankAction aBankAction)
            : base(aBankAction)
        {

        }

        /// <summary>
        /// 获取门店绑定结果描述
        /// </summary>
        /// <returns></returns>
        protected override string GetMsg()
        {
            // With no stored result the message says the result is unknown, and nothing is logged.
            if (payResult == null) return "帮刻" + actionDesc + "结果未知。";

            string msg = string.Empty;
            if (!IsOk)
            {
                // A rejected call reports failure followed by the service's ret_info text.
                msg = "帮刻" + actionDesc + "调用失败。" + payResult.ret_info;
            }
            else 
            {
                // For an accepted call pay_status 1 reads as success; any other value reads as
                // failure and has ret_info appended.
                string desc = payResult.pay_status == 1 ? "成功" : "失败";
                msg = "帮刻" + actionDesc + desc + "。";
                if (payResult.pay_status != 1) 
                {
                    msg += payResult.ret_info;    
                }
            }
            // The log line appends pay_status and ret_code in brackets, for example "[1,1]" for a
            // completed binding.
            Log.Debug(string.Format("{0} [{1},{2}]", msg,payResult.pay_status , payResult.ret_code));
            return msg;
        }
    }

    /// <summary>
    /// 无人自助状态查询返回值实例
    /// </summary>
    public class QueryStateResult : VBankResult
    {
        public QueryStateResult(VBankAction aBankAction)
            : base(aBankAction)
        {

        }

        /// <summary>
        /// 获取无人自助状态查询结果描述
        /// </summary>
        /// <returns></returns>
        protected override string GetMsg()
        {
            if (payResult == null) return "帮刻" + actionDesc + "结果未知。";

            string msg = string.Empty;
            if (!IsOk)
            {
                msg = "帮刻" + actionDesc + "调用失败。" + payResult.ret_info;
            }
            else
            {
                // Here pay_status 0 maps to unattended and any other value to attended, the
                // opposite of the mapping used in SwitchStateResult.
                string desc = payResult.pay_status == 0 ? "无人自助" : "有人值守"; //1有人值守;0无人自助
                msg = "帮刻" + actionDesc + "：" + desc;
            }
            Log.Debug(string.Format("{0} [{1},{2}]", msg, payResult.pay_status, payResult.ret_code));
            return msg;
        }
    }
    /// <summary>
    /// 无人自助状态切换返回值实例
    /// </summary>
    public class SwitchStateResult : VBankResult
    {
        public SwitchStateResult(VBankAction aBankAction)
            : base(aBankAction)
        {

        }

        /// <summary>
        /// 获取无人自助状态切换结果描述
        /// </summary>
        /// <returns></returns>
        protected override string GetMsg()
        {
            if (payResult == null) return "帮刻" + actionDesc + "结果未知。";

            string msg = string.Empty;
            if (!IsOk)
            {
                msg = "帮刻" + actionDesc + "调用失败。" + payResult.ret_info;
            }
            else
            {
                // pay_status 1 maps to unattended and any other value to attended.
                string desc = payResult.pay_status == 1 ? "无人自助" : "有人值守"; //1无人自助;0有人值守
                msg = "帮刻" + actionDesc + "：" + desc ;
            }
            Log.Debug(string.Format("{0} [{1},{2}]", msg, payResult.pay_status, payResult.ret_code));
            return msg;
        }
    }
    /// <summary>
    /// 呼叫客服返回值实例
    /// </summary>
    public class StoreCallResult : VBankResult
    {
        public StoreCallResult(VBankAction aBankAction)
            : base(aBankAction)
        {

        }

        /// <summary>
        /// 获取门点呼叫客服结果描述
        /// </summary>
        /// <returns></returns>
        protected override string GetMsg()
        {
            if (payResult == null) return "帮刻" + actionDesc + "结果未知。";

            string msg = string.Empty;
            if (!IsOk)
            {
                msg = "帮刻" + actionDesc + "调用失败。" + payResult.ret_info;
            }
            else 
            {
                // Any nonzero pay_status reads as success here, whereas binding accepts only 1.
                string desc = payResult.pay_status == 0 ? "失败" : "成功"; ;
                msg = "帮刻" + actionDesc + desc;    
            }
            Log.Debug(string.Format("{0} [{1},{2}]", msg, payResult.pay_status, payResult.ret_code));
            return msg;
        }
    }
}
