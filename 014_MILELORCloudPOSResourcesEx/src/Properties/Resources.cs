namespace MILELOR.Cloud.POS.ResourcesEx.Properties {

    /// <summary>
    /// The forms' images and icons. No .resx came with the code: every image is a blank
    /// placeholder made here.
    /// </summary>
    public class Resources {

        private static System.Drawing.Bitmap Blank() {
            return new System.Drawing.Bitmap(1, 1);
        }

        private static System.Drawing.Icon BlankIcon() {
            return System.Drawing.Icon.FromHandle(new System.Drawing.Bitmap(16, 16).GetHicon());
        }

        public static System.Drawing.Bitmap _return { get { return Blank(); } }
        public static System.Drawing.Bitmap barcodePrint { get { return Blank(); } }
        public static System.Drawing.Bitmap barcodeSet { get { return Blank(); } }
        public static System.Drawing.Bitmap cashbox { get { return Blank(); } }
        public static System.Drawing.Bitmap changeGoods { get { return Blank(); } }
        public static System.Drawing.Bitmap choice { get { return Blank(); } }
        public static System.Drawing.Bitmap close1 { get { return Blank(); } }
        public static System.Drawing.Bitmap clothlog { get { return Blank(); } }
        public static System.Drawing.Icon dBaby { get { return BlankIcon(); } }
        public static System.Drawing.Bitmap dBabysale { get { return Blank(); } }
        public static System.Drawing.Bitmap deal { get { return Blank(); } }
        public static System.Drawing.Bitmap dealNow { get { return Blank(); } }
        public static System.Drawing.Bitmap dealoffquery { get { return Blank(); } }
        public static System.Drawing.Bitmap del2 { get { return Blank(); } }
        public static System.Drawing.Bitmap downData { get { return Blank(); } }
        public static System.Drawing.Bitmap farmlognew { get { return Blank(); } }
        public static System.Drawing.Bitmap give { get { return Blank(); } }
        public static System.Drawing.Bitmap head2 { get { return Blank(); } }
        public static System.Drawing.Bitmap head3 { get { return Blank(); } }
        public static System.Drawing.Bitmap integralExchange { get { return Blank(); } }
        public static System.Drawing.Bitmap itemSearch { get { return Blank(); } }
        public static System.Drawing.Bitmap KeyBrod { get { return Blank(); } }
        public static System.Drawing.Bitmap labelPrint { get { return Blank(); } }
        public static System.Drawing.Bitmap loading2 { get { return Blank(); } }
        public static System.Drawing.Bitmap Lock { get { return Blank(); } }
        public static System.Drawing.Bitmap LoginBy { get { return Blank(); } }
        public static System.Drawing.Icon logoFZ { get { return BlankIcon(); } }
        public static System.Drawing.Icon LogoLS { get { return BlankIcon(); } }
        public static System.Drawing.Icon LogoNZ { get { return BlankIcon(); } }
        public static System.Drawing.Bitmap mainTop { get { return Blank(); } }
        public static System.Drawing.Bitmap maintopAg { get { return Blank(); } }
        public static System.Drawing.Bitmap mainTopCloth { get { return Blank(); } }
        public static System.Drawing.Bitmap mainTopMY { get { return Blank(); } }
        public static System.Drawing.Bitmap maximize { get { return Blank(); } }
        public static System.Drawing.Bitmap more { get { return Blank(); } }
        public static string Msg { get { return string.Empty; } }
        public static System.Drawing.Bitmap nextpage { get { return Blank(); } }
        public static System.Drawing.Bitmap nextpageNew { get { return Blank(); } }
        public static System.Drawing.Bitmap noprint1 { get { return Blank(); } }
        public static System.Drawing.Bitmap noprintNew { get { return Blank(); } }
        public static System.Drawing.Bitmap OpenMgr { get { return Blank(); } }
        public static System.Drawing.Bitmap order { get { return Blank(); } }
        public static System.Drawing.Bitmap pageStyle { get { return Blank(); } }
        public static System.Drawing.Bitmap pandian { get { return Blank(); } }
        public static System.Drawing.Bitmap pickup { get { return Blank(); } }
        public static System.Drawing.Bitmap print { get { return Blank(); } }
        public static System.Drawing.Bitmap printNew { get { return Blank(); } }
        public static System.Drawing.Bitmap reset { get { return Blank(); } }
        public static System.Drawing.Bitmap returnOrder { get { return Blank(); } }
        public static System.Drawing.Bitmap revert { get { return Blank(); } }
        public static System.Drawing.Bitmap saledetail { get { return Blank(); } }
        public static System.Drawing.Bitmap saleMan { get { return Blank(); } }
        public static System.Drawing.Bitmap saleorder { get { return Blank(); } }
        public static System.Drawing.Bitmap salequery { get { return Blank(); } }
        public static System.Drawing.Bitmap setup { get { return Blank(); } }
        public static System.Drawing.Bitmap stock { get { return Blank(); } }
        public static System.Drawing.Bitmap token { get { return Blank(); } }
        public static System.Drawing.Bitmap upData { get { return Blank(); } }
        public static System.Drawing.Bitmap uppage { get { return Blank(); } }
        public static System.Drawing.Bitmap uppageNew { get { return Blank(); } }
        public static System.Drawing.Bitmap Vip { get { return Blank(); } }
        public static System.Drawing.Bitmap vipQuery { get { return Blank(); } }
        public static System.Drawing.Bitmap zbw { get { return Blank(); } }
        public static System.Drawing.Icon zhylogo { get { return BlankIcon(); } }
        public static System.Drawing.Bitmap zhysale { get { return Blank(); } }
        public static System.Drawing.Bitmap 不打印 { get { return Blank(); } }
        public static System.Drawing.Bitmap 交班 { get { return Blank(); } }
        public static System.Drawing.Bitmap 会员1 { get { return Blank(); } }
        public static System.Drawing.Bitmap 会员查询 { get { return Blank(); } }
        public static System.Drawing.Bitmap 会员欠款 { get { return Blank(); } }
        public static System.Drawing.Bitmap 信号 { get { return Blank(); } }
        public static System.Drawing.Bitmap 储值卡1 { get { return Blank(); } }
        public static System.Drawing.Bitmap 勾选 { get { return Blank(); } }
        public static System.Drawing.Bitmap 取货 { get { return Blank(); } }
        public static System.Drawing.Bitmap 商品取货 { get { return Blank(); } }
        public static System.Drawing.Bitmap 商品暂存 { get { return Blank(); } }
        public static System.Drawing.Bitmap 商品退货 { get { return Blank(); } }
        public static System.Drawing.Bitmap 威支付1 { get { return Blank(); } }
        public static System.Drawing.Bitmap 威支付5 { get { return Blank(); } }
        public static System.Drawing.Bitmap 存货 { get { return Blank(); } }
        public static System.Drawing.Bitmap 开钱箱 { get { return Blank(); } }
        public static System.Drawing.Bitmap 微信 { get { return Blank(); } }
        public static System.Drawing.Bitmap 微信支付 { get { return Blank(); } }
        public static System.Drawing.Bitmap 打印 { get { return Blank(); } }
        public static System.Drawing.Bitmap 折扣2 { get { return Blank(); } }
        public static System.Drawing.Bitmap 挂单1 { get { return Blank(); } }
        public static System.Drawing.Bitmap 按单退货1 { get { return Blank(); } }
        public static System.Drawing.Bitmap 支付宝1 { get { return Blank(); } }
        public static System.Drawing.Bitmap 支付宝支付 { get { return Blank(); } }
        public static System.Drawing.Bitmap 收银台选中 { get { return Blank(); } }
        public static System.Drawing.Bitmap 改价1 { get { return Blank(); } }
        public static System.Drawing.Bitmap 断开信号 { get { return Blank(); } }
        public static System.Drawing.Bitmap 断网模式 { get { return Blank(); } }
        public static System.Drawing.Bitmap 无劵号礼券 { get { return Blank(); } }
        public static System.Drawing.Bitmap 更多5 { get { return Blank(); } }
        public static System.Drawing.Bitmap 最大化 { get { return Blank(); } }
        public static System.Drawing.Bitmap 模 { get { return Blank(); } }
        public static System.Drawing.Bitmap 现金5 { get { return Blank(); } }
        public static System.Drawing.Bitmap 礼券1 { get { return Blank(); } }
        public static System.Drawing.Bitmap 礼券发行 { get { return Blank(); } }
        public static System.Drawing.Bitmap 第三方支付 { get { return Blank(); } }
        public static System.Drawing.Bitmap 精 { get { return Blank(); } }
        public static System.Drawing.Bitmap 翻页上New { get { return Blank(); } }
        public static System.Drawing.Bitmap 翻页下New { get { return Blank(); } }
        public static System.Drawing.Bitmap 上 { get { return Blank(); } }
        public static System.Drawing.Bitmap 下 { get { return Blank(); } }
        public static System.Drawing.Bitmap 联网模式 { get { return Blank(); } }
        public static System.Drawing.Bitmap 赠送 { get { return Blank(); } }
        public static System.Drawing.Bitmap 还原 { get { return Blank(); } }
        public static System.Drawing.Bitmap 通用5 { get { return Blank(); } }
        public static System.Drawing.Bitmap 重开单 { get { return Blank(); } }
        public static System.Drawing.Bitmap 银联卡5 { get { return Blank(); } }
        public static System.Drawing.Bitmap 银行卡1 { get { return Blank(); } }
        public static System.Drawing.Bitmap 销售商品 { get { return Blank(); } }
        public static System.Drawing.Bitmap 销售查询1 { get { return Blank(); } }
        public static System.Drawing.Bitmap 默认图片 { get { return Blank(); } }
    }
}
