/*
 * Holds the figures for one settled bill as properties: who served and cashed it, the table and
 * sheet identifiers, the open and settle times, the headcount, the fee, discount and payment
 * amounts, and the member's card, points and balance. Almost every property reads and writes its
 * own private field with no checks, so any value, including null or a negative amount, is stored
 * as given. The only derived value is vip_totamt, which reports 0 instead of null when no balance
 * was set, so printing code can show a balance without a null check.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Food.Model.PrintModel
{
    /// <summary>
    /// 结账信息类
    /// </summary>
    public class pos_printdeta : IParam
    {
        /// <summary>
        /// Reads and writes _kc_dr_no, which is declared with the other private fields further down
        /// and has no initial value, so it is null until assigned.
        /// </summary>
        public string Kc_dr_no
        {
            get
            {
                return _kc_dr_no;
            }

            set
            {
                _kc_dr_no = value;
            }
        }


        /// <summary>
        /// 就餐餐号
        /// </summary>
        public string tablet_no
        {
            // Backed by _tablet_no; a new instance returns null until a value is set.
            get { return _tablet_no; }
            set { _tablet_no = value; }
        }


        #region 餐椅编号，需要打印
        /// <summary>
        /// 餐椅编号，需要打印
        /// </summary>
        public string xpbt1 { get; set; }
        /// <summary>
        /// 餐椅编号，需要打印
        /// </summary>
        public string xpbt2 { get; set; }

        /// <summary>
        /// 勾中款项条件备用
        /// </summary>
        public string cbx1 { get; set; }

        /// <summary>
        /// 勾中款项条件备用
        /// </summary>
        public string cbx2 { get; set; }

        /// <summary>
        /// 勾中款项条件备用
        /// </summary>
        public string cbx3 { get; set; }

        /// <summary>
        /// 勾中款项条件备用
        /// </summary>
        public string cbx4 { get; set; }

        /// <summary>
        /// 勾中款项条件备用
        /// </summary>
        public string cbx5 { get; set; }

        /// <summary>
        /// 勾中款项条件备用
        /// </summary>
        public string cbx6 { get; set; }



        /// <summary>
        /// 结账人id
        /// </summary>
        public string checkoutPerson { get; set; }
        #endregion

        /// <summary>
        /// These private fields back the properties below; the nullable date, count and amount
        /// fields all start null, so an unset figure reads as null rather than zero, except when
        /// read through vip_totamt.
        /// </summary>
        private string _operId;
        private string _serviceMan;
        private string _jhNo;
        private string _sectName;
        private string _drName;
        private string _sheetNo;
        private DateTime? _deskDate;
        private DateTime? _settleDate;
        /// <summary>
        /// _manNums is int?, so a headcount that was never entered (null) stays distinct from an
        /// entered zero.
        /// </summary>
        private int? _manNums;
        private decimal? _serviceAmt;
        private decimal? _minconsAmt;
        private decimal? _coverAmt;
        private decimal? _overmoneyAmt;
        private decimal? _orgCountAmt;
        private decimal? _yhCountAmt;
        private decimal? _zsCount_amt;
        private decimal? _wholeDisCount;
        private decimal? _ysCountAmt;
        private string _payWay;
        private decimal? _zlamt;
        private decimal? _payAmt;
        private string _vipNo;
        private string _vipAddr;
        private decimal? _vipAddIntegral;
        private decimal? _vipReduceIntegral;
        private decimal? _vipIntegral;
        /// <summary>
        /// This is the only field whose property getter replaces null with a value; the others pass
        /// null through to the reader.
        /// </summary>
        private decimal? _vipTotamt;
        private decimal? _spareAmt;
        private string _tablet_no;
        private string _kc_dr_no;

        /// <summary>
        /// 收银员
        /// </summary>
        public string oper_id
        {
            get
            {
                return _operId;
            }

            set
            {
                _operId = value;
            }
        }

        /// <summary>
        /// 服务员
        /// </summary>
        public string service_man
        {
            get
            {
                return _serviceMan;
            }

            set
            {
                _serviceMan = value;
            }
        }

        /// <summary>
        /// 交易单号
        /// </summary>
        public string jh_no
        {
            get
            {
                return _jhNo;
            }

            set
            {
                _jhNo = value;
            }
        }


        /// <summary>
        /// sect_name is stored and returned exactly as set, like its neighbours, with no default.
        /// </summary>
        public string sect_name
        {
            get
            {
                return _sectName;
            }

            set
            {
                _sectName = value;
            }
        }
        /// <summary>
        /// 营业点号
        /// </summary>

        public string dr_name
        {
            get
            {
                return _drName;
            }

            set
            {
                _drName = value;
            }
        }
        /// <summary>
        /// 营业点号
        /// </summary>

        public string sheet_no
        {
            get
            {
                return _sheetNo;
            }

            set
            {
                _sheetNo = value;
            }
        }

        /// <summary>
        /// 开台日期
        /// </summary>
        public DateTime? desk_date
        {
            // Either time may be absent because both are DateTime?; code that formats them for
            // printing must handle null.
            get
            {
                return _deskDate;
            }

            set
            {
                _deskDate = value;
            }
        }

        /// <summary>
        /// 结账日期
        /// </summary>
        public DateTime? settle_date
        {
            get
            {
                return _settleDate;
            }

            set
            {
                _settleDate = value;
            }
        }

        /// <summary>
        /// An auto-property with no initializer: details is null until a caller assigns a list, so
        /// code that loops over it must check for null or create the list first.
        /// </summary>
        public List<pos_detail> details { get; set; }
        /// <summary>
        /// 用餐人数
        /// </summary>
        public int? man_nums
        {
            get
            {
                return _manNums;
            }

            set
            {
                _manNums = value;
            }
        }

        /// <summary>
        /// 包房费
        /// </summary>
        public decimal? service_amt
        {
            get
            {
                return _serviceAmt;
            }

            set
            {
                _serviceAmt = value;
            }
        }

        /// <summary>
        /// 最低消费
        /// </summary>
        public decimal? mincons_amt
        {
            get
            {
                return _minconsAmt;
            }

            set
            {
                _minconsAmt = value;
            }
        }


        /// <summary>
        /// 台位费
        /// </summary>
        public decimal? cover_amt
        {
            // The fee amounts (service, minimum, cover, overtime) are independent values; nothing
            // here adds them to pay_amt or checks them against one another.
            get
            {
                return _coverAmt;
            }

            set
            {
                _coverAmt = value;
            }
        }

        /// <summary>
        /// 超时费
        /// </summary>
        public decimal? overmoney_amt
        {
            get
            {
                return _overmoneyAmt;
            }

            set
            {
                _overmoneyAmt = value;
            }
        }

        /// <summary>
        /// 本单折扣费
        /// </summary>
        public decimal? orgCount_amt
        {
            // The discount, offer, gift and manual discount totals are stored as given; this class
            // does not compute them from the detail lines.
            get
            {
                return _orgCountAmt;
            }

            set
            {
                _orgCountAmt = value;
            }
        }

        /// <summary>
        /// 本单优惠费
        /// </summary>
        public decimal? yhCount_amt
        {
            get
            {
                return _yhCountAmt;
            }

            set
            {
                _yhCountAmt = value;
            }
        }

        /// <summary>
        /// 本单赠送费
        /// </summary>
        public decimal? zsCount_amt
        {
            get
            {
                return _zsCount_amt;
            }

            set
            {
                _zsCount_amt = value;
            }
        }
        /// <summary>
        /// 整桌折扣
        /// </summary>
        public decimal? WholeDisCount
        {
            // WholeDisCount is a separate value from the discount totals above, and nothing here
            // relates or sums them.
            get
            {
                return _wholeDisCount;
            }

            set
            {
                _wholeDisCount = value;
            }
        }

        /// <summary>
        /// 手动折扣费
        /// </summary>
        public decimal? ysCount_amt
        {
            get
            {
                return _ysCountAmt;
            }

            set
            {
                _ysCountAmt = value;
            }
        }

        /// <summary>
        /// 付款方式
        /// </summary>
        public string pay_way
        {
            get
            {
                return _payWay;
            }

            set
            {
                _payWay = value;
            }
        }

        /// <summary>
        /// 找零
        /// </summary>
        public decimal? zl_amt
        {
            // Setting pay_amt or any other amount does not recompute zl_amt; the caller must
            // supply the change amount itself.
            get
            {
                return _zlamt;
            }

            set
            {
                _zlamt = value;
            }
        }

        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal? pay_amt
        {
            get
            {
                return _payAmt;
            }

            set
            {
                _payAmt = value;
            }
        }



        /// <summary>
        /// 会员卡号
        /// </summary>
        public string vip_no
        {
            get
            {
                return _vipNo;
            }

            set
            {
                _vipNo = value;
            }
        }

        /// <summary>
        /// 会员姓名
        /// </summary>
        public string vip_name { get; set; }

        /// <summary>
        /// 会员积分地址
        /// </summary>
        public string vip_addr
        {
            get
            {
                return _vipAddr;
            }

            set
            {
                _vipAddr = value;
            }
        }

        /// <summary>
        /// 会员收取积分
        /// </summary>
        public decimal? vipAddIntegral
        {
            // Points earned and points spent are kept in two fields, and vip_integral, the total,
            // is not adjusted when either of them changes.
            get
            {
                return _vipAddIntegral;
            }

            set
            {
                _vipAddIntegral = value;
            }
        }

        /// <summary>
        /// 会员消耗积分
        /// </summary>
        public decimal? vipReduceIntegral
        {
            get
            {
                return _vipReduceIntegral;
            }

            set
            {
                _vipReduceIntegral = value;
            }
        }

        /// <summary>
        /// 会员账户余额
        /// </summary>
        public decimal? vip_totamt
        {
            get
            {
                // Substitutes 0 for a missing balance: with _vipTotamt null the getter returns 0,
                // so a new object reports vip_totamt as 0 with HasValue true, while a stored 12.50
                // comes back as 12.50.
                if (!_vipTotamt.HasValue)
                {
                    // The decimal local converts implicitly to decimal? on return, so the property
                    // type stays nullable even though this branch never yields null.
                    decimal l = 0;
                    return l;
                }
                else
                {
                    return _vipTotamt;
                }
            }

            set
            {
                // The setter stores null as given; only the getter maps it to 0, so assigning null
                // and then reading gives 0.
                _vipTotamt = value;
            }
        }

        /// <summary>
        /// 会员总积分
        /// </summary>
        public decimal? vip_integral
        {
            get
            {
                return _vipIntegral;
            }

            set
            {
                _vipIntegral = value;
            }
        }

        /// <summary>
        /// 赠送费用余额
        /// </summary>
        public decimal? spare_amt
        {
            get
            {
                return _spareAmt;
            }

            set
            {
                _spareAmt = value;
            }
        }

        private string _remark;

        /// <summary>
        /// Phone is an auto-property with no default and is null until assigned.
        /// </summary>
        public string Phone { get; set; }
        /// <summary>
        /// 小票备注
        /// </summary>
        public string Reamrk
        {
            // Reamrk returns _remark unchanged; it is null on a new instance.
            get
            {
                return _remark;
            }

            set
            {
                _remark = value;
            }
        }
    }
}
