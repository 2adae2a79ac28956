namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 促销类型 (SpecType)
    /// </summary>
    public static class SpecTypes
    {
        /// <summary>
        /// 分店售价
        /// </summary>
        public const string SPEC_AS = "AS";
        /// <summary>
        /// 买100 + 1 促销(赠送)
        /// </summary>
        public const string SPEC_C0 = "C0";
        /// <summary>
        /// 买100 + 1 促销(超额折扣)
        /// </summary>
        public const string SPEC_C2 = "C2";
    }
}
