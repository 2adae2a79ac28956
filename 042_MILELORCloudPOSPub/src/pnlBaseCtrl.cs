using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// Base of the panels a sale screen hosts (019's and 043's FrmPay and FrmMoreFood): a panel raises
    /// Button_Click to have the screen show another window.
    /// </summary>
    public class pnlBaseCtrl : UserControl
    {
        public virtual event Action<ShowWindow, int, string> Button_Click;
    }
}
