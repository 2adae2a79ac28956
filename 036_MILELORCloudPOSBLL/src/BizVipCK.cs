/*
 * Wraps the member count-card server calls for the POS. Each query or update method stamps the
 * parameter with SysPara.softid where it does so, serializes it to JSON, transforms it with
 * IOEDString.Request using the first eight characters of SysPara.Key, hashes the transformed text
 * and posts both through PosProxy.NetRequest under a Condition code. When the transport succeeds,
 * oResult holds a serialized Result, which is deserialized and returned in place of the transport
 * result. A sale instead goes through BizUpdata.Instance.UpdataCKSale, after which its payments
 * are summed per pay way and written locally through DalVipPay. Every method catches exceptions,
 * logs them and returns them as errMsg.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// Has no fields, so instances carry no state of their own. Everything shared comes from the
    /// static SysPara values (softid, Key, DealNo), and Key must be set before any call.
    /// </summary>
    public class BizVipCK
    {
        /// <summary>
        /// 加载会员次卡
        /// </summary>
        /// <param name="sechparam"></param>
        /// <returns></returns>
        public Result SelectVipCKList(vip_cktypeParam sechparam)
        {
            Result rs = new Result();
            rs.bResult = false;
            rs.errMsg = "加载会员次卡失败";
            try
            {
                // Overwrites any softid the caller set, so the request always goes out under the
                // configured SysPara.softid.
                sechparam.softid = SysPara.softid;
                string jsonData = JsonHelp.ToString(sechparam);
                // Substring(0, 8) throws if SysPara.Key is null or shorter than eight characters,
                // and the catch below turns that into errMsg. The next step hashes this
                // transformed text, not the raw JSON, so the two steps must stay in this order.
                string resJsonData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string hashInfo = HashEncode.GetMD5(resJsonData);
                // NetRequest receives the full key, while the transform above uses only its first
                // eight characters.
                rs = PosProxy.NetRequest(Condition.VipCKList, resJsonData, hashInfo, SysPara.Key);
                if (rs.bResult)
                {
                    // The server's own Result replaces the transport result, so bResult and errMsg
                    // now report the business outcome. oResult must hold a JSON string of a
                    // Result.
                    rs = JsonHelp.ToObject<Result>(rs.oResult.ToStringEx());
                }
                else
                {
                    // Any transport failure is reported with this fixed message, and NetRequest's
                    // own error text is dropped.
                    rs.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ep)
            {
                // Exceptions from key handling, serialization, the request or deserialization all
                // end here.
                Log.Error(ep);
                rs.bResult = false;
                rs.errMsg = ep.Message;
            }
            return rs;
        }

        /// <summary>
        /// 查询会员拥有的次卡
        /// </summary>
        /// <param name="sechparam"></param>
        /// <returns></returns>
        public Result SelectVipCKInfo(vip_ckinfoParam sechparam)
        {
            Result rs = new Result();
            rs.bResult = false;
            rs.errMsg = "查询次卡拥有次卡失败";
            try
            {
                sechparam.softid = SysPara.softid;
                string jsonData = JsonHelp.ToString(sechparam);
                string resJsonData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string hashInfo = HashEncode.GetMD5(resJsonData);
                // Uses the same request pipeline as SelectVipCKList and differs only in the
                // parameter type and the Condition.VipCKInfo code.
                rs = PosProxy.NetRequest(Condition.VipCKInfo, resJsonData, hashInfo, SysPara.Key);
                if (rs.bResult)
                {
                    rs = JsonHelp.ToObject<Result>(rs.oResult.ToStringEx());
                }
                else
                {
                    rs.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ep)
            {
                Log.Error(ep);
                rs.bResult = false;
                rs.errMsg = ep.Message;
            }
            return rs;
        }

        /// <summary>
        /// 查询次卡充值方案
        /// </summary>
        /// <param name="sechparam"></param>
        /// <returns></returns>
        public Result SelectVipCKFull(vip_ckfullParam sechparam)
        {
            Result rs = new Result();
            rs.bResult = false;
            rs.errMsg = "加载次卡充值方案失败";
            try
            {
                sechparam.softid = SysPara.softid;
                string jsonData = JsonHelp.ToString(sechparam);
                string resJsonData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string hashInfo = HashEncode.GetMD5(resJsonData);
                // Sent under Condition.VipCKFull and otherwise handled the same as the list query.
                rs = PosProxy.NetRequest(Condition.VipCKFull, resJsonData, hashInfo, SysPara.Key);
                if (rs.bResult)
                {
                    rs = JsonHelp.ToObject<Result>(rs.oResult.ToStringEx());
                }
                else
                {
                    rs.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ep)
            {
                Log.Error(ep);
                rs.bResult = false;
                rs.errMsg = ep.Message;
            }
            return rs;
        }

        /// <summary>
        /// 次卡销售
        /// </summary>
        /// <param name="cksale"></param>
        /// <param name="pays"></param>
        /// <returns></returns>
        public Result Add(vip_ck_sale cksale, List<vip_ck_pay> pays)
        {
            Result rs = new Result();
            try
            {
                // BizUpdata persists the sale together with its pay lines. Its Result is returned
                // as is unless an exception occurs.
                rs = BizUpdata.Instance.UpdataCKSale(cksale, pays);
                if (rs.bResult)
                {
                    // Local pay records are written only after the sale update reports success.
                    // They are keyed by the sale's own softid, not SysPara.softid, and by the
                    // current SysPara.DealNo, with the pay type code "04".
                    AddVipPay(cksale.softid, SysPara.DealNo, "04", pays);
                }
            }
            catch (Exception ep)
            {
                // An exception from either the update or the pay recording lands here. In that
                // case bResult is false even if UpdataCKSale had already returned success.
                rs.bResult = false;
                rs.errMsg = ep.Message;
                Log.Error(ep);
            }

            return rs;
        }

        /// <summary>
        /// 保存会员交易支付方式收款情况
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="deal_no"></param>
        /// <param name="pay_type"></param>
        /// <param name="pays"></param>
        private void AddVipPay(int softid, string deal_no, string pay_type, List<vip_ck_pay> pays)
        {
            MILELOR.Cloud.POS.DAL.DalVipPay dav = new MILELOR.Cloud.POS.DAL.DalVipPay();
            List<vip_pay> pmList = new List<vip_pay>();
            // Groups the payments by pay way and sums the amounts. For example, cash 10, card 5
            // and cash 20 become two rows: cash 30 and card 5. A null pays list throws here, and
            // Add catches it.
            var pay = pays.GroupBy(c => new { c.pay_way }).Select(b => new { b.Key, total = b.Sum(p => p.pay_amt) });
            foreach (var item in pay)
            {
                vip_pay pm = new vip_pay();
                pm.pay_way = item.Key.pay_way;
                pm.pay_amt = item.total.ToDecimal();
                pm.pay_name = BizCommon.GetPos_PayWayName(item.Key.pay_way);
                pm.pay_type = pay_type;
                pmList.Add(pm);
            }
            // An empty pays list produces no rows, so the DAL is not called.
            if (pmList.Count > 0) dav.AddVipPay(softid, deal_no, pmList);
        }

        /// <summary>
        /// 次卡抵消费
        /// </summary>
        /// <param name="ckinfoParam"></param>
        /// <returns></returns>
        public Result UpdateUseCKInfo(vip_ck_sale ckinfoParam)
        {
            Result rs = new Result();
            rs.bResult = false;
            rs.errMsg = "次卡消费失败";
            try
            {
                // Does not stamp softid, so the caller must already have filled it on ckinfoParam.
                string jsonData = JsonHelp.ToString(ckinfoParam);
                // Logs the plain JSON before it is transformed.
                Log.Debug("UpdateUseCKInfo\n" + jsonData);
                string resJsonData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string hashInfo = HashEncode.GetMD5(resJsonData);
                rs = PosProxy.NetRequest(Condition.VipUpdateCKUse, resJsonData, hashInfo, SysPara.Key);
                if (rs.bResult)
                {
                    rs = JsonHelp.ToObject<Result>(rs.oResult.ToStringEx());
                }
                else
                {
                    rs.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ep)
            {
                Log.Error(ep);
                rs.bResult = false;
                rs.errMsg = ep.Message;
            }
            return rs;
        }

        /// <summary>
        /// 获取次卡消费信息 含兑换券 抵用券  积分抵现 
        /// </summary>
        /// <param name="sechparam"></param>
        /// <returns></returns>
        public Result SelectVipCKExpress(vip_ck_use sechparam)
        {
            Result rs = new Result();
            rs.bResult = false;
            rs.errMsg = "获取次卡消费信息失败";
            try
            {
                // Stamps softid like the queries above and sends the usage parameter under
                // Condition.VipCKExpress.
                sechparam.softid = SysPara.softid;
                string jsonData = JsonHelp.ToString(sechparam);
                string resJsonData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string hashInfo = HashEncode.GetMD5(resJsonData);
                rs = PosProxy.NetRequest(Condition.VipCKExpress, resJsonData, hashInfo, SysPara.Key);
                if (rs.bResult)
                {
                    rs = JsonHelp.ToObject<Result>(rs.oResult.ToStringEx());
                }
                else
                {
                    rs.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ep)
            {
                Log.Error(ep);
                rs.bResult = false;
                rs.errMsg = ep.Message;
            }
            return rs;
        }

        /// <summary>
        /// 次卡加减服务 
        /// </summary>
        /// <param name="ckinfoParam"></param>
        /// <returns></returns>
        public Result UpdateCKChange(vip_ck_sale ckinfoParam)
        {
            Result rs = new Result();
            rs.bResult = false;
            rs.errMsg = "次卡加减失败";
            try
            {
                // Like UpdateUseCKInfo, this leaves softid as the caller set it and sends the sale
                // object under Condition.VipUpdateCKChange.
                string jsonData = JsonHelp.ToString(ckinfoParam);
                string resJsonData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string hashInfo = HashEncode.GetMD5(resJsonData);
                rs = PosProxy.NetRequest(Condition.VipUpdateCKChange, resJsonData, hashInfo, SysPara.Key);
                if (rs.bResult)
                {
                    rs = JsonHelp.ToObject<Result>(rs.oResult.ToStringEx());
                }
                else
                {
                    rs.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ep)
            {
                Log.Error(ep);
                rs.bResult = false;
                rs.errMsg = ep.Message;
            }
            return rs;
        }
    }
}
