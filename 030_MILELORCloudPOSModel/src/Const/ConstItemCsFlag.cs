/*
 * Names two-digit string codes; "03" is skipped between SplitItem and AutoSplitItem.
 */
namespace MILELOR.Cloud.POS.Model.Const
{
    public static class ConstItemCsFlag
    {
        public const string Normal = "00";
        public const string GroupItem = "01";
        public const string SplitItem = "02";
        public const string AutoSplitItem = "04";
        public const string AutoGroupItem = "05";
    }
}
