/*
 * Carries the sheet number and operation date of a WeChat payment record, with softid and
 * branch_jg taken from SysParam at construction.
 */
using System;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 智捷充值   - 
    /// 车价      - 
    /// 在线购票  - 主单。明细为pos_orderdish酒水订单
    /// 微菜谱1.0 - 订台先付款
    /// 微菜谱2.0 - 电子单,微信支付完成,打印加菜单
    /// 点菜机加菜,微信支付完成,再打印加菜单
    /// 点菜机消费结账,不打印加菜单
    /// </summary>
    public class pos_wx_order_payParam
    {
        private string _sheet_no;
        private System.Nullable<System.DateTime> _oper_date;

        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        /// <summary>
        /// Nullable&lt;DateTime&gt; is the same type as DateTime?, and oper_date starts null.
        /// </summary>
        public Nullable<DateTime> oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }

        public int softid { get; set; } = SysParam.softId;
        public string branch_jg { get; set; } = SysParam.BranchNo;

    }
}
