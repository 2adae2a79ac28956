namespace MILELOR.Cloud.POS.Model.Static
{
    /// <summary>
    /// 单据类型（pos_master.sheet_type），as 042 FrmReturnGoodsSelf names them; the numbers are the
    /// SellWay ones that the local sheets carry (11 sale, 31 return sale linked by org_sheet).
    /// </summary>
    public enum SheetType
    {
        Sales = SellWay.Sale,
        SalesSub = SellWay.ReturnGds
    }
}
