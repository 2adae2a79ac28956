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
        // 064's NewFrmMain shows UCtrlOrderNew and UCtrlSaleNew in its main style 2 layout and
        // NewFrmMainOrderList in its style 3 layout (FrmMainChange), so those are Normal and List.
        Main = Normal,
        Vertical2 = 7,
        全部显示 = 8,
        Four = Normal,
        FormOrderList = List,
        // 064's login opens the sale screen NewFrmMain in these layouts (main style 2 and 3):
        // FrmMainChange stores the layout's number as PosMainStyle, which the login reads back,
        // so they are 2 (Normal) and 3 (List).
        DownSingle = Normal,
        Up = List,
        // 064's FrmLoginSQB names the same two layouts; NewFrmMain's keys work in the style 2
        // layout (寻货_销售) and FrmMoreControll puts a remark on the selected row of the style 3
        // order list (超市版).
        TinyStyle = DownSingle,
        StandardStyle = Up,
        寻货_销售 = DownSingle,
        超市版 = Up
    }
}
