using System.Collections.Generic;

namespace MILELOR.Food.Model.TXYPay
{
    /// <summary>
    /// 云支付 返回结果
    /// </summary>
    public class CloudPayResult
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        public bool bResult { set; get; }
        /// <summary>
        /// 返回提示结果
        /// </summary>
        public string msg { set; get; }
        /// <summary>
        /// 支付方式
        /// </summary>
        private int _payType = 1;
        /// <summary>
        /// Defaults to 1 through the backing field, not 0.
        /// </summary>
        public  int payType { get { return _payType; } set { _payType = value; } }
        /// <summary>
        /// 交易订单编号 金额为0 为该赋值
        /// </summary>
        public string trandNo { set; get; }
        /// <summary>
        /// 交易单据号
        /// </summary>
        public int retNum { set; get; }
    }
    /// <summary>
    /// 功能授权表
    /// </summary>
    public class FuncGrantList
    {

        /// <summary>
        /// FuncGrant列表MD5
        /// </summary>
        private string _MD5;
        /// <summary>
        /// Hash that travels with FGList; nothing in this class computes it or checks it against
        /// the list.
        /// </summary>
        public string MD5 { get { return _MD5; } set { _MD5 = value; } }

        /// <summary>
        /// FuncGrant列表
        /// </summary>
        public List<FuncGrant> FGList { get; set; }

    }

    /// <summary>
    /// 功能授权表FuncGrant
    /// </summary>
    public class FuncGrant
    {

        /// <summary>
        /// 功能代码
        /// </summary>
        private string _var_id;
        /// <summary>
        /// Both fields are plain strings with no default and stay null until set.
        /// </summary>
        public string var_id { get { return _var_id; } set { _var_id = value; } }
        /// <summary>
        /// 功能值
        /// </summary>
        private string _var_value;
        public string var_value { get { return _var_value; } set { _var_value = value; } }
    }
}
