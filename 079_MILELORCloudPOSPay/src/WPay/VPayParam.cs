/*
 * Gathers the values a payment call needs. Init copies the plugin credentials, store, terminal and
 * operator details from SysPara, sets item_id from the current trade and stamps operDate. The
 * constructor then builds orderNo from those values, so Init must run first. GetOrderNo stores
 * each number it returns in the shared SysPara.VpayOrderNo, and the next number is checked against
 * it. The remaining fields are filled in by the caller before the object is passed to VpayBLL.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Threading;

namespace MILELOR.Cloud.POS.Pay.WPay
{
    public class VPayParam
    {
        public string aSoftId { get; set; }

        public string aVPayId { get; set; }

        public string aVPayKey { get; set; }

        public string branchNo { get; set; }

        public string branchName { get; set; }

        public string posNo { get; set; }

        public string aUISkinName { get; set; }

        public string aUILayoutStyle { get; set; }
        public string orderNo { get; set; }
        public int amount { get; set; }

        public string qRCode { get; set; }

        public string operId { get; set; }
        public string operName { get; set; }
        public string operDate { get; set; }
        public string pay_way { get; set; }
        public string platorderno { get; set; }
        public string item_id { get; set; }
        /// <summary>
        /// Init sets this to 0 on every new instance.
        /// </summary>
        public int Type { get; set; }
        /// <summary>
        /// 0、客户，1、营业员
        /// </summary>
        public string tpc_no { get; set; }
        public int intf_type { get; set; }
        public string business_no { get; set; }
        public decimal total_amt { get; set; }
        public decimal orgnl_amt { get; set; }
        public decimal disct_amt { get; set; }
        public string payinfo { get; set; }
        public string disct_memo { get; set; }
        public string vip_no { get; set; }
        public string vip_info { get; set; }
        public string ticket_img { get; set; }
        public string bus_type { get; set; }

        /// <summary>
        /// 原单交易金额
        /// </summary>
        public int orgSheet_amt { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public int pay_type { get; set; }

        /// <summary>
        /// 是否未知模式使用，true，则只返回账户信息
        /// </summary>
        public bool isOnlySel { get; set; } = false;

        public string goods_detail { get; set; } = string.Empty;

        public VPayParam(int aPlatId = 0)
        {
            // This runs before GetOrderNo because the order number is built from posNo, item_id,
            // aVPayId and branchNo, which are set here.
            Init();
            //云平台没有时，默认使用威
            int platId = (aPlatId == 1 ? 1 : SysPara.VPayPlatId);
            orderNo = GetOrderNo(platId);
        }

        private void Init()
        {
            aSoftId = Utils.ToStringEx(SysPara.softid);
            aVPayId = SysPara.VPayInfo.bwPayNo;
            aVPayKey = SysPara.VPayInfo.bwPayPwd;
            branchNo = SysPara.BranchNo;
            branchName = SysPara.BranchName;
            posNo = SysPara.Jh;
            aUISkinName = string.Empty;
            aUILayoutStyle = string.Empty;
            operId = SysPara.operId;
            operName = SysPara.operName;
            item_id = GetVer();
            this.Type = 0;
            // Local time on a 24-hour clock, taken once at construction. VpayBLL sends this same
            // value on its charge, refund and cancel calls.
            operDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public string GetOrderNo(int _platId)
        {
            Random rb = new Random();
            string _nS = "00" + posNo;
            // Keeps the last two digits of posNo, left-padded with zeros: "5" becomes "05" and
            // "123" becomes "23".
            _nS = _nS.Substring(_nS.Length - 2, 2);
            //生成方式：平台代码+版本号+威支付id+门店编码+系统时间12+收银机号（后2位）+3位随机数组成
            string _sNo = string.Format(@"{0}{1}{2}{3}{4:yyMMddHHmmss}{5}{6}", _platId, item_id, aVPayId, branchNo, DateTime.Now, _nS, rb.Next(100, 999));
            // If the number equals the one handed out last, a new one is generated. This stops two
            // calls in the same second with the same random suffix from getting the same number.
            if (SysPara.VpayOrderNo != _sNo)
                SysPara.VpayOrderNo = _sNo;
            else
            {
                do
                {
                    _sNo = string.Format(@"{0}{1}{2}{3}{4:yyMMddHHmmss}{5}{6}", _platId, item_id, aVPayId, branchNo, DateTime.Now, _nS, rb.Next(100, 999));
                    if (SysPara.VpayOrderNo != _sNo)
                    {
                        SysPara.VpayOrderNo = _sNo;
                        break;
                    }

                    // Waiting 100 ms between attempts lets the clock and the random draw change
                    // before the next try.
                    Thread.Sleep(100);
                } while (true);
            }
            return _sNo;
        }

        /// <summary>
        /// 获取版本号
        /// </summary>
        /// <returns></returns>
        private string GetVer()
        {
            Dictionary<PosTrade, string> _dicVerMap = new Dictionary<PosTrade, string>() {
                { PosTrade.Pos_Balance_Soft,"33"},
                { PosTrade.ComputerScales,"34"},
                { PosTrade.BoardingGate,"35"},
                { PosTrade.BoardingGateCalc,"35"},
                { PosTrade.CarLargeScreen,"72"},//LED车载屏
                { PosTrade.Beauty_Computer_Scales, "73"} //美业终端
            };

            string _sVer = "35";
            // On a miss, TryGetValue sets _sVer to null, so _bHave decides the result. A trade
            // missing from the map gets "35".
            bool _bHave = _dicVerMap.TryGetValue(SysPara.Trade, out _sVer);
            return _bHave ? _sVer : "35";
        }
    }
}
