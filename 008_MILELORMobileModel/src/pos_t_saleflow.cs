/*
 * Holds point-of-sale sale-flow line data in three plain classes, each made only of private
 * backing fields behind get/set properties with no validation, arithmetic or cross-field checks.
 * pos_t_saleflowParam and pos_t_saleflow_orgParam declare the same members with the same types and
 * starting values, and both carry [Serializable]. pos_t_saleflowResult keeps a subset of those
 * members, drops their string starting values, and adds item, storage and operator descriptive
 * text. No inheritance, shared interface or conversion method links the types, so data moves
 * between them only by copying each property, and properties may be set in any order.
 */
using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// [Serializable] lets the runtime's formatter-based serializers, such as BinaryFormatter,
    /// write every instance field by its field name, private backing fields included. Renaming or
    /// retyping one of the underscore fields therefore changes the serialized shape even when the
    /// public property stays the same, and earlier payloads may then fail to load.
    /// </summary>
    [Serializable]
    public class pos_t_saleflowParam
    {
        //基本信息字段
        private decimal _flow_id;




        /// <summary>
        /// 流水号
        /// </summary>   
        public decimal flow_id
        {
            // flow_id is a non-nullable decimal with no initializer, so a new instance reports 0
            // until a caller sets it, and that 0 can't be told apart from an id that was really
            // assigned 0.
            get { return _flow_id; }
            set { _flow_id = value; }
        }

        /// <summary>
        /// String fields without an initializer, such as flow_no, branch_no and item_no, start as
        /// null. Code that reads them before assignment gets null and has to handle it.
        /// </summary>
        private string _flow_no;
        /// <summary>
        /// 单据号
        /// </summary>   
        public string flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }

        private string _branch_no;
        /// <summary>
        /// 门店号
        /// </summary>   
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        private string _item_no;
        /// <summary>
        /// 商品号
        /// </summary>   
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }

        /// <summary>
        /// The explicit = 0 here and on the next four decimal fields gives the same value a decimal
        /// field gets by default. It only makes the starting value visible in the source.
        /// </summary>
        private decimal _source_price = 0;
        /// <summary>
        /// 原始销售价
        /// </summary>   
        public decimal source_price
        {
            get { return _source_price; }
            set { _source_price = value; }
        }

        private decimal _sale_price = 0;
        /// <summary>
        /// 销售单价
        /// </summary>   
        public decimal sale_price
        {
            get { return _sale_price; }
            set { _sale_price = value; }
        }

        private decimal _sale_qnty = 0;
        /// <summary>
        /// 销售数量
        /// </summary>   
        public decimal sale_qnty
        {
            get { return _sale_qnty; }
            set { _sale_qnty = value; }
        }

        /// <summary>
        /// sale_money is stored on its own and is never recomputed from sale_price or sale_qnty.
        /// For example, setting a price of 2.50 and a quantity of 4 leaves sale_money at 0 until
        /// the caller writes 10 into it.
        /// </summary>
        private decimal _sale_money = 0;
        /// <summary>
        /// 销售金额
        /// </summary>   
        public decimal sale_money
        {
            get { return _sale_money; }
            set { _sale_money = value; }
        }

        /// <summary>
        /// cost_price is a non-nullable decimal, while cost_notax further down is decimal? and can
        /// hold null, so the two cost fields behave differently when no value is supplied.
        /// </summary>
        private decimal _cost_price = 0;
        /// <summary>
        /// 单品成本价
        /// </summary>   
        public decimal cost_price
        {
            get { return _cost_price; }
            set { _cost_price = value; }
        }

        /// <summary>
        /// _sell_way starts as "A" rather than null, so a line whose sale method is never assigned
        /// still carries that code. The setter accepts any string, including null, which replaces
        /// the "A".
        /// </summary>
        private string _sell_way = "A";
        /// <summary>
        /// 销售方式
        /// </summary>   
        public string sell_way
        {
            get { return _sell_way; }
            set { _sell_way = value; }
        }

        /// <summary>
        /// oper_id stays null until assigned. Nothing here requires it to be set before other
        /// fields.
        /// </summary>
        private string _oper_id;
        /// <summary>
        /// 操作员
        /// </summary>   
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }

        /// <summary>
        /// sale_man and jh are separate string fields, and writing one never changes the other.
        /// </summary>
        private string _sale_man;
        /// <summary>
        /// 营业员
        /// </summary>   
        public string sale_man
        {
            get { return _sale_man; }
            set { _sale_man = value; }
        }


        private string _counter_no;
        /// <summary>
        /// 收银机号
        /// </summary>   
        public string counter_no
        {
            get { return _counter_no; }
            set { _counter_no = value; }
        }

        /// <summary>
        /// oper_date is a non-nullable DateTime, so an unset value reads as DateTime.MinValue
        /// rather than null. local_date further down is DateTime? and starts as null instead.
        /// </summary>
        private DateTime _oper_date;
        /// <summary>
        /// 操作日期
        /// </summary>   
        public DateTime oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }

        /// <summary>
        /// approve_flag starts as the string "0", not null, so a new line already carries that flag
        /// value before any caller touches it.
        /// </summary>
        private string _approve_flag = "0";
        /// <summary>
        /// 审核标志
        /// </summary>   
        public string approve_flag
        {
            get { return _approve_flag; }
            set { _approve_flag = value; }
        }

        private string _other1;
        /// <summary>
        /// 其它
        /// </summary>   
        public string other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }

        /// <summary>
        /// item_subno is held next to item_no but is set independently, and nothing checks that the
        /// two agree.
        /// </summary>
        private string _item_subno;
        /// <summary>
        /// 商品子编码
        /// </summary>   
        public string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }

        /// <summary>
        /// special_type has no initializer and stays null until assigned. The setter puts no limit
        /// on which strings it takes.
        /// </summary>
        private string _special_type;
        /// <summary>
        /// 特殊类型
        /// </summary>   
        public string special_type
        {
            get { return _special_type; }
            set { _special_type = value; }
        }

        private string _jh;
        /// <summary>
        /// 营业员
        /// </summary>   
        public string jh
        {
            get { return _jh; }
            set { _jh = value; }
        }
        /// <summary>
        /// work_group is a plain string holder with no default, so it reads null on a new instance.
        /// </summary>
        private string _work_group;
        /// <summary>
        /// workgroup
        /// </summary>   
        public string work_group
        {
            get { return _work_group; }
            set { _work_group = value; }
        }

        /// <summary>
        /// _max_change has no initializer, so on a new instance it is null and HasValue is false.
        /// By contrast, sale_notax, cost_notax, local_change, old_change and num1 to num5 start at
        /// a non-null 0.
        /// </summary>
        private decimal? _max_change;
        /// <summary>
        /// 极限(最大)找零 
        /// </summary>   
        public decimal? max_change
        {
            get { return _max_change; }
            set { _max_change = value; }
        }

        /// <summary>
        /// vip_no starts null. A line with no card number assigned keeps null here rather than any
        /// placeholder text.
        /// </summary>
        private string _vip_no;
        /// <summary>
        /// 会员卡号
        /// </summary>   
        public string vip_no
        {
            get { return _vip_no; }
            set { _vip_no = value; }
        }

        /// <summary>
        /// _sale_notax starts at 0, not null, even though its type allows null. Code that treats
        /// null as "not supplied" sees 0 on a fresh instance, and the field becomes null only if a
        /// caller assigns null.
        /// </summary>
        private decimal? _sale_notax = 0;
        /// <summary>
        /// 未税价
        /// </summary>   
        public decimal? sale_notax
        {
            get { return _sale_notax; }
            set { _sale_notax = value; }
        }

        private decimal? _cost_notax = 0;
        /// <summary>
        /// 未税成本
        /// </summary>   
        public decimal? cost_notax
        {
            get { return _cost_notax; }
            set { _cost_notax = value; }
        }

        /// <summary>
        /// deal_no is free text with no default. Callers decide its codes, since the setter checks
        /// nothing.
        /// </summary>
        private string _deal_no;
        /// <summary>
        /// 交易类型
        /// </summary>   
        public string deal_no
        {
            get { return _deal_no; }
            set { _deal_no = value; }
        }

        private string _old_flowno;
        /// <summary>
        /// 上次退货流水号
        /// </summary>   
        public string old_flowno
        {
            get { return _old_flowno; }
            set { _old_flowno = value; }
        }

        /// <summary>
        /// local_change starts at a non-null 0 and is never derived from max_change or old_change.
        /// Each of the three change amounts is written on its own.
        /// </summary>
        private decimal? _local_change = 0;
        /// <summary>
        /// 实际找零额
        /// </summary>   
        public decimal? local_change
        {
            get { return _local_change; }
            set { _local_change = value; }
        }

        /// <summary>
        /// local_date is nullable and has no initializer, so it stays null until set. It is
        /// independent of oper_date.
        /// </summary>
        private DateTime? _local_date;
        /// <summary>
        /// 实际操作日期时间
        /// </summary>   
        public DateTime? local_date
        {
            get { return _local_date; }
            set { _local_date = value; }
        }

        /// <summary>
        /// remote_flag starts as "0", so a new line carries that value until a caller changes it.
        /// </summary>
        private string _remote_flag = "0";
        /// <summary>
        /// 远程上传标志
        /// </summary>   
        public string remote_flag
        {
            get { return _remote_flag; }
            set { _remote_flag = value; }
        }

        private string _cm_branch;
        /// <summary>
        /// 其它集团门店
        /// </summary>   
        public string cm_branch
        {
            get { return _cm_branch; }
            set { _cm_branch = value; }
        }

        /// <summary>
        /// old_change starts at 0, matching the other nullable money fields that have an explicit
        /// initializer.
        /// </summary>
        private decimal? _old_change = 0;
        /// <summary>
        /// 原POS找零金额
        /// </summary>   
        public decimal? old_change
        {
            get { return _old_change; }
            set { _old_change = value; }
        }

        /// <summary>
        /// batch_no, color_no and cm_no start as the text "0", not the number 0. Tests on them must
        /// therefore be string comparisons against "0", and null appears only if a caller assigns
        /// it.
        /// </summary>
        private string _batch_no = "0";
        /// <summary>
        /// 批批次码
        /// </summary>   
        public string batch_no
        {
            get { return _batch_no; }
            set { _batch_no = value; }
        }

        private string _color_no = "0";
        /// <summary>
        /// 颜色
        /// </summary>   
        public string color_no
        {
            get { return _color_no; }
            set { _color_no = value; }
        }

        private string _cm_no = "0";
        /// <summary>
        /// 尺码
        /// </summary>   
        public string cm_no
        {
            get { return _cm_no; }
            set { _cm_no = value; }
        }

        /// <summary>
        /// valid_date and birth_date are nullable and start as null. Nothing here checks that one
        /// comes before the other.
        /// </summary>
        private DateTime? _valid_date;
        /// <summary>
        /// 有效截止日期
        /// </summary>   
        public DateTime? valid_date
        {
            get { return _valid_date; }
            set { _valid_date = value; }
        }


        private DateTime? _birth_date;
        /// <summary>
        /// 生厂日期
        /// </summary>   
        public DateTime? birth_date
        {
            get { return _birth_date; }
            set { _birth_date = value; }
        }

        /// <summary>
        /// cl_flag starts as "0", which matches the normal state named in its summary. The setter
        /// also accepts any other string, not only "0" or "1".
        /// </summary>
        private string _cl_flag = "0";
        /// <summary>
        /// 赠品标志 0:正常；1:赠
        /// </summary>   
        public string cl_flag
        {
            get { return _cl_flag; }
            set { _cl_flag = value; }
        }

        /// <summary>
        /// pub_flag1, pub_flag2 and pub_flag3 have no initializers and start as null, unlike the
        /// flags above that default to "0".
        /// </summary>
        private string _pub_flag1;
        /// <summary>
        /// 促销标志
        /// </summary>   
        public string pub_flag1
        {
            get { return _pub_flag1; }
            set { _pub_flag1 = value; }
        }

        private string _pub_flag2;
        /// <summary>
        /// 积分赠品
        /// </summary>   
        public string pub_flag2
        {
            get { return _pub_flag2; }
            set { _pub_flag2 = value; }
        }

        private string _pub_flag3;
        /// <summary>
        /// 预留备用
        /// </summary>   
        public string pub_flag3
        {
            get { return _pub_flag3; }
            set { _pub_flag3 = value; }
        }

        /// <summary>
        /// memo1 to memo5 are independent free-text slots that start as null, and no length or
        /// content limit is applied.
        /// </summary>
        private string _memo1;
        /// <summary>
        /// 备注1
        /// </summary>   
        public string memo1
        {
            get { return _memo1; }
            set { _memo1 = value; }
        }


        private string _memo2;
        /// <summary>
        /// 备注2
        /// </summary>   
        public string memo2
        {
            get { return _memo2; }
            set { _memo2 = value; }
        }

        private string _memo3;
        /// <summary>
        /// 备注3
        /// </summary>   
        public string memo3
        {
            get { return _memo3; }
            set { _memo3 = value; }
        }

        private string _memo4;
        /// <summary>
        /// 备注4
        /// </summary>   
        public string memo4
        {
            get { return _memo4; }
            set { _memo4 = value; }
        }

        private string _memo5;
        /// <summary>
        /// 备注5
        /// </summary>   
        public string memo5
        {
            get { return _memo5; }
            set { _memo5 = value; }
        }

        /// <summary>
        /// num1 to num5 are nullable decimals that start at 0, so each reads as a real zero until a
        /// caller sets a value or null.
        /// </summary>
        private decimal? _num1 = 0;
        /// <summary>
        /// 备用金额1
        /// </summary>   
        public decimal? num1
        {
            get { return _num1; }
            set { _num1 = value; }
        }

        private decimal? _num2 = 0;
        /// <summary>
        /// 备用金额2
        /// </summary>   
        public decimal? num2
        {
            get { return _num2; }
            set { _num2 = value; }
        }

        private decimal? _num3 = 0;
        /// <summary>
        /// 备用金额3
        /// </summary>   
        public decimal? num3
        {
            get { return _num3; }
            set { _num3 = value; }
        }

        private decimal? _num4 = 0;
        /// <summary>
        /// 备用金额4
        /// </summary>   
        public decimal? num4
        {
            get { return _num4; }
            set { _num4 = value; }
        }

        private decimal? _num5 = 0;
        /// <summary>
        /// 备用金额5
        /// </summary>   
        public decimal? num5
        {
            get { return _num5; }
            set { _num5 = value; }
        }

        /// <summary>
        /// spec_sheet is a plain string slot with no default, so it reads null on a new instance.
        /// </summary>
        private string _spec_sheet;
        /// <summary>
        /// 质检报告
        /// </summary>   						
        public string spec_sheet
        {
            get { return _spec_sheet; }
            set { _spec_sheet = value; }
        }
        /// <summary>
        /// A new instance pairs a null limit_type with a limit_qty of 0, because the decimal below
        /// has no initializer. No code here ties the type to the quantity or checks one when the
        /// other is set.
        /// </summary>
        private string _limit_type;
        /// <summary>
        /// 限购类型
        /// </summary>   						
        public string limit_type
        {
            get { return _limit_type; }
            set { _limit_type = value; }
        }
        /// <summary>
        /// limit_qty is non-nullable, so "no limit given" and a limit of 0 both read as 0 here.
        /// </summary>
        private decimal _limit_qty;
        /// <summary>
        /// 限购数量
        /// </summary>   						
        public decimal limit_qty
        {
            get { return _limit_qty; }
            set { _limit_qty = value; }
        }
        /// <summary>
        /// alllimit_type and alllimit_qty follow the same pattern as limit_type and limit_qty: a
        /// null string next to a decimal that defaults to 0, with no link between them.
        /// </summary>
        private string _alllimit_type;
        /// <summary>
        /// 数量限制方式
        /// </summary>   						
        public string alllimit_type
        {
            get { return _alllimit_type; }
            set { _alllimit_type = value; }
        }

        private decimal _alllimit_qty;
        /// <summary>
        /// 数量限制量
        /// </summary>   						
        public decimal alllimit_qty
        {
            get { return _alllimit_qty; }
            set { _alllimit_qty = value; }
        }
    }

    /// <summary>
    /// Repeats pos_t_saleflowParam member for member, with the same types, initial values and
    /// [Serializable] attribute. As a separate type it can't be assigned to or from that class, and
    /// binary serialization records its own type name, so a payload written from one class won't
    /// load as the other.
    /// </summary>
    [Serializable]
    public class pos_t_saleflow_orgParam
    {
        //基本信息字段
        private decimal _flow_id;




        /// <summary>
        /// 流水号
        /// </summary>   
        public decimal flow_id
        {
            // As in the other parameter class, flow_id defaults to 0 because decimal is a value
            // type with no initializer here.
            get { return _flow_id; }
            set { _flow_id = value; }
        }

        private string _flow_no;
        /// <summary>
        /// 单据号
        /// </summary>   
        public string flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }

        private string _branch_no;
        /// <summary>
        /// 门店号
        /// </summary>   
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        private string _item_no;
        /// <summary>
        /// 商品号
        /// </summary>   
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }

        private decimal _source_price = 0;
        /// <summary>
        /// 原始销售价
        /// </summary>   
        public decimal source_price
        {
            get { return _source_price; }
            set { _source_price = value; }
        }

        private decimal _sale_price = 0;
        /// <summary>
        /// 销售单价
        /// </summary>   
        public decimal sale_price
        {
            get { return _sale_price; }
            set { _sale_price = value; }
        }

        private decimal _sale_qnty = 0;
        /// <summary>
        /// 销售数量
        /// </summary>   
        public decimal sale_qnty
        {
            get { return _sale_qnty; }
            set { _sale_qnty = value; }
        }

        /// <summary>
        /// sale_money here is also stored directly and isn't computed from price times quantity.
        /// </summary>
        private decimal _sale_money = 0;
        /// <summary>
        /// 销售金额
        /// </summary>   
        public decimal sale_money
        {
            get { return _sale_money; }
            set { _sale_money = value; }
        }

        private decimal _cost_price = 0;
        /// <summary>
        /// 单品成本价
        /// </summary>   
        public decimal cost_price
        {
            get { return _cost_price; }
            set { _cost_price = value; }
        }

        /// <summary>
        /// sell_way again starts as "A", the same as in pos_t_saleflowParam, so copies between the
        /// two classes keep that default if the source never changed it.
        /// </summary>
        private string _sell_way = "A";
        /// <summary>
        /// 销售方式
        /// </summary>   
        public string sell_way
        {
            get { return _sell_way; }
            set { _sell_way = value; }
        }

        private string _oper_id;
        /// <summary>
        /// 操作员
        /// </summary>   
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }

        private string _sale_man;
        /// <summary>
        /// 营业员
        /// </summary>   
        public string sale_man
        {
            get { return _sale_man; }
            set { _sale_man = value; }
        }


        private string _counter_no;
        /// <summary>
        /// 收银机号
        /// </summary>   
        public string counter_no
        {
            get { return _counter_no; }
            set { _counter_no = value; }
        }

        private DateTime _oper_date;
        /// <summary>
        /// 操作日期
        /// </summary>   
        public DateTime oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }

        /// <summary>
        /// approve_flag starts as "0" here too, while pos_t_saleflowResult leaves it null.
        /// </summary>
        private string _approve_flag = "0";
        /// <summary>
        /// 审核标志
        /// </summary>   
        public string approve_flag
        {
            get { return _approve_flag; }
            set { _approve_flag = value; }
        }

        private string _other1;
        /// <summary>
        /// 其它
        /// </summary>   
        public string other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }

        private string _item_subno;
        /// <summary>
        /// 商品子编码
        /// </summary>   
        public string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }

        private string _special_type;
        /// <summary>
        /// 特殊类型
        /// </summary>   
        public string special_type
        {
            get { return _special_type; }
            set { _special_type = value; }
        }

        private string _jh;
        /// <summary>
        /// 营业员
        /// </summary>   
        public string jh
        {
            get { return _jh; }
            set { _jh = value; }
        }
        private string _work_group;
        /// <summary>
        /// workgroup
        /// </summary>   
        public string work_group
        {
            get { return _work_group; }
            set { _work_group = value; }
        }

        /// <summary>
        /// max_change starts as null here, while the other nullable amounts start at 0.
        /// </summary>
        private decimal? _max_change;
        /// <summary>
        /// 极限(最大)找零 
        /// </summary>   
        public decimal? max_change
        {
            get { return _max_change; }
            set { _max_change = value; }
        }

        private string _vip_no;
        /// <summary>
        /// 会员卡号
        /// </summary>   
        public string vip_no
        {
            get { return _vip_no; }
            set { _vip_no = value; }
        }

        /// <summary>
        /// sale_notax and cost_notax start at a non-null 0, so a fresh instance reports 0 rather
        /// than null for both.
        /// </summary>
        private decimal? _sale_notax = 0;
        /// <summary>
        /// 未税价
        /// </summary>   
        public decimal? sale_notax
        {
            get { return _sale_notax; }
            set { _sale_notax = value; }
        }

        private decimal? _cost_notax = 0;
        /// <summary>
        /// 未税成本
        /// </summary>   
        public decimal? cost_notax
        {
            get { return _cost_notax; }
            set { _cost_notax = value; }
        }

        private string _deal_no;
        /// <summary>
        /// 交易类型
        /// </summary>   
        public string deal_no
        {
            get { return _deal_no; }
            set { _deal_no = value; }
        }

        private string _old_flowno;
        /// <summary>
        /// 上次退货流水号
        /// </summary>   
        public string old_flowno
        {
            get { return _old_flowno; }
            set { _old_flowno = value; }
        }

        private decimal? _local_change = 0;
        /// <summary>
        /// 实际找零额
        /// </summary>   
        public decimal? local_change
        {
            get { return _local_change; }
            set { _local_change = value; }
        }

        /// <summary>
        /// local_date starts as null while oper_date reads DateTime.MinValue, so the two dates
        /// differ when unset even though both are dates.
        /// </summary>
        private DateTime? _local_date;
        /// <summary>
        /// 实际操作日期时间
        /// </summary>   
        public DateTime? local_date
        {
            get { return _local_date; }
            set { _local_date = value; }
        }

        private string _remote_flag = "0";
        /// <summary>
        /// 远程上传标志
        /// </summary>   
        public string remote_flag
        {
            get { return _remote_flag; }
            set { _remote_flag = value; }
        }

        private string _cm_branch;
        /// <summary>
        /// 其它集团门店
        /// </summary>   
        public string cm_branch
        {
            get { return _cm_branch; }
            set { _cm_branch = value; }
        }

        private decimal? _old_change = 0;
        /// <summary>
        /// 原POS找零金额
        /// </summary>   
        public decimal? old_change
        {
            get { return _old_change; }
            set { _old_change = value; }
        }

        /// <summary>
        /// batch_no, color_no and cm_no default to the string "0", which pos_t_saleflowResult does
        /// not repeat.
        /// </summary>
        private string _batch_no = "0";
        /// <summary>
        /// 批批次码
        /// </summary>   
        public string batch_no
        {
            get { return _batch_no; }
            set { _batch_no = value; }
        }

        private string _color_no = "0";
        /// <summary>
        /// 颜色
        /// </summary>   
        public string color_no
        {
            get { return _color_no; }
            set { _color_no = value; }
        }

        private string _cm_no = "0";
        /// <summary>
        /// 尺码
        /// </summary>   
        public string cm_no
        {
            get { return _cm_no; }
            set { _cm_no = value; }
        }

        private DateTime? _valid_date;
        /// <summary>
        /// 有效截止日期
        /// </summary>   
        public DateTime? valid_date
        {
            get { return _valid_date; }
            set { _valid_date = value; }
        }


        private DateTime? _birth_date;
        /// <summary>
        /// 生厂日期
        /// </summary>   
        public DateTime? birth_date
        {
            get { return _birth_date; }
            set { _birth_date = value; }
        }

        /// <summary>
        /// cl_flag begins at "0", and any string is stored as given.
        /// </summary>
        private string _cl_flag = "0";
        /// <summary>
        /// 赠品标志 0:正常；1:赠
        /// </summary>   
        public string cl_flag
        {
            get { return _cl_flag; }
            set { _cl_flag = value; }
        }

        private string _pub_flag1;
        /// <summary>
        /// 促销标志
        /// </summary>   
        public string pub_flag1
        {
            get { return _pub_flag1; }
            set { _pub_flag1 = value; }
        }

        private string _pub_flag2;
        /// <summary>
        /// 积分赠品
        /// </summary>   
        public string pub_flag2
        {
            get { return _pub_flag2; }
            set { _pub_flag2 = value; }
        }

        private string _pub_flag3;
        /// <summary>
        /// 预留备用
        /// </summary>   
        public string pub_flag3
        {
            get { return _pub_flag3; }
            set { _pub_flag3 = value; }
        }

        private string _memo1;
        /// <summary>
        /// 备注1
        /// </summary>   
        public string memo1
        {
            get { return _memo1; }
            set { _memo1 = value; }
        }


        private string _memo2;
        /// <summary>
        /// 备注2
        /// </summary>   
        public string memo2
        {
            get { return _memo2; }
            set { _memo2 = value; }
        }

        private string _memo3;
        /// <summary>
        /// 备注3
        /// </summary>   
        public string memo3
        {
            get { return _memo3; }
            set { _memo3 = value; }
        }

        private string _memo4;
        /// <summary>
        /// 备注4
        /// </summary>   
        public string memo4
        {
            get { return _memo4; }
            set { _memo4 = value; }
        }

        private string _memo5;
        /// <summary>
        /// 备注5
        /// </summary>   
        public string memo5
        {
            get { return _memo5; }
            set { _memo5 = value; }
        }

        /// <summary>
        /// num1 to num5 begin at 0, not null, matching pos_t_saleflowParam.
        /// </summary>
        private decimal? _num1 = 0;
        /// <summary>
        /// 备用金额1
        /// </summary>   
        public decimal? num1
        {
            get { return _num1; }
            set { _num1 = value; }
        }

        private decimal? _num2 = 0;
        /// <summary>
        /// 备用金额2
        /// </summary>   
        public decimal? num2
        {
            get { return _num2; }
            set { _num2 = value; }
        }

        private decimal? _num3 = 0;
        /// <summary>
        /// 备用金额3
        /// </summary>   
        public decimal? num3
        {
            get { return _num3; }
            set { _num3 = value; }
        }

        private decimal? _num4 = 0;
        /// <summary>
        /// 备用金额4
        /// </summary>   
        public decimal? num4
        {
            get { return _num4; }
            set { _num4 = value; }
        }

        private decimal? _num5 = 0;
        /// <summary>
        /// 备用金额5
        /// </summary>   
        public decimal? num5
        {
            get { return _num5; }
            set { _num5 = value; }
        }

        private string _spec_sheet;
        /// <summary>
        /// 质检报告
        /// </summary>   						
        public string spec_sheet
        {
            get { return _spec_sheet; }
            set { _spec_sheet = value; }
        }
        private string _limit_type;
        /// <summary>
        /// 限购类型
        /// </summary>   						
        public string limit_type
        {
            get { return _limit_type; }
            set { _limit_type = value; }
        }
        /// <summary>
        /// limit_qty and alllimit_qty are non-nullable decimals that default to 0, unlike the
        /// nullable num fields above.
        /// </summary>
        private decimal _limit_qty;
        /// <summary>
        /// 限购数量
        /// </summary>   						
        public decimal limit_qty
        {
            get { return _limit_qty; }
            set { _limit_qty = value; }
        }
        private string _alllimit_type;
        /// <summary>
        /// 数量限制方式
        /// </summary>   						
        public string alllimit_type
        {
            get { return _alllimit_type; }
            set { _alllimit_type = value; }
        }

        private decimal _alllimit_qty;
        /// <summary>
        /// 数量限制量
        /// </summary>   						
        public decimal alllimit_qty
        {
            get { return _alllimit_qty; }
            set { _alllimit_qty = value; }
        }
    }

    /// <summary>
    /// Unlike the two parameter classes, this type has no [Serializable] attribute, so
    /// BinaryFormatter-style serializers throw a SerializationException for it. It carries a subset
    /// of the parameter members and adds item name, barcode, class, brand, unit, size, storage and
    /// operator-name text that the parameter classes don't have.
    /// </summary>
    public class pos_t_saleflowResult
    {

        //基本信息字段
        private decimal _flow_id;



        /// <summary>
        /// 流水号
        /// </summary>   
        public decimal flow_id
        {
            // flow_id reads 0 until set, because decimal has no null state.
            get { return _flow_id; }
            set { _flow_id = value; }
        }

        private string _flow_no;
        /// <summary>
        /// 单据号
        /// </summary>   
        public string flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }

        private string _branch_no;
        /// <summary>
        /// 门店号
        /// </summary>   
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        private string _item_no;
        /// <summary>
        /// 商品号
        /// </summary>   
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }

        /// <summary>
        /// The five price, quantity and money decimals keep an explicit 0 initializer here,
        /// matching the parameter classes.
        /// </summary>
        private decimal _source_price = 0;
        /// <summary>
        /// 原始销售价
        /// </summary>   
        public decimal source_price
        {
            get { return _source_price; }
            set { _source_price = value; }
        }

        private decimal _sale_price = 0;
        /// <summary>
        /// 销售单价
        /// </summary>   
        public decimal sale_price
        {
            get { return _sale_price; }
            set { _sale_price = value; }
        }

        private decimal _sale_qnty = 0;
        /// <summary>
        /// 销售数量
        /// </summary>   
        public decimal sale_qnty
        {
            get { return _sale_qnty; }
            set { _sale_qnty = value; }
        }

        private decimal _sale_money = 0;
        /// <summary>
        /// 销售金额
        /// </summary>   
        public decimal sale_money
        {
            get { return _sale_money; }
            set { _sale_money = value; }
        }

        private decimal _cost_price = 0;
        /// <summary>
        /// 单品成本价
        /// </summary>   
        public decimal cost_price
        {
            get { return _cost_price; }
            set { _cost_price = value; }
        }

        /// <summary>
        /// _sell_way has no initializer here, so it reads null on a new instance, while both
        /// parameter classes start it at "A". Code that copies into this class without setting
        /// sell_way gets null rather than "A".
        /// </summary>
        private string _sell_way;
        /// <summary>
        /// 销售方式
        /// </summary>   
        public string sell_way
        {
            get { return _sell_way; }
            set { _sell_way = value; }
        }

        private string _oper_id;
        /// <summary>
        /// 操作员
        /// </summary>   
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }

        private string _sale_man;
        /// <summary>
        /// 营业员
        /// </summary>   
        public string sale_man
        {
            get { return _sale_man; }
            set { _sale_man = value; }
        }


        private string _counter_no;
        /// <summary>
        /// 收银机号
        /// </summary>   
        public string counter_no
        {
            get { return _counter_no; }
            set { _counter_no = value; }
        }

        private DateTime _oper_date;
        /// <summary>
        /// 操作日期
        /// </summary>   
        public DateTime oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }

        /// <summary>
        /// approve_flag also lacks the "0" default used in the parameter classes and starts as
        /// null.
        /// </summary>
        private string _approve_flag;
        /// <summary>
        /// 审核标志
        /// </summary>   
        public string approve_flag
        {
            get { return _approve_flag; }
            set { _approve_flag = value; }
        }

        private string _other1;
        /// <summary>
        /// 其它
        /// </summary>   
        public string other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }

        private string _item_subno;
        /// <summary>
        /// 商品子编码
        /// </summary>   
        public string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }

        private string _special_type;
        /// <summary>
        /// 特殊类型
        /// </summary>   
        public string special_type
        {
            get { return _special_type; }
            set { _special_type = value; }
        }

        private string _jh;
        /// <summary>
        /// 营业员
        /// </summary>   
        public string jh
        {
            get { return _jh; }
            set { _jh = value; }
        }
        private string _work_group;
        /// <summary>
        /// workgroup
        /// </summary>   
        public string work_group
        {
            get { return _work_group; }
            set { _work_group = value; }
        }
        /// <summary>
        /// This class keeps vip_no, deal_no and old_flowno but has no change amounts, tax-free
        /// values, batch, promotion or memo fields. Those values have nowhere to go when copied
        /// here.
        /// </summary>
        private string _vip_no;
        /// <summary>
        /// 会员卡号
        /// </summary>   
        public string vip_no
        {
            get { return _vip_no; }
            set { _vip_no = value; }
        }

        private string _deal_no;
        /// <summary>
        /// 交易类型
        /// </summary>   
        public string deal_no
        {
            get { return _deal_no; }
            set { _deal_no = value; }
        }

        private string _old_flowno;
        /// <summary>
        /// 上次退货流水号
        /// </summary>   
        public string old_flowno
        {
            get { return _old_flowno; }
            set { _old_flowno = value; }
        }

        /// <summary>
        /// color_no and cm_no start as null here, not "0", so a test for "0" that works on a new
        /// parameter object fails on a new result object.
        /// </summary>
        private string _color_no;
        /// <summary>
        /// 颜色
        /// </summary>   
        public string color_no
        {
            get { return _color_no; }
            set { _color_no = value; }
        }

        private string _cm_no;
        /// <summary>
        /// 尺码
        /// </summary>   
        public string cm_no
        {
            get { return _cm_no; }
            set { _cm_no = value; }
        }

        /// <summary>
        /// valid_date is the only nullable date in this class, and birth_date and local_date are
        /// not carried.
        /// </summary>
        private DateTime? _valid_date;
        /// <summary>
        /// 有效截止日期
        /// </summary>   
        public DateTime? valid_date
        {
            get { return _valid_date; }
            set { _valid_date = value; }
        }
        /// <summary>
        /// item_name and the item fields after it exist only in this class. They are set
        /// independently of item_no, and nothing here checks that they describe the same item.
        /// </summary>
        private string _item_name;
        /// <summary>
        /// 商品名称
        /// </summary>   
        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }
        private string _item_barcode;
        /// <summary>
        /// 条码
        /// </summary>   
        public string item_barcode
        {
            get { return _item_barcode; }
            set { _item_barcode = value; }
        }
        private string _item_clsno;
        /// <summary>
        /// 商品类别
        /// </summary>   
        public string item_clsno
        {
            get { return _item_clsno; }
            set { _item_clsno = value; }
        }
        private string _item_brand;
        /// <summary>
        /// 商品品牌
        /// </summary>   
        public string item_brand
        {
            get { return _item_brand; }
            set { _item_brand = value; }
        }
        private string _item_brandname;
        /// <summary>
        /// 商品品牌名称
        /// </summary>   
        public string item_brandname
        {
            get { return _item_brandname; }
            set { _item_brandname = value; }
        }
        private string _item_unit_no;
        /// <summary>
        /// 商品单位
        /// </summary>   
        public string item_unit_no
        {
            get { return _item_unit_no; }
            set { _item_unit_no = value; }
        }
        private string _item_size;
        /// <summary>
        /// 商品规格
        /// </summary>   
        public string item_size
        {
            get { return _item_size; }
            set { _item_size = value; }
        }
        /// <summary>
        /// storage_no and storage_name are separate strings, so setting one never fills the other.
        /// </summary>
        private string _storage_no;
        public string storage_no
        {
            get { return _storage_no; }
            set { _storage_no = value; }
        }
        private string _storage_name;
        public string storage_name
        {
            get { return _storage_name; }
            set { _storage_name = value; }
        }
        /// <summary>
        /// oper_name sits beside oper_id but is never derived from it, and both start as null.
        /// </summary>
        private string _oper_name;
        public string oper_name
        {
            get { return _oper_name; }
            set { _oper_name = value; }
        }
    }
}
