namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 顶尖-PBX-OS2系列：与 EBPBXOS2 相同的接口(__Open、__Close、__uCleart、__udeTare、GetWeight)
    /// </summary>
    public class EBPBXOS2New : EBPBXOS2
    {
    }
}
