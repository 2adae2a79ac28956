/*
 * Switches the POS main screen between an embedded order-list form and the order and sale user
 * controls, and can save the chosen layout. The main form passes in its controller, host panel and
 * both controls once. ChangeFormMain then picks a branch from the requested style. When the change
 * is confirmed, it raises a shared delegate and writes the style to the saved settings.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub.Controller;
using MILELOR.Cloud.POS.Pub.DrawControl;
using System;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.FormMain
{
    public class FrmMainChange
    {
        /// <summary>
        /// Null until the first Up switch. After that, the same embedded form and its state are
        /// reused for every Up switch.
        /// </summary>
        private NewFrmMainOrderList FrmMainOrderList;
        private readonly Pub.Controller.FormMainControll formMainControll;
        private readonly Panel panelMain;
        private readonly UCtrlOrderNew uCtrlOrder;
        private readonly UCtrlSaleNew uCtrlSale;

        /// <summary>
        /// 页面切换
        /// </summary>
        /// <param name="_formMainControll"></param>
        /// <param name="_panelMain"></param>
        /// <param name="_uCtrlOrder"></param>
        /// <param name="_uCtrlSale"></param>
        public FrmMainChange(Pub.Controller.FormMainControll _formMainControll, Panel _panelMain,
            UCtrlOrderNew _uCtrlOrder, UCtrlSaleNew _uCtrlSale)
        {
            formMainControll = _formMainControll;
            panelMain = _panelMain;
            uCtrlOrder = _uCtrlOrder;
            uCtrlSale = _uCtrlSale;
        }

        /// <summary>
        /// 切换界面
        /// </summary>
        /// <param name="changeFormMainParmeter">切换参数</param>
        public void ChangeFormMain(Model.Control.ChangeFormMainParmeter changeFormMainParmeter)
        {
            if (changeFormMainParmeter.changeFormStyle == Model.Enum.EnumFormStyle.Up)
            {
                if (FrmMainOrderList == null)
                {
                    // Built only once. TopLevel false lets the form be placed inside another
                    // control, and Dock Fill makes it fill its host.
                    FrmMainOrderList = new NewFrmMainOrderList(formMainControll);
                    FrmMainOrderList.TopLevel = false;
                    FrmMainOrderList.Dock = DockStyle.Fill;
                    FrmMainOrderList.Show();
                }

                formMainControll.SetPanlMainVisible(panelMain, FrmMainOrderList);

                if (FrmMainOrderList != null && FrmMainOrderList.Visible) FrmMainOrderList.GetOrLostFocus(true);
            }
            else
            {
                // Any other style hides the host panel and shows both controls again. The sale
                // control gets focus, its click handler is rerun with null sender and args, and
                // its query types are reloaded.
                panelMain.Visible = false;
                uCtrlOrder.Visible = uCtrlSale.Visible = true;
                uCtrlSale.GetOrLostFocus(true);
                uCtrlSale.lblTS_Click(null, null);
                uCtrlSale.LoadQueryType();
            }

            if (changeFormMainParmeter.isChange)
            {
                ShoppingCatController._ChangeFormMainDelegate?.Invoke();

                Model.SetupSet setupSet = SysPara.Instance;
                // Stores the enum's hash code as PosMainStyle. LoginHelper.ShowMain reads this
                // number on the next start to choose which main form to open.
                setupSet.setupOpSet.PosMainStyle = changeFormMainParmeter.changeFormStyle.GetHashCode();
                Pub.Common.StaticClientCommon.SaveConfig(setupSet);
            }
        }
    }
}
