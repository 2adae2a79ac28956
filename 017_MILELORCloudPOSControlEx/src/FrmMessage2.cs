using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// The question dialog centred on a form: the same dialog as FrmMessage3, under the name
    /// MessageBoxEx and MessageBoxExController use.
    /// </summary>
    public class FrmMessage2 : FrmMessage3
    {
        public FrmMessage2(Point _frmpoint, string _msg, MessageBoxButtons _buttons)
            : base(_frmpoint, _msg, _buttons)
        {
        }

        public FrmMessage2(Point _frmpoint, string _msg, bool _isCancle)
            : base(_frmpoint, _msg, _isCancle)
        {
        }
    }
}
