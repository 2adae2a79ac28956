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
        List,

        // ---- Members named by callers of this enum in the Cloud parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case is an alias of it.
        COMMERCIAL = 4,
        TOUCHSCREEN = 5,
        // Main-window styles whose order and sale panels 042 builds (UCtrlOrderNew: Main,
        // UCtrlOrderTmp: Vertical2, UCtrlSale: 全部显示, UCtrlSaleNew: Four) and 064's order list.
        Main = 6,
        Vertical2 = 7,
        全部显示 = 8,
        Four = 9,
        FormOrderList = 10,
        // 064's login opens the sale screen NewFrmMain in these layouts (main style 2 and 3).
        DownSingle = 11,
        Up = 12
    }
}
