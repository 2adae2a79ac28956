using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Base;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 整桌操作：选择整桌等叫("3")或整桌不出("4")，经 saleStatusEvent 交回所选状态
    /// </summary>
    public class FrmAllDeskOper : FormBase
    {
        private ButtonEx btnWaitOn;
        private ButtonEx btnNotSend;
        private ButtonEx btnEsc;

        /// <summary>
        /// 所选的整桌菜品状态
        /// </summary>
        public event Action<string> saleStatusEvent;

        public FrmAllDeskOper()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            btnWaitOn = new ButtonEx();
            btnNotSend = new ButtonEx();
            btnEsc = new ButtonEx();
            SuspendLayout();
            lblTitle.Text = "整桌操作";
            btnWaitOn.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnWaitOn.ButtonText = "整桌等叫";
            btnWaitOn.Location = new Point(30, 70);
            btnWaitOn.Size = new Size(110, 50);
            btnWaitOn.Tag = "3";
            btnWaitOn.Click += new EventHandler(btnStatus_Click);
            btnNotSend.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnNotSend.ButtonText = "整桌不出";
            btnNotSend.Location = new Point(170, 70);
            btnNotSend.Size = new Size(110, 50);
            btnNotSend.Tag = "4";
            btnNotSend.Click += new EventHandler(btnStatus_Click);
            btnEsc.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnEsc.ButtonText = "取消";
            btnEsc.Location = new Point(111, 140);
            btnEsc.Size = new Size(88, 43);
            btnEsc.Click += new EventHandler(btnEsc_Click);
            ClientSize = new Size(310, 200);
            Controls.Add(btnWaitOn);
            Controls.Add(btnNotSend);
            Controls.Add(btnEsc);
            Name = "FrmAllDeskOper";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        private void btnStatus_Click(object sender, EventArgs e)
        {
            if (saleStatusEvent != null) saleStatusEvent(((Control)sender).Tag.ToString());
            DialogResult = DialogResult.OK;
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
