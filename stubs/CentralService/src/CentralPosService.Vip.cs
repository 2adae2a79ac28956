// The central service's member operations (the programs call them at the member address, 036 PosProxy's
// InstanceVipSvr): looking members up, adding and changing them, new member numbers, the top-up plans, topping up or
// taking from the stored value, and the gifts that points buy. Every change of stored value or points is written to vip_flow.
using System;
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
        /// 查询会员信息 (SechParam): by querType — vipNoEqual the member number; vip_no, vip (003 FrmVipQuery's card or
        /// phone) and PosVipPrecise the number,
        /// mobile or card id; name part of the name; wx_openid, faceid, vipin_id that column. oResult: the members.
        /// </summary>
        public string SelectVipInfo(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                SechParam sech = req.As<SechParam>();
                string where;
                switch (sech.querType)
                {
                    case "vipNoEqual": where = "vip_no=@v"; break;
                    case "vip_no":
                    case "vip":
                    case "PosVipPrecise": where = "(vip_no=@v or vip_mobile=@v or vipin_id=@v)"; break;
                    case "name": where = "vip_name like '%' || @v || '%'"; break;
                    case "wx_openid": where = "wx_openid=@v"; break;
                    case "faceid": where = "faceid=@v"; break;
                    case "vipin_id": where = "vipin_id=@v"; break;
                    default: throw new Refused("不支持的会员查询方式：" + sech.querType);
                }
                // Is_Datevalid: the card is in its term (start and end date, either left empty for no limit), which the
                // member screens check before a member shops (075 FrmMain, 003 FrmVipQuery).
                return Done(Store.Query("select *, (ifnull(start_date,'')<=@today and (ifnull(end_date,'')='' or end_date>=@today)) as Is_Datevalid"
                    + " from vip_info where softid=@softid and " + where, "@softid", req.Softid, "@v", sech.querValue, "@today", DateTime.Now.ToString("yyyy-MM-dd")));
            });
        }

        /// <summary>新增会员: a member number already used in the company is refused.</summary>
        public string NewVipInfo(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                JObject vip = JObject.Parse(req.Text);
                string vipNo = vip.Value<string>("vip_no");
                if (string.IsNullOrWhiteSpace(vipNo))
                    throw new Refused("会员卡号不能为空");
                if (Member(req.Softid, vipNo) != null)
                    throw new Refused("会员卡号已存在");
                Store.Save("vip_info", new[] { vip }, new { softid = req.Softid, pub_date = DateTime.Now.ToString("yyyy-MM-dd"), vip_status = "01" });
                return Done();
            });
        }

        /// <summary>修改会员: the fields sent replace the member's, but its stored value, points and total spent.</summary>
        public string UpdateVipInfo(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                JObject change = JObject.Parse(req.Text);
                DataRow old = Member(req.Softid, change.Value<string>("vip_no"));
                if (old == null)
                    throw new Refused("没有查找到此会员");
                foreach (string kept in new[] { "spare_amt", "vip_integral", "vip_totamt", "softid", "softId" })
                    change.Remove(kept);
                JObject vip = JObject.FromObject(old.Table.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => old[c] == DBNull.Value ? null : old[c]));
                vip.Merge(change);
                Store.Save("vip_info", new[] { vip });
                return Done();
            });
        }

        /// <summary>获取免单号: the company's next number for the table the request names (036 asks one for vip_info).</summary>
        public string GetFreeNO(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                Store.Execute("insert or ignore into sys_freeno(softid,table_id,flow_id) values(@softid,@table,0);"
                    + "update sys_freeno set flow_id=flow_id+1 where softid=@softid and table_id=@table", "@softid", req.Softid, "@table", req.Text);
                return Done(Store.Scalar("select flow_id from sys_freeno where softid=@softid and table_id=@table", "@softid", req.Softid, "@table", req.Text).ToStringEx());
            });
        }

        /// <summary>会员卡可用校验: bResult true when the number is free in the company, false when a member holds it.</summary>
        public string VipExistCardNo(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                string vipNo = JObject.Parse(req.Text).Value<string>("vip_no");
                return Member(req.Softid, vipNo) == null ? Done() : new Result { bResult = false, errMsg = "会员卡号已存在" };
            });
        }

        /// <summary>
        /// 储值会员充值 (042 FrmVipStoreNewNew's top-up, sent as insert_upd_vip_info_pay): jiajian_type 0 adds the paid
        /// amount and the amount given with it to the member's stored value (and the points given to its points), 1
        /// takes them off, which the balance must cover. oResult: the new balance.
        /// </summary>
        public string Viprecharge(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                vip_infoResult pay = req.As<vip_infoResult>();
                DataRow vip = Member(req.Softid, pay.vip_no);
                if (vip == null)
                    throw new Refused("没有查找到此会员");
                int sign = pay.jiajian_type == 1 ? -1 : 1;
                decimal amount = sign * (Math.Abs(pay.add_cash ?? 0) + Math.Abs(pay.give_amt ?? 0));
                decimal integral = sign * Math.Abs(pay.vip_integral ?? 0);
                decimal balance = Utils.ToDecimal(vip["spare_amt"]) + amount;
                if (balance < 0)
                    throw new Refused("会员余额不足");
                Store.Execute("update vip_info set spare_amt=@balance, vip_integral=ifnull(vip_integral,0)+@integral where softid=@softid and vip_no=@vip",
                    "@balance", balance, "@integral", integral, "@softid", req.Softid, "@vip", pay.vip_no);
                Flow(req, pay.vip_no, "CZ", pay.add_cash * sign, pay.give_amt * sign, integral, balance, pay.pay_way, pay.add_memo, pay.deal_no);
                return Done(balance);
            });
        }

        /// <summary>会员赠送礼品选择 ({softid, branch_no}): the top-up plans of the branch (and of every branch).</summary>
        public string GetVipGiveList(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Store.Query("select full_name,full_amt,give_amt from vip_fullgive"
                + " where softid=@softid and branch_no in ('',@branch) order by full_amt",
                "@softid", req.Softid, "@branch", JObject.Parse(req.Text).Value<string>("branch_no"))));
        }

        /// <summary>获取会员赠送模式 (VipStoreGiveParam): what a top-up of fullAmt gets given, by the largest plan it reaches.</summary>
        public string GetStoreGive(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                VipStoreGiveParam p = req.As<VipStoreGiveParam>();
                return Done(Utils.ToDecimal(Store.Scalar("select give_amt from vip_fullgive where softid=@softid and branch_no in ('',@branch)"
                    + " and full_amt<=@amt order by full_amt desc limit 1", "@softid", req.Softid, "@branch", p.branch_no, "@amt", p.fullAmt)));
            });
        }

        /// <summary>可兑换礼品列表 (pos_gift: num the member's points): the company's gifts of at most those points, in date.</summary>
        public string GetGiftLst(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                pos_gift ask = req.As<pos_gift>();
                return Done(Store.Query("select * from pos_gift where softid=@softid and ifnull(num,0)<=@points"
                    + " and ifnull(date_start,'')<=@now and ifnull(date_end,'9999')>=@now order by num",
                    "@softid", req.Softid, "@points", ask.num ?? 0, "@now", DateTime.Now.ToString(JsonHelp.TimeFormat)));
            });
        }

        public string SaveScoreExchangeNew(string json, string md5, string key)
        {
            return SaveScoreExchange(json, md5, key);
        }

        /// <summary>
        /// 积分兑换礼品 (posGiftParam): the points of the exchange (m_memo, the sum FrmSoreExchange gives it) are taken
        /// from the member's, which must cover them.
        /// </summary>
        public string SaveScoreExchange(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                posGiftParam exchange = req.As<posGiftParam>();
                DataRow vip = Member(req.Softid, exchange.vip_no);
                if (vip == null)
                    throw new Refused("没有查找到此会员");
                decimal points = Utils.ToDecimal(exchange.m_memo);
                decimal left = Utils.ToDecimal(vip["vip_integral"]) - points;
                if (points <= 0 || left < 0)
                    throw new Refused("会员积分不足");
                Store.Execute("update vip_info set vip_integral=@left where softid=@softid and vip_no=@vip",
                    "@left", left, "@softid", req.Softid, "@vip", exchange.vip_no);
                Flow(req, exchange.vip_no, "JF", 0, 0, -points, Utils.ToDecimal(vip["spare_amt"]), null, "积分兑换礼品", null);
                return Done(left);
            });
        }

        private static DataRow Member(int softid, string vipNo)
        {
            DataTable dt = Store.Query("select * from vip_info where softid=@softid and vip_no=@vip", "@softid", softid, "@vip", vipNo);
            return dt.Rows.Count == 0 ? null : dt.Rows[0];
        }

        private static void Flow(Request req, string vipNo, string type, decimal? cash, decimal? give, decimal integral, decimal balance, string payWay, string memo, string dealNo)
        {
            Store.Execute("insert into vip_flow(softid,vip_no,flow_type,add_cash,give_amt,add_integral,spare_amt,pay_way,branch_no,oper_id,deal_no,flow_memo)"
                + " values(@softid,@vip,@type,@cash,@give,@integral,@balance,@pay,@branch,@oper,@deal,@memo)",
                "@softid", req.Softid, "@vip", vipNo, "@type", type, "@cash", cash ?? 0, "@give", give ?? 0, "@integral", integral,
                "@balance", balance, "@pay", payWay, "@branch", req.BranchNo, "@oper", req.OperId, "@deal", dealNo, "@memo", memo);
        }
    }
}
