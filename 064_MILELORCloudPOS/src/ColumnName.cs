namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 销售明细列名: the names of FrmMain2's sale-grid columns (InitDataGridStyle gives each column
    /// its name).
    /// </summary>
    public static class ColumnName
    {
        public const string flow_id = "flow_id";
        public const string barcode = "barcode";
        public const string codeNew = "codeNew";
        public const string item_name = "item_name";
        public const string item_qty = "item_qty";
        public const string org_price = "org_price";
        public const string sale_price = "sale_price";
        public const string sale_amt = "sale_amt";
        public const string discount_info = "discount_info";
        public const string memo = "memo";
        public const string item_memo = "item_memo";
        public const string EditPrice = "EditPrice";
        public const string SpecialType = "SpecialType";
        public const string bi_item = "bi_item";
        public const string SpecType = "SpecType";
        public const string SpecSheet = "SpecSheet";
        public const string round_amt = "round_amt";
        public const string sale_man = "sale_man";
        public const string power_id = "power_id";
    }
}
