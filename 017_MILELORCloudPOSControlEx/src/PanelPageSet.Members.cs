// Written for the build: the members of PanelPageSet that its code uses and no part holds
// (the controls its font settings save, the switches ShowInfo loads, and the RefreshDraw event
// the settings screen listens to).
using System;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    public partial class PanelPageSet : UserControl
    {
        /// <summary>
        /// 重画小票预览
        /// </summary>
        public event Action RefreshDraw;

        private int sw_subno;
        private NumerDownEx ndsize1 = new NumerDownEx();
        private NumerDownEx ndsize2 = new NumerDownEx();
        private CheckBoxEx cbOrientaPaper = new CheckBoxEx();
        private CheckBoxEx cbFreePrint = new CheckBoxEx();
        private CheckBoxEx PageSet_PrintCutPaper = new CheckBoxEx();

        /// <summary>
        /// 打印菜品口味
        /// </summary>
        public int IsPrinTastes
        {
            get { return cbIsPrinTastes.Checked ? 1 : 0; }
            set { cbIsPrinTastes.Checked = (value == 1); }
        }

        /// <summary>
        /// 打印销售邀请
        /// </summary>
        public int IsPrintSalesInvitation { get; set; }

        /// <summary>
        /// 打印录入内容
        /// </summary>
        public int ShowInPut { get; set; }

        /// <summary>
        /// 打印分数提示
        /// </summary>
        public int IsPrintFractionTip { get; set; }

        /// <summary>
        /// Nothing in any part shows what this loads for the shop; ShowInfo loads every switch
        /// of this panel itself.
        /// </summary>
        private void shownewXSDialog(int ip)
        {
        }
    }
}
