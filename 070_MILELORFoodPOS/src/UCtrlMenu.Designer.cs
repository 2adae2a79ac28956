namespace MILELOR.Food.POS
{
    partial class UCtrlMenu
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMenu = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.SuspendLayout();
            // 
            // pnlMenu
            // 
            this.pnlMenu.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlMenu.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(151)))), ((int)(((byte)(151)))));
            this.pnlMenu.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMenu.Location = new System.Drawing.Point(0, 0);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Padding = new System.Windows.Forms.Padding(2);
            this.pnlMenu.Size = new System.Drawing.Size(98, 501);
            this.pnlMenu.TabIndex = 0;
            // 
            // UCtrlMenu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnlMenu);
            this.Name = "UCtrlMenu";
            this.Size = new System.Drawing.Size(98, 501);
            this.Load += new System.EventHandler(this.UCtrlMenu_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx pnlMenu;
    }
}
