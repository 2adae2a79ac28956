namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 标签类型
    /// </summary>
    public enum DesignType : int
    {
        /// <summary>
        /// 条码
        /// </summary>
        Barcode = 0,
            /// <summary>
            /// 常规
            /// </summary>
        Lable =1,
        // 设计与打印窗体按用途传入的类型
        normal = 2,
        printBarCode = 3,
        NewDesign = 4,
        PrintNewLabel = 5,
        LBarCode = 6,
        BOX = 7,
        价格签 = 8}

    /// <summary>
    /// 编码或校验类型
    /// </summary>
    public enum EnumCode : int
    {
        EAN8 = 1, EAN13, Code39, Code128,
        // 各打印机程序对同一类型的叫法
        A1 = EAN8, A2 = EAN13, A3 = Code39, A4 = Code128,
        ITF = EAN8, PDF417 = EAN8, Ean13 = EAN13, UPCA = EAN13, CODE39 = Code39, CODE128 = Code128, QR = Code128
    }

    /// <summary>
    /// 行业类型
    /// </summary>
    public enum PosTrade : byte
    {
        /// <summary>
        /// 通用
        /// </summary>
        Business = 1,
        /// <summary>
        /// 餐饮
        /// </summary>
        Food = 2,
        /// <summary>
        /// 服饰
        /// </summary>
        Clothing = 3,
        /// <summary>
        /// 自助
        /// </summary>
        SelfService = 4,
        /// <summary>
        /// 称重
        /// </summary>
        Weigh = 5,
        /// <summary>
        /// 自助收银
        /// </summary>
        SelfCash = 6,
        /// <summary>
        /// 农资
        /// </summary>
        Farm = 11,
        /// <summary>
        /// 母婴
        /// </summary>
        MotherInfant = 12,
        /// <summary>
        /// 集市
        /// </summary>
        JS = 16,
        /// <summary>
        /// 综合
        /// </summary>
        ZHY = 99,
        /// <summary>
        /// 零售
        /// </summary>
        DBaby = 100,
        /// <summary>
        /// 地摊
        /// </summary>
        BrileNor = 20,
        Evie = 101,
        // 服装(版)、鞋服即服饰行业
        服装 = Clothing,
        服装版 = Clothing,
        鞋服 = Clothing,
        /// <summary>
        /// 鞋业
        /// </summary>
        Shoes = 102,

    }

    /// <summary>
    /// 版本类型
    /// </summary>
    public enum SoftVer : byte
    {
        /// <summary>
        /// SoftVer is stored as a byte, and CloudPOS is 0, so an unset SoftVer value reads as
        /// CloudPOS. In the other enums in this file, EnumCode and SalePrice start at 1, so 0 is
        /// not a named member of either. Their members are implicitly EAN13=2, Code39=3 and
        /// Code128=4.
        /// </summary>
        CloudPOS = 0,
        /// <summary>
        /// PosTrade values are not contiguous: 7–10 are unused, and BrileNor=20 is declared after
        /// DBaby=100. Keep the explicit numbers and do not renumber, because the values themselves
        /// are what gets stored and compared.
        /// </summary>
        SOLNERIA = 1

    }

    /// <summary>
    /// 销售价格类型
    /// </summary>
    public enum SalePrice : int
    {
        /// <summary>
        /// 零售价
        /// </summary>
        sellPrice =1,
        /// <summary>
        /// 会员价
        /// </summary>
        vipPrice = 2,
        /// <summary>
        /// 特价促销
        /// </summary>
        Special,
        /// <summary>
        /// 会员特价
        /// </summary>
        VipSpec,
    }
}
