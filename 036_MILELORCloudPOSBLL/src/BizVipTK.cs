/*
 * Queries member package cards and the count cards they contain from the server, and records
 * package-card sales. The two queries stamp softid from SysPara, serialize the parameter,
 * transform it with the first eight characters of SysPara.Key, hash the transformed text and post
 * it through PosProxy.NetRequest. On transport success they return the server's deserialized
 * Result. A sale is persisted through BizUpdata.Instance.UpdataTKSale with its count-card details
 * and payments; on success the payments are summed per pay way and written through DalVipPay with
 * the pay type code "05".
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 会员套卡
    /// </summary>
    public class BizVipTK
    {
        /// <summary>
        /// 查询会员套卡信息
        /// </summary>
        /// <param name="sechparam"></param>
        /// <returns></returns>
        public Result SelectVipTKList(vip_tkParam sechparam)
        {
            Result rs = new Result();
            rs.bResult = false;
            rs.errMsg = "加载会员套卡失败";
            try
            {
                // Overwrites any caller softid with SysPara.softid.
                sechparam.softid = SysPara.softid;
                string jsonData = JsonHelp.ToString(sechparam);
                // Substring(0, 8) throws when SysPara.Key is null or shorter than eight
                // characters, and the catch below reports that as errMsg.
                string resJsonData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string hashInfo = HashEncode.GetMD5(resJsonData);
                // Both queries take vip_tkParam, so only the Condition code tells the server which
                // list to return.
                rs = PosProxy.NetRequest(Condition.VipTKList, resJsonData, hashInfo, SysPara.Key);
                if (rs.bResult)
                {
                    // oResult must carry a serialized Result, which replaces the transport result.
                    rs = JsonHelp.ToObject<Result>(rs.oResult.ToStringEx());
                }
                else
                {
                    // Transport failures always report this fixed message.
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
        /// 查询套卡包含的次卡
        /// </summary>
        /// <param name="sechparam"></param>
        /// <returns></returns>
        public Result SelectVipTKDetailList(vip_tkParam sechparam)
        {
            Result rs = new Result();
            rs.bResult = false;
            rs.errMsg = "加载套卡包含的次卡失败";
            try
            {
                sechparam.softid = SysPara.softid;
                string jsonData = JsonHelp.ToString(sechparam);
                string resJsonData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string hashInfo = HashEncode.GetMD5(resJsonData);
                // Condition.VipTKDetailList selects the count cards that the package contains.
                rs = PosProxy.NetRequest(Condition.VipTKDetailList, resJsonData, hashInfo, SysPara.Key);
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
        /// 会员套卡销售
        /// </summary>
        /// <param name="tksale">会员套卡销售记录</param>
        /// <param name="details">套卡包含次卡的详细记录</param>
        /// <param name="pays">支付方式详情</param>
        /// <returns></returns>
        public Result Add(vip_tksale tksale, List<vip_tksale_ck> details, List<vip_tkpay> pays)
        {
            Result rs = new Result();
            try
            {
                // The sale header, detail rows and payments go to BizUpdata in one call.
                rs = BizUpdata.Instance.UpdataTKSale(tksale, details, pays);
                if (rs.bResult)
                {
                    // Pay lines are recorded only after a successful update, under the sale's own
                    // softid and the current SysPara.DealNo.
                    AddVipPay(tksale.softid, SysPara.DealNo,"05", pays);
                }
            }
            catch (Exception ep)
            {
                // Failures from the update or from the pay recording both end here with bResult
                // set to false.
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
        /// <param name="payType"></param>
        /// <param name="pays"></param>
        private void AddVipPay(int softid, string deal_no, string payType, List<vip_tkpay> pays)
        {
            MILELOR.Cloud.POS.DAL.DalVipPay dav = new MILELOR.Cloud.POS.DAL.DalVipPay();
            List<vip_pay> pmList = new List<vip_pay>();
            // Sums pay_amt per pay_way. For example, card 50 and card 30 become one card row of
            // 80. A null list throws here, and Add catches it.
            var pay = pays.GroupBy(c => new { c.pay_way }).Select(b => new { b.Key, total = b.Sum(p => p.pay_amt) });
            foreach (var item in pay)
            {
                vip_pay pm = new vip_pay();
                pm.pay_way = item.Key.pay_way;
                pm.pay_amt = item.total.ToDecimal();
                pm.pay_name = BizCommon.GetPos_PayWayName(item.Key.pay_way);
                pm.pay_type = payType;
                pmList.Add(pm);
            }
            // The DAL is not called when there are no payments.
            if (pmList.Count > 0) dav.AddVipPay(softid, deal_no, pmList);
        }
    }
}
