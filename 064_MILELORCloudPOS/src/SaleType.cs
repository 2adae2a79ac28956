namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 特价类型 (UserItem.SpecType / SpecialType, SalePriceRet.SaleType) that FrmMainAI numbers:
    /// a line sold with a discount code (31, ConstSpecialType.SDZK, as 036 BizZKM marks such lines)
    /// and a temporary special price (0, ConstSpecialType.LSTJ "00").
    /// </summary>
    public enum SaleType
    {
        CANTEMPZC = 0,
        CANZKM = 31
    }
}
