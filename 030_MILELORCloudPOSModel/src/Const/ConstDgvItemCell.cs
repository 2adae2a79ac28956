/*
 * Gives fixed string keys, each equal to its own identifier, so callers can write a symbol the
 * compiler checks instead of a bare literal. C# copies const values into each caller at compile
 * time, so a changed string reaches another assembly only after that assembly is rebuilt.
 */
namespace MILELOR.Cloud.POS.Model.Const
{
    public static class ConstDgvItemCell
    {
        public const string barcode = "barcode";
        public const string codeNew = "codeNew";
        public const string discount_info = "discount_info";
        public const string flow_id = "flow_id";
        public const string GUID = "GUID";
        public const string item_name = "item_name";
        public const string item_qty = "item_qty";
        public const string item_size = "item_size";
        public const string item_unit = "item_unit";
        public const string memo = "memo";
        public const string OrderItemControl = "OrderItemControl";
        public const string org_price = "org_price";
        public const string round_amt = "round_amt";
        public const string sale_amt = "sale_amt";
        public const string sale_man = "sale_man";
        public const string sale_manname = "sale_manname";
        public const string sale_price = "sale_price";
        public const string subno = "subno";
    }
}
