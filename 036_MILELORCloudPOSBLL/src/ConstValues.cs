namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 常量
    /// </summary>
    public static class ConstValues
    {
        /// <summary>
        /// 促销类型 (SpecType)
        /// </summary>
        public static class Spectype
        {
            /// <summary>
            /// 会员分类折扣
            /// </summary>
            public const string V0 = "V0";
            /// <summary>
            /// 会员分类会员价
            /// </summary>
            public const string V1 = "V1";
            /// <summary>
            /// 会员分类二级会员价
            /// </summary>
            public const string V2 = "V2";
            /// <summary>
            /// 会员分类三级会员价
            /// </summary>
            public const string V3 = "V3";
            /// <summary>
            /// 分店售价
            /// </summary>
            public const string AS = "AS";
        }
    }
}
