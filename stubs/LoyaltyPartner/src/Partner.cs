// Stands in for the loyalty partner's server ([我店]), which is outside: the calls that 036 BizDalneNiaApi makes
// through the central service's relay, answered from this stand-in's own data file (JSON): the app's id and secret
// (every request's Sign is checked with them, as BizDalneNiaApi.GetSign makes it), the beans a yuan is worth (rate; a
// member's can_payamt, what its beans pay, is answered in fen), the points a yuan of an order earns (scoreRate), the
// members, the SMS codes handed out (there is no SMS here: a code is kept in the file, where the back office reads it),
// the beans frozen for sales, and the orders with their refunds.
// Every answer is {code, msg, data, success}; a refused call has success false and the reason in msg.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LoyaltyPartner
{
    public sealed class Partner : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string file;
        private readonly object gate = new object();
        private readonly Random random = new Random();
        private JObject data;

        /// <summary>Loads the data file (made with no members when it does not exist) and listens at the address.</summary>
        public Partner(string address, string dataFile)
        {
            file = dataFile;
            data = File.Exists(file) ? JObject.Parse(File.ReadAllText(file, Encoding.UTF8)) : new JObject
            {
                ["appId"] = "YOUR_APP_ID", ["appSecret"] = "YOUR_APP_SECRET", ["rate"] = 1, ["scoreRate"] = 1,
                ["members"] = new JArray(), ["codes"] = new JObject(), ["freezes"] = new JArray(), ["orders"] = new JArray()
            };
            Save();
            listener.Prefixes.Add(address);
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    string body;
                    using (StreamReader reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                        body = reader.ReadToEnd();
                    JObject reply;
                    lock (gate)
                    {
                        string op = ctx.Request.Url.AbsolutePath.Substring(ctx.Request.Url.AbsolutePath.LastIndexOf('/') + 1);
                        reply = !Signed(ctx.Request.Headers, body) ? Fail(401, "签名错误")
                            : Answer(op, ctx.Request.QueryString["userMobile"], body == string.Empty ? new JObject() : JObject.Parse(body));
                        Save();
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(reply.ToString(Formatting.None));
                    ctx.Response.ContentType = "application/json;charset=UTF-8";
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                catch (Exception ex)
                {
                    ctx.Response.StatusCode = 500;
                    Console.Error.WriteLine(ex);
                }
                finally
                {
                    ctx.Response.Close();
                }
            }
        }

        /// <summary>The header's Sign is the upper-case MD5 of appId, appSecret, body, randNum and timestamp joined as a query.</summary>
        private bool Signed(System.Collections.Specialized.NameValueCollection headers, string body)
        {
            string unsigned = "appId=" + headers["Appid"] + "&appSecret=" + data.Value<string>("appSecret") + "&body=" + body
                + "&randNum=" + headers["Randnum"] + "&timestamp=" + headers["Timestamp"];
            using (MD5 md5 = MD5.Create())
                return headers["Appid"] == data.Value<string>("appId")
                    && string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(unsigned)).Select(b => b.ToString("x2"))).ToUpper() == headers["Sign"];
        }

        private JObject Answer(string op, string mobile, JObject req)
        {
            JObject member = Members.FirstOrDefault(m => m.Value<string>("userId") == req.Value<string>("userId"));
            switch (op)
            {
                case "getMember":
                    member = Members.FirstOrDefault(m => m.Value<string>("userMobile") == mobile);
                    return member == null ? Fail(1, "会员不存在") : Ok(Show(member));
                case "sendRegisterCodeSms":
                    if (Members.Any(m => m.Value<string>("userMobile") == req.Value<string>("userMobile")))
                        return Fail(1, "该手机号已注册");
                    return Code("register:" + req.Value<string>("userMobile"));
                case "register":
                    if (Members.Any(m => m.Value<string>("userMobile") == req.Value<string>("userMobile")))
                        return Fail(1, "该手机号已注册");
                    if (!Used("register:" + req.Value<string>("userMobile"), req.Value<string>("registerSmsCode")))
                        return Fail(1, "验证码错误");
                    string userId = "U" + (Members.Count() + 1).ToString("000000");
                    ((JArray)data["members"]).Add(new JObject { ["userId"] = userId, ["userMobile"] = req["userMobile"], ["realName"] = "", ["shopId"] = req["shopId"],
                        ["chiobeansNum"] = 0, ["score"] = 0, ["cumulativeChiobeans"] = 0 });
                    return Ok(userId);
                case "sendPayCodeSms":
                    return member == null ? Fail(1, "会员不存在") : Code("pay:" + member.Value<string>("userId"));
                case "checkPayCode":
                    if (member == null) return Fail(1, "会员不存在");
                    // validType 1: the member's pay password; 2: the code sent by sendPayCodeSms.
                    return (req.Value<string>("validType") == "1" ? member.Value<string>("payPwd") == req.Value<string>("payCode")
                        : Used("pay:" + member.Value<string>("userId"), req.Value<string>("payCode"))) ? Ok(null) : Fail(1, "验证码错误");
                case "chioFreeze":
                    if (member == null) return Fail(1, "会员不存在");
                    if (Freeze(req) != null) return Fail(1, "订单已有冻结潮豆，无法再次冻结");
                    decimal beans = Num(req["chiobeansNum"]);
                    if (beans <= 0 || beans > Available(member)) return Fail(1, "潮豆余额不足");
                    ((JArray)data["freezes"]).Add(new JObject { ["saleNo"] = req["saleNo"], ["cashNo"] = req["cashNo"], ["userId"] = req["userId"], ["chiobeansNum"] = beans });
                    return Ok(null);
                case "revoke":
                    Freeze(req)?.Remove();
                    return Ok(null);
                case "orderInfo":
                    return Order(member, req);
                case "refundFeeItem":
                case "returnOrderItem":
                    return Refund(op == "returnOrderItem", member, req);
                default:
                    return Fail(404, "不支持的接口：" + op);
            }
        }

        /// <summary>
        /// An order of a member: the beans frozen for its sale are spent, and it earns actualPaymentPrice × scoreRate
        /// points (data.score).
        /// </summary>
        private JObject Order(JObject member, JObject req)
        {
            if (member == null) return Fail(1, "会员不存在");
            if (Orders.Any(o => o.Value<string>("saleNo") == req.Value<string>("saleNo")))
                return Fail(1, "订单已同步");
            JToken freeze = Freeze(req);
            decimal beans = freeze == null ? 0 : Num(freeze["chiobeansNum"]);
            freeze?.Remove();
            decimal score = Math.Round(Num(req["actualPaymentPrice"]) * Num(data["scoreRate"]), 2);
            member["chiobeansNum"] = Num(member["chiobeansNum"]) - beans;
            member["score"] = Num(member["score"]) + score;
            ((JArray)data["orders"]).Add(new JObject { ["saleNo"] = req["saleNo"], ["cashNo"] = req["cashNo"], ["userId"] = member["userId"],
                ["actualPaymentPrice"] = req["actualPaymentPrice"], ["chiobeans"] = beans, ["score"] = score, ["items"] = req["orderItemList"],
                ["refunds"] = new JArray() });
            return Ok(new JObject { ["score"] = score });
        }

        /// <summary>
        /// The refund of items (qty × salePrice each) of a member's order: its share of the order's beans comes back and
        /// its share of the points goes (refundFeeItem reckons it; returnOrderItem, with refundSn, books it).
        /// </summary>
        private JObject Refund(bool book, JObject member, JObject req)
        {
            JObject order = Orders.FirstOrDefault(o => o.Value<string>("saleNo") == req.Value<string>("saleNo") && o.Value<string>("userId") == req.Value<string>("userId"));
            if (member == null || order == null) return Fail(1, "订单不存在");
            decimal paid = Num(order["actualPaymentPrice"]);
            decimal left = paid - order["refunds"].Sum(r => Num(r["refundAmount"]));
            decimal amount = book ? Num(req["refundAmount"]) : req["items"].Sum(i => Num(i["qty"]) * Num(i["salePrice"]));
            if (amount <= 0 || amount > left) return Fail(1, "退款金额超出订单可退金额");
            if (book && order["refunds"].Any(r => r.Value<string>("refundSn") == req.Value<string>("refundSn")))
                return Fail(1, "退货单已同步");
            decimal beans = paid == 0 ? 0 : Math.Round(Num(order["chiobeans"]) * amount / paid, 2);
            decimal score = paid == 0 ? 0 : Math.Round(Num(order["score"]) * amount / paid, 2);
            if (book)
            {
                ((JArray)order["refunds"]).Add(new JObject { ["refundSn"] = req["refundSn"], ["refundAmount"] = amount, ["items"] = req["items"] });
                member["chiobeansNum"] = Num(member["chiobeansNum"]) + beans;
                member["score"] = Num(member["score"]) - score;
            }
            return Ok(new JObject { ["orderNumber"] = order["saleNo"], ["refundAmount"] = amount, ["refundChiobeansAmount"] = beans,
                ["deductionScoreAmount"] = score, ["items"] = req["items"], ["lastRefund"] = amount == left });
        }

        private JObject Show(JObject member)
        {
            string mobile = member.Value<string>("userMobile") ?? string.Empty;
            decimal rate = Num(data["rate"]);
            return new JObject
            {
                ["userId"] = member["userId"], ["realName"] = member["realName"], ["userMobile"] = mobile,
                ["desensitizeUserMobile"] = mobile.Length >= 7 ? mobile.Substring(0, 3) + "****" + mobile.Substring(mobile.Length - 4) : mobile,
                ["chiobeansNum"] = Available(member), ["score"] = member["score"], ["cumulativeChiobeans"] = member["cumulativeChiobeans"],
                ["rate"] = rate, ["can_payamt"] = rate == 0 ? 0 : Math.Round(Available(member) * 100 / rate)
            };
        }

        /// <summary>A member's beans less those frozen for sales not yet sent as orders.</summary>
        private decimal Available(JObject member)
        {
            return Num(member["chiobeansNum"]) - data["freezes"].Where(f => f.Value<string>("userId") == member.Value<string>("userId")).Sum(f => Num(f["chiobeansNum"]));
        }

        private JToken Freeze(JObject req)
        {
            return data["freezes"].FirstOrDefault(f => f.Value<string>("saleNo") == req.Value<string>("saleNo") && f.Value<string>("cashNo") == req.Value<string>("cashNo"));
        }

        private JObject Code(string key)
        {
            data["codes"][key] = random.Next(100000, 1000000).ToString();
            return Ok(null);
        }

        /// <summary>Whether the code is the one handed out for the key; a right code is used up.</summary>
        private bool Used(string key, string code)
        {
            if (string.IsNullOrEmpty(code) || data["codes"].Value<string>(key) != code) return false;
            ((JObject)data["codes"]).Remove(key);
            return true;
        }

        private System.Collections.Generic.IEnumerable<JObject> Members => data["members"].Cast<JObject>();

        private System.Collections.Generic.IEnumerable<JObject> Orders => data["orders"].Cast<JObject>();

        private static decimal Num(JToken token)
        {
            decimal value;
            return token == null || token.Type == JTokenType.Null ? 0 : decimal.TryParse(token.ToString(), out value) ? value : 0;
        }

        private static JObject Ok(JToken value)
        {
            return new JObject { ["code"] = 0, ["msg"] = "成功", ["data"] = value, ["success"] = true };
        }

        private static JObject Fail(int code, string msg)
        {
            return new JObject { ["code"] = code, ["msg"] = msg, ["data"] = null, ["success"] = false };
        }

        private void Save()
        {
            File.WriteAllText(file, data.ToString(Formatting.Indented), Encoding.UTF8);
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
