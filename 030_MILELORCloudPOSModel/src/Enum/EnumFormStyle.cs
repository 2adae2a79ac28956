namespace MILELOR.Cloud.POS.Model.Enum
{
    using System;

    /// <summary>
    /// The Old variants take 0 and 1, so a default value is OldNormal.
    /// </summary>
    public enum EnumFormStyle
    {
        OldNormal,
        OldList,
        Normal,
        List
    }
}
