namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// The item kinds (bi_item.item_flag) the sale screens test by name, written from their callers
    /// (075 FrmMainSelfCash). The codes are the ones the other Cloud code compares with directly:
    /// "01" weighed and "02" weighed at a set price (003 FrmMain2.AddGridRowIntegral), "03" sold without a set
    /// price, which skips the lowest-price check (036 BizPriceNew).
    /// </summary>
    public static class Item
    {
        public const string Flag_Weigh = "01";

        public const string Flag_OnePrice = "02";

        public const string Flag_NoWeight = "03";
    }
}
