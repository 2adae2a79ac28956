namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 操作类型：输入窗口(FrmItemEdit/FrmItemEditNew/FrmItemMoreEdit)的输入方式，也作日志的操作类型
    /// </summary>
    public enum OperType
    {
        Qnty,//修改数量
        Price,//修改价格
        inPrice,//输入价格
        MLAmt,//抹零金额
        InAmt,//输入金额
        Weight,//输入重量
        批量修改数量,
        pay,//输入付款金额
        VipStTakeGood//会员寄存取货
    }
}
