/*
 * Declares a CardOpt, a VipFaceDetect and a boolean flag as static fields on FrmVipInfo, so they
 * are created once and shared by every instance of that form.
 */
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;
using System.Drawing.Imaging;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmVipInfo : FrmBase
    {
        static CardOpt cardop = new CardOpt();
        static VipFaceDetect faceDetect = new VipFaceDetect();

        static bool glExitApp = false;
    }
}
