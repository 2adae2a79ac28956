namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 托利多Ariva-S 秤 as 042's ucWegihtNew drives it: a static entry over the serial Ariva
    /// binding (EbMtArivaCom), opened with the binding's starting protocol (Contrans).
    /// </summary>
    public static class EBAriva
    {
        /// <summary>
        /// True once Init has opened the scale.
        /// </summary>
        public static bool IsInit { get; private set; }

        public static void Init(string com, int baudRate)
        {
            IsInit = EbMtArivaCom.Instance.MtArivaOpen((int)ArivaProtocolType.Contrans, com, baudRate);
        }

        public static bool GetStandard(ref bool bState, ref decimal weight, ref string errMsg)
        {
            return EbMtArivaCom.Instance.GetStandard(ref bState, ref weight, ref errMsg);
        }

        public static int MtProtocol_DoScaleZero()
        {
            return EbMtArivaBase.MtProtocol_DoScaleZero();
        }

        public static int MtProtocol_DoScalePushbuttonTare()
        {
            return EbMtArivaBase.MtProtocol_DoScalePushbuttonTare();
        }
    }
}
