using System;
using System.Windows.Forms;

namespace MILELOR.Food.POS
{
    /// <summary>
    ///  主操作子界面
    /// </summary>
    public partial class FrmMainSnack : Form
    {
        /// <summary>
        /// 跨线程更新UI显示
        /// </summary>
        private delegate void frmMainShow(Object obj);
    }
}
