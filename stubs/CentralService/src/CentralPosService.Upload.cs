// The central service's uploads, as 036 BizUpdata sends them (PosUpDataParam: the kind of data and its JSON): sales
// with their lines and payments, the operation log, shifts, abnormal sales and till orders are kept in the store
// under the caller's company; the member server takes the member sales the same way: a sale's stored-value pays
// are taken from the members' balances, its member-credit pays become the members' debts and its vouchers are used
// (a return's negative pays put each back). Also the ID photos of
// farm-supply sales, the version log the logins send, the opening clear-down check, the sums of a shift's orders
// that its hand-over asks for and the shifts a till uploaded (交班查询).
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
        public string UpdataInfo(string json, string md5, string key)
        {
            return Serve(json, md5, key, Upload);
        }

        public string UpdataInfoNew(string json, string md5, string key)
        {
            return Serve(json, md5, key, Upload);
        }

        public string VipUpdataInfo(string json, string md5, string key)
        {
            return Serve(json, md5, key, Upload);
        }

        public string VipUpdataInfoNew(string json, string md5, string key)
        {
            return Serve(json, md5, key, Upload);
        }

        public string UpdataOrderInfo(string json, string md5, string key)
        {
            return Serve(json, md5, key, Upload);
        }

        /// <summary>
        /// Keeps one upload (oResult: the records kept). An upload made before the newest opening clear-down of the
        /// company (its DataClearVerion below the store's) is refused with IsDataClear, as BizUpdata expects.
        /// </summary>
        private static object Upload(Request req)
        {
            PosUpDataParam up = req.As<PosUpDataParam>();
            int cleared = Utils.ToIntEx(Store.Scalar("select max(clear_ver) from data_clear_flow where softid=@softid", "@softid", req.Softid));
            if (cleared > up.DataClearVerion)
                return new Result { bResult = false, IsDataClear = true, errMsg = "后台已开业清库，清库前的数据不再上传" };
            JToken data = string.IsNullOrWhiteSpace(up.updata) ? new JArray() : JToken.Parse(up.updata);
            var company = new { softid = req.Softid };
            int kept = 0;
            switch ((UpInfo)Enum.Parse(typeof(UpInfo), up.upInfo))
            {
                case UpInfo.Sale:
                    lock (Charging)
                    {
                        List<JToken> fresh = data.Where(sale => !Uploaded(req.Softid, sale)).ToList();
                        ChargeStoredValue(req, fresh);
                        DebtsAndVouchers(req, fresh);
                        foreach (JToken sale in data)
                        {
                            kept += Store.Save("pos_master", Rows(sale["master"]), company);
                            Store.Save("pos_detail", Rows(sale["detail"]), company);
                            Store.Save("pos_pay", Rows(sale["pay"]), company);
                        }
                    }
                    break;
                case UpInfo.PosOrder:
                    foreach (JToken order in data)
                    {
                        kept += Store.Save("pos_master_order", Rows(order["master"]), company);
                        Store.Save("pos_detail_order", Rows(order["detail"]), company);
                        Store.Save("pos_pay_order", Rows(order["pay"]), company);
                    }
                    break;
                case UpInfo.Log:
                    kept = Store.Save("pos_log", Rows(data), company);
                    break;
                case UpInfo.Deal:
                    kept = Store.Save("pos_deal", Rows(data.Type == JTokenType.Object ? data["deals"] : null), company);
                    Store.Save("pos_dealflow", Rows(data.Type == JTokenType.Object ? data["flows"] : null), company);
                    break;
                case UpInfo.ycSaleData:
                    kept = data.Sum(yc => Store.Save("pos_ycdata", Rows(yc["ycDatas"]), company));
                    break;
                default:
                    throw new Refused("中心服务不接收此类上传：" + up.upInfo);
            }
            return Done(kept);
        }

        /// <summary>One upload of sales at a time, so that two tills cannot both spend one member's balance.</summary>
        private static readonly object Charging = new object();

        private static string SheetNo(JToken sale)
        {
            return Rows(sale["master"]).Select(m => m.Value<string>("sheet_no")).FirstOrDefault();
        }

        /// <summary>Whether the store already holds the sale (an upload of it again is kept but not charged again).</summary>
        private static bool Uploaded(int softid, JToken sale)
        {
            return Utils.ToIntEx(Store.Scalar("select count(*) from pos_master where softid=@softid and sheet_no=@sheet",
                "@softid", softid, "@sheet", SheetNo(sale))) > 0;
        }

        /// <summary>
        /// The member pays of the sales (pay way 200, the member's number or card number in card_no, as 075 FrmPay and
        /// 042's pay screens save them) are taken from the members' stored value (a return's negative pay puts it back), each written to
        /// vip_flow. A member the company lacks, or a balance that does not cover the member's pays, refuses the whole
        /// upload before anything is written, so the till keeps no sale that the member service has not charged.
        /// </summary>
        private static void ChargeStoredValue(Request req, List<JToken> sales)
        {
            var pays = sales.SelectMany(sale => Rows(sale["pay"]).Where(p => p.Value<string>("pay_way") == "200")
                .Select(p => new { sheetNo = SheetNo(sale), vipNo = VipNo(req.Softid, p.Value<string>("card_no")), amount = p.Value<decimal?>("pay_amt") ?? 0 })).ToList();
            foreach (var member in pays.GroupBy(p => p.vipNo))
            {
                DataRow vip = Member(req.Softid, member.Key);
                if (vip == null)
                    throw new Refused("没有查找到此会员：" + member.Key);
                if (Utils.ToDecimal(vip["spare_amt"]) < member.Sum(p => p.amount))
                    throw new Refused("会员余额不足：" + member.Key);
            }
            foreach (var pay in pays)
            {
                decimal balance = Utils.ToDecimal(Member(req.Softid, pay.vipNo)["spare_amt"]) - pay.amount;
                Store.Execute("update vip_info set spare_amt=@balance where softid=@softid and vip_no=@vip",
                    "@balance", balance, "@softid", req.Softid, "@vip", pay.vipNo);
                Flow(req, pay.vipNo, "XF", -pay.amount, 0, 0, balance, "200", "储值卡付款 " + pay.sheetNo, null);
            }
        }

        /// <summary>
        /// The sales' member-credit pays (102, the member in card_no) become the member's debt, one row a sale (a return's
        /// negative pay takes it off the debt of the sale it returns), and their voucher pays (101, the voucher in
        /// card_no) use the voucher (card_status '1'; a return's negative pay makes it usable again, '4').
        /// </summary>
        private static void DebtsAndVouchers(Request req, List<JToken> sales)
        {
            foreach (JToken sale in sales)
            {
                JObject master = Rows(sale["master"]).FirstOrDefault();
                foreach (JObject pay in Rows(sale["pay"]))
                {
                    decimal amount = pay.Value<decimal?>("pay_amt") ?? 0;
                    string card = pay.Value<string>("card_no");
                    if (pay.Value<string>("pay_way") == "102" && amount > 0)
                        Store.Execute("insert or replace into rp_vipdebt(softid,vip_no,sheet_no,oper_date,branch_no,debt_amt,needpay_amt)"
                            + " values(@softid,@vip,@sheet,@date,@branch,@amt,@amt)", "@softid", req.Softid, "@vip", VipNo(req.Softid, card),
                            "@sheet", SheetNo(sale), "@date", master?.Value<string>("oper_date"), "@branch", master?.Value<string>("branch_no"), "@amt", amount);
                    else if (pay.Value<string>("pay_way") == "102")
                        Store.Execute("update rp_vipdebt set debt_amt=debt_amt+@amt, needpay_amt=needpay_amt+@amt where softid=@softid and vip_no=@vip and sheet_no=@org",
                            "@amt", amount, "@softid", req.Softid, "@vip", VipNo(req.Softid, card), "@org", master?.Value<string>("org_sheet"));
                    else if (pay.Value<string>("pay_way") == "101")
                        Store.Execute("update vip_token set card_status=@status where softid=@softid and (card_id=@card or cp_barcode=@card)"
                            + " and (card_status in ('4','5','6') and @status='1' or card_status='1' and @status='4')",
                            "@status", amount < 0 ? "4" : "1", "@softid", req.Softid, "@card", card);
                }
            }
        }

        /// <summary>The member number of a pay's card_no, which holds the member's number or card number (vipin_id).</summary>
        private static string VipNo(int softid, string cardNo)
        {
            string vipNo = Convert.ToString(Store.Scalar("select vip_no from vip_info where softid=@softid and (vip_no=@card or vipin_id=@card)",
                "@softid", softid, "@card", cardNo));
            return vipNo == string.Empty ? cardNo : vipNo;
        }

        /// <summary>The objects of a JSON value: itself when an object, its items when an array.</summary>
        private static IEnumerable<JObject> Rows(JToken token)
        {
            if (token is JObject) return new[] { (JObject)token };
            return token is JArray ? token.OfType<JObject>() : Enumerable.Empty<JObject>();
        }

        /// <summary>上传终端版本日志 (log_posver), which the logins send: kept for the caller's company.</summary>
        public string UploadLogPosver(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Store.Save("log_posver", new[] { JObject.Parse(req.Text) }, new { softid = req.Softid })));
        }

        /// <summary>上传农资销售证件照: the zip (DownDataReult.bData) is kept for the caller's company.</summary>
        public string UpdataFarmPic(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                DownDataReult pic = req.As<DownDataReult>();
                if (pic.bData == null || pic.bData.Length == 0)
                    throw new Refused("没有上传的文件");
                Store.Execute("insert into up_file(softid,oper_id,file_data) values(@softid,@oper,@data)",
                    "@softid", req.Softid, "@oper", req.OperId, "@data", pic.bData);
                return Done();
            });
        }

        /// <summary>判断是否开业清库: IsDataClear when the store holds a clear-down of the company above the terminal's.</summary>
        public string IsDataClear(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                DataClearParam param = req.As<DataClearParam>();
                int cleared = Utils.ToIntEx(Store.Scalar("select max(clear_ver) from data_clear_flow where softid=@softid", "@softid", req.Softid));
                bool isClear = cleared > param.dataClearVerion;
                return new DataClearResult { bResult = true, IsDataClear = isClear, errMsg = isClear ? "后台已开业清库" : string.Empty };
            });
        }

        /// <summary>
        /// pos订货退货金额汇总 (SePosOrderParam, the hand-over's prepaid orders): the pays of the orders the caller's company
        /// uploaded in the shift (dealNo), of that order_flag when orderflag is given, summed by pay way; every row carries
        /// the number of those orders (yfSum).
        /// </summary>
        public string SelectPosOrderAmt(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Store.Query("TYPES ,decimal,int; select p.pay_way, sum(p.pay_amt) as pay_amt,"
                + " (select count(*)" + ShiftOrders + ") as yfSum from pos_pay_order p where p.softid=@softid and p.sheet_no in"
                + " (select m.sheet_no" + ShiftOrders + ") group by p.pay_way order by p.pay_way", ShiftArgs(req))));
        }

        /// <summary>
        /// 订货退货金额汇总 (SePosOrderParam): the deposits taken (RecAmt) and refunded (RefundAmt, the negative pays) on the
        /// shift's orders, each also by pay way with the pay's name.
        /// </summary>
        public string SelectOrderAmt(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                List<pos_paySumAmt> sums = Store.Query("TYPES ,,decimal; select p.pay_way, b.pay_name, sum(p.pay_amt) as pay_amt from pos_pay_order p"
                    + " left join bi_payinfo b on b.softid=p.softid and b.pay_way=p.pay_way where p.softid=@softid and p.sheet_no in"
                    + " (select m.sheet_no" + ShiftOrders + ") group by p.pay_way, p.pay_amt < 0 order by p.pay_way", ShiftArgs(req))
                    .Rows.Cast<DataRow>().Select(r => new pos_paySumAmt { pay_way = r["pay_way"].ToStringEx(), pay_name = r["pay_name"].ToStringEx(), pay_amt = Utils.ToDecimal(r["pay_amt"]) }).ToList();
                List<pos_paySumAmt> refunds = sums.Where(s => s.pay_amt < 0).ToList();
                List<pos_paySumAmt> taken = sums.Except(refunds).ToList();
                return Done(new pos_payorderAmt { RecAmt = taken.Sum(s => s.pay_amt), RecAmtInfo = taken, RefundAmt = refunds.Sum(s => s.pay_amt), RefundAmtInfo = refunds });
            });
        }

        /// <summary>
        /// 交班查询 (036 BizDeal.GetDealOffList, sent as Pay退款查询附加数据; pos_deal: the till's branch_no and jh_no): the
        /// closed shifts the till uploaded, the latest first.
        /// </summary>
        public string GetDeal(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                pos_deal till = req.As<pos_deal>();
                return Done(Store.Query("select * from pos_deal where softid=@softid and branch_no=@branch and jh_no=@jh"
                    + " and ifnull(end_date,'')<>'' order by end_date desc", "@softid", req.Softid, "@branch", till.branch_no, "@jh", till.jh_no));
            });
        }

        private const string ShiftOrders = " from pos_master_order m where m.softid=@softid and m.deal_no=@deal and (@flag='' or m.order_flag=@flag)";

        private static object[] ShiftArgs(Request req)
        {
            SePosOrderParam param = req.As<SePosOrderParam>();
            return new object[] { "@softid", req.Softid, "@deal", param.dealNo, "@flag", param.orderflag ?? string.Empty };
        }
    }
}
