namespace MILELOR.Utility.Enum
{
    /// <summary>
    /// Kinds of amount for which <see cref="Utils.ToStringAmtEx(object, EnumAmtRounding)"/>
    /// applies a configured number of decimal places. The places for each kind are held by
    /// <see cref="Utils.SetAmtRounding"/> and <see cref="Utils.GetAmtRounding"/>.
    /// </summary>
    /// <remarks>
    /// This namespace is named Enum, so inside namespace MILELOR.Utility the bare name Enum means
    /// this namespace: code there must write System.Enum for the BCL type.
    /// </remarks>
    public enum EnumAmtRounding
    {
        /// <summary>单据金额 (default 2 places)</summary>
        bill_amt = 0,
        /// <summary>单据单价 (default 2 places)</summary>
        bill_price = 1,
        /// <summary>单据数量 (default 3 places)</summary>
        bill_qty = 2,
    }
}
