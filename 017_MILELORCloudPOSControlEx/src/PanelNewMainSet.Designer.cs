namespace MILELOR.Cloud.POS.ControlEx
{
    partial class PanelNewMainSet
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Plain layout: every control the settings screen drives, stacked from the top.
        /// </summary>
        private void InitializeComponent()
        {
            this.LstAll = new System.Windows.Forms.ListView();
            this.LstView = new System.Windows.Forms.ListView();
            this.btnAddLstView = new System.Windows.Forms.Button();
            this.btnChangeOld = new System.Windows.Forms.Button();
            this.btnDelAllLstView = new System.Windows.Forms.Button();
            this.btnDelLstView = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            // 
            // LstAll
            // 
            this.LstAll.Name = "LstAll";
            this.LstAll.View = System.Windows.Forms.View.List;
            this.LstAll.Size = new System.Drawing.Size(300, 200);
            this.LstAll.Dock = System.Windows.Forms.DockStyle.Top;
            this.LstAll.TabIndex = 0;
            // 
            // LstView
            // 
            this.LstView.Name = "LstView";
            this.LstView.View = System.Windows.Forms.View.List;
            this.LstView.Size = new System.Drawing.Size(300, 200);
            this.LstView.Dock = System.Windows.Forms.DockStyle.Top;
            this.LstView.TabIndex = 1;
            // 
            // btnAddLstView
            // 
            this.btnAddLstView.Name = "btnAddLstView";
            this.btnAddLstView.Text = "添加";
            this.btnAddLstView.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnAddLstView.TabIndex = 2;
            // 
            // btnChangeOld
            // 
            this.btnChangeOld.Name = "btnChangeOld";
            this.btnChangeOld.Text = "更改老风格";
            this.btnChangeOld.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnChangeOld.TabIndex = 3;
            // 
            // btnDelAllLstView
            // 
            this.btnDelAllLstView.Name = "btnDelAllLstView";
            this.btnDelAllLstView.Text = "全部删除";
            this.btnDelAllLstView.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnDelAllLstView.TabIndex = 4;
            // 
            // btnDelLstView
            // 
            this.btnDelLstView.Name = "btnDelLstView";
            this.btnDelLstView.Text = "删除";
            this.btnDelLstView.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnDelLstView.TabIndex = 5;
            // 
            // btnDown
            // 
            this.btnDown.Name = "btnDown";
            this.btnDown.Text = "下移";
            this.btnDown.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnDown.TabIndex = 6;
            // 
            // btnUp
            // 
            this.btnUp.Name = "btnUp";
            this.btnUp.Text = "上移";
            this.btnUp.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnUp.TabIndex = 7;
            // 
            // PanelNewMainSet
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnDelLstView);
            this.Controls.Add(this.btnDelAllLstView);
            this.Controls.Add(this.btnChangeOld);
            this.Controls.Add(this.btnAddLstView);
            this.Controls.Add(this.LstView);
            this.Controls.Add(this.LstAll);
            this.Name = "PanelNewMainSet";
            this.Size = new System.Drawing.Size(640, 600);
        }

        public System.Windows.Forms.ListView LstAll;
        public System.Windows.Forms.ListView LstView;
        public System.Windows.Forms.Button btnAddLstView;
        public System.Windows.Forms.Button btnChangeOld;
        public System.Windows.Forms.Button btnDelAllLstView;
        public System.Windows.Forms.Button btnDelLstView;
        public System.Windows.Forms.Button btnDown;
        public System.Windows.Forms.Button btnUp;
    }
}
