namespace MILELOR.Food.Model
{
    /// <summary>
    /// Cloud service numbers that callers cast to pubQueryModel; the e-voucher calls go where
    /// 040's BizGiftVoucher sends the same requests.
    /// </summary>
    public enum BizSrv
    {
        电子兑换券 = (int)pubQueryModel.vip_trading_stampQuery,
    }
}
