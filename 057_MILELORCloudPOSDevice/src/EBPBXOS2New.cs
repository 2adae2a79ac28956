namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 顶尖-PBX-OS2系列：与 EBPBXOS2 相同的接口(__Open、__Close、__uCleart、__udeTare、GetWeight)
    /// </summary>
    public class EBPBXOS2New : EBPBXOS2
    {
        /// <summary>
        /// The form 070's scale screen calls: the same reading as GetWeight (whose log holds the scale's reply);
        /// result is left as the caller passed it.
        /// </summary>
        public static bool GetWeight(ref bool bstate, ref decimal weight, ref string errMsg, ref string result)
        {
            return GetWeight(ref bstate, ref weight, ref errMsg);
        }
    }
}
