/*
 * Holds one order header as a data object. Every property reads and writes its own private field
 * directly, with no checks, computed values or links between properties, so rules such as which
 * order_status or approve_flag codes are valid are left entirely to callers. Many fields have
 * initializers, so a new instance starts with several string flags of "0", a sale_way of "A", zero
 * amounts and a discount of 1. The two non-nullable DateTime fields start at DateTime.MinValue.
 * The Serializable attribute makes the runtime serializer persist these private fields, so
 * renaming or retyping one changes the serialized form.
 */
using System;
using System.Data.SqlClient;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 进货单订单实体
    /// </summary>
    [Serializable]
    public class co_t_order_main
    {
        /// <summary>
        /// Assigns nothing itself; every starting value comes from the field initializers below,
        /// and each field without one is null, zero or DateTime.MinValue according to its type.
        /// </summary>
        public co_t_order_main() { }

        /// <summary>
        /// A plain int, so an unset softid reads as 0, which cannot be told apart from an explicit
        /// 0.
        /// </summary>
        private int _softid;
        private string _sheet_no;
        /// <summary>
        /// Starts as an empty string rather than null, so p_sheet_no can be read on a new instance
        /// without a null check.
        /// </summary>
        private string _p_sheet_no = "";
        /// <summary>
        /// Defaults to the string "0" rather than null, so a new order always carries some supplier
        /// value.
        /// </summary>
        private string _sup_no = "0";
        private string _order_man;
        private string _oper_id;
        /// <summary>
        /// Unlike approve_date and the other dates, valid_date and oper_date are non-nullable, so
        /// an instance whose dates were never set carries DateTime.MinValue instead of null.
        /// </summary>
        private DateTime _valid_date;
        private DateTime _oper_date;
        /// <summary>
        /// Both amounts start at 0 but stay nullable. total_amount is stored exactly as given and
        /// is never derived from paid_amount or anything else here.
        /// </summary>
        private decimal? _total_amount = 0;
        private decimal? _paid_amount = 0;
        private string _trans_no;
        /// <summary>
        /// Initialized to "0". order_status and approve_flag are plain strings, so their setters
        /// accept any value, including ones outside the codes listed on their properties.
        /// </summary>
        private string _order_status = "0";
        private string _approve_flag = "0";
        private string _agree_inhand;
        private string _coin_code;
        private string _branch_no;
        /// <summary>
        /// Defaults to "A", the first of the two modes listed on sale_way.
        /// </summary>
        private string _sale_way = "A";
        private string _memo;
        private string _other1;
        private string _other2;
        private string _cm_branch;
        private string _approve_man;
        private DateTime? _approve_date;
        /// <summary>
        /// num1, num2 and num3 each start at 0 and stay nullable.
        /// </summary>
        private decimal? _num1 = 0;
        private decimal? _num2 = 0;
        private decimal? _num3 = 0;
        private string _ask_no;
        /// <summary>
        /// Has no initializer, so max_change is null on a new instance, unlike the neighbouring
        /// decimals that start at 0.
        /// </summary>
        private decimal? _max_change;
        private string _co_sheetno;
        /// <summary>
        /// Starts at 1, the only decimal here with a non-zero initial value, so a new instance
        /// reads discount as 1 rather than 0.
        /// </summary>
        private decimal? _discount = 1;
        private string _jstype_no;
        private string _ystype_no;
        /// <summary>
        /// dh_status has no default, so on a new instance it is null rather than any of the four
        /// codes listed on the property.
        /// </summary>
        private string _dh_status;
        private string _presheet_no;
        /// <summary>
        /// po_flag starts null, not "0", so a caller testing for "1" or "0" sees neither on a new
        /// instance.
        /// </summary>
        private string _po_flag;
        /// <summary>
        /// A non-nullable decimal, so cycle can never be null and reads 0 until set.
        /// </summary>
        private decimal _cycle = 0;
        private string _approveed_id;
        private DateTime? _send_date;
        private string _send_addr;
        private string _card_id;
        private string _approve;
        private string _cm_flag;  //just for jit 
        /// <summary>
        /// web_flag starts null, even though its summary describes only the states 0 and 1.
        /// </summary>
        private string _web_flag;
        /// <summary>
        /// del_flag starts at "0", while the deleting operator and the deletion date that go with
        /// it start null.
        /// </summary>
        private string _del_flag = "0";
        private string _del_operid;
        private DateTime? _del_date;

        /// <summary>
        /// local_change, local_date, remote_flag and old_change match the same-named members of
        /// bi_t_item_smbarcode in type and starting value: 0, null, "0" and 0.
        /// </summary>
        private decimal? _local_change = 0;
        private DateTime? _local_date;
        private string _remote_flag = "0";
        private decimal? _old_change = 0;
        private string _create_branch;
        private string _unit_convert = "0"; //配货确定时处理单位换算 0是未处理 1已处理
        private string _startpick_flag = "0";  //配货是否开始标志 0未开始
        /// <summary>
        /// pay_date, computer_name and appr_text have no initializers and start null.
        /// </summary>
        private DateTime? _pay_date;
        private string _computer_name;
        private string _appr_text;

        /// <summary>
        /// 单据流水号（设零售、批发的为1，JIT43订单为43）
        /// </summary>
        public int softid
        {
            // softid is an int here, while CaiWuSumReportResult carries softid as int?, so copying
            // a value from there to here needs a decision for null.
            set { _softid = value; }
            get { return _softid; }
        }
        /// <summary>
        /// 进货单号
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// 预订单号
        /// </summary>
        public string p_sheet_no
        {
            set { _p_sheet_no = value; }
            get { return _p_sheet_no; }
        }
        /// <summary>
        /// 供应商
        /// </summary>
        public string sup_no
        {
            set { _sup_no = value; }
            get { return _sup_no; }
        }
        /// <summary>
        /// 订货人员
        /// </summary>
        public string order_man
        {
            set { _order_man = value; }
            get { return _order_man; }
        }
        /// <summary>
        /// 操作人员
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>
        /// 有效日期
        /// </summary>
        public DateTime valid_date
        {
            set { _valid_date = value; }
            get { return _valid_date; }
        }
        /// <summary>
        /// 订货日期
        /// </summary>
        public DateTime oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal? total_amount
        {
            set { _total_amount = value; }
            get { return _total_amount; }
        }
        /// <summary>
        /// 定金
        /// </summary>
        public decimal? paid_amount
        {
            set { _paid_amount = value; }
            get { return _paid_amount; }
        }
        /// <summary>
        /// 往来单位编号
        /// </summary>
        public string trans_no
        {
            set { _trans_no = value; }
            get { return _trans_no; }
        }
        /// <summary>
        /// (当批发为进货订单时，如果批发订单被导出，则更改此字段标志，前端 批发订单被导入时自动更改进货单此字段标志)
        /// 订单状态：0I 未开始, 
        ///           1I 正在配货,
        ///           2I 已完成，
        ///           3I 取消
        ///           0U 未开始,
        ///           1U 正在配货,
        ///           2U 已完成
        ///           9I 已导出
        /// </summary>
        public string order_status
        {
            // The setter stores any string unchanged, so neither the one-character default nor the
            // two-character codes above are checked or translated.
            set { _order_status = value; }
            get { return _order_status; }
        }
        /// <summary>
        /// (当批发为进货订单时，如果批发订单被导出，则更改此字段标志，前端 批发订单被导入时自动更改进货单此字段标志)
        /// 审核状态：0 未审核（单据允许修改），
        ///           1 提交审核（锁定单据），
        ///           2 审核通过（单据允许修改），
        ///           3 驳回（单据允许修改）
        /// </summary>
        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }
        /// <summary>
        /// 收货人
        /// </summary>
        public string agree_inhand
        {
            set { _agree_inhand = value; }
            get { return _agree_inhand; }
        }
        /// <summary>
        /// 币种
        /// </summary>
        public string coin_code
        {
            set { _coin_code = value; }
            get { return _coin_code; }
        }
        /// <summary>
        /// 分支机构
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 方式：A 实配，B 自由搭配
        /// </summary>
        public string sale_way
        {
            set { _sale_way = value; }
            get { return _sale_way; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        /// <summary>
        /// 其他1
        /// </summary>
        public string other1
        {
            set { _other1 = value; }
            get { return _other1; }
        }
        /// <summary>
        /// 其他2
        /// </summary>
        public string other2
        {
            set { _other2 = value; }
            get { return _other2; }
        }
        /// <summary>
        /// 储配分部（JIT）
        /// </summary>
        public string cm_branch
        {
            set { _cm_branch = value; }
            get { return _cm_branch; }
        }
        /// <summary>
        /// 审核人
        /// </summary>
        public string approve_man
        {
            set { _approve_man = value; }
            get { return _approve_man; }
        }
        /// <summary>
        /// 审核日期
        /// </summary>
        public DateTime? approve_date
        {
            set { _approve_date = value; }
            get { return _approve_date; }
        }
        /// <summary>
        /// 箱数
        /// </summary>
        public decimal? num1
        {
            set { _num1 = value; }
            get { return _num1; }
        }
        /// <summary>
        /// 在途数量（JIT）
        /// </summary>
        public decimal? num2
        {
            set { _num2 = value; }
            get { return _num2; }
        }
        /// <summary>
        /// 预留3（JIT）
        /// </summary>
        public decimal? num3
        {
            set { _num3 = value; }
            get { return _num3; }
        }
        /// <summary>
        /// 需求单号
        /// </summary>
        public string ask_no
        {
            set { _ask_no = value; }
            get { return _ask_no; }
        }
        /// <summary>
        /// 最高货位数
        /// </summary>
        public decimal? max_change
        {
            set { _max_change = value; }
            get { return _max_change; }
        }
        /// <summary>
        /// 合同单号（JIT）
        /// </summary>
        public string co_sheetno
        {
            set { _co_sheetno = value; }
            get { return _co_sheetno; }
        }
        /// <summary>
        /// 折扣（JIT）
        /// </summary>
        public decimal? discount
        {
            set { _discount = value; }
            get { return _discount; }
        }
        /// <summary>
        /// 结算方式
        /// </summary>
        public string jstype_no
        {
            set { _jstype_no = value; }
            get { return _jstype_no; }
        }
        /// <summary>
        /// 预算款项（JIT）
        /// </summary>
        public string ystype_no
        {
            set { _ystype_no = value; }
            get { return _ystype_no; }
        }
        /// <summary>
        /// 调货状态 0：采购单， 1：调货申请单， 2：调货执行单, 3：调货验收单
        /// </summary>
        public string dh_status
        {
            // From dh_status on, accessors list get before set and use this., which does not
            // change behaviour.
            get { return this._dh_status; }
            set { this._dh_status = value; }
        }
        /// <summary>
        /// 上级预订单号
        /// </summary>
        public string presheet_no
        {
            get { return this._presheet_no; }
            set { this._presheet_no = value; }
        }
        /// <summary>
        /// 转采购标志 暂存转进货入库是否与预订单有关，有关为1，为0则不管预订单
        /// </summary>
        public string po_flag
        {
            get { return this._po_flag; }
            set { this._po_flag = value; }
        }
        /// <summary>
        /// 库存周期（JIT）
        /// </summary>
        public decimal cycle
        {
            get { return this._cycle; }
            set { this._cycle = value; }
        }

        /// <summary>
        /// 审核人ID
        /// </summary>
        public string approveed_id
        {
            get { return this._approveed_id; }
            set { this._approveed_id = value; }
        }
        /// <summary>
        /// send_date, send_addr, card_id and approve have no summaries; each is a plain
        /// pass-through with no default, so all four start null.
        /// </summary>
        public DateTime? send_date
        {
            get { return this._send_date; }
            set { this._send_date = value; }
        }
        public string send_addr
        {
            get { return this._send_addr; }
            set { this._send_addr = value; }
        }
        public string card_id
        {
            get { return this._card_id; }
            set { this._card_id = value; }
        }
        public string approve
        {
            get { return this._approve; }
            set { this._approve = value; }
        }
        /// <summary>
        /// 是否已发送到CM端
        /// </summary>
        public string cm_flag
        {
            get { return this._cm_flag; }
            set { this._cm_flag = value; }
        }
        /// <summary>
        /// 是否已转入网络数据库0未转出1已转出
        /// </summary>
        public string web_flag
        {
            get { return this._web_flag; }
            set { this._web_flag = value; }
        }
        /// <summary>
        /// 删除标志
        /// </summary>
        public string del_flag
        {
            get { return this._del_flag; }
            set { this._del_flag = value; }
        }
        /// <summary>
        /// 删除操作员
        /// </summary>
        public string del_operid
        {
            get { return this._del_operid; }
            set { this._del_operid = value; }
        }
        /// <summary>
        /// 删除日期
        /// </summary>
        public DateTime? del_date
        {
            get { return this._del_date; }
            set { this._del_date = value; }
        }
        /// <summary>
        /// 原应付金额
        /// </summary>
        public decimal? local_change
        {
            get { return this._local_change; }
            set { this._local_change = value; }
        }
        /// <summary>
        /// 本地修改日期
        /// </summary>
        public DateTime? local_date
        {
            get { return this._local_date; }
            set { this._local_date = value; }
        }
        /// <summary>
        /// 远方修改标识
        /// </summary>
        public string remote_flag
        {
            get { return this._remote_flag; }
            set { this._remote_flag = value; }
        }
        /// <summary>
        /// 修改前应付金额
        /// </summary>
        public decimal? old_change
        {
            get { return this._old_change; }
            set { this._old_change = value; }
        }
        /// <summary>
        /// 创单分店
        /// </summary>
        public string create_branch
        {
            get { return this._create_branch; }
            set { this._create_branch = value; }
        }

        /// <summary>
        /// 1: 已处理大小码
        /// </summary>
        public string unit_convert
        {
            // unit_convert is a string flag, so comparisons must use the strings "0" and "1", not
            // numbers.
            get { return this._unit_convert; }
            set { this._unit_convert = value; }
        }

        /// <summary>
        /// 1已开始配货 0未开始配货
        /// </summary>
        public string startpick_flag
        {
            get { return this._startpick_flag; }
            set { this._startpick_flag = value; }
        }
        /// <summary>
        /// 落实付款时间
        /// </summary>
        public DateTime? pay_date
        {
            set { this._pay_date = value; }
            get { return this._pay_date; }
        }

        /// <summary>
        /// 机器名称
        /// </summary>
        public string computer_name
        {
            set { this._computer_name = value; }
            get { return this._computer_name; }
        }

        /// <summary>
        /// 审核备注
        /// </summary>
        public string appr_text
        {
            set { this._appr_text = value; }
            get { return this._appr_text; }
        }
    }
}
