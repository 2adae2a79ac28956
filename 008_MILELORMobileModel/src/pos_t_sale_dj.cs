/*
 * Holds one serializable record of sale fields, from flow_id and flow_no through item, price,
 * quantity and operator fields to color_no and cm_no. Each property stores and returns its private
 * field with no validation or conversion. No property reads another, so prices, quantities and
 * amounts are never reconciled here. Because the class is marked Serializable, binary
 * serialization writes every private field by its name, which ties the stored form to those names.
 * Only flow_id is a non-nullable number; the other numbers and oper_date are nullable and start
 * null, and every string starts null.
 */
using System;

namespace MILELOR.Mobile.Model
{
    [Serializable]
    public class pos_t_sale_dj
    {
        /// <summary>
        /// A plain decimal, so it starts at 0 and cannot be null, and a record with no flow_id
        /// assigned cannot be told apart from one given 0.
        /// </summary>
        private decimal _flow_id;
        private string _flow_no;
        private string _branch_no;
        private string _item_no;
        /// <summary>
        /// source_price and sale_price are kept separately, and nothing here derives one from the
        /// other or records the difference between them.
        /// </summary>
        private decimal? _source_price;
        private decimal? _sale_price;
        private decimal? _sale_qnty;
        /// <summary>
        /// Not computed from sale_price and sale_qnty: setting sale_price to 10 and sale_qnty to 3
        /// on a new instance leaves sale_money null until it is assigned.
        /// </summary>
        private decimal? _sale_money;
        private decimal? _cost_price;
        private string _sell_way;
        private string _oper_id;
        private string _sale_man;
        private string _counter_no;
        /// <summary>
        /// Nullable, so null marks an unset oper_date rather than DateTime.MinValue.
        /// </summary>
        private DateTime? _oper_date;
        private string _approve_flag;
        private string _other1;
        private string _item_subno;
        private string _special_type;
        private string _jh;
        private string _work_group;
        /// <summary>
        /// Nullable like the prices, with no range enforced, so zero or negative values are stored
        /// as given.
        /// </summary>
        private decimal? _max_change;
        private string _vip_no;
        private string _deal_no;
        /// <summary>
        /// old_flowno is independent of flow_no; changing one leaves the other as it was.
        /// </summary>
        private string _old_flowno;
        private string _item_name;
        private string _item_size;
        private string _unit_no;
        private string _color_no;
        private string _cm_no;

        public decimal flow_id
        {
            get
            {
                return _flow_id;
            }
            set
            {
                _flow_id = value;
            }
        }

        public string flow_no
        {
            get
            {
                return _flow_no;
            }
            set
            {
                _flow_no = value;
            }
        }

        public string branch_no
        {
            get
            {
                return _branch_no;
            }
            set
            {
                _branch_no = value;
            }
        }

        public string item_no
        {
            get
            {
                return _item_no;
            }
            set
            {
                _item_no = value;
            }
        }

        /// <summary>
        /// Lifted arithmetic applies to these nullable prices: a caller computing sale_price *
        /// sale_qnty gets null if either is null, so 10 * null is null while 10 * 3 is 30.
        /// </summary>
        public decimal? source_price
        {
            get
            {
                return _source_price;
            }
            set
            {
                _source_price = value;
            }
        }

        public decimal? sale_price
        {
            get
            {
                return _sale_price;
            }
            set
            {
                _sale_price = value;
            }
        }

        public decimal? sale_qnty
        {
            get
            {
                return _sale_qnty;
            }
            set
            {
                _sale_qnty = value;
            }
        }

        public decimal? sale_money
        {
            get
            {
                return _sale_money;
            }
            set
            {
                _sale_money = value;
            }
        }

        /// <summary>
        /// Stored alongside sale_price with no comparison, so a cost_price above the sale price is
        /// accepted.
        /// </summary>
        public decimal? cost_price
        {
            get
            {
                return _cost_price;
            }
            set
            {
                _cost_price = value;
            }
        }

        public string sell_way
        {
            get
            {
                return _sell_way;
            }
            set
            {
                _sell_way = value;
            }
        }

        public string oper_id
        {
            get
            {
                return _oper_id;
            }
            set
            {
                _oper_id = value;
            }
        }

        public string sale_man
        {
            get
            {
                return _sale_man;
            }
            set
            {
                _sale_man = value;
            }
        }

        public string counter_no
        {
            get
            {
                return _counter_no;
            }
            set
            {
                _counter_no = value;
            }
        }

        /// <summary>
        /// The getter returns null on a new instance, so a caller reading .Value without checking
        /// HasValue gets an InvalidOperationException.
        /// </summary>
        public DateTime? oper_date
        {
            get
            {
                return _oper_date;
            }
            set
            {
                _oper_date = value;
            }
        }

        /// <summary>
        /// approve_flag is a free string; nothing here restricts it to fixed values.
        /// </summary>
        public string approve_flag
        {
            get
            {
                return _approve_flag;
            }
            set
            {
                _approve_flag = value;
            }
        }

        public string other1
        {
            get
            {
                return _other1;
            }
            set
            {
                _other1 = value;
            }
        }

        public string item_subno
        {
            get
            {
                return _item_subno;
            }
            set
            {
                _item_subno = value;
            }
        }

        public string special_type
        {
            get
            {
                return _special_type;
            }
            set
            {
                _special_type = value;
            }
        }

        public string jh
        {
            get
            {
                return _jh;
            }
            set
            {
                _jh = value;
            }
        }

        public string work_group
        {
            get
            {
                return _work_group;
            }
            set
            {
                _work_group = value;
            }
        }

        public decimal? max_change
        {
            get
            {
                return _max_change;
            }
            set
            {
                _max_change = value;
            }
        }

        /// <summary>
        /// vip_no and deal_no may stay null, and nothing here requires either one to be set.
        /// </summary>
        public string vip_no
        {
            get
            {
                return _vip_no;
            }
            set
            {
                _vip_no = value;
            }
        }

        public string deal_no
        {
            get
            {
                return _deal_no;
            }
            set
            {
                _deal_no = value;
            }
        }

        public string old_flowno
        {
            get
            {
                return _old_flowno;
            }
            set
            {
                _old_flowno = value;
            }
        }

        public string item_name
        {
            get
            {
                return _item_name;
            }
            set
            {
                _item_name = value;
            }
        }

        /// <summary>
        /// item_name, item_size and unit_no hold whatever is assigned and are not looked up from
        /// item_no, so they can disagree with the item they sit beside.
        /// </summary>
        public string item_size
        {
            get
            {
                return _item_size;
            }
            set
            {
                _item_size = value;
            }
        }

        public string unit_no
        {
            get
            {
                return _unit_no;
            }
            set
            {
                _unit_no = value;
            }
        }

        /// <summary>
        /// color_no and cm_no start null here, so code that needs a default must supply one.
        /// </summary>
        public string color_no
        {
            get
            {
                return _color_no;
            }
            set
            {
                _color_no = value;
            }
        }

        public string cm_no
        {
            get
            {
                return _cm_no;
            }
            set
            {
                _cm_no = value;
            }
        }
    }
}
