namespace MILELOR.Food.Model
{
    /// <summary>
    /// Grant tags passed to AuthOper.Authorized(string roleTag, ref string authUserId); the tag is
    /// looked up in the operator's grant string.
    /// </summary>
    public static class AuthKeyName
    {
        /// <summary>
        /// 减少数量 (lowering a line's quantity)
        /// </summary>
        public const string SubQty = "SubQty";
        /// <summary>
        /// 数量少于已点数量 (quantity below what was ordered)
        /// </summary>
        public const string A0 = "A0";
    }
}
