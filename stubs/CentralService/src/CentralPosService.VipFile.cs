// The central service's member-file operations (the member address, 036 PosProxy's InstanceVipSvr) that 042's member
// screens call: goods a member stores from a sale and takes out later (商品暂存/取货), the member's debts and their
// repayment, the mobile check, points changed by hand or turned into stored value, the member's card (制卡, 补卡,
// 挂失), its password, and the gift vouchers (礼券) listed by scan and issued to a member. Changes of points, stored
// value and card are written to vip_flow.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using Newtonsoft.Json.Linq;

namespace CentralService
{
    public partial class CentralPosService
    {
        /// <summary>
        /// 会员寄存查看 (vip_storlistParam; itemId 0 every item): per item stored by the member, qty stored, out_qty
        /// taken out and surplus_qty left, with the item's code, name and bar code.
        /// </summary>
        public string GetVipStoragelist(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                vip_storlistParam p = req.As<vip_storlistParam>();
                return Done(Store.Query("select s.item_id, i.item_subno, i.item_name, i.item_barcode,"
                    + " sum(case when s.flow_type='I' then s.qty else 0 end) as qty, sum(case when s.flow_type='O' then s.qty else 0 end) as out_qty,"
                    + " sum(case when s.flow_type='I' then s.qty else -s.qty end) as surplus_qty"
                    + " from vip_storage s left join bi_item i on i.softid=s.softid and i.item_id=s.item_id"
                    + " where s.softid=@softid and s.vip_no=@vip and (@item=0 or s.item_id=@item) group by s.item_id, i.item_subno, i.item_name, i.item_barcode order by s.item_id",
                    "@softid", req.Softid, "@vip", p.vip_no, "@item", p.itemId));
            });
        }

        /// <summary>查询寄存库存 of a sale sheet (FrmVipStorInsNew's check): per item, the qty already stored from it.</summary>
        public string SelectVipInsNums(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Store.Query("select item_id, sum(qty) as qty from vip_storage"
                + " where softid=@softid and sheet_no=@sheet and flow_type='I' group by item_id",
                "@softid", req.Softid, "@sheet", req.As<vip_storlistParam>().sheet_no)));
        }

        /// <summary>会员寄存 (添加经手导购): stores qty of one item of the member's sale sheet.</summary>
        public string VipStoreageInsAddSaleMan(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Storage(req, "I"));
        }

        /// <summary>会员取货 (添加经手导购2): takes qty of one stored item out, which what is left must cover.</summary>
        public string VipStoreageOutAddSaleMan(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Storage(req, "O"));
        }

        private static Result Storage(Request req, string type)
        {
            vip_storlistParam p = req.As<vip_storlistParam>();
            if (Member(req.Softid, p.vip_no) == null)
                throw new Refused("没有查找到此会员");
            if (p.qty <= 0)
                throw new Refused("数量必须大于0");
            if (type == "O" && p.qty > Utils.ToDecimal(Store.Scalar("select sum(case when flow_type='I' then qty else -qty end) from vip_storage"
                + " where softid=@softid and vip_no=@vip and item_id=@item", "@softid", req.Softid, "@vip", p.vip_no, "@item", p.itemId)))
                throw new Refused("取货数量不能大于剩余数量");
            Store.Execute("insert into vip_storage(softid,vip_no,item_id,sheet_no,flow_type,qty,branch_no,oper_id,sale_man,pc_no,memo,oper_date)"
                + " values(@softid,@vip,@item,@sheet,@type,@qty,@branch,@oper,@man,@pc,@memo,@date)",
                "@softid", req.Softid, "@vip", p.vip_no, "@item", p.itemId, "@sheet", p.sheet_no, "@type", type, "@qty", p.qty, "@branch", p.branch_no,
                "@oper", p.operid, "@man", p.sale_man, "@pc", p.pc_no, "@memo", p.memo, "@date", p.oper_date);
            return Done();
        }

        /// <summary>查询是否存在赊账 (rp_vipdebtParam): oResult the member's debt still to pay.</summary>
        public string SelectVipDebt(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Utils.ToDecimal(Store.Scalar("select sum(needpay_amt) from rp_vipdebt where softid=@softid and vip_no=@vip",
                "@softid", req.Softid, "@vip", req.As<rp_vipdebtParam>().vip_no))));
        }

        /// <summary>获取会员未结清赊账 (rp_vipdebtParam, startDate to endDate when given): the member's unpaid debts, oldest first.</summary>
        public string GetUnsettledVipDebt(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                rp_vipdebtParam p = req.As<rp_vipdebtParam>();
                return Done(Debts(req.Softid, p.vip_no, p.startDate, p.endDate));
            });
        }

        /// <summary>获取会员赊账 (rp_vipdebtParam): a VipDebtResult, the member's unpaid debts and what they come to.</summary>
        public string GetVipDebt(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                string vipNo = req.As<rp_vipdebtParam>().vip_no;
                DataTable debts = Debts(req.Softid, vipNo, null, null);
                return Done(new JObject { ["softid"] = req.Softid, ["branchNo"] = req.BranchNo, ["vipNo"] = vipNo,
                    ["needpay_amt"] = debts.Rows.Cast<DataRow>().Sum(r => Utils.ToDecimal(r["needpay_amt"])), ["vipdebt"] = JArray.FromObject(debts) });
            });
        }

        /// <summary>
        /// 会员还款 (rp_vipdebtParam settle_amt; FrmVipStoreNewNew's top-up settles the debt first): settle_amt pays the
        /// member's debts oldest first and may not exceed them. oResult: the debt still to pay.
        /// </summary>
        public string VipRePayment(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                rp_vipdebtParam p = req.As<rp_vipdebtParam>();
                return Done(Repay(req.Softid, p.vip_no, p.settle_amt, "settle_amt"));
            });
        }

        /// <summary>
        /// 会员还款 (FrmVipRePay's VipDebtParam, one pay a request): the pay's amount settles the member's debts as
        /// VipRePayment does, a waived one (pay_type '01', 免还) going to free_amt. oResult: the repayment's Result (its
        /// oResult the debt still to pay), which the screen reads.
        /// </summary>
        public string vipRePay(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                VipDebtParam p = req.As<VipDebtParam>();
                try
                {
                    return Done(Done(Repay(req.Softid, p.vipNo, p.pay?.pay_amt ?? 0, p.pay?.pay_type == "01" ? "free_amt" : "settle_amt")));
                }
                catch (Refused ex)
                {
                    return Done(new Result { bResult = false, errMsg = ex.Message });
                }
            });
        }

        /// <summary>Pays amount off the member's debts, oldest first, into the column named; returns the debt still to pay.</summary>
        private static decimal Repay(int softid, string vipNo, decimal amount, string column)
        {
            DataTable debts = Debts(softid, vipNo, null, null);
            decimal owed = debts.Rows.Cast<DataRow>().Sum(r => Utils.ToDecimal(r["needpay_amt"]));
            if (amount <= 0 || amount > owed)
                throw new Refused("还款金额必须大于0且不能大于欠款金额");
            decimal left = amount;
            foreach (DataRow debt in debts.Rows)
            {
                decimal part = Math.Min(left, Utils.ToDecimal(debt["needpay_amt"]));
                if (part <= 0) break;
                Store.Execute("update rp_vipdebt set " + column + "=ifnull(" + column + ",0)+@part, needpay_amt=needpay_amt-@part,"
                    + " settle_flag=case when needpay_amt-@part<=0 then '1' else settle_flag end where softid=@softid and vip_no=@vip and sheet_no=@sheet",
                    "@part", part, "@softid", softid, "@vip", vipNo, "@sheet", debt["sheet_no"]);
                left -= part;
            }
            return owed - amount;
        }

        private static DataTable Debts(int softid, string vipNo, string start, string end)
        {
            return Store.Query("select * from rp_vipdebt where softid=@softid and vip_no=@vip and needpay_amt>0"
                + " and (ifnull(@start,'')='' or oper_date>=@start) and (ifnull(@end,'')='' or oper_date<=@end) order by oper_date, sheet_no",
                "@softid", softid, "@vip", vipNo, "@start", start, "@end", end);
        }

        /// <summary>会员手机号是否存在: bResult true when a member other than vip_no has the mobile.</summary>
        public string VipExistMobile(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                vip_infoResult vip = req.As<vip_infoResult>();
                return Utils.ToIntEx(Store.Scalar("select count(*) from vip_info where softid=@softid and vip_mobile=@mobile and vip_no<>ifnull(@vip,'')",
                    "@softid", req.Softid, "@mobile", vip.vip_mobile, "@vip", vip.vip_no)) > 0 ? Done() : new Result { bResult = false, errMsg = "手机号不存在" };
            });
        }

        /// <summary>
        /// 写入会员流水: FrmVipIntegral's vip_flowParam adds its vip_integral to the member's points (which may not go below
        /// 0); FrmVipCardSet's card flows (vip_cardParam, 补卡 and 重置) are written as they come.
        /// </summary>
        public string WriteVipFlow(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                vip_flowParam flow = req.As<vip_flowParam>();
                DataRow vip = Member(req.Softid, flow.vip_no);
                if (vip == null)
                    throw new Refused("没有查找到此会员");
                decimal integral = flow.vip_integral ?? 0;
                decimal points = Utils.ToDecimal(vip["vip_integral"]) + integral;
                if (points < 0)
                    throw new Refused("会员积分不足");
                Store.Execute("update vip_info set vip_integral=@points where softid=@softid and vip_no=@vip", "@points", points, "@softid", req.Softid, "@vip", flow.vip_no);
                Flow(req, flow.vip_no, flow.oper_type, 0, 0, integral, Utils.ToDecimal(vip["spare_amt"]), null, flow.oper_txt, flow.sheet_no);
                return Done(points);
            });
        }

        /// <summary>
        /// 积分转现金 (FrmVipIntegChangeCash's vip_flowParam): the points (vip_integral, negative) leave the member's, which
        /// must cover them, and spare_cash goes to its stored value.
        /// </summary>
        public string IntegralChangeCash(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                vip_flowParam flow = req.As<vip_flowParam>();
                DataRow vip = Member(req.Softid, flow.vip_no);
                if (vip == null)
                    throw new Refused("没有查找到此会员");
                decimal integral = -Math.Abs(flow.vip_integral ?? 0);
                decimal points = Utils.ToDecimal(vip["vip_integral"]) + integral;
                if (integral == 0 || points < 0)
                    throw new Refused("会员积分不足");
                decimal balance = Utils.ToDecimal(vip["spare_amt"]) + (flow.spare_cash ?? 0);
                Store.Execute("update vip_info set vip_integral=@points, spare_amt=@balance where softid=@softid and vip_no=@vip",
                    "@points", points, "@balance", balance, "@softid", req.Softid, "@vip", flow.vip_no);
                Flow(req, flow.vip_no, flow.oper_type, flow.spare_cash, 0, integral, balance, null, flow.oper_txt, flow.sheet_no);
                return Done(balance);
            });
        }

        /// <summary>积分返现查询 (vip_retuResult viptype_no): the rebate rules of the member type.</summary>
        public string GetVipRetuAmtList(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Store.Query("select * from vip_retu where softid=@softid and viptype_no=@type",
                "@softid", req.Softid, "@type", req.As<vip_retuResult>().viptype_no)));
        }

        /// <summary>补卡 (制卡 and 换卡, vip_cardParam): card_no becomes the member's card (vipin_id); another member's card is refused.</summary>
        public string SupplementVipCardNo(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                vip_cardParam card = req.As<vip_cardParam>();
                if (Member(req.Softid, card.vip_no) == null)
                    throw new Refused("没有查找到此会员");
                if (string.IsNullOrWhiteSpace(card.card_no))
                    throw new Refused("会员卡号不能为空");
                if (Utils.ToIntEx(Store.Scalar("select count(*) from vip_info where softid=@softid and vipin_id=@card and vip_no<>@vip",
                    "@softid", req.Softid, "@card", card.card_no, "@vip", card.vip_no)) > 0)
                    throw new Refused("此卡号已被其他会员使用");
                Store.Execute("update vip_info set vipin_id=@card where softid=@softid and vip_no=@vip", "@card", card.card_no, "@softid", req.Softid, "@vip", card.vip_no);
                CardFlow(req, card);
                return Done();
            });
        }

        /// <summary>改磁条补卡 (FrmVipMagCardSet): as 补卡, the magnetic card's new number replacing orgcard_no.</summary>
        public string SupplementMagVipCardNo(string json, string md5, string key)
        {
            return SupplementVipCardNo(json, md5, key);
        }

        /// <summary>停用会员卡 (挂失, vip_cardParam): the member's card card_no no longer finds the member.</summary>
        public string StopVipCardNo(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                vip_cardParam card = req.As<vip_cardParam>();
                if (Store.Execute("update vip_info set vipin_id=null where softid=@softid and vip_no=@vip and vipin_id=@card",
                    "@softid", req.Softid, "@vip", card.vip_no, "@card", card.card_no) == 0)
                    throw new Refused("没有查找到此会员卡");
                CardFlow(req, card);
                return Done();
            });
        }

        private static void CardFlow(Request req, vip_cardParam card)
        {
            DataRow vip = Member(req.Softid, card.vip_no);
            Flow(req, card.vip_no, card.oper_type, 0, 0, 0, Utils.ToDecimal(vip["spare_amt"]), null, card.oper_txt ?? card.card_no, null);
        }

        /// <summary>会员修改明文密码 (FrmModifyVipPwd): the member's password, kept as the member screens check it (HashEncode.DePwd).</summary>
        public string UpdatePwd(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                vip_infoResult vip = req.As<vip_infoResult>();
                if (Store.Execute("update vip_info set vip_pass=@pass where softid=@softid and vip_no=@vip",
                    "@pass", HashEncode.DePwd(vip.vip_pass ?? string.Empty), "@softid", req.Softid, "@vip", vip.vip_no) == 0)
                    throw new Refused("没有查找到此会员");
                return Done();
            });
        }

        /// <summary>
        /// 获取礼券列表 (vip_tokenParam): the company's vouchers in date, narrowed by what the request gives: a scanned
        /// cp_barcode (the voucher's bar code or number), card_status (a quoted list, as the pay screens send
        /// "'4','5','6'") and vip_no.
        /// </summary>
        public string GetGiftTokenList(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                vip_tokenParam p = req.As<vip_tokenParam>();
                List<string> status = Quoted(p.card_status);
                List<object> args = new List<object> { "@softid", req.Softid, "@code", p.cp_barcode, "@vip", p.vip_no, "@today", DateTime.Now.ToString("yyyy-MM-dd") };
                string sql = "select * from vip_token where softid=@softid and (ifnull(@code,'')='' or cp_barcode=@code or card_id=@code)"
                    + " and (ifnull(@vip,'')='' or vip_no=@vip) and (ifnull(end_date,'')='' or substr(end_date,1,10)>=@today)";
                if (status.Count > 0)
                {
                    sql += " and card_status in (" + string.Join(",", status.Select((s, i) => "@s" + i)) + ")";
                    for (int i = 0; i < status.Count; i++) args.AddRange(new object[] { "@s" + i, status[i] });
                }
                return Done(Store.Query(sql + " order by card_id", args.ToArray()));
            });
        }

        /// <summary>
        /// 更新礼券信息 (礼券发行, updateType 0): the vouchers of card_ids (a quoted list) take the fields the request
        /// gives: the member they are issued to, who issued them, where and when, and a new card_status (042 frmVipGift's 停用).
        /// </summary>
        public string UpdateTokenInfo(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                vip_tokenParam p = req.As<vip_tokenParam>();
                List<string> ids = Quoted(p.card_ids);
                if (ids.Count == 0)
                    throw new Refused("没有要更新的礼券");
                if (ids.Any(id => Utils.ToIntEx(Store.Scalar("select count(*) from vip_token where softid=@softid and card_id=@id", "@softid", req.Softid, "@id", id)) == 0))
                    throw new Refused("礼券不存在");
                int count = 0;
                foreach (string id in ids)
                    count += Store.Execute("update vip_token set vip_no=ifnull(@vip,vip_no), pub_man=ifnull(@man,pub_man), pub_time=ifnull(@time,pub_time),"
                        + " publish_branch=ifnull(@branch,publish_branch), card_status=ifnull(@status,card_status) where softid=@softid and card_id=@id",
                        "@vip", p.vip_no, "@man", p.pub_man, "@time", p.pub_time, "@branch", p.publish_branch, "@status", p.card_status, "@softid", req.Softid, "@id", id);
                return Done(count);
            });
        }

        /// <summary>The values of a list as the tills send it, "'a','b'" (or unquoted).</summary>
        private static List<string> Quoted(string list)
        {
            return (list ?? string.Empty).Split(',').Select(s => s.Trim().Trim('\'')).Where(s => s != string.Empty).ToList();
        }
    }
}
