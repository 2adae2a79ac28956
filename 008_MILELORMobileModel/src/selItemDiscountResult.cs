using System;

namespace MILELOR.Mobile.Model
{
   /// <summary>
   /// Row of an item discount lookup; softid is nullable while the dates are non-nullable DateTime
   /// and read as DateTime.MinValue when the source left them empty.
   /// </summary>
   public class selItemDiscountResult
    {
        private Nullable<Int32> _softid;
        /// <summary>
        /// long, so row numbers past Int32.MaxValue still fit.
        /// </summary>
        private long _rowNum;
        /// <summary>
        /// Held as decimal rather than an integer type, so it can carry whatever numeric width the
        /// source key column has without overflow.
        /// </summary>
        private decimal _flow_id;
        private String _choose_flag;
        private String _sheet_no;
        private String _branch_jg;
        private String _spec_type;
        private String _child_no;
        private DateTime _start_date;
        private DateTime _end_date;
        private DateTime _oper_date;
        private decimal _zk_value;
        private decimal _zk_qty;
        private decimal _use_qty;
        private String _is_auto;
        private String _is_upzk;
        private int _sheet_sort;
        private String _display_flag;
        private String _disp_no;
        private String _disp_name;
        private String _item_no;
        private String _unit_no;
        private String _zk_barcode;
        private String _use_flag;
        private int _print_num;
        private String _flow_no;
        private String _zkm_no;
        private String _zk_flag;

        /// <summary>
        /// 软件id
        /// </summary>
        public Nullable<Int32> softid
        {
            set { _softid = value; }
            get { return _softid; }
        }

        /// <summary>
        /// 行号
        /// </summary>
        public long rowNum
        {
            set { _rowNum = value; }
            get { return _rowNum; }
        }

        /// <summary>
        /// 折扣促销编号
        /// @Description: 折扣促销编号 fk 
        /// </summary>
        public decimal flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }

        /// <summary>
        /// 是否允许修改调用数量
        /// </summary>
        public String choose_flag
        {
            // A string flag, not a bool; its allowed values are not enforced in this class.
            set { _choose_flag = value; }
            get { return _choose_flag; }
        }

        /// <summary>
        /// 单据编号
        /// @Description: 单据编号 fk调用：R-R1-HZ-03-单据主类别表（表.主编号 为0代表所有主编号）
        /// </summary>
        public String sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }

        /// <summary>
        /// 经营方式
        /// @Description: 经营方式 fk  ；经营方式 R-Z-SC-03-门店档案表（表.经营方式）
        /// </summary>
        public String branch_jg
        {
            set { _branch_jg = value; }
            get { return _branch_jg; }
        }

        /// <summary>
        /// 规格类型
        /// @Description: 规格类型 fk调用：R-R1-HZ-03-单据主类别表（表.主类别：10-折扣促销 20-数量折扣）
        /// </summary>
        public String spec_type
        {
            set { _spec_type = value; }
            get { return _spec_type; }
        }

        /// <summary>
        /// 子编号
        /// @Description: 子编号 fk调用：R-R1-HZ-03-单据主类别表（表.单据类型：（主类别：00-打折，01-满就赠，10-买就赠）
        /// </summary>
        public String child_no
        {
            set { _child_no = value; }
            get { return _child_no; }
        }

        /// <summary>
        /// 开始日期
        /// @Description: 开始日期
        /// </summary>
        public DateTime start_date
        {
            set { _start_date = value; }
            get { return _start_date; }
        }

        /// <summary>
        /// 结束日期
        /// @Description: 结束日期
        /// </summary>
        public DateTime end_date
        {
            set { _end_date = value; }
            get { return _end_date; }
        }

        /// <summary>
        /// 创建时间
        /// @Description: 创建时间 填本行数据生成时间
        /// </summary>
        public DateTime oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }

        /// <summary>
        /// ZK_VALUE
        /// @Description: 折扣 特价 满减金额（数量折扣基准价）
        /// </summary>
        public decimal zk_value
        {
            // One field carries several meanings depending on the promotion type, so the rule in
            // spec_type and child_no decides how to read it.
            set { _zk_value = value; }
            get { return _zk_value; }
        }

        /// <summary>
        /// 折扣数量
        /// @Description: 折扣数量
        /// </summary>
        public decimal zk_qty
        {
            // zk_qty and use_qty are independent; nothing here keeps use_qty at or below zk_qty.
            set { _zk_qty = value; }
            get { return _zk_qty; }
        }

        /// <summary>
        /// 已经使用数量
        /// @Description: 已经使用数量
        /// </summary>
        public decimal use_qty
        {
            set { _use_qty = value; }
            get { return _use_qty; }
        }

        /// <summary>
        /// 自动生成
        /// @Description: 自动生成
        /// </summary>
        public String is_auto
        {
            set { _is_auto = value; }
            get { return _is_auto; }
        }

        /// <summary>
        /// 已向上汇总
        /// @Description: 已向上汇总
        /// </summary>
        public String is_upzk
        {
            set { _is_upzk = value; }
            get { return _is_upzk; }
        }

        /// <summary>
        /// 序号
        /// @Description: 序号
        /// </summary>
        public int sheet_sort
        {
            set { _sheet_sort = value; }
            get { return _sheet_sort; }
        }

        /// <summary>
        /// 应用问题-商品屏显
        /// @Description: 应用问题-商品屏显
        /// </summary>
        public String display_flag
        {
            set { _display_flag = value; }
            get { return _display_flag; }
        }

        /// <summary>
        /// 小类类型编号
        /// @Description: 小类类型编号
        /// </summary>
        public String disp_no
        {
            set { _disp_no = value; }
            get { return _disp_no; }
        }

        /// <summary>
        /// 小类类型名称
        /// @Description: 小类类型名称
        /// </summary>
        public String disp_name
        {
            set { _disp_name = value; }
            get { return _disp_name; }
        }

        /// <summary>
        /// 商品编码
        /// @Description: 商品编码
        /// </summary>
        public String item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }

        /// <summary>
        /// 单位编码
        /// @Description: 单位编码
        /// </summary>
        public String unit_no
        {
            set { _unit_no = value; }
            get { return _unit_no; }
        }

        /// <summary>
        /// 条码
        /// @Description: 条码
        /// </summary>
        public String zk_barcode
        {
            set { _zk_barcode = value; }
            get { return _zk_barcode; }
        }

        /// <summary>
        /// 启用标记
        /// @Description: 启用标记 Y-启用 N-不启用
        /// </summary>
        public String use_flag
        {
            // Only Y and N are documented, but any string is accepted, including null.
            set { _use_flag = value; }
            get { return _use_flag; }
        }

        /// <summary>
        /// 已经打印小票次数
        /// @Description: 已经打印小票次数
        /// </summary>
        public int print_num
        {
            // Defaults to 0 when the source does not fill it.
            set { _print_num = value; }
            get { return _print_num; }
        }

        /// <summary>
        /// 促销流水号
        /// </summary>
        public String flow_no
        {
            set { _flow_no = value; }
            get { return _flow_no; }
        }


        /// <summary>
        /// ZKM_NO
        /// </summary>
        public String zkm_no
        {
            set { _zkm_no = value; }
            get { return _zkm_no; }
        }



        /// <summary>
        /// ZK_FLAG
        /// </summary>
        public String zk_flag
        {
            set { _zk_flag = value; }
            get { return _zk_flag; }
        }
    }
}
