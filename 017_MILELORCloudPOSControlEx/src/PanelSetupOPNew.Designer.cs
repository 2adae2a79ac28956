using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.ControlEx
{
    partial class PanelSetupOPNew
    {
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelSetupOPNew));
            this.label124.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label124.Location = new System.Drawing.Point(416, 14);
            this.label124.Name = "label124";
            this.label124.Size = new System.Drawing.Size(63, 21);
            this.label124.TabIndex = 15;
            this.label124.Text = "后启动)";

            this.chkIsSelfStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsSelfStart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsSelfStart.BackgroundImage")));
            this.chkIsSelfStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsSelfStart.Checked = false;
            this.chkIsSelfStart.Location = new System.Drawing.Point(537, 10);
            this.chkIsSelfStart.Name = "chkIsSelfStart";
            this.chkIsSelfStart.sGotText = "是";
            this.chkIsSelfStart.Size = new System.Drawing.Size(72, 31);
            this.chkIsSelfStart.sLostText = "     否";
            this.chkIsSelfStart.TabIndex = 12;
            this.chkIsSelfStart.TabStop = false;
            // 
            // label126
            // 
            this.label126.AutoSize = true;
            this.label126.Font = new System.Drawing.Font("宋体", 9F);
            this.label126.ForeColor = System.Drawing.Color.Gray;
            this.label126.Location = new System.Drawing.Point(352, 18);
            this.label126.Name = "label126";
            this.label126.Size = new System.Drawing.Size(65, 12);
            this.label126.TabIndex = 11;
            this.label126.Text = "(单位：秒)";
            // 
            // txtStartUpTimeOut
            // 
            this.txtStartUpTimeOut.EnterToTab = false;
            this.txtStartUpTimeOut.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtStartUpTimeOut.HintText = null;
            this.txtStartUpTimeOut.Location = new System.Drawing.Point(282, 11);
            this.txtStartUpTimeOut.MaxLength = 3;
            this.txtStartUpTimeOut.Name = "txtStartUpTimeOut";
            this.txtStartUpTimeOut.Size = new System.Drawing.Size(65, 26);
            this.txtStartUpTimeOut.TabIndex = 10;
            this.txtStartUpTimeOut.Text = "5";
            this.txtStartUpTimeOut.TextHeight = 0;
            // 
            // label127
            // 
            this.label127.AutoSize = true;
            this.label127.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label127.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label127.Location = new System.Drawing.Point(16, 14);
            this.label127.Name = "label127";
            this.label127.Size = new System.Drawing.Size(258, 21);
            this.label127.TabIndex = 0;
            this.label127.Text = "是否登录windows后自动启动(延时";
            // 
            // panelLine42
            // 
            this.panelLine42.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine42.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine42.Controls.Add(this.label96);
            this.panelLine42.Controls.Add(this.label93);
            this.panelLine42.Controls.Add(this.chkIsListenPayTime);
            this.panelLine42.Controls.Add(this.label94);
            this.panelLine42.Controls.Add(this.txtListenPayTime);
            this.panelLine42.Controls.Add(this.label95);
            this.panelLine42.CornerRadius = 8;
            this.panelLine42.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine42.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine42.Grp = 5;
            this.panelLine42.Location = new System.Drawing.Point(0, 4777);
            this.panelLine42.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine42.Name = "panelLine42";
            this.panelLine42.Size = new System.Drawing.Size(620, 46);
            this.panelLine42.TabIndex = 36;
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label96.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label96.Location = new System.Drawing.Point(401, 14);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(74, 21);
            this.label96.TabIndex = 15;
            this.label96.Text = "提示异常";
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label93.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label93.Location = new System.Drawing.Point(205, 14);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(42, 21);
            this.label93.TabIndex = 14;
            this.label93.Text = "小于";
            // 
            // chkIsListenPayTime
            // 
            this.chkIsListenPayTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsListenPayTime.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsListenPayTime.BackgroundImage")));
            this.chkIsListenPayTime.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsListenPayTime.Checked = true;
            this.chkIsListenPayTime.Location = new System.Drawing.Point(537, 10);
            this.chkIsListenPayTime.Name = "chkIsListenPayTime";
            this.chkIsListenPayTime.sGotText = "是";
            this.chkIsListenPayTime.Size = new System.Drawing.Size(72, 31);
            this.chkIsListenPayTime.sLostText = "     否";
            this.chkIsListenPayTime.TabIndex = 12;
            this.chkIsListenPayTime.TabStop = false;
            // 
            // label94
            // 
            this.label94.AutoSize = true;
            this.label94.Font = new System.Drawing.Font("宋体", 9F);
            this.label94.ForeColor = System.Drawing.Color.Gray;
            this.label94.Location = new System.Drawing.Point(323, 18);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(77, 12);
            this.label94.TabIndex = 11;
            this.label94.Text = "(单位：毫秒)";
            // 
            // txtListenPayTime
            // 
            this.txtListenPayTime.EnterToTab = false;
            this.txtListenPayTime.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtListenPayTime.HintText = null;
            this.txtListenPayTime.Location = new System.Drawing.Point(253, 11);
            this.txtListenPayTime.MaxLength = 3;
            this.txtListenPayTime.Name = "txtListenPayTime";
            this.txtListenPayTime.Size = new System.Drawing.Size(65, 26);
            this.txtListenPayTime.TabIndex = 10;
            this.txtListenPayTime.Text = "50";
            this.txtListenPayTime.TextHeight = 0;
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label95.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label95.Location = new System.Drawing.Point(16, 14);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(174, 21);
            this.label95.TabIndex = 0;
            this.label95.Text = "是否开启监控支付时间:";
            // 
            // pnlPayTime
            // 
            this.pnlPayTime.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlPayTime.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlPayTime.Controls.Add(this.label181);
            this.pnlPayTime.Controls.Add(this.label182);
            this.pnlPayTime.Controls.Add(this.chkPayTime);
            this.pnlPayTime.Controls.Add(this.label183);
            this.pnlPayTime.Controls.Add(this.txtPayTime);
            this.pnlPayTime.Controls.Add(this.label180);
            this.pnlPayTime.CornerRadius = 8;
            this.pnlPayTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPayTime.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlPayTime.Grp = 5;
            this.pnlPayTime.Location = new System.Drawing.Point(0, 4731);
            this.pnlPayTime.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlPayTime.Name = "pnlPayTime";
            this.pnlPayTime.Size = new System.Drawing.Size(620, 46);
            this.pnlPayTime.TabIndex = 36;
            // 
            // label181
            // 
            this.label181.AutoSize = true;
            this.label181.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label181.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label181.Location = new System.Drawing.Point(418, 13);
            this.label181.Name = "label181";
            this.label181.Size = new System.Drawing.Size(122, 21);
            this.label181.TabIndex = 20;
            this.label181.Text = "识别为多次回车";
            // 
            // label182
            // 
            this.label182.AutoSize = true;
            this.label182.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label182.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label182.Location = new System.Drawing.Point(222, 13);
            this.label182.Name = "label182";
            this.label182.Size = new System.Drawing.Size(42, 21);
            this.label182.TabIndex = 19;
            this.label182.Text = "小于";
            // 
            // chkPayTime
            // 
            this.chkPayTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkPayTime.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkPayTime.BackgroundImage")));
            this.chkPayTime.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkPayTime.Checked = true;
            this.chkPayTime.Location = new System.Drawing.Point(537, 8);
            this.chkPayTime.Name = "chkPayTime";
            this.chkPayTime.sGotText = "是";
            this.chkPayTime.Size = new System.Drawing.Size(72, 31);
            this.chkPayTime.sLostText = "     否";
            this.chkPayTime.TabIndex = 18;
            this.chkPayTime.TabStop = false;
            // 
            // label183
            // 
            this.label183.AutoSize = true;
            this.label183.Font = new System.Drawing.Font("宋体", 9F);
            this.label183.ForeColor = System.Drawing.Color.Gray;
            this.label183.Location = new System.Drawing.Point(340, 17);
            this.label183.Name = "label183";
            this.label183.Size = new System.Drawing.Size(77, 12);
            this.label183.TabIndex = 17;
            this.label183.Text = "(单位：毫秒)";
            // 
            // txtPayTime
            // 
            this.txtPayTime.EnterToTab = false;
            this.txtPayTime.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPayTime.HintText = null;
            this.txtPayTime.Location = new System.Drawing.Point(270, 10);
            this.txtPayTime.MaxLength = 5;
            this.txtPayTime.Name = "txtPayTime";
            this.txtPayTime.Size = new System.Drawing.Size(65, 26);
            this.txtPayTime.TabIndex = 16;
            this.txtPayTime.Text = "100";
            this.txtPayTime.TextHeight = 0;
            // 
            // label180
            // 
            this.label180.AutoSize = true;
            this.label180.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label180.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label180.Location = new System.Drawing.Point(16, 12);
            this.label180.Name = "label180";
            this.label180.Size = new System.Drawing.Size(206, 21);
            this.label180.TabIndex = 1;
            this.label180.Text = "是否开启监控扫码多个回车:";
            // 
            // pnlKCisShowMainTaste
            // 
            this.pnlKCisShowMainTaste.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlKCisShowMainTaste.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlKCisShowMainTaste.Controls.Add(this.chkKCisShowMainTaste);
            this.pnlKCisShowMainTaste.Controls.Add(this.label143);
            this.pnlKCisShowMainTaste.CornerRadius = 8;
            this.pnlKCisShowMainTaste.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlKCisShowMainTaste.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlKCisShowMainTaste.Grp = 5;
            this.pnlKCisShowMainTaste.Location = new System.Drawing.Point(0, 4685);
            this.pnlKCisShowMainTaste.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlKCisShowMainTaste.Name = "pnlKCisShowMainTaste";
            this.pnlKCisShowMainTaste.Size = new System.Drawing.Size(620, 46);
            this.pnlKCisShowMainTaste.TabIndex = 36;
            this.pnlKCisShowMainTaste.Visible = false;
            // 
            // chkKCisShowMainTaste
            // 
            this.chkKCisShowMainTaste.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkKCisShowMainTaste.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkKCisShowMainTaste.BackgroundImage")));
            this.chkKCisShowMainTaste.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkKCisShowMainTaste.Checked = false;
            this.chkKCisShowMainTaste.Location = new System.Drawing.Point(537, 8);
            this.chkKCisShowMainTaste.Name = "chkKCisShowMainTaste";
            this.chkKCisShowMainTaste.sGotText = "是";
            this.chkKCisShowMainTaste.Size = new System.Drawing.Size(72, 31);
            this.chkKCisShowMainTaste.sLostText = "     否";
            this.chkKCisShowMainTaste.TabIndex = 15;
            this.chkKCisShowMainTaste.TabStop = false;
            // 
            // label143
            // 
            this.label143.AutoSize = true;
            this.label143.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label143.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label143.Location = new System.Drawing.Point(16, 13);
            this.label143.Name = "label143";
            this.label143.Size = new System.Drawing.Size(254, 21);
            this.label143.TabIndex = 14;
            this.label143.Text = "是否快餐版口味做法在主界面显示:";
            // 
            // pnlAdjustVpayTimeout
            // 
            this.pnlAdjustVpayTimeout.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlAdjustVpayTimeout.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlAdjustVpayTimeout.Controls.Add(this.chkPayTimeout);
            this.pnlAdjustVpayTimeout.Controls.Add(this.label141);
            this.pnlAdjustVpayTimeout.CornerRadius = 8;
            this.pnlAdjustVpayTimeout.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAdjustVpayTimeout.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlAdjustVpayTimeout.Grp = 5;
            this.pnlAdjustVpayTimeout.Location = new System.Drawing.Point(0, 4639);
            this.pnlAdjustVpayTimeout.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlAdjustVpayTimeout.Name = "pnlAdjustVpayTimeout";
            this.pnlAdjustVpayTimeout.Size = new System.Drawing.Size(620, 46);
            this.pnlAdjustVpayTimeout.TabIndex = 36;
            // 
            // chkPayTimeout
            // 
            this.chkPayTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkPayTimeout.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkPayTimeout.BackgroundImage")));
            this.chkPayTimeout.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkPayTimeout.Checked = true;
            this.chkPayTimeout.Location = new System.Drawing.Point(537, 8);
            this.chkPayTimeout.Name = "chkPayTimeout";
            this.chkPayTimeout.sGotText = "是";
            this.chkPayTimeout.Size = new System.Drawing.Size(72, 31);
            this.chkPayTimeout.sLostText = "     否";
            this.chkPayTimeout.TabIndex = 13;
            this.chkPayTimeout.TabStop = false;
            // 
            // label141
            // 
            this.label141.AutoSize = true;
            this.label141.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label141.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label141.Location = new System.Drawing.Point(16, 13);
            this.label141.Name = "label141";
            this.label141.Size = new System.Drawing.Size(206, 21);
            this.label141.TabIndex = 1;
            this.label141.Text = "是否检测支付接口调用异常:";
            // 
            // panelLine41
            // 
            this.panelLine41.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine41.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine41.Controls.Add(this.label91);
            this.panelLine41.Controls.Add(this.txtDelLogFile);
            this.panelLine41.Controls.Add(this.label90);
            this.panelLine41.Controls.Add(this.ChkAutoDeleteSet);
            this.panelLine41.Controls.Add(this.txtDelBakData);
            this.panelLine41.Controls.Add(this.label92);
            this.panelLine41.CornerRadius = 8;
            this.panelLine41.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine41.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine41.Grp = 5;
            this.panelLine41.Location = new System.Drawing.Point(0, 4547);
            this.panelLine41.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine41.Name = "panelLine41";
            this.panelLine41.Size = new System.Drawing.Size(620, 46);
            this.panelLine41.TabIndex = 36;
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label91.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label91.Location = new System.Drawing.Point(433, 15);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(106, 21);
            this.label91.TabIndex = 15;
            this.label91.Text = "天前日志文件";
            // 
            // txtDelLogFile
            // 
            this.txtDelLogFile.EnterToTab = false;
            this.txtDelLogFile.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDelLogFile.HintText = null;
            this.txtDelLogFile.Location = new System.Drawing.Point(363, 13);
            this.txtDelLogFile.MaxLength = 3;
            this.txtDelLogFile.Name = "txtDelLogFile";
            this.txtDelLogFile.Size = new System.Drawing.Size(65, 26);
            this.txtDelLogFile.TabIndex = 14;
            this.txtDelLogFile.Text = "0";
            this.txtDelLogFile.TextHeight = 0;
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label90.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label90.Location = new System.Drawing.Point(214, 15);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(106, 21);
            this.label90.TabIndex = 13;
            this.label90.Text = "天前备份数据";
            // 
            // ChkAutoDeleteSet
            // 
            this.ChkAutoDeleteSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkAutoDeleteSet.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ChkAutoDeleteSet.BackgroundImage")));
            this.ChkAutoDeleteSet.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ChkAutoDeleteSet.Checked = false;
            this.ChkAutoDeleteSet.Location = new System.Drawing.Point(537, 10);
            this.ChkAutoDeleteSet.Name = "ChkAutoDeleteSet";
            this.ChkAutoDeleteSet.sGotText = "是";
            this.ChkAutoDeleteSet.Size = new System.Drawing.Size(72, 31);
            this.ChkAutoDeleteSet.sLostText = "     否";
            this.ChkAutoDeleteSet.TabIndex = 12;
            this.ChkAutoDeleteSet.TabStop = false;
            // 
            // txtDelBakData
            // 
            this.txtDelBakData.EnterToTab = false;
            this.txtDelBakData.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDelBakData.HintText = null;
            this.txtDelBakData.Location = new System.Drawing.Point(144, 13);
            this.txtDelBakData.MaxLength = 3;
            this.txtDelBakData.Name = "txtDelBakData";
            this.txtDelBakData.Size = new System.Drawing.Size(65, 26);
            this.txtDelBakData.TabIndex = 10;
            this.txtDelBakData.Text = "0";
            this.txtDelBakData.TextHeight = 0;
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label92.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label92.Location = new System.Drawing.Point(16, 15);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(110, 21);
            this.label92.TabIndex = 0;
            this.label92.Text = "自动删除设置:";
            // 
            // pnlAutoDeleteTip
            // 
            this.pnlAutoDeleteTip.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlAutoDeleteTip.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlAutoDeleteTip.Controls.Add(this.btnAutoDeleteTip);
            this.pnlAutoDeleteTip.Controls.Add(this.label190);
            this.pnlAutoDeleteTip.CornerRadius = 8;
            this.pnlAutoDeleteTip.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAutoDeleteTip.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlAutoDeleteTip.Grp = 5;
            this.pnlAutoDeleteTip.Location = new System.Drawing.Point(0, 4593);
            this.pnlAutoDeleteTip.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlAutoDeleteTip.Name = "pnlAutoDeleteTip";
            this.pnlAutoDeleteTip.Size = new System.Drawing.Size(620, 46);
            this.pnlAutoDeleteTip.TabIndex = 36;
            // 
            // pnlAutoDown
            // 
            this.pnlAutoDown.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlAutoDown.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlAutoDown.Controls.Add(this.label19);
            this.pnlAutoDown.Controls.Add(this.ChkAutoDownload);
            this.pnlAutoDown.Controls.Add(this.label18);
            this.pnlAutoDown.Controls.Add(this.txtAutoDownload);
            this.pnlAutoDown.Controls.Add(this.label17);
            this.pnlAutoDown.CornerRadius = 8;
            this.pnlAutoDown.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAutoDown.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlAutoDown.Grp = 5;
            this.pnlAutoDown.Location = new System.Drawing.Point(0, 4501);
            this.pnlAutoDown.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlAutoDown.Name = "pnlAutoDown";
            this.pnlAutoDown.Size = new System.Drawing.Size(620, 46);
            this.pnlAutoDown.TabIndex = 35;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label19.ForeColor = System.Drawing.Color.Gray;
            this.label19.Location = new System.Drawing.Point(289, 19);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(233, 12);
            this.label19.TabIndex = 13;
            this.label19.Text = "自动下载的时候界面或闪烁一下，更新数据";

            // 
            // ChkAutoDownload
            // 
            this.ChkAutoDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkAutoDownload.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ChkAutoDownload.BackgroundImage")));
            this.ChkAutoDownload.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ChkAutoDownload.Checked = false;
            this.ChkAutoDownload.Location = new System.Drawing.Point(537, 10);
            this.ChkAutoDownload.Name = "ChkAutoDownload";
            this.ChkAutoDownload.sGotText = "是";
            this.ChkAutoDownload.Size = new System.Drawing.Size(72, 31);
            this.ChkAutoDownload.sLostText = "     否";
            this.ChkAutoDownload.TabIndex = 12;
            this.ChkAutoDownload.TabStop = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("宋体", 9F);
            this.label18.ForeColor = System.Drawing.Color.Gray;
            this.label18.Location = new System.Drawing.Point(215, 19);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(65, 12);
            this.label18.TabIndex = 11;
            this.label18.Text = "(单位：分)";
            // 
            // txtAutoDownload
            // 
            this.txtAutoDownload.EnterToTab = false;
            this.txtAutoDownload.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtAutoDownload.HintText = null;
            this.txtAutoDownload.Location = new System.Drawing.Point(144, 13);
            this.txtAutoDownload.MaxLength = 3;
            this.txtAutoDownload.Name = "txtAutoDownload";
            this.txtAutoDownload.Size = new System.Drawing.Size(65, 26);
            this.txtAutoDownload.TabIndex = 10;
            this.txtAutoDownload.Text = "1";
            this.txtAutoDownload.TextHeight = 0;
            this.txtAutoDownload.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAutoDownload_KeyPress);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label17.Location = new System.Drawing.Point(16, 15);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(110, 21);
            this.label17.TabIndex = 0;
            this.label17.Text = "自动下载设置:";
            // 
            // panelLine68
            // 
            this.panelLine68.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine68.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine68.Controls.Add(this.label129);
            this.panelLine68.Controls.Add(this.txtTouchRowPercent);
            this.panelLine68.Controls.Add(this.label130);
            this.panelLine68.CornerRadius = 8;
            this.panelLine68.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine68.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine68.Grp = 5;
            this.panelLine68.Location = new System.Drawing.Point(0, 4455);
            this.panelLine68.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine68.Name = "panelLine68";
            this.panelLine68.Size = new System.Drawing.Size(620, 46);
            this.panelLine68.TabIndex = 32;
            this.panelLine68.Visible = false;
            // 
            // label129
            // 
            this.label129.AutoSize = true;
            this.label129.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label129.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label129.Location = new System.Drawing.Point(294, 13);
            this.label129.Name = "label129";
            this.label129.Size = new System.Drawing.Size(24, 21);
            this.label129.TabIndex = 31;
            this.label129.Text = "%";
            // 
            // txtTouchRowPercent
            // 
            this.txtTouchRowPercent.EnterToTab = false;
            this.txtTouchRowPercent.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtTouchRowPercent.HintText = null;
            this.txtTouchRowPercent.Location = new System.Drawing.Point(215, 11);
            this.txtTouchRowPercent.MaxLength = 5;
            this.txtTouchRowPercent.Name = "txtTouchRowPercent";
            this.txtTouchRowPercent.Size = new System.Drawing.Size(73, 26);
            this.txtTouchRowPercent.TabIndex = 30;
            this.txtTouchRowPercent.Text = "100";
            this.txtTouchRowPercent.TextHeight = 0;
            // 
            // label130
            // 
            this.label130.AutoSize = true;
            this.label130.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label130.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label130.Location = new System.Drawing.Point(16, 13);
            this.label130.Name = "label130";
            this.label130.Size = new System.Drawing.Size(202, 21);
            this.label130.TabIndex = 29;
            this.label130.Text = "触摸模式销售行缩放比例：";
            // 
            // panelLine67
            // 
            this.panelLine67.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine67.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine67.Controls.Add(this.label128);
            this.panelLine67.Controls.Add(this.txtKBRowPercent);
            this.panelLine67.Controls.Add(this.label125);
            this.panelLine67.CornerRadius = 8;
            this.panelLine67.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine67.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine67.Grp = 5;
            this.panelLine67.Location = new System.Drawing.Point(0, 4409);
            this.panelLine67.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine67.Name = "panelLine67";
            this.panelLine67.Size = new System.Drawing.Size(620, 46);
            this.panelLine67.TabIndex = 31;
            this.panelLine67.Visible = false;
            // 
            // label128
            // 
            this.label128.AutoSize = true;
            this.label128.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label128.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label128.Location = new System.Drawing.Point(294, 13);
            this.label128.Name = "label128";
            this.label128.Size = new System.Drawing.Size(24, 21);
            this.label128.TabIndex = 31;
            this.label128.Text = "%";
            // 
            // txtKBRowPercent
            // 
            this.txtKBRowPercent.EnterToTab = false;
            this.txtKBRowPercent.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtKBRowPercent.HintText = null;
            this.txtKBRowPercent.Location = new System.Drawing.Point(215, 11);
            this.txtKBRowPercent.MaxLength = 5;
            this.txtKBRowPercent.Name = "txtKBRowPercent";
            this.txtKBRowPercent.Size = new System.Drawing.Size(73, 26);
            this.txtKBRowPercent.TabIndex = 30;
            this.txtKBRowPercent.Text = "100";
            this.txtKBRowPercent.TextHeight = 0;
            // 
            // label125
            // 
            this.label125.AutoSize = true;
            this.label125.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label125.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label125.Location = new System.Drawing.Point(16, 13);
            this.label125.Name = "label125";
            this.label125.Size = new System.Drawing.Size(202, 21);
            this.label125.TabIndex = 29;
            this.label125.Text = "键盘模式销售行缩放比例：";
            // 
            // panelLine33
            // 
            this.panelLine33.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine33.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine33.Controls.Add(this.txtBarcodeSubstring);
            this.panelLine33.Controls.Add(this.label83);
            this.panelLine33.CornerRadius = 8;
            this.panelLine33.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine33.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine33.Grp = 5;
            this.panelLine33.Location = new System.Drawing.Point(0, 4363);
            this.panelLine33.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine33.Name = "panelLine33";
            this.panelLine33.Size = new System.Drawing.Size(620, 46);
            this.panelLine33.TabIndex = 21;
            // 
            // txtBarcodeSubstring
            // 
            this.txtBarcodeSubstring.EnterToTab = false;
            this.txtBarcodeSubstring.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBarcodeSubstring.HintText = null;
            this.txtBarcodeSubstring.Location = new System.Drawing.Point(189, 11);
            this.txtBarcodeSubstring.MaxLength = 5;
            this.txtBarcodeSubstring.Name = "txtBarcodeSubstring";
            this.txtBarcodeSubstring.Size = new System.Drawing.Size(73, 26);
            this.txtBarcodeSubstring.TabIndex = 30;
            this.txtBarcodeSubstring.Text = "0";
            this.txtBarcodeSubstring.TextHeight = 0;
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label83.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label83.Location = new System.Drawing.Point(16, 13);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(154, 21);
            this.label83.TabIndex = 29;
            this.label83.Text = "条码查询截取位数：";
            // 
            // pnlSour
            // 
            this.pnlSour.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlSour.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlSour.Controls.Add(this.chkSour);
            this.pnlSour.Controls.Add(this.txtSour);
            this.pnlSour.Controls.Add(this.label171);
            this.pnlSour.CornerRadius = 8;
            this.pnlSour.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSour.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlSour.Grp = 5;
            this.pnlSour.Location = new System.Drawing.Point(0, 4317);
            this.pnlSour.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlSour.Name = "pnlSour";
            this.pnlSour.Size = new System.Drawing.Size(620, 46);
            this.pnlSour.TabIndex = 21;
            this.pnlSour.Visible = false;
            // 
            // chkSour
            // 
            this.chkSour.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkSour.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkSour.BackgroundImage")));
            this.chkSour.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkSour.Checked = false;
            this.chkSour.Location = new System.Drawing.Point(533, 8);
            this.chkSour.Name = "chkSour";
            this.chkSour.sGotText = "是";
            this.chkSour.Size = new System.Drawing.Size(72, 31);
            this.chkSour.sLostText = "     否";
            this.chkSour.TabIndex = 32;
            this.chkSour.TabStop = false;
            // 
            // txtSour
            // 
            this.txtSour.EnterToTab = false;
            this.txtSour.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSour.HintText = null;
            this.txtSour.Location = new System.Drawing.Point(186, 10);
            this.txtSour.MaxLength = 5;
            this.txtSour.Name = "txtSour";
            this.txtSour.Size = new System.Drawing.Size(73, 26);
            this.txtSour.TabIndex = 31;
            this.txtSour.Text = "11";
            this.txtSour.TextHeight = 0;
            // 
            // label171
            // 
            this.label171.AutoSize = true;
            this.label171.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label171.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label171.Location = new System.Drawing.Point(16, 13);
            this.label171.Name = "label171";
            this.label171.Size = new System.Drawing.Size(170, 21);
            this.label171.TabIndex = 30;
            this.label171.Text = "溯源码去掉最后位数：";
            // 
            // pnlFace
            // 
            this.pnlFace.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlFace.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlFace.Controls.Add(this.label148);
            this.pnlFace.Controls.Add(this.chkFaceVip);
            this.pnlFace.Controls.Add(this.label144);
            this.pnlFace.CornerRadius = 8;
            this.pnlFace.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFace.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlFace.Grp = 5;
            this.pnlFace.Location = new System.Drawing.Point(0, 4271);
            this.pnlFace.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlFace.Name = "pnlFace";
            this.pnlFace.Size = new System.Drawing.Size(620, 46);
            this.pnlFace.TabIndex = 21;
            this.pnlFace.Visible = false;
            // 
            // label148
            // 
            this.label148.AutoSize = true;
            this.label148.Font = new System.Drawing.Font("宋体", 9F);
            this.label148.ForeColor = System.Drawing.Color.White;
            this.label148.Location = new System.Drawing.Point(165, 23);
            this.label148.Name = "label148";
            this.label148.Size = new System.Drawing.Size(221, 12);
            this.label148.TabIndex = 13;
            this.label148.Text = "(已弃用，本参数请到后台系统参数设置)";
            // 
            // chkFaceVip
            // 
            this.chkFaceVip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkFaceVip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkFaceVip.BackgroundImage")));
            this.chkFaceVip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkFaceVip.Checked = true;
            this.chkFaceVip.Location = new System.Drawing.Point(533, 8);
            this.chkFaceVip.Name = "chkFaceVip";
            this.chkFaceVip.sGotText = "是";
            this.chkFaceVip.Size = new System.Drawing.Size(72, 31);
            this.chkFaceVip.sLostText = "     否";
            this.chkFaceVip.TabIndex = 10;
            this.chkFaceVip.TabStop = false;
            // 
            // label144
            // 
            this.label144.AutoSize = true;
            this.label144.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label144.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label144.Location = new System.Drawing.Point(16, 15);
            this.label144.Name = "label144";
            this.label144.Size = new System.Drawing.Size(154, 21);
            this.label144.TabIndex = 9;
            this.label144.Text = "是否开启会员刷脸：";
            // 
            // pnlAllCookies
            // 
            this.pnlAllCookies.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlAllCookies.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlAllCookies.Controls.Add(this.btnReLoadCookies);
            this.pnlAllCookies.Controls.Add(this.label140);
            this.pnlAllCookies.Controls.Add(this.chkAllCookies);
            this.pnlAllCookies.Controls.Add(this.label139);
            this.pnlAllCookies.CornerRadius = 8;
            this.pnlAllCookies.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAllCookies.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlAllCookies.Grp = 5;
            this.pnlAllCookies.Location = new System.Drawing.Point(0, 4225);
            this.pnlAllCookies.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlAllCookies.Name = "pnlAllCookies";
            this.pnlAllCookies.Size = new System.Drawing.Size(620, 46);
            this.pnlAllCookies.TabIndex = 21;
            // 
            // btnReLoadCookies
            // 
            this.btnReLoadCookies.BorderColor = System.Drawing.Color.Transparent;
            this.btnReLoadCookies.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReLoadCookies.BtnStyle = Bntex.ButtonStyle.Default;
            this.btnReLoadCookies.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnReLoadCookies.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnReLoadCookies.ButtonText = "重新加载";
            this.btnReLoadCookies.CardNo = null;
            this.btnReLoadCookies.CornerRadius = 8;
            this.btnReLoadCookies.EnterColor = System.Drawing.Color.Green;
            this.btnReLoadCookies.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnReLoadCookies.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReLoadCookies.Grp = 2;
            this.btnReLoadCookies.HotKey = "";
            this.btnReLoadCookies.IsPay = "0";
            this.btnReLoadCookies.Location = new System.Drawing.Point(291, 7);
            this.btnReLoadCookies.Name = "btnReLoadCookies";
            this.btnReLoadCookies.Size = new System.Drawing.Size(88, 30);
            this.btnReLoadCookies.TabIndex = 13;
            this.btnReLoadCookies.TabStop = false;
            this.btnReLoadCookies.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label140
            // 
            this.label140.AutoSize = true;
            this.label140.Font = new System.Drawing.Font("宋体", 9F);
            this.label140.ForeColor = System.Drawing.Color.Gray;
            this.label140.Location = new System.Drawing.Point(160, 20);
            this.label140.Name = "label140";
            this.label140.Size = new System.Drawing.Size(125, 12);
            this.label140.TabIndex = 12;
            this.label140.Text = "(内存小的不建议打开)";
            // 
            // chkAllCookies
            // 
            this.chkAllCookies.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAllCookies.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkAllCookies.BackgroundImage")));
            this.chkAllCookies.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkAllCookies.Checked = true;
            this.chkAllCookies.Location = new System.Drawing.Point(533, 8);
            this.chkAllCookies.Name = "chkAllCookies";
            this.chkAllCookies.sGotText = "是";
            this.chkAllCookies.Size = new System.Drawing.Size(72, 31);
            this.chkAllCookies.sLostText = "     否";
            this.chkAllCookies.TabIndex = 5;
            this.chkAllCookies.TabStop = false;
            // 
            // label139
            // 
            this.label139.AutoSize = true;
            this.label139.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label139.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label139.Location = new System.Drawing.Point(16, 13);
            this.label139.Name = "label139";
            this.label139.Size = new System.Drawing.Size(138, 21);
            this.label139.TabIndex = 4;
            this.label139.Text = "是否采用缓存机制";
            // 
            // pnlShowCartItemSubNo
            // 
            this.pnlShowCartItemSubNo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlShowCartItemSubNo.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlShowCartItemSubNo.Controls.Add(this.chkShowCartItemSubNo);
            this.pnlShowCartItemSubNo.Controls.Add(this.label142);
            this.pnlShowCartItemSubNo.CornerRadius = 8;
            this.pnlShowCartItemSubNo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlShowCartItemSubNo.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlShowCartItemSubNo.Grp = 5;
            this.pnlShowCartItemSubNo.Location = new System.Drawing.Point(0, 4133);
            this.pnlShowCartItemSubNo.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlShowCartItemSubNo.Name = "pnlShowCartItemSubNo";
            this.pnlShowCartItemSubNo.Size = new System.Drawing.Size(620, 46);
            this.pnlShowCartItemSubNo.TabIndex = 22;
            this.pnlShowCartItemSubNo.Visible = false;
            // 
            // chkShowCartItemSubNo
            // 
            this.chkShowCartItemSubNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowCartItemSubNo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkShowCartItemSubNo.BackgroundImage")));
            this.chkShowCartItemSubNo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkShowCartItemSubNo.Checked = true;
            this.chkShowCartItemSubNo.Location = new System.Drawing.Point(533, 8);
            this.chkShowCartItemSubNo.Name = "chkShowCartItemSubNo";
            this.chkShowCartItemSubNo.sGotText = "是";
            this.chkShowCartItemSubNo.Size = new System.Drawing.Size(72, 31);
            this.chkShowCartItemSubNo.sLostText = "     否";
            this.chkShowCartItemSubNo.TabIndex = 8;
            this.chkShowCartItemSubNo.TabStop = false;
            // 
            // label142
            // 
            this.label142.AutoSize = true;
            this.label142.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label142.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label142.Location = new System.Drawing.Point(16, 15);
            this.label142.Name = "label142";
            this.label142.Size = new System.Drawing.Size(218, 21);
            this.label142.TabIndex = 7;
            this.label142.Text = "加入购物车时是否显示货号：";
            // 
            // pnlQuerySaleRePay
            // 
            this.pnlQuerySaleRePay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlQuerySaleRePay.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlQuerySaleRePay.Controls.Add(this.chkQuerySaleRePay);
            this.pnlQuerySaleRePay.Controls.Add(this.label163);
            this.pnlQuerySaleRePay.CornerRadius = 8;
            this.pnlQuerySaleRePay.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlQuerySaleRePay.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlQuerySaleRePay.Grp = 5;
            this.pnlQuerySaleRePay.Location = new System.Drawing.Point(0, 4179);
            this.pnlQuerySaleRePay.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlQuerySaleRePay.Name = "pnlQuerySaleRePay";
            this.pnlQuerySaleRePay.Size = new System.Drawing.Size(620, 46);
            this.pnlQuerySaleRePay.TabIndex = 22;
            // 
            // chkQuerySaleRePay
            // 
            this.chkQuerySaleRePay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkQuerySaleRePay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkQuerySaleRePay.BackgroundImage")));
            this.chkQuerySaleRePay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkQuerySaleRePay.Checked = false;
            this.chkQuerySaleRePay.Location = new System.Drawing.Point(533, 8);
            this.chkQuerySaleRePay.Name = "chkQuerySaleRePay";
            this.chkQuerySaleRePay.sGotText = "是";
            this.chkQuerySaleRePay.Size = new System.Drawing.Size(72, 31);
            this.chkQuerySaleRePay.sLostText = "     否";
            this.chkQuerySaleRePay.TabIndex = 5;
            this.chkQuerySaleRePay.TabStop = false;
            // 
            // label163
            // 
            this.label163.AutoSize = true;
            this.label163.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label163.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label163.Location = new System.Drawing.Point(16, 13);
            this.label163.Name = "label163";
            this.label163.Size = new System.Drawing.Size(282, 21);
            this.label163.TabIndex = 4;
            this.label163.Text = "销售查询界面的按单退货强制原路返回";
            // 
            // pnlPing
            // 
            this.pnlPing.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlPing.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlPing.Controls.Add(this.chkPing);
            this.pnlPing.Controls.Add(this.label135);
            this.pnlPing.Controls.Add(this.label136);
            this.pnlPing.CornerRadius = 8;
            this.pnlPing.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPing.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlPing.Grp = 5;
            this.pnlPing.Location = new System.Drawing.Point(0, 4041);
            this.pnlPing.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlPing.Name = "pnlPing";
            this.pnlPing.Size = new System.Drawing.Size(620, 46);
            this.pnlPing.TabIndex = 21;
            // 
            // chkPing
            // 
            this.chkPing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkPing.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkPing.BackgroundImage")));
            this.chkPing.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkPing.Checked = true;
            this.chkPing.Location = new System.Drawing.Point(533, 5);
            this.chkPing.Name = "chkPing";
            this.chkPing.sGotText = "是";
            this.chkPing.Size = new System.Drawing.Size(72, 31);
            this.chkPing.sLostText = "     否";
            this.chkPing.TabIndex = 6;
            this.chkPing.TabStop = false;
            // 
            // label135
            // 
            this.label135.AutoSize = true;
            this.label135.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label135.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label135.Location = new System.Drawing.Point(16, 12);
            this.label135.Name = "label135";
            this.label135.Size = new System.Drawing.Size(284, 21);
            this.label135.TabIndex = 4;
            this.label135.Text = "是否采用Ping方式识别网络是否联网：";
            // 
            // label136
            // 
            this.label136.AutoSize = true;
            this.label136.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label136.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label136.Location = new System.Drawing.Point(15, 10);
            this.label136.Name = "label136";
            this.label136.Size = new System.Drawing.Size(218, 21);
            this.label136.TabIndex = 5;
            this.label136.Text = "销售查询条码是否显示输入码";
            // 
            // pnlCtrlHomeTray
            // 
            this.pnlCtrlHomeTray.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlCtrlHomeTray.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlCtrlHomeTray.Controls.Add(this.chkCtrlHomeTray);
            this.pnlCtrlHomeTray.Controls.Add(this.label159);
            this.pnlCtrlHomeTray.CornerRadius = 8;
            this.pnlCtrlHomeTray.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCtrlHomeTray.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlCtrlHomeTray.Grp = 5;
            this.pnlCtrlHomeTray.Location = new System.Drawing.Point(0, 4087);
            this.pnlCtrlHomeTray.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlCtrlHomeTray.Name = "pnlCtrlHomeTray";
            this.pnlCtrlHomeTray.Size = new System.Drawing.Size(620, 46);
            this.pnlCtrlHomeTray.TabIndex = 21;
            // 
            // chkCtrlHomeTray
            // 
            this.chkCtrlHomeTray.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkCtrlHomeTray.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkCtrlHomeTray.BackgroundImage")));
            this.chkCtrlHomeTray.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkCtrlHomeTray.Checked = false;
            this.chkCtrlHomeTray.Location = new System.Drawing.Point(535, 8);
            this.chkCtrlHomeTray.Name = "chkCtrlHomeTray";
            this.chkCtrlHomeTray.sGotText = "是";
            this.chkCtrlHomeTray.Size = new System.Drawing.Size(72, 31);
            this.chkCtrlHomeTray.sLostText = "     否";
            this.chkCtrlHomeTray.TabIndex = 3;
            this.chkCtrlHomeTray.TabStop = false;
            // 
            // label159
            // 
            this.label159.AutoSize = true;
            this.label159.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label159.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label159.Location = new System.Drawing.Point(16, 13);
            this.label159.Name = "label159";
            this.label159.Size = new System.Drawing.Size(191, 21);
            this.label159.TabIndex = 2;
            this.label159.Text = "Ctrl+Home最小化到托盘";
            // 
            // pnlIsShowInputBarCode
            // 
            this.pnlIsShowInputBarCode.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlIsShowInputBarCode.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlIsShowInputBarCode.Controls.Add(this.chkIsShowInputBarCode);
            this.pnlIsShowInputBarCode.Controls.Add(this.label134);
            this.pnlIsShowInputBarCode.CornerRadius = 8;
            this.pnlIsShowInputBarCode.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlIsShowInputBarCode.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlIsShowInputBarCode.Grp = 5;
            this.pnlIsShowInputBarCode.Location = new System.Drawing.Point(0, 3995);
            this.pnlIsShowInputBarCode.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlIsShowInputBarCode.Name = "pnlIsShowInputBarCode";
            this.pnlIsShowInputBarCode.Size = new System.Drawing.Size(620, 46);
            this.pnlIsShowInputBarCode.TabIndex = 21;
            this.pnlIsShowInputBarCode.Visible = false;
            // 
            // chkIsShowInputBarCode
            // 
            this.chkIsShowInputBarCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsShowInputBarCode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsShowInputBarCode.BackgroundImage")));
            this.chkIsShowInputBarCode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsShowInputBarCode.Checked = true;
            this.chkIsShowInputBarCode.Location = new System.Drawing.Point(534, 8);
            this.chkIsShowInputBarCode.Name = "chkIsShowInputBarCode";
            this.chkIsShowInputBarCode.sGotText = "是";
            this.chkIsShowInputBarCode.Size = new System.Drawing.Size(72, 31);
            this.chkIsShowInputBarCode.sLostText = "     否";
            this.chkIsShowInputBarCode.TabIndex = 3;
            this.chkIsShowInputBarCode.TabStop = false;
            // 
            // label134
            // 
            this.label134.AutoSize = true;
            this.label134.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label134.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label134.Location = new System.Drawing.Point(16, 13);
            this.label134.Name = "label134";
            this.label134.Size = new System.Drawing.Size(218, 21);
            this.label134.TabIndex = 2;
            this.label134.Text = "销售查询条码是否显示输入码";
            // 
            // panelLine69
            // 
            this.panelLine69.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine69.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine69.Controls.Add(this.chkIsMoveItemToLast);
            this.panelLine69.Controls.Add(this.label131);
            this.panelLine69.CornerRadius = 8;
            this.panelLine69.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine69.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine69.Grp = 5;
            this.panelLine69.Location = new System.Drawing.Point(0, 3949);
            this.panelLine69.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine69.Name = "panelLine69";
            this.panelLine69.Size = new System.Drawing.Size(620, 46);
            this.panelLine69.TabIndex = 71;
            // 
            // chkIsMoveItemToLast
            // 
            this.chkIsMoveItemToLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsMoveItemToLast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsMoveItemToLast.BackgroundImage")));
            this.chkIsMoveItemToLast.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsMoveItemToLast.Checked = false;
            this.chkIsMoveItemToLast.Location = new System.Drawing.Point(537, 10);
            this.chkIsMoveItemToLast.Name = "chkIsMoveItemToLast";
            this.chkIsMoveItemToLast.sGotText = "是";
            this.chkIsMoveItemToLast.Size = new System.Drawing.Size(72, 31);
            this.chkIsMoveItemToLast.sLostText = "     否";
            this.chkIsMoveItemToLast.TabIndex = 1;
            this.chkIsMoveItemToLast.TabStop = false;
            // 
            // label131
            // 
            this.label131.AutoSize = true;
            this.label131.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label131.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label131.Location = new System.Drawing.Point(16, 15);
            this.label131.Name = "label131";
            this.label131.Size = new System.Drawing.Size(234, 21);
            this.label131.TabIndex = 0;
            this.label131.Text = "是否把加购的商品置于最后显示";
            // 
            // panelLine65
            // 
            this.panelLine65.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine65.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine65.Controls.Add(this.chkIsOpenBK);
            this.panelLine65.Controls.Add(this.label123);
            this.panelLine65.CornerRadius = 8;
            this.panelLine65.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine65.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine65.Grp = 5;
            this.panelLine65.Location = new System.Drawing.Point(0, 3903);
            this.panelLine65.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine65.Name = "panelLine65";
            this.panelLine65.Size = new System.Drawing.Size(620, 46);
            this.panelLine65.TabIndex = 70;
            this.panelLine65.Visible = false;
            // 
            // chkIsOpenBK
            // 
            this.chkIsOpenBK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsOpenBK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsOpenBK.BackgroundImage")));
            this.chkIsOpenBK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsOpenBK.Checked = true;
            this.chkIsOpenBK.Location = new System.Drawing.Point(537, 10);
            this.chkIsOpenBK.Name = "chkIsOpenBK";
            this.chkIsOpenBK.sGotText = "是";
            this.chkIsOpenBK.Size = new System.Drawing.Size(72, 31);
            this.chkIsOpenBK.sLostText = "     否";
            this.chkIsOpenBK.TabIndex = 1;
            this.chkIsOpenBK.TabStop = false;
            // 
            // label123
            // 
            this.label123.AutoSize = true;
            this.label123.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label123.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label123.Location = new System.Drawing.Point(16, 15);
            this.label123.Name = "label123";
            this.label123.Size = new System.Drawing.Size(170, 21);
            this.label123.TabIndex = 0;
            this.label123.Text = "是否开启帮刻无人值守";
            // 
            // panelLine62
            // 
            this.panelLine62.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine62.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine62.Controls.Add(this.chkIsAllowChgSearchType);
            this.panelLine62.Controls.Add(this.label120);
            this.panelLine62.CornerRadius = 8;
            this.panelLine62.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine62.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine62.Grp = 5;
            this.panelLine62.Location = new System.Drawing.Point(0, 3857);
            this.panelLine62.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine62.Name = "panelLine62";
            this.panelLine62.Size = new System.Drawing.Size(620, 46);
            this.panelLine62.TabIndex = 69;
            // 
            // chkIsAllowChgSearchType
            // 
            this.chkIsAllowChgSearchType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsAllowChgSearchType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsAllowChgSearchType.BackgroundImage")));
            this.chkIsAllowChgSearchType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsAllowChgSearchType.Checked = true;
            this.chkIsAllowChgSearchType.Location = new System.Drawing.Point(537, 10);
            this.chkIsAllowChgSearchType.Name = "chkIsAllowChgSearchType";
            this.chkIsAllowChgSearchType.sGotText = "是";
            this.chkIsAllowChgSearchType.Size = new System.Drawing.Size(72, 31);
            this.chkIsAllowChgSearchType.sLostText = "     否";
            this.chkIsAllowChgSearchType.TabIndex = 1;
            this.chkIsAllowChgSearchType.TabStop = false;
            // 
            // label120
            // 
            this.label120.AutoSize = true;
            this.label120.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label120.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label120.Location = new System.Drawing.Point(16, 15);
            this.label120.Name = "label120";
            this.label120.Size = new System.Drawing.Size(273, 21);
            this.label120.TabIndex = 0;
            this.label120.Text = "销售界面精确/模糊查询是否允许切换";
            // 
            // panelLine61
            // 
            this.panelLine61.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine61.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine61.Controls.Add(this.chkIsAmtAddComma);
            this.panelLine61.Controls.Add(this.label119);
            this.panelLine61.CornerRadius = 8;
            this.panelLine61.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine61.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine61.Grp = 5;
            this.panelLine61.Location = new System.Drawing.Point(0, 3811);
            this.panelLine61.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine61.Name = "panelLine61";
            this.panelLine61.Size = new System.Drawing.Size(620, 46);
            this.panelLine61.TabIndex = 68;
            // 
            // chkIsAmtAddComma
            // 
            this.chkIsAmtAddComma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsAmtAddComma.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsAmtAddComma.BackgroundImage")));
            this.chkIsAmtAddComma.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsAmtAddComma.Checked = false;
            this.chkIsAmtAddComma.Location = new System.Drawing.Point(537, 10);
            this.chkIsAmtAddComma.Name = "chkIsAmtAddComma";
            this.chkIsAmtAddComma.sGotText = "是";
            this.chkIsAmtAddComma.Size = new System.Drawing.Size(72, 31);
            this.chkIsAmtAddComma.sLostText = "     否";
            this.chkIsAmtAddComma.TabIndex = 1;
            this.chkIsAmtAddComma.TabStop = false;
            // 
            // label119
            // 
            this.label119.AutoSize = true;
            this.label119.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label119.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label119.Location = new System.Drawing.Point(16, 15);
            this.label119.Name = "label119";
            this.label119.Size = new System.Drawing.Size(266, 21);
            this.label119.TabIndex = 0;
            this.label119.Text = "销售界面金额是否每三位加一个逗号";
            // 
            // pnlbdjviptj
            // 
            this.pnlbdjviptj.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlbdjviptj.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlbdjviptj.Controls.Add(this.chkweightCodeOrgPri);
            this.pnlbdjviptj.Controls.Add(this.label166);
            this.pnlbdjviptj.CornerRadius = 8;
            this.pnlbdjviptj.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlbdjviptj.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlbdjviptj.Grp = 5;
            this.pnlbdjviptj.Location = new System.Drawing.Point(0, 3765);
            this.pnlbdjviptj.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlbdjviptj.Name = "pnlbdjviptj";
            this.pnlbdjviptj.Size = new System.Drawing.Size(620, 46);
            this.pnlbdjviptj.TabIndex = 68;
            // 
            // chkweightCodeOrgPri
            // 
            this.chkweightCodeOrgPri.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkweightCodeOrgPri.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkweightCodeOrgPri.BackgroundImage")));
            this.chkweightCodeOrgPri.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkweightCodeOrgPri.Checked = false;
            this.chkweightCodeOrgPri.Location = new System.Drawing.Point(535, 8);
            this.chkweightCodeOrgPri.Name = "chkweightCodeOrgPri";
            this.chkweightCodeOrgPri.sGotText = "是";
            this.chkweightCodeOrgPri.Size = new System.Drawing.Size(72, 31);
            this.chkweightCodeOrgPri.sLostText = "     否";
            this.chkweightCodeOrgPri.TabIndex = 3;
            this.chkweightCodeOrgPri.TabStop = false;
            // 
            // label166
            // 
            this.label166.AutoSize = true;
            this.label166.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label166.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label166.Location = new System.Drawing.Point(16, 13);
            this.label166.Name = "label166";
            this.label166.Size = new System.Drawing.Size(284, 21);
            this.label166.TabIndex = 2;
            this.label166.Text = "扫18位秤重码原价是否是商品档案价格";
            // 
            // pnlClothCM
            // 
            this.pnlClothCM.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlClothCM.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlClothCM.Controls.Add(this.btnCXClothCM);
            this.pnlClothCM.Controls.Add(this.label175);
            this.pnlClothCM.CornerRadius = 8;
            this.pnlClothCM.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlClothCM.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlClothCM.Grp = 5;
            this.pnlClothCM.Location = new System.Drawing.Point(0, 3719);
            this.pnlClothCM.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlClothCM.Name = "pnlClothCM";
            this.pnlClothCM.Size = new System.Drawing.Size(620, 46);
            this.pnlClothCM.TabIndex = 68;
            this.pnlClothCM.Visible = false;
            // 
            // btnCXClothCM
            // 
            this.btnCXClothCM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        }
    }
}
