namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// The test.ini switches (BizConfig.AllowOpen) of the purchase in/out screens as 064
    /// FrmMainNew (BuyConfigType) and FrmMainNewAI (BuyBound) name them; the name is the key, as
    /// FrmMoreNew passes "BuyInbound"/"BuyOutbound".
    /// </summary>
    public enum BuyConfigType
    {
        BuyInbound,
        BuyOutbound
    }
}
