using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.AppCode;
using MILELOR.Cloud.POS.Army;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.Pay;
using MILELOR.Cloud.POS.BLL.Pay.Pay.Base;
using MILELOR.Cloud.POS.BLL.Sync;
using MILELOR.Cloud.POS.Class;
using MILELOR.Cloud.POS.Class.ComData;
using MILELOR.Cloud.POS.Class.Music;
using MILELOR.Cloud.POS.Class.UserCode;
using MILELOR.Cloud.POS.Config;
using MILELOR.Cloud.POS.Config.ByForm;
using MILELOR.Cloud.POS.Control;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Device.ElectronicScale;
using MILELOR.Cloud.POS.Device.Printer.Bixolon;
using MILELOR.Cloud.POS.Device.PrintStandard;
using MILELOR.Cloud.POS.Form;
using MILELOR.Cloud.POS.Form.MainExtended.FileUpload;
using MILELOR.Cloud.POS.Form.MainExtended.Glass;
using MILELOR.Cloud.POS.Form.MainForms.FullScreen;
using MILELOR.Cloud.POS.Form.MainForms.TradeForms.Settlement;
using MILELOR.Cloud.POS.Form.Member;
using MILELOR.Cloud.POS.Form.MonitorForm;
using MILELOR.Cloud.POS.Form.SubForm;
using MILELOR.Cloud.POS.Gift;
using MILELOR.Cloud.POS.Interface;
using MILELOR.Cloud.POS.Lan;
using MILELOR.Cloud.POS.Lan.CashdeskServer;
using MILELOR.Cloud.POS.LiveInstall;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Net;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.online;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.Service.BLL;
using MILELOR.DBUtility;
using MILELOR.Pay;
using MILELOR.Tools;
using MILELOR.Tools.PosData;
using MILELOR.Utility;
using PosSaleAsSimple;
using InputManager;
using Timer = System.Windows.Forms.Timer;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// Applies the saved sub-number display setting to a single cart line, for example one just
        /// added to the sale list.
        /// </summary>
        private void ShowCartItemSubNo(UserItem item)
        {
            // A null line is ignored, so callers need not check first.
            if (item == null)
            {
                return;
            }

            // Outside café mode the line is left as it is rather than forced off, so the setting
            // only ever takes effect in café mode.
            if (SysPara.Trade != PosTrade.Cafe)
            {
                return;
            }

            item.IsShowCartSubNo = MILELOR.Cloud.POS.Model.SysPara.Instance.setupOpSet.IsShowCarItemSubNo;

        }

        /// <summary>
        /// Reapplies the saved setting to every line in the sale list, for example after the
        /// setting changes.
        /// </summary>
        private void ShowCartItemSubNo()
        {
            if (SysPara.Trade != PosTrade.Cafe)
            {
                return;
            }

            // Read once so every line gets the same value.
            var isSubNo = MILELOR.Cloud.POS.Model.SysPara.Instance.setupOpSet.IsShowCarItemSubNo;

            // Only UserItem controls directly inside pnlSaleDetail are updated; other control
            // types and items nested deeper in the panel are skipped.
            var userItems = pnlSaleDetail.Controls.OfType<UserItem>();

            foreach (var item in userItems)
            {
                item.IsShowCartSubNo = isSubNo;
            }
        }

    }
}
