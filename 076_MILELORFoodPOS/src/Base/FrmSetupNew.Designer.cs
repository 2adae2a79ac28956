namespace MILELOR.Food.POS.Base
{
    /// <summary>
    /// Designer half of FrmSetupNew, written from its code and from FrmSetup's layout: the left menu,
    /// the bottom button bar, and the main area holding one settings panel per menu button
    /// (only pnlSystemSet1 shows at first, as btnSetup starts checked).
    /// </summary>
    public partial class FrmSetupNew
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.butDownload = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butUpload = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnDownValidate = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnSave = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlMenu = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnPayTypeSet = new MILELOR.Food.ControlEx.BtnState();
            this.btnSetItemCls = new MILELOR.Food.ControlEx.BtnState();
            this.btnMoneyBox = new MILELOR.Food.ControlEx.BtnState();
            this.label31 = new System.Windows.Forms.Label();
            this.btnElebalance = new MILELOR.Food.ControlEx.BtnState();
            this.btnDesignBarcodePrint = new MILELOR.Food.ControlEx.BtnState();
            this.btnBarcodePrint = new MILELOR.Food.ControlEx.BtnState();
            this.label2 = new System.Windows.Forms.Label();
            this.btnPrintStyle = new MILELOR.Food.ControlEx.BtnState();
            this.btnPrintSetup = new MILELOR.Food.ControlEx.BtnState();
            this.label1 = new System.Windows.Forms.Label();
            this.btnItemSet = new MILELOR.Food.ControlEx.BtnState();
            this.btnGG = new MILELOR.Food.ControlEx.BtnState();
            this.btnUI = new MILELOR.Food.ControlEx.BtnState();
            this.btnSetup = new MILELOR.Food.ControlEx.BtnState();
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlMain = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlSystemSet1 = new MILELOR.Food.POS.Base.Setup.pnlSystemSet();
            this.pnlUiSet1 = new MILELOR.Food.POS.Base.Setup.pnlUiSet();
            this.pnlDisplsySet1 = new MILELOR.Food.POS.Base.Setup.pnlDisplsySet();
            this.pnlItemSet1 = new MILELOR.Food.POS.Base.Setup.pnlItemSet();
            this.pnlPrintSetup1 = new MILELOR.Food.POS.Base.Setup.pnlPrintSetup();
            this.pnlPrintStyle1 = new MILELOR.Food.POS.Base.Setup.pnlPrintStyle();
            this.pnlBarcodePrint1 = new MILELOR.Food.POS.Base.Setup.pnlBarcodePrint();
            this.pnlElebalance1 = new MILELOR.Food.POS.Base.Setup.pnlElebalance();
            this.pnlMoneyBox1 = new MILELOR.Food.POS.Base.Setup.pnlMoneyBox();
            this.pnlPayTypeSet1 = new MILELOR.Food.POS.Base.Setup.pnlPayTypeSet();
            this.pnlTitle.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.pnlMenu.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.butDownload);
            this.panelEx2.Controls.Add(this.butUpload);
            this.panelEx2.Controls.Add(this.btnDownValidate);
            this.panelEx2.Controls.Add(this.btnCancel);
            this.panelEx2.Controls.Add(this.btnSave);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx2.Location = new System.Drawing.Point(2, 688);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Padding = new System.Windows.Forms.Padding(2);
            this.panelEx2.Size = new System.Drawing.Size(797, 70);
            this.panelEx2.TabIndex = 4;
            // 
            // butDownload
            // 
            SetBarButton(this.butDownload, "butDownload", "下载配置文件", true, 169, 128, 3);
            this.butDownload.Click += new System.EventHandler(this.butDownload_Click);
            // 
            // butUpload
            // 
            SetBarButton(this.butUpload, "butUpload", "上传配置文件", true, 10, 128, 2);
            this.butUpload.Click += new System.EventHandler(this.butUpload_Click);
            // 
            // btnDownValidate
            // 
            SetBarButton(this.btnDownValidate, "btnDownValidate", "下载特殊授权", true, 327, 128, 1);
            this.btnDownValidate.Visible = false;
            this.btnDownValidate.Click += new System.EventHandler(this.btnDownValidate_Click);
            // 
            // btnCancel
            // 
            SetBarButton(this.btnCancel, "btnCancel", "返 回", false, 682, 90, 0);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            SetBarButton(this.btnSave, "btnSave", "保存参数", true, 566, 90, 0);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlMenu
            // 
            this.pnlMenu.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlMenu.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMenu.Controls.Add(this.btnPayTypeSet);
            this.pnlMenu.Controls.Add(this.btnSetItemCls);
            this.pnlMenu.Controls.Add(this.btnMoneyBox);
            this.pnlMenu.Controls.Add(this.label31);
            this.pnlMenu.Controls.Add(this.btnElebalance);
            this.pnlMenu.Controls.Add(this.btnDesignBarcodePrint);
            this.pnlMenu.Controls.Add(this.btnBarcodePrint);
            this.pnlMenu.Controls.Add(this.label2);
            this.pnlMenu.Controls.Add(this.btnPrintStyle);
            this.pnlMenu.Controls.Add(this.btnPrintSetup);
            this.pnlMenu.Controls.Add(this.label1);
            this.pnlMenu.Controls.Add(this.btnItemSet);
            this.pnlMenu.Controls.Add(this.btnGG);
            this.pnlMenu.Controls.Add(this.btnUI);
            this.pnlMenu.Controls.Add(this.btnSetup);
            this.pnlMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlMenu.Location = new System.Drawing.Point(2, 49);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Padding = new System.Windows.Forms.Padding(2);
            this.pnlMenu.Size = new System.Drawing.Size(138, 639);
            this.pnlMenu.TabIndex = 2;
            // 
            // menu buttons (top to bottom)
            // 
            SetMenuButton(this.btnSetup, "btnSetup", "系统参数", 2, 3);
            this.btnSetup.BackColor = System.Drawing.Color.FromArgb(129, 164, 32);
            this.btnSetup.Checked = true;
            this.btnSetup.Click += new System.EventHandler(this.btnSetup_Click);
            SetMenuButton(this.btnUI, "btnUI", "界面设置", 52, 1);
            this.btnUI.Click += new System.EventHandler(this.btnUI_Click);
            SetMenuButton(this.btnGG, "btnGG", "副屏设置", 102, 2);
            this.btnGG.Click += new System.EventHandler(this.btnGG_Click);
            SetMenuButton(this.btnItemSet, "btnItemSet", "菜品设置", 152, 10);
            this.btnItemSet.Click += new System.EventHandler(this.btnItemSet_Click);
            SetMenuLine(this.label1, "label1", 202, 16);
            SetMenuButton(this.btnPrintSetup, "btnPrintSetup", "打印设置", 202, 14);
            this.btnPrintSetup.Click += new System.EventHandler(this.btnPrintSetup_Click);
            SetMenuButton(this.btnPrintStyle, "btnPrintStyle", "小票格式", 252, 15);
            this.btnPrintStyle.Click += new System.EventHandler(this.btnPrintStyle_Click);
            SetMenuLine(this.label2, "label2", 302, 17);
            SetMenuButton(this.btnBarcodePrint, "btnBarcodePrint", "标签打印设置", 302, 18);
            this.btnBarcodePrint.Click += new System.EventHandler(this.btnBarcodePrint_Click);
            SetMenuButton(this.btnDesignBarcodePrint, "btnDesignBarcodePrint", "标签设计打印", 352, 23);
            this.btnDesignBarcodePrint.Click += new System.EventHandler(this.btnDesignBarcodePrint_Click);
            SetMenuButton(this.btnElebalance, "btnElebalance", "电子秤设置", 402, 19);
            this.btnElebalance.Click += new System.EventHandler(this.btnElebalance_Click);
            SetMenuLine(this.label31, "label31", 452, 20);
            SetMenuButton(this.btnMoneyBox, "btnMoneyBox", "顾显/钱箱", 452, 22);
            this.btnMoneyBox.Click += new System.EventHandler(this.btnMoneyBox_Click);
            SetMenuButton(this.btnSetItemCls, "btnSetItemCls", "分类显示设置", 502, 24);
            this.btnSetItemCls.Click += new System.EventHandler(this.btnSetItemCls_Click);
            SetMenuButton(this.btnPayTypeSet, "btnPayTypeSet", "定制支付设置", 552, 25);
            this.btnPayTypeSet.Click += new System.EventHandler(this.btnPayTypeSet_Click);
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx3.Location = new System.Drawing.Point(140, 49);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(659, 21);
            this.panelEx3.TabIndex = 5;
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlMain.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlMain.Controls.Add(this.pnlSystemSet1);
            this.pnlMain.Controls.Add(this.pnlUiSet1);
            this.pnlMain.Controls.Add(this.pnlDisplsySet1);
            this.pnlMain.Controls.Add(this.pnlItemSet1);
            this.pnlMain.Controls.Add(this.pnlPrintSetup1);
            this.pnlMain.Controls.Add(this.pnlPrintStyle1);
            this.pnlMain.Controls.Add(this.pnlBarcodePrint1);
            this.pnlMain.Controls.Add(this.pnlElebalance1);
            this.pnlMain.Controls.Add(this.pnlMoneyBox1);
            this.pnlMain.Controls.Add(this.pnlPayTypeSet1);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(140, 70);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(659, 618);
            this.pnlMain.TabIndex = 6;
            // 
            // settings panels (one shown at a time)
            // 
            SetPage(this.pnlSystemSet1, "pnlSystemSet1", true);
            SetPage(this.pnlUiSet1, "pnlUiSet1", false);
            SetPage(this.pnlDisplsySet1, "pnlDisplsySet1", false);
            SetPage(this.pnlItemSet1, "pnlItemSet1", false);
            SetPage(this.pnlPrintSetup1, "pnlPrintSetup1", false);
            SetPage(this.pnlPrintStyle1, "pnlPrintStyle1", false);
            SetPage(this.pnlBarcodePrint1, "pnlBarcodePrint1", false);
            SetPage(this.pnlElebalance1, "pnlElebalance1", false);
            SetPage(this.pnlMoneyBox1, "pnlMoneyBox1", false);
            SetPage(this.pnlPayTypeSet1, "pnlPayTypeSet1", false);
            // 
            // FrmSetupNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(801, 760);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlMenu);
            this.Controls.Add(this.panelEx2);
            this.Name = "FrmSetupNew";
            this.Tag = "D7";
            this.Text = "参数设置";
            this.Load += new System.EventHandler(this.FrmSetupNew_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx2, 0);
            this.Controls.SetChildIndex(this.pnlMenu, 0);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.Controls.SetChildIndex(this.panelEx3, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.pnlMenu.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private static void SetBarButton(MILELOR.Food.ControlEx.ButtonEx btn, string name, string text, bool blue, int left, int width, int tabIndex)
        {
            btn.BorderColor = blue ? System.Drawing.Color.FromArgb(254, 178, 69) : System.Drawing.Color.FromArgb(220, 218, 218);
            btn.BorderType = System.Windows.Forms.DockStyle.None;
            btn.BtnStyle = blue ? MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue : MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            btn.ButtonGotColor = blue ? System.Drawing.Color.FromArgb(104, 164, 245) : System.Drawing.Color.FromArgb(246, 188, 121);
            btn.ButtonLostColor = blue ? System.Drawing.Color.FromArgb(60, 125, 214) : System.Drawing.Color.FromArgb(236, 162, 81);
            btn.ButtonText = text;
            btn.buttonValue = null;
            btn.CornerRadius = 8;
            btn.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            btn.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            btn.Grp = 2;
            btn.Location = new System.Drawing.Point(left, 10);
            btn.Name = name;
            btn.Size = new System.Drawing.Size(width, 50);
            btn.TabIndex = tabIndex;
            btn.TabStop = false;
            btn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btn.UseVisualStyleBackColor = false;
        }

        private static void SetMenuButton(MILELOR.Food.ControlEx.BtnState btn, string name, string text, int top, int tabIndex)
        {
            btn.BackColor = System.Drawing.Color.FromArgb(231, 231, 231);
            btn.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            btn.BorderType = System.Windows.Forms.DockStyle.None;
            btn.ButtonGotColor = System.Drawing.Color.FromArgb(129, 164, 32);
            btn.ButtonLostColor = System.Drawing.Color.FromArgb(231, 231, 231);
            btn.ButtonText = text;
            btn.cls_flag = null;
            btn.Dock = System.Windows.Forms.DockStyle.Top;
            btn.ForeColor = System.Drawing.SystemColors.ControlText;
            btn.Grp = 2;
            btn.Location = new System.Drawing.Point(2, top);
            btn.Name = name;
            btn.Size = new System.Drawing.Size(134, 50);
            btn.TabIndex = tabIndex;
            btn.TabStop = false;
            btn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        }

        private static void SetMenuLine(System.Windows.Forms.Label line, string name, int top, int tabIndex)
        {
            line.BackColor = System.Drawing.SystemColors.Info;
            line.Dock = System.Windows.Forms.DockStyle.Top;
            line.Location = new System.Drawing.Point(2, top);
            line.Name = name;
            line.Size = new System.Drawing.Size(134, 0);
            line.TabIndex = tabIndex;
        }

        private static void SetPage(System.Windows.Forms.UserControl page, string name, bool visible)
        {
            page.Dock = System.Windows.Forms.DockStyle.Fill;
            page.Location = new System.Drawing.Point(0, 0);
            page.Name = name;
            page.Visible = visible;
        }
    }
}
