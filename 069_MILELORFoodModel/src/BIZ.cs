/*
 * Defines the request and result shapes handed to the business layer, and a sales sheet record.
 * IParam is the shared base: it carries the request kind, paging values and a new-record flag.
 * IParamEx, IParamLst and IParamMaster add a partner number and sheet number, a list of rows, or a
 * single master object. IResult carries a success flag and error text. sm_t_salesheet is a flat
 * record with one property per stored field. The types only store values, and several defaults are
 * read from SysParam each time an instance is built, so each object keeps the values current at
 * its construction.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Food.Model {
    /// <summary>
    /// 参数接口
    /// </summary>
    [Serializable]
    public abstract class IParam {
        /// <summary>
        /// 请求名
        /// </summary>
        virtual public BizType bizType { get; set; }
        /// <summary>
        /// Initialised to 1, so a request that never sets iPageIndex carries 1 rather than the int
        /// default of 0.
        /// </summary>
        private int _pageIndex = 1;
        /// <summary>
        /// 分页首页标志
        /// </summary>
        virtual public int iPageIndex {
            get { return _pageIndex; }
            // No clamping or range check, so zero or negative page indexes are stored as given;
            // derived classes may override the accessor.
            set { _pageIndex = value; }
        }
        /// <summary>
        /// Page size also starts at 1, so a request that never sets it asks for a page size of one
        /// rather than 0.
        /// </summary>
        private int _pageSize = 1;
        /// <summary>
        /// 分页大小
        /// </summary>
        virtual public int iPageSize {
            get { return _pageSize; }
            set { _pageSize = value; }
        }

        /// <summary>
        /// 是否新增数据
        /// </summary>
        virtual public bool isNew { get; set; }
    }

    /// <summary>
    /// 参数接口
    /// </summary>
    public abstract class IParamEx : IParam {
        /// <summary>
        /// 合作伙伴编号
        /// </summary>
        virtual public int softid { get; set; } = SysParam.softId;
   
        /// <summary>
        /// 主单号
        /// </summary>
        virtual public string sheetNo { get; set; }

    }
    /// <summary>
    /// 参数接口
    /// </summary>
    public abstract class IParamLst<T> : IParam
    {
        /// <summary>
        /// 主表参数
        /// </summary>
        public List<T> paramLst { get; set; }
    }

    /// <summary>
    /// 无请求参数
    /// </summary>
    public class BizParam : IParam {

    }
    /// <summary>
    /// 调拨参数
    /// </summary>
    public class TrasferParam : IParam {
        /// <summary>
        /// 请求类型
        /// </summary>
        virtual public string action { get; set; }
        /// <summary>
        /// json参数
        /// </summary>
        virtual public string json { get; set; }
        /// <summary>
        /// md5验签
        /// </summary>
        virtual public string md5 { get; set; }
        /// <summary>
        /// key验证
        /// </summary>
        virtual public string key { get; set; }

    }

    /// <summary>
    /// 从表单据参数
    /// </summary>
    /// <typeparam name="D"></typeparam>
    public class IParamDetail<D>
    {
        /// <summary>
        /// 
        /// </summary>
        public List<D> details { get; set; }

    }

    /// <summary>
    /// 主表单据参数
    /// </summary>
    /// <typeparam name="P"></typeparam>
    public class IParamMaster<P> : IParam
        {
            /// <summary>
            /// The master record of type P; it stays default(P), which is null for reference types,
            /// until assigned. IParamDetail is a separate class that does not derive from IParam.
            /// </summary>
            public P master { get; set; }
    }

    /// <summary>
    /// 统一返回结果集
    /// </summary>
    public class IResult {
        /// <summary>
        /// Success flag; false by default, so a result that is created but never marked reads as
        /// not successful.
        /// </summary>
        public virtual bool bResult { get; set; }
        /// <summary>
        /// 异常内容
        /// </summary>
        public virtual String errMsg { get; set; }
    }
    #region 销售单据相关
    /// <summary>
    /// t_salesheet:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class sm_t_salesheet : IParam
    {
        /// <summary>
        /// Empty constructor; every default comes from the field initializers below, which run
        /// before this body on each construction.
        /// </summary>
        public sm_t_salesheet()
        { }
        #region Model
        /// <summary>
        /// branch_no and softid read SysParam when each sheet is constructed, so later changes to
        /// SysParam do not reach sheets that already exist.
        /// </summary>
        private string _branch_no = SysParam.BranchNo;
        private string _voucher_no;
        private string _cust_no;
        private string _pay_way;
        private decimal? _discount;
        /// <summary>
        /// The currency code defaults to the literal RMB rather than null.
        /// </summary>
        private string _coin_no = "RMB";
        /// <summary>
        /// Although nullable, real_amount, total_amount and paid_amount start at 0, as do num1 to
        /// num3 and vip_integral, so a new sheet reads zero amounts; discount and max_change start
        /// null.
        /// </summary>
        private decimal? _real_amount = 0;
        private decimal? _total_amount = 0;
        private decimal? _paid_amount = 0;
        /// <summary>
        /// approve_flag and the other string fields start null, not empty.
        /// </summary>
        private string _approve_flag;
        private string _source_flag;
        private string _oper_id;
        private string _sale_man;
        /// <summary>
        /// oper_date and pay_date are non-nullable, so an unset value reads as default(DateTime),
        /// the minimum value, rather than null; approve_date, zw_appdate and app_oper_date are
        /// nullable and start null.
        /// </summary>
        private DateTime _oper_date;
        private DateTime _pay_date;
        private string _other1;
        private string _other2;
        private string _other3;
        private string _cm_branch;
        private string _approve_man;
        private DateTime? _approve_date;
        private decimal? _num1 = 0;
        private decimal? _num2 = 0;
        private decimal? _num3 = 0;
        private decimal? _max_change;
        private string _zw_man;
        private string _zw_appr;
        private DateTime? _zw_appdate;
        private string _ystype_no;
        private string _card_id;
        private string _presheet_no;
        private string _send_addr;
        private string _jh;
        private decimal? _vip_integral = 0;
        /// <summary>
        /// app_flag starts null, not "0", so a comparison with "0" does not match a freshly built
        /// sheet.
        /// </summary>
        private string _app_flag;
        private string _app_oper_id;
        private DateTime? _app_oper_date;
        /// <summary>
        /// 
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
        /// <summary>
        /// 订单编号
        /// </summary>
        public string voucher_no
        {
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }
        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 顾客
        /// </summary>
        public string cust_no
        {
            set { _cust_no = value; }
            get { return _cust_no; }
        }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }
        /// <summary>
        /// 折扣
        /// </summary>
        public decimal? discount
        {
            set { _discount = value; }
            get { return _discount; }
        }
        /// <summary>
        /// 币种
        /// </summary>
        public string coin_no
        {
            set { _coin_no = value; }
            get { return _coin_no; }
        }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal? real_amount
        {
            // The amount setters store the value without rounding or checks. paid_amount is not
            // derived from total_amount and discount: with total_amount 100 and discount 0.9,
            // paid_amount stays 0 until a caller assigns it.
            set { _real_amount = value; }
            get { return _real_amount; }
        }
        /// <summary>
        /// 总金额
        /// </summary>
        public decimal? total_amount
        {
            set { _total_amount = value; }
            get { return _total_amount; }
        }
        /// <summary>
        /// 折后金额
        /// </summary>
        public decimal? paid_amount
        {
            set { _paid_amount = value; }
            get { return _paid_amount; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }
        /// <summary>
        /// 来源
        /// </summary>
        public string source_flag
        {
            set { _source_flag = value; }
            get { return _source_flag; }
        }
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>
        /// 销售员
        /// </summary>
        public string sale_man
        {
            set { _sale_man = value; }
            get { return _sale_man; }
        }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime oper_date
        {
            // Assigning null is impossible here; the value must be a real DateTime, unlike the
            // nullable dates further down.
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// 结算日期
        /// </summary>
        public DateTime pay_date
        {
            set { _pay_date = value; }
            get { return _pay_date; }
        }
        /// <summary>
        /// 备注1
        /// </summary>
        public string other1
        {
            set { _other1 = value; }
            get { return _other1; }
        }
        /// <summary>
        /// 备注2
        /// </summary>
        public string other2
        {
            set { _other2 = value; }
            get { return _other2; }
        }
        /// <summary>
        /// 备注3
        /// </summary>
        public string other3
        {
            set { _other3 = value; }
            get { return _other3; }
        }
        /// <summary>
        /// 客户门店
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
        /// 备用
        /// </summary>
        public decimal? num1
        {
            set { _num1 = value; }
            get { return _num1; }
        }
        /// <summary>
        /// 备用
        /// </summary>
        public decimal? num2
        {
            set { _num2 = value; }
            get { return _num2; }
        }
        /// <summary>
        /// 备用
        /// </summary>
        public decimal? num3
        {
            set { _num3 = value; }
            get { return _num3; }
        }
        /// <summary>
        /// 是否是自动转单，最大找零金额
        /// </summary>
        public decimal? max_change
        {
            // max_change has no default, so it is null until set, unlike the other amounts.
            set { _max_change = value; }
            get { return _max_change; }
        }
        /// <summary>
        /// 自动转单时赠单人
        /// </summary>
        public string zw_man
        {
            set { _zw_man = value; }
            get { return _zw_man; }
        }
        /// <summary>
        /// 自动转单时赠单的人的审核人
        /// </summary>
        public string zw_appr
        {
            set { _zw_appr = value; }
            get { return _zw_appr; }
        }
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime? zw_appdate
        {
            set { _zw_appdate = value; }
            get { return _zw_appdate; }
        }
        /// <summary>
        /// 余数类型
        /// </summary>
        public string ystype_no
        {
            set { _ystype_no = value; }
            get { return _ystype_no; }
        }
        /// <summary>
        /// 会员卡
        /// </summary>
        public string card_id
        {
            set { _card_id = value; }
            get { return _card_id; }
        }
        /// <summary>
        /// 预点菜
        /// </summary>
        public string presheet_no
        {
            set { _presheet_no = value; }
            get { return _presheet_no; }
        }
        /// <summary>
        /// 接单地址
        /// </summary>
        public string send_addr
        {
            set { _send_addr = value; }
            get { return _send_addr; }
        }
        /// <summary>
        /// 机号
        /// </summary>
        public string jh
        {
            set { _jh = value; }
            get { return _jh; }
        }
        /// <summary>
        /// 积分
        /// </summary>
        public decimal? vip_integral
        {
            set { _vip_integral = value; }
            get { return _vip_integral; }
        }
        /// <summary>
        /// 反结账标志 0:未反结账 1：反结账
        /// </summary>
        public string app_flag
        {
            // The setter accepts any string; nothing here limits app_flag to the 0 and 1 values
            // listed in the summary.
            set { _app_flag = value; }
            get { return _app_flag; }
        }
        /// <summary>
        /// 反结账操作员
        /// </summary>
        public string app_oper_id
        {
            set { _app_oper_id = value; }
            get { return _app_oper_id; }
        }
        /// <summary>
        /// 反结账操作时间
        /// </summary>
        public DateTime? app_oper_date
        {
            set { _app_oper_date = value; }
            get { return _app_oper_date; }
        }
        #endregion Model

    }
    #endregion 销售单据相关
}
