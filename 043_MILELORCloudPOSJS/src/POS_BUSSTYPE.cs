namespace MILELOR.Cloud.POS.JS
{
    /// <summary>
    /// Business type codes that FrmLogin hands to the payment shield (VPayController). Written for
    /// 043: the enum stands in no part; 支付消费 is the code "34" that 019's login passes in the same calls.
    /// </summary>
    public enum POS_BUSSTYPE
    {
        支付消费 = 34
    }
}
