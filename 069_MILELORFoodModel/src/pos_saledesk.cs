/*
 * Models one table attached to a sale: the sheet number it belongs to, table number, head count,
 * status, and charge amounts, most of them paired as a current value and an original (_org_)
 * value. The constructor sets the starting state: it copies SysParam.softId and zeroes the
 * original service fee, both minimum-spend amounts, both cover charges and the deposit. Head
 * count, cash total, current service fee, the unit prices and the overtime fields stay null. A
 * fresh object therefore reads 0 for some charges and null for others, so any sum over them must
 * handle null values.
 */
using System;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 销售桌子表
    /// </summary>
    public class pos_saledesk : IParam
    {
        /// <summary>
        /// Filled from SysParam.softId in the constructor rather than by an initializer, so it
        /// holds that value as of the moment the object is created.
        /// </summary>
        private int _softid;
        public int softid
        {
            get
            {
                return _softid;
            }
            set
            {
                _softid = value;
            }
        }

        /// <summary>
        /// Links this table to its sale sheet; nothing here checks that the sheet exists.
        /// </summary>
        private string _sheet_no;
        /// <summary>
        /// pos销售单主表的单据编号
        /// </summary>
        public string sheet_no
        {
            get
            {
                return _sheet_no;
            }
            set
            {
                _sheet_no = value;
            }
        }

        private string _dr_no;
        /// <summary>
        /// 桌号
        /// </summary>
        public string dr_no
        {
            get
            {
                return _dr_no;
            }
            set
            {
                _dr_no = value;
            }
        }

        /// <summary>
        /// An int?, so an unset count (null, as left by the constructor) is distinct from 0 guests.
        /// </summary>
        private int? _man_nums;
        /// <summary>
        /// 人数
        /// </summary>
        public int? man_nums
        {
            get
            {
                return _man_nums;
            }
            set
            {
                _man_nums = value;
            }
        }

        /// <summary>
        /// A status code held as text with no default.
        /// </summary>
        private string _desk_status;
        /// <summary>
        /// 桌子状态
        /// </summary>
        public string desk_status
        {
            get
            {
                return _desk_status;
            }
            set
            {
                _desk_status = value;
            }
        }

        /// <summary>
        /// The constructor does not set this, so it stays null until assigned.
        /// </summary>
        private decimal? _cash_total;
        /// <summary>
        /// 该桌的现金消费合计
        /// </summary>
        public decimal? cash_total
        {
            get
            {
                return _cash_total;
            }
            set
            {
                _cash_total = value;
            }
        }

        /// <summary>
        /// Not set by the constructor, while its original counterpart is zeroed, so right after
        /// construction service_amt is null and service_org_amt is 0.
        /// </summary>
        private decimal? _service_amt;
        /// <summary>
        /// 服务费
        /// </summary>
        public decimal? service_amt
        {
            get
            {
                return _service_amt;
            }
            set
            {
                _service_amt = value;
            }
        }

        /// <summary>
        /// The class never copies between a current amount and its _org_ pair; each one is set
        /// independently.
        /// </summary>
        private decimal? _service_org_amt;
        /// <summary>
        /// 原始服务费
        /// </summary>
        public decimal? service_org_amt
        {
            get
            {
                return _service_org_amt;
            }
            set
            {
                _service_org_amt = value;
            }
        }

        /// <summary>
        /// The constructor zeroes this field and mincons_org_amt, so both start at 0.
        /// </summary>
        private decimal? _mincons_amt;
        /// <summary>
        /// 最低用餐费用
        /// </summary>
        public decimal? mincons_amt
        {
            get
            {
                return _mincons_amt;
            }
            set
            {
                _mincons_amt = value;
            }
        }

        private decimal? _mincons_org_amt;
        /// <summary>
        /// 原始最低用餐费用
        /// </summary>
        public decimal? mincons_org_amt
        {
            get
            {
                return _mincons_org_amt;
            }
            set
            {
                _mincons_org_amt = value;
            }
        }

        /// <summary>
        /// Both cover-charge fields start at 0 from the constructor, unlike cover_pirce, which
        /// stays null.
        /// </summary>
        private decimal? _cover_amt;
        /// <summary>
        /// 餐位费
        /// </summary>
        public decimal? cover_amt
        {
            get
            {
                return _cover_amt;
            }
            set
            {
                _cover_amt = value;
            }
        }

        private decimal? _cover_org_amt;
        /// <summary>
        /// 原始餐位费
        /// </summary>
        public decimal? cover_org_amt
        {
            get
            {
                return _cover_org_amt;
            }
            set
            {
                _cover_org_amt = value;
            }
        }

        /// <summary>
        /// Left null by the constructor, and by the comment's first case null marks a merged table,
        /// so a new object reads as that case until the field is set.
        /// </summary>
        private string _main_flag;
        /// <summary>
        /// is null 并台    1   应付账桌      20 品牌桌子
        /// </summary>
        public string main_flag
        {
            get
            {
                return _main_flag;
            }
            set
            {
                _main_flag = value;
            }
        }

        /// <summary>
        /// Stays null unless assigned; nothing here compares it with dr_no.
        /// </summary>
        private string _olddr_no;
        /// <summary>
        /// 原桌号
        /// </summary>
        public string olddr_no
        {
            get
            {
                return _olddr_no;
            }
            set
            {
                _olddr_no = value;
            }
        }

        /// <summary>
        /// Held as a name string rather than a bool, despite the yes-or-no wording of its comment.
        /// </summary>
        private string _tmpdr_name;
        /// <summary>
        /// 是否临时桌号（桌号名）
        /// </summary>
        public string tmpdr_name
        {
            get
            {
                return _tmpdr_name;
            }
            set
            {
                _tmpdr_name = value;
            }
        }


        /// <summary>
        /// 开台日期
        /// </summary>
        public DateTime? desk_date { get; set; }

        /// <summary>
        /// 服务费单价
        /// </summary>
        public decimal? service_pirce { get; set; }

        /// <summary>
        /// 餐位费单价
        /// </summary>
        public decimal? cover_pirce { get; set; }

        /// <summary>
        /// 超时计费
        /// </summary>
        public decimal? overmoney_amt { get; set; }

        /// <summary>
        /// 原始超时计费
        /// </summary>
        public decimal? overmoney_org_amt { get; set; }

        /// <summary>
        /// 桌牌名称
        /// </summary>
        public string dr_name { get; set; }

        /// <summary>
        /// O2O品类
        /// </summary>
        public string drtype_no { get; set; }

        /// <summary>
        /// 开台时间
        /// </summary>
        public string sign_time { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id { get; set; }


        /// <summary>
        /// Set to decimal.Zero here and again to 0 in the constructor; field initializers run
        /// before the constructor body, so the final value is 0 either way.
        /// </summary>
        private decimal? _earnest_amt = decimal.Zero;
        /// <summary>
        /// 订金/卡费
        /// </summary>
        public decimal? earnest_amt
        {
            get
            {
                return _earnest_amt;
            }
            set
            {
                _earnest_amt = value;
            }
        }

        /// <summary>
        /// Sets the defaults in one place, so an object made with new pos_saledesk() always starts
        /// from the same mix of zeroed and null amounts.
        /// </summary>
        public pos_saledesk()
        { 
            // Reads SysParam.softId at the moment of construction.
            _softid = SysParam.softId;
            _service_org_amt = decimal.Zero;
            _mincons_amt = decimal.Zero;
            _mincons_org_amt = decimal.Zero;
            _cover_amt = decimal.Zero;
            _cover_org_amt = decimal.Zero;
            // A decimal 0 assigned to the nullable field becomes a non-null 0, the same result as
            // decimal.Zero.
            decimal zero = 0;
            _earnest_amt = zero;
        }
    }
}
