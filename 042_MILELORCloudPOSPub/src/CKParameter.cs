using MILELOR.Utility;
using System.ComponentModel;

namespace MILELOR.Cloud.POS.Pub
{
    #region 次卡参数枚举
    /// <summary>
    /// Values start at 1, so default(CKEnum), which is 0, matches no member.
    /// </summary>
    public enum CKEnum
    {
        [Description("次卡")]
        CKType = 1,//次卡
        [Description("付款方式")]
        CKPay = 2,//付款方式
        [Description("套卡")]
        TKType = 3,//套卡
        [Description("销售人员")]
        TJ = 4,//销售人员
        [Description("服务人员")]
        Server = 5,//服务人员
    }

    /// <summary>
    /// 功能描述：次卡消费类型
    /// </summary>
    public enum SubCardAction
    {
        /// <summary>
        /// Charge is 0, so an unset SubCardAction reads as Charge.
        /// </summary>
        [Description("充值")]
        Charge = 0,//充值
        [Description("消费")]
        Expense = 1,//消费
        [Description("退款")]
        Refund = 2,//退款
        [Description("增加")]
        Add = 3,//增加次数
        [Description("减少")]
        Sub = 4,//减少次数
        // FrmCKChange names adding and taking away count-card visits so.
        ADD_CK = Add,
        SUB_CK = Sub,
    }

    #endregion
}
