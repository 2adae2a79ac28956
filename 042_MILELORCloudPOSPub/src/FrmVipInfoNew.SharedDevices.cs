using MILELOR.Cloud.POS.Device;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// The shared card reader, face-detect object and exit flag that FrmVipInfoNew's halves use;
    /// no half declared them (written after FrmVipInfo.SharedDevices.cs, which holds the same three for FrmVipInfo).
    /// </summary>
    public partial class FrmVipInfoNew : FrmBase
    {
        static CardOpt cardop = new CardOpt();

        static VipFaceDetect faceDetect = new VipFaceDetect();

        static bool glExitApp = false;
    }
}
