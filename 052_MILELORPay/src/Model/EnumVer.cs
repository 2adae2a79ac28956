namespace MILELOR.Pay.Model
{
    /// <summary>
    /// 返回枚举
    /// </summary>
    public enum EnumVer
    {
        /// <summary>
        /// Selects the PB output format in PayResultNew.GetTpcNo. Only intf_type 0 is remapped
        /// there.
        /// </summary>
        PBVer = 0,

        /// <summary>
        /// Selects the WY format. Every channel is remapped to a numeric code.
        /// </summary>
        WYVer =1
    }
}
