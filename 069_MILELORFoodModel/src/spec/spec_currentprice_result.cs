/*
 * Holds one current-price row for a dish specification: the executing sort and size, an optional
 * start and end time, four optional prices, and change tracking. It is marked Serializable, so all
 * private backing fields, including softid read from SysParam, form its serialized state.
 */
using System;

namespace MILELOR.Food.Model.spec
{
    [Serializable]
    public class spec_currentprice_result
    {
        /// <summary>
        /// Read from SysParam.softId when the object is created.
        /// </summary>
        private int _softid = SysParam.softId;// 来源 0
        private int _item_id; // 菜品编号
        private int _item_sort; // 执行序号
        private string _item_size; // 执行规格编号
        /// <summary>
        /// Both time bounds start null, and this class does not compare them.
        /// </summary>
        private DateTime? _start_time; // 起始时间
        private DateTime? _end_time; // 终止时间
        /// <summary>
        /// The four prices are nullable with no default, so an unset price is null rather than 0.
        /// </summary>
        private decimal? _sale_prc; // 零售价
        private decimal? _vipdesk_prc; // 会员台位价
        private decimal? _house_prc; // 商品房价
        private decimal? _viphouse_prc; // 会员商品房价
        private DateTime? _last_date; // 最后更新时间
        /// <summary>
        /// The only nullable field with a default; last_change starts at 0 instead of null.
        /// </summary>
        private int? _last_change = 0; // 最后一次变更的类型

        // 来源
        public int softid { get { return _softid; } set { _softid = value; } }

        // 菜品编号
        public int item_id { get { return _item_id; } set { _item_id = value; } }

        // 执行序号
        public int item_sort { get { return _item_sort; } set { _item_sort = value; } }

        // 执行规格编号
        public string item_size { get { return _item_size; } set { _item_size = value; } }

        /// 起始时间
        public DateTime? start_time { get { return _start_time; } set { _start_time = value; } }

        /// 终止时间
        public DateTime? end_time { get { return _end_time; } set { _end_time = value; } }

        /// 零售价
        public decimal? sale_prc { get { return _sale_prc; } set { _sale_prc = value; } }

        /// 会员台位价
        public decimal? vipdesk_prc { get { return _vipdesk_prc; } set { _vipdesk_prc = value; } }

        /// 商品房价
        public decimal? house_prc { get { return _house_prc; } set { _house_prc = value; } }

        /// 会员商品房价
        public decimal? viphouse_prc { get { return _viphouse_prc; } set { _viphouse_prc = value; } }

        /// 最后更新时间
        public DateTime? last_date { get { return _last_date; } set { _last_date = value; } }

        /// 最后一次变更的类型
        public int? last_change { get { return _last_change; } set { _last_change = value; } }
    }
}
