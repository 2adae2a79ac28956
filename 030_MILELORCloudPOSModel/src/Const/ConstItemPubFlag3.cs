/*
 * Two single-letter string codes; C# string equality tells "G" from "g".
 */
namespace MILELOR.Cloud.POS.Model.Const
{
    public static class ConstItemPubFlag3
    {
        public const string ScanCode_Weight = "G";
        public const string IndefinitePrice = "H";
    }
}
