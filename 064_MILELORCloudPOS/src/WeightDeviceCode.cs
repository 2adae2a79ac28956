namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 电子秤型号 (SelScaleShow.scalgeName) that FrmMainAI compares: the scales that weigh
    /// continuously, under the names FrmMain compares as text.
    /// </summary>
    public static class WeightDeviceCode
    {
        public const string DaHua_ACSA = "大华ACS-A";
        public const string PBXOS2 = "PBX-OS2系列";
        public const string PBXOS2X = "PBX-OS2X";
    }
}
