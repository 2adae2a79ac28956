// Written for the build: the receipt settings that PanelPageSet publishes to the rest of the
// program (no part holds this class). Plain static values, set by PanelPageSet.ShowInfo/getFont.
namespace MILELOR.Cloud.POS.ControlEx
{
    public static class SystemCfg
    {
        public static int SelectedShopID;
        public static string sShopType = "";

        public static int BillPage_wd;
        public static int BillNameWd;
        public static int BillQtyWd2;
        public static int BillPriceWd;
        public static int BillOrgPrice;
        public static int BillSumMoneyWd;
        public static int BillColorWd;
        public static int BillCmWd;
        public static int BillDisCountRate;

        public static int PageSet_FeedLine;
        public static int PageSet_NameFeedLine;
        public static int PageSet_IsWrapTaste;
        public static int PageSet_ShowUnit;
        public static int PrintWeightAmount;
        public static bool Printgoodsgroup;

        public static string SalesTitleFont;
        public static string SalesTextFont;
        public static int SalesTitleLargeFont;
        public static int SalesTextLargeFont;
    }
}
