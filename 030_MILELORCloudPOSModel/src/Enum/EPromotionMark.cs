namespace MILELOR.Cloud.POS.Model.Enum
{
    using System;

    /// <summary>
    /// Value 2 has no member, so Enum.IsDefined returns false for it.
    /// </summary>
    public enum EPromotionMark
    {
        UnUsed,
        Mark,
        Used = 3
    }
}
