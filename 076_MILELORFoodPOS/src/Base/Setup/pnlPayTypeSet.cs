using System.Windows.Forms;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS.Base.Setup
{
    /// <summary>
    /// Settings panel for the custom payment list (FrmSetupNew's page for FrmSetup's tabPayTypeSet):
    /// all payment types on the left, the visible ones on the right. It reads and saves nothing
    /// itself; FrmSetupNew wires the public controls to its handlers and fills the lists.
    /// </summary>
    public class pnlPayTypeSet : UserControl
    {
        private PanelEx panelEx25;
        public ButtonEx btnDown;
        public ButtonEx btnUp;
        public ButtonEx btnAddAllLstView;
        public ButtonEx btnAddLstView;
        public ButtonEx btnDelAllLstView;
        public ButtonEx btnDelLstView;
        public ButtonEx btnChangeOld;
        public ButtonEx btnSetHotKey;
        public ListView LstView;
        private LabelEx labelEx78;
        public ListView LstAll;
        private LabelEx labelEx77;
        private LabelEx labelEx76;
        private System.ComponentModel.IContainer components = null;

        public pnlPayTypeSet()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx25 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnDown = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnUp = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnAddAllLstView = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnAddLstView = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnDelAllLstView = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnDelLstView = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnChangeOld = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnSetHotKey = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.LstView = new System.Windows.Forms.ListView();
            this.labelEx78 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.LstAll = new System.Windows.Forms.ListView();
            this.labelEx77 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx76 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx25.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx25
            // 
            this.panelEx25.Controls.Add(this.btnDown);
            this.panelEx25.Controls.Add(this.btnUp);
            this.panelEx25.Controls.Add(this.btnAddAllLstView);
            this.panelEx25.Controls.Add(this.btnAddLstView);
            this.panelEx25.Controls.Add(this.btnDelAllLstView);
            this.panelEx25.Controls.Add(this.btnDelLstView);
            this.panelEx25.Controls.Add(this.btnChangeOld);
            this.panelEx25.Controls.Add(this.btnSetHotKey);
            this.panelEx25.Controls.Add(this.LstView);
            this.panelEx25.Controls.Add(this.labelEx78);
            this.panelEx25.Controls.Add(this.LstAll);
            this.panelEx25.Controls.Add(this.labelEx77);
            this.panelEx25.Controls.Add(this.labelEx76);
            this.panelEx25.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx25.Location = new System.Drawing.Point(0, 0);
            this.panelEx25.Name = "panelEx25";
            this.panelEx25.Size = new System.Drawing.Size(651, 530);
            this.panelEx25.TabIndex = 42;
            // 
            // btnDown
            // 
            SetBlueButton(this.btnDown, "btnDown", "↓", new System.Drawing.Point(544, 36), new System.Drawing.Size(45, 50), 54);
            // 
            // btnUp
            // 
            SetBlueButton(this.btnUp, "btnUp", "↑", new System.Drawing.Point(484, 36), new System.Drawing.Size(45, 50), 53);
            // 
            // btnAddAllLstView
            // 
            SetBlueButton(this.btnAddAllLstView, "btnAddAllLstView", ">>", new System.Drawing.Point(287, 189), new System.Drawing.Size(73, 50), 52);
            this.btnAddAllLstView.Visible = false;
            // 
            // btnAddLstView
            // 
            SetBlueButton(this.btnAddLstView, "btnAddLstView", ">", new System.Drawing.Point(287, 123), new System.Drawing.Size(73, 50), 51);
            // 
            // btnDelAllLstView
            // 
            SetOrangeButton(this.btnDelAllLstView, "btnDelAllLstView", "<<", new System.Drawing.Point(287, 373), new System.Drawing.Size(73, 50), 50);
            this.btnDelAllLstView.Visible = false;
            // 
            // btnDelLstView
            // 
            SetOrangeButton(this.btnDelLstView, "btnDelLstView", "<", new System.Drawing.Point(287, 300), new System.Drawing.Size(73, 50), 49);
            // 
            // btnChangeOld
            // 
            SetOrangeButton(this.btnChangeOld, "btnChangeOld", "还原默认设置", new System.Drawing.Point(375, 478), new System.Drawing.Size(145, 50), 48);
            // 
            // btnSetHotKey
            // 
            SetOrangeButton(this.btnSetHotKey, "btnSetHotKey", "设置快捷键", new System.Drawing.Point(100, 478), new System.Drawing.Size(145, 50), 47);
            this.btnSetHotKey.Visible = false;
            // 
            // LstView
            // 
            this.LstView.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LstView.HideSelection = false;
            this.LstView.Location = new System.Drawing.Point(371, 92);
            this.LstView.Name = "LstView";
            this.LstView.Size = new System.Drawing.Size(186, 380);
            this.LstView.TabIndex = 46;
            this.LstView.UseCompatibleStateImageBehavior = false;
            this.LstView.View = System.Windows.Forms.View.List;
            // 
            // labelEx78
            // 
            SetLabel(this.labelEx78, "labelEx78", "可见支付方式", 12F, new System.Drawing.Point(371, 52), new System.Drawing.Size(106, 21), 45);
            // 
            // LstAll
            // 
            this.LstAll.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LstAll.HideSelection = false;
            this.LstAll.Location = new System.Drawing.Point(88, 92);
            this.LstAll.Name = "LstAll";
            this.LstAll.Size = new System.Drawing.Size(186, 380);
            this.LstAll.TabIndex = 44;
            this.LstAll.UseCompatibleStateImageBehavior = false;
            this.LstAll.View = System.Windows.Forms.View.List;
            // 
            // labelEx77
            // 
            SetLabel(this.labelEx77, "labelEx77", "可用支付方式", 12F, new System.Drawing.Point(88, 52), new System.Drawing.Size(106, 21), 43);
            // 
            // labelEx76
            // 
            SetLabel(this.labelEx76, "labelEx76", "定制支付设置", 14F, new System.Drawing.Point(9, 2), new System.Drawing.Size(126, 25), 42);
            // 
            // pnlPayTypeSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelEx25);
            this.Name = "pnlPayTypeSet";
            this.Size = new System.Drawing.Size(651, 613);
            this.panelEx25.ResumeLayout(false);
            this.panelEx25.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private static void SetBlueButton(ButtonEx btn, string name, string text, System.Drawing.Point location, System.Drawing.Size size, int tabIndex)
        {
            btn.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            btn.BorderType = System.Windows.Forms.DockStyle.None;
            btn.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Transparent;
            btn.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            btn.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            btn.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            SetButton(btn, name, text, location, size, tabIndex);
            btn.UseVisualStyleBackColor = true;
        }

        private static void SetOrangeButton(ButtonEx btn, string name, string text, System.Drawing.Point location, System.Drawing.Size size, int tabIndex)
        {
            btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            btn.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            btn.BorderType = System.Windows.Forms.DockStyle.None;
            btn.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            btn.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            btn.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            btn.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            SetButton(btn, name, text, location, size, tabIndex);
            btn.UseVisualStyleBackColor = false;
        }

        private static void SetButton(ButtonEx btn, string name, string text, System.Drawing.Point location, System.Drawing.Size size, int tabIndex)
        {
            btn.ButtonText = text;
            btn.buttonValue = null;
            btn.CornerRadius = 8;
            btn.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            btn.Grp = 2;
            btn.Location = location;
            btn.Name = name;
            btn.Size = size;
            btn.TabIndex = tabIndex;
            btn.TabStop = false;
            btn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        }

        private static void SetLabel(LabelEx lbl, string name, string text, float fontSize, System.Drawing.Point location, System.Drawing.Size size, int tabIndex)
        {
            lbl.AutoSize = true;
            lbl.BackColor = System.Drawing.Color.Transparent;
            lbl.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            lbl.BorderType = System.Windows.Forms.DockStyle.None;
            lbl.Font = new System.Drawing.Font("微软雅黑", fontSize);
            lbl.Location = location;
            lbl.Name = name;
            lbl.Size = size;
            lbl.TabIndex = tabIndex;
            lbl.Text = text;
        }
    }
}
