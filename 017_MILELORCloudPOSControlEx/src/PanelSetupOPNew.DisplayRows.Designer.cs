namespace MILELOR.Cloud.POS.ControlEx
{
    partial class PanelSetupOPNew : System.Windows.Forms.UserControl
    {    
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelSetupOPNew));
            this.label58.TabIndex = 6;
            this.label58.Text = "会员储值加减是否使用定制支付:";
            // 
            // panelLine64
            // 
            this.panelLine64.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.panelLine64.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine64.Controls.Add(this.chkIsShowSaleOrderNum);
            this.panelLine64.Controls.Add(this.label122);
            this.panelLine64.CornerRadius = 8;
            this.panelLine64.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine64.GotColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panelLine64.Grp = 5;
            this.panelLine64.Location = new System.Drawing.Point(0, 1039);
            this.panelLine64.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine64.Name = "panelLine64";
            this.panelLine64.Size = new System.Drawing.Size(620, 46);
            this.panelLine64.TabIndex = 46;
            // 
            // chkIsShowSaleOrderNum
            // 
            this.chkIsShowSaleOrderNum.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chkIsShowSaleOrderNum.BackgroundImage = (System.Drawing.Image)resources.GetObject("chkIsShowSaleOrderNum.BackgroundImage");
            this.chkIsShowSaleOrderNum.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsShowSaleOrderNum.Checked = false;
            this.chkIsShowSaleOrderNum.Location = new System.Drawing.Point(537, 10);
            this.chkIsShowSaleOrderNum.Name = "chkIsShowSaleOrderNum";
            this.chkIsShowSaleOrderNum.sGotText = "是";
            this.chkIsShowSaleOrderNum.Size = new System.Drawing.Size(72, 31);
            this.chkIsShowSaleOrderNum.sLostText = "     否";
            this.chkIsShowSaleOrderNum.TabIndex = 7;
            this.chkIsShowSaleOrderNum.TabStop = false;
            // 
            // label122
            // 
            this.label122.AutoSize = true;
            this.label122.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label122.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label122.Location = new System.Drawing.Point(16, 15);
            this.label122.Name = "label122";
            this.label122.Size = new System.Drawing.Size(126, 21);
            this.label122.TabIndex = 6;
            this.label122.Text = "是否显示订单数:";
            // 
            // panelLine18
            // 
            this.panelLine18.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.panelLine18.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine18.Controls.Add(this.chkShowOrderNum);
            this.panelLine18.Controls.Add(this.label22);
            this.panelLine18.CornerRadius = 8;
            this.panelLine18.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine18.GotColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panelLine18.Grp = 5;
            this.panelLine18.Location = new System.Drawing.Point(0, 993);
            this.panelLine18.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine18.Name = "panelLine18";
            this.panelLine18.Size = new System.Drawing.Size(620, 46);
            this.panelLine18.TabIndex = 45;
            // 
            // chkShowOrderNum
            // 
            this.chkShowOrderNum.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chkShowOrderNum.BackgroundImage = (System.Drawing.Image)resources.GetObject("chkShowOrderNum.BackgroundImage");
            this.chkShowOrderNum.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkShowOrderNum.Checked = false;
            this.chkShowOrderNum.Location = new System.Drawing.Point(537, 10);
            this.chkShowOrderNum.Name = "chkShowOrderNum";
            this.chkShowOrderNum.sGotText = "是";
            this.chkShowOrderNum.Size = new System.Drawing.Size(72, 31);
            this.chkShowOrderNum.sLostText = "     否";
            this.chkShowOrderNum.TabIndex = 7;
            this.chkShowOrderNum.TabStop = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label22.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label22.Location = new System.Drawing.Point(16, 15);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(126, 21);
            this.label22.TabIndex = 6;
            this.label22.Text = "是否显示挂单数:";
            // 
            // panelLine12
            // 
            this.panelLine12.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.panelLine12.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine12.Controls.Add(this.chkRemoteSaveSale);
            this.panelLine12.Controls.Add(this.label39);
            this.panelLine12.CornerRadius = 8;
            this.panelLine12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine12.GotColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panelLine12.Grp = 5;
            this.panelLine12.Location = new System.Drawing.Point(0, 947);
            this.panelLine12.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine12.Name = "panelLine12";
            this.panelLine12.Size = new System.Drawing.Size(620, 46);
            this.panelLine12.TabIndex = 40;
            // 
            // chkRemoteSaveSale
            // 
            this.chkRemoteSaveSale.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chkRemoteSaveSale.BackgroundImage = (System.Drawing.Image)resources.GetObject("chkRemoteSaveSale.BackgroundImage");
            this.chkRemoteSaveSale.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkRemoteSaveSale.Checked = false;
            this.chkRemoteSaveSale.Location = new System.Drawing.Point(537, 10);
            this.chkRemoteSaveSale.Name = "chkRemoteSaveSale";
            this.chkRemoteSaveSale.sGotText = "是";
            this.chkRemoteSaveSale.Size = new System.Drawing.Size(72, 31);
            this.chkRemoteSaveSale.sLostText = "     否";
            this.chkRemoteSaveSale.TabIndex = 1;
            this.chkRemoteSaveSale.TabStop = false;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label39.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label39.Location = new System.Drawing.Point(16, 15);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(158, 21);
            this.label39.TabIndex = 0;
            this.label39.Text = "是否开启远程挂取单:";
            // 
            // panelLine46
            // 
            this.panelLine46.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.panelLine46.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine46.Controls.Add(this.ChkUploadData);
            this.panelLine46.Controls.Add(this.label106);
            this.panelLine46.CornerRadius = 8;
            this.panelLine46.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine46.GotColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panelLine46.Grp = 5;
            this.panelLine46.Location = new System.Drawing.Point(0, 797);
            this.panelLine46.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine46.Name = "panelLine46";
            this.panelLine46.Size = new System.Drawing.Size(620, 50);
            this.panelLine46.TabIndex = 37;
            // 
            // ChkUploadData
            // 
            this.ChkUploadData.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ChkUploadData.BackgroundImage = (System.Drawing.Image)resources.GetObject("ChkUploadData.BackgroundImage");
            this.ChkUploadData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ChkUploadData.Checked = false;
            this.ChkUploadData.Location = new System.Drawing.Point(537, 11);
            this.ChkUploadData.Name = "ChkUploadData";
            this.ChkUploadData.sGotText = "是";
            this.ChkUploadData.Size = new System.Drawing.Size(72, 31);
            this.ChkUploadData.sLostText = "     否";
            this.ChkUploadData.TabIndex = 1;
            this.ChkUploadData.TabStop = false;
            // 
            // label106
            // 
            this.label106.AutoSize = true;
            this.label106.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label106.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label106.Location = new System.Drawing.Point(16, 15);
            this.label106.Name = "label106";
            this.label106.Size = new System.Drawing.Size(202, 21);
            this.label106.TabIndex = 0;
            this.label106.Text = "交班是否先上传未上传数据";
            // 
            // pmlNewCusPayOnlySel
            // 
            this.pmlNewCusPayOnlySel.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.pmlNewCusPayOnlySel.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pmlNewCusPayOnlySel.Controls.Add(this.chkpmlNewCusPayOnlySel);
            this.pmlNewCusPayOnlySel.Controls.Add(this.label160);
            this.pmlNewCusPayOnlySel.CornerRadius = 8;
            this.pmlNewCusPayOnlySel.Dock = System.Windows.Forms.DockStyle.Top;
            this.pmlNewCusPayOnlySel.GotColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.pmlNewCusPayOnlySel.Grp = 5;
            this.pmlNewCusPayOnlySel.Location = new System.Drawing.Point(0, 847);
            this.pmlNewCusPayOnlySel.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.pmlNewCusPayOnlySel.Name = "pmlNewCusPayOnlySel";
            this.pmlNewCusPayOnlySel.Size = new System.Drawing.Size(620, 50);
            this.pmlNewCusPayOnlySel.TabIndex = 37;
            // 
            // chkpmlNewCusPayOnlySel
            // 
            this.chkpmlNewCusPayOnlySel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chkpmlNewCusPayOnlySel.BackgroundImage = (System.Drawing.Image)resources.GetObject("chkpmlNewCusPayOnlySel.BackgroundImage");
            this.chkpmlNewCusPayOnlySel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkpmlNewCusPayOnlySel.Checked = false;
            this.chkpmlNewCusPayOnlySel.Location = new System.Drawing.Point(537, 10);
            this.chkpmlNewCusPayOnlySel.Name = "chkpmlNewCusPayOnlySel";
            this.chkpmlNewCusPayOnlySel.sGotText = "是";
            this.chkpmlNewCusPayOnlySel.Size = new System.Drawing.Size(72, 31);
            this.chkpmlNewCusPayOnlySel.sLostText = "     否";
            this.chkpmlNewCusPayOnlySel.TabIndex = 3;
            this.chkpmlNewCusPayOnlySel.TabStop = false;
            // 
            // label160
            // 
            this.label160.AutoSize = true;
            this.label160.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label160.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label160.Location = new System.Drawing.Point(16, 14);
            this.label160.Name = "label160";
            this.label160.Size = new System.Drawing.Size(282, 21);
            this.label160.TabIndex = 2;
            this.label160.Text = "新结算界面自定义付款方式是否仅选中";
            // 
            // pnlNewCusPayIsOK
            // 
            this.pnlNewCusPayIsOK.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.pnlNewCusPayIsOK.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlNewCusPayIsOK.Controls.Add(this.chkNewCusPayIsOK);
            this.pnlNewCusPayIsOK.Controls.Add(this.label161);
            this.pnlNewCusPayIsOK.CornerRadius = 8;
            this.pnlNewCusPayIsOK.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNewCusPayIsOK.GotColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.pnlNewCusPayIsOK.Grp = 5;
            this.pnlNewCusPayIsOK.Location = new System.Drawing.Point(0, 897);
            this.pnlNewCusPayIsOK.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.pnlNewCusPayIsOK.Name = "pnlNewCusPayIsOK";
            this.pnlNewCusPayIsOK.Size = new System.Drawing.Size(620, 50);
            this.pnlNewCusPayIsOK.TabIndex = 37;
            // 
            // chkNewCusPayIsOK
            // 
            this.chkNewCusPayIsOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chkNewCusPayIsOK.BackgroundImage = (System.Drawing.Image)resources.GetObject("chkNewCusPayIsOK.BackgroundImage");
            this.chkNewCusPayIsOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkNewCusPayIsOK.Checked = false;
            this.chkNewCusPayIsOK.Location = new System.Drawing.Point(537, 10);
            this.chkNewCusPayIsOK.Name = "chkNewCusPayIsOK";
            this.chkNewCusPayIsOK.sGotText = "是";
            this.chkNewCusPayIsOK.Size = new System.Drawing.Size(72, 31);
            this.chkNewCusPayIsOK.sLostText = "     否";
            this.chkNewCusPayIsOK.TabIndex = 4;
            this.chkNewCusPayIsOK.TabStop = false;
            // 
            // label161
            // 
            this.label161.AutoSize = true;
            this.label161.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label161.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label161.Location = new System.Drawing.Point(16, 15);
            this.label161.Name = "label161";
            this.label161.Size = new System.Drawing.Size(298, 21);
            this.label161.TabIndex = 3;
            this.label161.Text = "新结算界面自定义付款方式是否弹窗确认";
            // 
            // pnlTouchTwoCls
            // 
            this.pnlTouchTwoCls.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.pnlTouchTwoCls.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlTouchTwoCls.Controls.Add(this.ChkTouchTwoCls);
            this.pnlTouchTwoCls.Controls.Add(this.label146);
            this.pnlTouchTwoCls.Controls.Add(this.label147);
            this.pnlTouchTwoCls.CornerRadius = 8;
            this.pnlTouchTwoCls.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTouchTwoCls.GotColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.pnlTouchTwoCls.Grp = 5;
            this.pnlTouchTwoCls.Location = new System.Drawing.Point(0, 747);
            this.pnlTouchTwoCls.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.pnlTouchTwoCls.Name = "pnlTouchTwoCls";
            this.pnlTouchTwoCls.Size = new System.Drawing.Size(620, 50);
            this.pnlTouchTwoCls.TabIndex = 37;
            // 
            // ChkTouchTwoCls
            // 
            this.ChkTouchTwoCls.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ChkTouchTwoCls.BackgroundImage = (System.Drawing.Image)resources.GetObject("ChkTouchTwoCls.BackgroundImage");
            this.ChkTouchTwoCls.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ChkTouchTwoCls.Checked = false;
            this.ChkTouchTwoCls.Location = new System.Drawing.Point(537, 10);
            this.ChkTouchTwoCls.Name = "ChkTouchTwoCls";
            this.ChkTouchTwoCls.sGotText = "是";
            this.ChkTouchTwoCls.Size = new System.Drawing.Size(72, 31);
            this.ChkTouchTwoCls.sLostText = "     否";
            this.ChkTouchTwoCls.TabIndex = 13;
            this.ChkTouchTwoCls.TabStop = false;
            // 
            // label146
            // 
            this.label146.AutoSize = true;
            this.label146.Font = new System.Drawing.Font("宋体", 9F);
            this.label146.ForeColor = System.Drawing.Color.Gray;
            this.label146.Location = new System.Drawing.Point(18, 36);
            this.label146.Name = "label146";
            this.label146.Size = new System.Drawing.Size(125, 12);
            this.label146.TabIndex = 12;
            this.label146.Text = "(需要重启软件后生效)";
            // 
            // label147
            // 
            this.label147.AutoSize = true;
            this.label147.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label147.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label147.Location = new System.Drawing.Point(16, 5);
            this.label147.Name = "label147";
            this.label147.Size = new System.Drawing.Size(280, 21);
            this.label147.TabIndex = 11;
            this.label147.Text = "(非新版AI界面)是否支持两行商品分类:";
            // 
            // panelLine8
            // 
            this.panelLine8.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.panelLine8.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine8.Controls.Add(this.label10);
            this.panelLine8.Controls.Add(this.ChkNotShowCls);
            this.panelLine8.Controls.Add(this.label9);
            this.panelLine8.CornerRadius = 8;
            this.panelLine8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine8.GotColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panelLine8.Grp = 5;
            this.panelLine8.Location = new System.Drawing.Point(0, 679);
            this.panelLine8.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine8.Name = "panelLine8";
            this.panelLine8.Size = new System.Drawing.Size(620, 68);
            this.panelLine8.TabIndex = 29;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("宋体", 9F);
            this.label10.ForeColor = System.Drawing.Color.Gray;
            this.label10.Location = new System.Drawing.Point(16, 43);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(125, 12);
            this.label10.TabIndex = 10;
            this.label10.Text = "(需要重启软件后生效)";
            // 
            // ChkNotShowCls
            // 
            this.ChkNotShowCls.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ChkNotShowCls.BackgroundImage = (System.Drawing.Image)resources.GetObject("ChkNotShowCls.BackgroundImage");
            this.ChkNotShowCls.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ChkNotShowCls.Checked = false;
            this.ChkNotShowCls.Location = new System.Drawing.Point(537, 26);
            this.ChkNotShowCls.Name = "ChkNotShowCls";
            this.ChkNotShowCls.sGotText = "是";
            this.ChkNotShowCls.Size = new System.Drawing.Size(72, 31);
            this.ChkNotShowCls.sLostText = "     否";
            this.ChkNotShowCls.TabIndex = 1;
            this.ChkNotShowCls.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label9.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label9.Location = new System.Drawing.Point(16, 12);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(174, 21);
            this.label9.TabIndex = 0;
            this.label9.Text = "是否不显示【预置类】:";
            // 
            // panelLine11
            // 
            this.panelLine11.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.panelLine11.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine11.Controls.Add(this.label53);
            this.panelLine11.Controls.Add(this.label49);
            this.panelLine11.Controls.Add(this.cboItemMode);
            this.panelLine11.Controls.Add(this.lblFontShow);
            this.panelLine11.Controls.Add(this.btnNameFont);
            this.panelLine11.Controls.Add(this.label2);
            this.panelLine11.Controls.Add(this.label36);
            this.panelLine11.Controls.Add(this.label32);
            this.panelLine11.Controls.Add(this.label33);
            this.panelLine11.CornerRadius = 8;
            this.panelLine11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine11.GotColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panelLine11.Grp = 5;
            this.panelLine11.Location = new System.Drawing.Point(0, 585);
            this.panelLine11.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine11.Name = "panelLine11";
            this.panelLine11.Size = new System.Drawing.Size(620, 47);
            this.panelLine11.TabIndex = 40;
            this.panelLine11.Visible = false;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label53.ForeColor = System.Drawing.Color.White;
            this.label53.Location = new System.Drawing.Point(271, 21);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(269, 12);
            this.label53.TabIndex = 24;
            this.label53.Text = "(分辨率小于或等于1024时只有一行最多显示四列)";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label49.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label49.Location = new System.Drawing.Point(16, 15);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(122, 21);
            this.label49.TabIndex = 23;
            this.label49.Text = "商品列表模式：";
            // 
            // cboItemMode
            // 
            this.cboItemMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboItemMode.FormattingEnabled = true;
            this.cboItemMode.Items.AddRange(new object[] {
            "一行六列",
            "一行五列",
            "一行四列",
            "一行三列"});
            this.cboItemMode.Location = new System.Drawing.Point(142, 15);
            this.cboItemMode.Name = "cboItemMode";
            this.cboItemMode.Size = new System.Drawing.Size(121, 20);
            this.cboItemMode.TabIndex = 22;
            // 
            // lblFontShow
            // 
            this.lblFontShow.AutoSize = true;
            this.lblFontShow.BackColor = System.Drawing.Color.Transparent;
            this.lblFontShow.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblFontShow.BorderSides = LabelEx.EBorderSides.None;
            this.lblFontShow.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblFontShow.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblFontShow.BorderWidth = 1;
            this.lblFontShow.Font = new System.Drawing.Font("黑体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFontShow.ForeColor = System.Drawing.Color.White;
            this.lblFontShow.FunckeyHeight = 15;
            this.lblFontShow.FuncKeyText = "";
            this.lblFontShow.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblFontShow.Location = new System.Drawing.Point(241, 116);
            this.lblFontShow.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblFontShow.Name = "lblFontShow";
            this.lblFontShow.Size = new System.Drawing.Size(39, 15);
            this.lblFontShow.TabIndex = 21;
            this.lblFontShow.Text = "字体";
            this.lblFontShow.Visible = false;
            // 
            // btnNameFont
            // 
            this.btnNameFont.BorderColor = System.Drawing.Color.Transparent;
            this.btnNameFont.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNameFont.BtnStyle = Bntex.ButtonStyle.Default;
            this.btnNameFont.ButtonGotColor = System.Drawing.Color.Green;
            this.btnNameFont.ButtonLostColor = System.Drawing.Color.Green;
            this.btnNameFont.ButtonText = "设置字体";
            this.btnNameFont.CardNo = null;
            this.btnNameFont.CornerRadius = 8;
            this.btnNameFont.EnterColor = System.Drawing.Color.Green;
            this.btnNameFont.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNameFont.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNameFont.Grp = 2;
            this.btnNameFont.HotKey = "";
            this.btnNameFont.IsPay = "0";
            this.btnNameFont.Location = new System.Drawing.Point(128, 105);
            this.btnNameFont.Name = "btnNameFont";
            this.btnNameFont.Size = new System.Drawing.Size(90, 36);
            this.btnNameFont.TabIndex = 20;
            this.btnNameFont.TabStop = false;
            this.btnNameFont.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNameFont.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label2.Location = new System.Drawing.Point(16, 113);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 21);
            this.label2.TabIndex = 19;
            this.label2.Text = "商品名称：";
            this.label2.Visible = false;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label36.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label36.Location = new System.Drawing.Point(16, 58);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(90, 21);
            this.label36.TabIndex = 11;
            this.label36.Text = "图片大小：";
            this.label36.Visible = false;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label32.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label32.Location = new System.Drawing.Point(16, 15);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(138, 21);
            this.label32.TabIndex = 2;
            this.label32.Text = "商品列表主控件：";
            this.label32.Visible = false;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label33.ForeColor = System.Drawing.Color.Gray;
            this.label33.Location = new System.Drawing.Point(212, 19);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(14, 14);
            this.label33.TabIndex = 10;
            this.label33.Text = "x";
            // 
            // pnlPayTheme
            // 
            this.pnlPayTheme.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.pnlPayTheme.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlPayTheme.Controls.Add(this.cboPayTheme);
            this.pnlPayTheme.Controls.Add(this.label186);
            this.pnlPayTheme.CornerRadius = 8;
            this.pnlPayTheme.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPayTheme.GotColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.pnlPayTheme.Grp = 5;
            this.pnlPayTheme.Location = new System.Drawing.Point(0, 632);
            this.pnlPayTheme.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.pnlPayTheme.Name = "pnlPayTheme";
            this.pnlPayTheme.Size = new System.Drawing.Size(620, 47);
            this.pnlPayTheme.TabIndex = 40;
            // 
            // cboPayTheme
            // 
            this.cboPayTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPayTheme.FormattingEnabled = true;
            this.cboPayTheme.Items.AddRange(new object[] {
            "版式一(默认)",
            "版式二"});
            this.cboPayTheme.Location = new System.Drawing.Point(214, 13);
            this.cboPayTheme.Name = "cboPayTheme";
            this.cboPayTheme.Size = new System.Drawing.Size(121, 20);
            this.cboPayTheme.TabIndex = 25;
            // 
            // label186
            // 
            this.label186.AutoSize = true;
            this.label186.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label186.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label186.Location = new System.Drawing.Point(16, 11);
            this.label186.Name = "label186";
            this.label186.Size = new System.Drawing.Size(202, 21);
            this.label186.TabIndex = 24;
            this.label186.Text = "快餐版结算界面收款排版：";
            // 
            // pnlNewTouchClsFont
            // 
            this.pnlNewTouchClsFont.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.pnlNewTouchClsFont.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlNewTouchClsFont.Controls.Add(this.label156);
            this.pnlNewTouchClsFont.Controls.Add(this.cboNewTouchClsFont);
            this.pnlNewTouchClsFont.Controls.Add(this.label155);
            this.pnlNewTouchClsFont.CornerRadius = 8;
            this.pnlNewTouchClsFont.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNewTouchClsFont.GotColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.pnlNewTouchClsFont.Grp = 5;
            this.pnlNewTouchClsFont.Location = new System.Drawing.Point(0, 538);
            this.pnlNewTouchClsFont.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.pnlNewTouchClsFont.Name = "pnlNewTouchClsFont";
            this.pnlNewTouchClsFont.Size = new System.Drawing.Size(620, 47);
            this.pnlNewTouchClsFont.TabIndex = 40;
            this.pnlNewTouchClsFont.Visible = false;
            // 
            // label156
            // 
            this.label156.AutoSize = true;
            this.label156.Font = new System.Drawing.Font("宋体", 9F);
            this.label156.ForeColor = System.Drawing.Color.Gray;
            this.label156.Location = new System.Drawing.Point(275, 19);
            this.label156.Name = "label156";
            this.label156.Size = new System.Drawing.Size(125, 12);
            this.label156.TabIndex = 33;
            this.label156.Text = "(需要重启软件后生效)";
            // 
            // cboNewTouchClsFont
            // 
            this.cboNewTouchClsFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNewTouchClsFont.FormattingEnabled = true;
            this.cboNewTouchClsFont.Items.AddRange(new object[] {
            "5",
            "5.5",
            "6",
            "6.5",
            "7",
            "7.5",
            "8",
            "8.5",
            "9",
            "9.5",
            "10",
            "10.5",
            "11",
            "11.5",
            "12",
            "12.5",
            "13",
            "13.5",
            "14",
            "14.5",
            "15",
            "15.5",
            "16"});
            this.cboNewTouchClsFont.Location = new System.Drawing.Point(211, 13);
            this.cboNewTouchClsFont.Name = "cboNewTouchClsFont";
            this.cboNewTouchClsFont.Size = new System.Drawing.Size(55, 20);
            this.cboNewTouchClsFont.TabIndex = 14;
            // 
            // label155
            // 
            this.label155.AutoSize = true;
            this.label155.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label155.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label155.Location = new System.Drawing.Point(16, 13);
            this.label155.Name = "label155";
            this.label155.Size = new System.Drawing.Size(202, 21);
            this.label155.TabIndex = 13;
            this.label155.Text = "新版触控屏商品类别字号：";
            // 
            // pnlItemList
            // 
            this.pnlItemList.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.pnlItemList.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlItemList.Controls.Add(this.labelEx2);
            this.pnlItemList.Controls.Add(this.bntex1);
            this.pnlItemList.Controls.Add(this.label62);
            this.pnlItemList.Controls.Add(this.btnRest);
            this.pnlItemList.Controls.Add(this.label63);
            this.pnlItemList.Controls.Add(this.txtpicwidth);
            this.pnlItemList.Controls.Add(this.label64);
            this.pnlItemList.Controls.Add(this.txtpicheight);
            this.pnlItemList.Controls.Add(this.label66);
            this.pnlItemList.Controls.Add(this.txtItemWidth);
            this.pnlItemList.Controls.Add(this.label67);
            this.pnlItemList.Controls.Add(this.txtItemHeight);
            this.pnlItemList.CornerRadius = 8;
            this.pnlItemList.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlItemList.GotColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.pnlItemList.Grp = 5;
            this.pnlItemList.Location = new System.Drawing.Point(0, 444);
            this.pnlItemList.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.pnlItemList.Name = "pnlItemList";
            this.pnlItemList.Size = new System.Drawing.Size(620, 94);
            this.pnlItemList.TabIndex = 54;
            this.pnlItemList.Visible = false;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx2.BorderSides = LabelEx.EBorderSides.None;
            this.labelEx2.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.BorderWidth = 1;
            this.labelEx2.Font = new System.Drawing.Font("黑体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx2.ForeColor = System.Drawing.Color.White;
            this.labelEx2.FunckeyHeight = 15;
            this.labelEx2.FuncKeyText = "";
            this.labelEx2.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx2.Location = new System.Drawing.Point(241, 116);
            this.labelEx2.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(39, 15);
            this.labelEx2.TabIndex = 21;
            this.labelEx2.Text = "字体";
            this.labelEx2.Visible = false;
            // 
            // bntex1
            // 
            this.bntex1.BorderColor = System.Drawing.Color.Transparent;
            this.bntex1.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex1.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntex1.ButtonGotColor = System.Drawing.Color.Green;
            this.bntex1.ButtonLostColor = System.Drawing.Color.Green;
            this.bntex1.ButtonText = "设置字体";
            this.bntex1.CardNo = null;
            this.bntex1.CornerRadius = 8;
            this.bntex1.EnterColor = System.Drawing.Color.Green;
            this.bntex1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntex1.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex1.Grp = 2;
            this.bntex1.HotKey = "";
            this.bntex1.IsPay = "0";
            this.bntex1.Location = new System.Drawing.Point(128, 105);
            this.bntex1.Name = "bntex1";
            this.bntex1.Size = new System.Drawing.Size(90, 36);
            this.bntex1.TabIndex = 20;
            this.bntex1.TabStop = false;
            this.bntex1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntex1.Visible = false;
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label62.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label62.Location = new System.Drawing.Point(16, 113);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(90, 21);
            this.label62.TabIndex = 19;
            this.label62.Text = "商品名称：";
            this.label62.Visible = false;
            // 
            // btnRest
            // 
            this.btnRest.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnRest.BorderColor = System.Drawing.Color.Transparent;
            this.btnRest.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnRest.BtnStyle = Bntex.ButtonStyle.Default;
            this.btnRest.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnRest.ButtonLostColor = System.Drawing.Color.FromArgb(168, 202, 2);
            this.btnRest.ButtonText = "重置";
            this.btnRest.CardNo = null;
            this.btnRest.CornerRadius = 8;
            this.btnRest.EnterColor = System.Drawing.Color.Green;
            this.btnRest.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnRest.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRest.Grp = 2;
            this.btnRest.HotKey = "";
            this.btnRest.IsPay = "0";
            this.btnRest.Location = new System.Drawing.Point(533, 35);
            this.btnRest.Name = "btnRest";
            this.btnRest.Size = new System.Drawing.Size(71, 47);
            this.btnRest.TabIndex = 15;
            this.btnRest.TabStop = false;
            this.btnRest.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label63.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label63.Location = new System.Drawing.Point(16, 58);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(90, 21);
            this.label63.TabIndex = 11;
            this.label63.Text = "图片大小：";
            // 
            // txtpicwidth
            // 
            this.txtpicwidth.EnterToTab = false;
            this.txtpicwidth.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtpicwidth.HintText = null;
            this.txtpicwidth.Location = new System.Drawing.Point(153, 56);
            this.txtpicwidth.MaxLength = 5;
            this.txtpicwidth.Name = "txtpicwidth";
            this.txtpicwidth.Size = new System.Drawing.Size(50, 26);
            this.txtpicwidth.TabIndex = 12;
            this.txtpicwidth.Text = "64";
            this.txtpicwidth.TextHeight = 0;
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label64.ForeColor = System.Drawing.Color.Gray;
            this.label64.Location = new System.Drawing.Point(211, 62);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(14, 14);
            this.label64.TabIndex = 14;
            this.label64.Text = "x";
            // 
            // txtpicheight
            // 
            this.txtpicheight.EnterToTab = false;
            this.txtpicheight.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtpicheight.HintText = null;
            this.txtpicheight.Location = new System.Drawing.Point(232, 56);
            this.txtpicheight.MaxLength = 5;
            this.txtpicheight.Name = "txtpicheight";
            this.txtpicheight.Size = new System.Drawing.Size(50, 26);
            this.txtpicheight.TabIndex = 13;
            this.txtpicheight.Text = "64";
            this.txtpicheight.TextHeight = 0;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label66.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label66.Location = new System.Drawing.Point(16, 15);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(138, 21);
            this.label66.TabIndex = 2;
            this.label66.Text = "商品列表主控件：";
            // 
            // txtItemWidth
            // 
            this.txtItemWidth.EnterToTab = false;
            this.txtItemWidth.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtItemWidth.HintText = null;
            this.txtItemWidth.Location = new System.Drawing.Point(154, 13);
            this.txtItemWidth.MaxLength = 5;
            this.txtItemWidth.Name = "txtItemWidth";
            this.txtItemWidth.Size = new System.Drawing.Size(50, 26);
            this.txtItemWidth.TabIndex = 3;
            this.txtItemWidth.Text = "180";
            this.txtItemWidth.TextHeight = 0;
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label67.ForeColor = System.Drawing.Color.Gray;
            this.label67.Location = new System.Drawing.Point(212, 19);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(14, 14);
            this.label67.TabIndex = 10;
            this.label67.Text = "x";
            // 
            // txtItemHeight
            // 
            this.txtItemHeight.EnterToTab = false;
            this.txtItemHeight.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtItemHeight.HintText = null;
            this.txtItemHeight.Location = new System.Drawing.Point(233, 13);
            this.txtItemHeight.MaxLength = 5;
            this.txtItemHeight.Name = "txtItemHeight";
            this.txtItemHeight.Size = new System.Drawing.Size(50, 26);
            this.txtItemHeight.TabIndex = 4;
            this.txtItemHeight.Text = "80";
            this.txtItemHeight.TextHeight = 0;
            // 
            // panelLine51
            // 
            this.panelLine51.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.panelLine51.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine51.Controls.Add(this.chkIsAutoSetLocalTime);
            this.panelLine51.Controls.Add(this.label111);
            this.panelLine51.CornerRadius = 8;
            this.panelLine51.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine51.GotColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panelLine51.Grp = 5;
            this.panelLine51.Location = new System.Drawing.Point(0, 398);
            this.panelLine51.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine51.Name = "panelLine51";
            this.panelLine51.Size = new System.Drawing.Size(620, 46);
            this.panelLine51.TabIndex = 45;
            // 
            // chkIsAutoSetLocalTime
            // 
            this.chkIsAutoSetLocalTime.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chkIsAutoSetLocalTime.BackgroundImage = (System.Drawing.Image)resources.GetObject("chkIsAutoSetLocalTime.BackgroundImage");
            this.chkIsAutoSetLocalTime.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsAutoSetLocalTime.Checked = false;
            this.chkIsAutoSetLocalTime.Location = new System.Drawing.Point(537, 10);
            this.chkIsAutoSetLocalTime.Name = "chkIsAutoSetLocalTime";
            this.chkIsAutoSetLocalTime.sGotText = "是";
            this.chkIsAutoSetLocalTime.Size = new System.Drawing.Size(72, 31);
            this.chkIsAutoSetLocalTime.sLostText = "     否";
            this.chkIsAutoSetLocalTime.TabIndex = 13;
            this.chkIsAutoSetLocalTime.TabStop = false;
            // 
            // label111
            // 
            this.label111.AutoSize = true;
            this.label111.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label111.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label111.Location = new System.Drawing.Point(16, 15);
            this.label111.Name = "label111";
            this.label111.Size = new System.Drawing.Size(250, 21);
            this.label111.TabIndex = 12;
            this.label111.Text = "登录是否自动同步服务器的时间：";
            // 
            // panelLine17
            // 
            this.panelLine17.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.panelLine17.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine17.Controls.Add(this.chbIsHandWrite);
            this.panelLine17.Controls.Add(this.label30);
            this.panelLine17.CornerRadius = 8;
            this.panelLine17.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine17.GotColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panelLine17.Grp = 5;
            this.panelLine17.Location = new System.Drawing.Point(0, 352);
            this.panelLine17.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine17.Name = "panelLine17";
            this.panelLine17.Size = new System.Drawing.Size(620, 46);
            this.panelLine17.TabIndex = 44;
            // 
            // chbIsHandWrite
            // 
            this.chbIsHandWrite.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chbIsHandWrite.BackgroundImage = (System.Drawing.Image)resources.GetObject("chbIsHandWrite.BackgroundImage");
            this.chbIsHandWrite.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chbIsHandWrite.Checked = false;
            this.chbIsHandWrite.Location = new System.Drawing.Point(537, 10);
            this.chbIsHandWrite.Name = "chbIsHandWrite";
            this.chbIsHandWrite.sGotText = "是";
            this.chbIsHandWrite.Size = new System.Drawing.Size(72, 31);
            this.chbIsHandWrite.sLostText = "     否";
            this.chbIsHandWrite.TabIndex = 13;
            this.chbIsHandWrite.TabStop = false;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label30.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label30.Location = new System.Drawing.Point(16, 15);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(110, 21);
            this.label30.TabIndex = 12;
            this.label30.Text = "是否开启手写:";
            // 
            // pnlKeyboard
            // 
            this.pnlKeyboard.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.pnlKeyboard.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlKeyboard.Controls.Add(this.label12);
            this.pnlKeyboard.Controls.Add(this.rdbNumKeyboard);
            this.pnlKeyboard.Controls.Add(this.rdbEnNumKeyboard);
            this.pnlKeyboard.CornerRadius = 8;
            this.pnlKeyboard.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlKeyboard.GotColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.pnlKeyboard.Grp = 5;
            this.pnlKeyboard.Location = new System.Drawing.Point(0, 306);
            this.pnlKeyboard.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.pnlKeyboard.Name = "pnlKeyboard";
            this.pnlKeyboard.Size = new System.Drawing.Size(620, 46);
            this.pnlKeyboard.TabIndex = 30;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label12.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label12.Location = new System.Drawing.Point(16, 15);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(154, 21);
            this.label12.TabIndex = 9;
            this.label12.Text = "条码扫描键盘风格：";
            // 
            // rdbNumKeyboard
            // 
            this.rdbNumKeyboard.AutoSize = true;
            this.rdbNumKeyboard.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdbNumKeyboard.ForeColor = System.Drawing.Color.White;
            this.rdbNumKeyboard.Location = new System.Drawing.Point(359, 12);
            this.rdbNumKeyboard.Name = "rdbNumKeyboard";
            this.rdbNumKeyboard.Size = new System.Drawing.Size(92, 26);
            this.rdbNumKeyboard.TabIndex = 8;
            this.rdbNumKeyboard.Text = "数字键盘";
            this.rdbNumKeyboard.UseVisualStyleBackColor = true;
            // 
            // rdbEnNumKeyboard
            // 
            this.rdbEnNumKeyboard.AutoSize = true;
            this.rdbEnNumKeyboard.Checked = true;
            this.rdbEnNumKeyboard.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdbEnNumKeyboard.ForeColor = System.Drawing.Color.White;
            this.rdbEnNumKeyboard.Location = new System.Drawing.Point(180, 12);
            this.rdbEnNumKeyboard.Name = "rdbEnNumKeyboard";
            this.rdbEnNumKeyboard.Size = new System.Drawing.Size(156, 26);
            this.rdbEnNumKeyboard.TabIndex = 7;
            this.rdbEnNumKeyboard.TabStop = true;
            this.rdbEnNumKeyboard.Text = "英文数字组合键盘";
            this.rdbEnNumKeyboard.UseVisualStyleBackColor = true;
            // 
            // pnlNewMainStyle
            // 
            this.pnlNewMainStyle.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.pnlNewMainStyle.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlNewMainStyle.Controls.Add(this.chbNewMainStyle);
            this.pnlNewMainStyle.Controls.Add(this.label56);
            this.pnlNewMainStyle.CornerRadius = 8;
            this.pnlNewMainStyle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNewMainStyle.GotColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.pnlNewMainStyle.Grp = 5;
            this.pnlNewMainStyle.Location = new System.Drawing.Point(0, 260);
            this.pnlNewMainStyle.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.pnlNewMainStyle.Name = "pnlNewMainStyle";
            this.pnlNewMainStyle.Size = new System.Drawing.Size(620, 46);
            this.pnlNewMainStyle.TabIndex = 53;
            this.pnlNewMainStyle.Visible = false;
            // 
            // chbNewMainStyle
            // 
            this.chbNewMainStyle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chbNewMainStyle.BackgroundImage = (System.Drawing.Image)resources.GetObject("chbNewMainStyle.BackgroundImage");
            this.chbNewMainStyle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chbNewMainStyle.Checked = false;
            this.chbNewMainStyle.Location = new System.Drawing.Point(537, 9);
            this.chbNewMainStyle.Name = "chbNewMainStyle";
            this.chbNewMainStyle.sGotText = "是";
            this.chbNewMainStyle.Size = new System.Drawing.Size(72, 31);
            this.chbNewMainStyle.sLostText = "     否";
            this.chbNewMainStyle.TabIndex = 3;
            this.chbNewMainStyle.TabStop = false;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label56.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label56.Location = new System.Drawing.Point(16, 14);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(202, 21);
            this.label56.TabIndex = 2;
            this.label56.Text = "商品列表是否纯文本显示：";
            // 
            // panelLine49
            // 
            this.panelLine49.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.panelLine49.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine49.Controls.Add(this.label109);
            this.panelLine49.Controls.Add(this.label107);
            this.panelLine49.Controls.Add(this.txtMainLeftWidth);
            this.panelLine49.Controls.Add(this.label108);
            this.panelLine49.CornerRadius = 8;
            this.panelLine49.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine49.GotColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panelLine49.Grp = 5;
            this.panelLine49.Location = new System.Drawing.Point(0, 214);
            this.panelLine49.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine49.Name = "panelLine49";
            this.panelLine49.Size = new System.Drawing.Size(620, 46);
            this.panelLine49.TabIndex = 22;
            // 
            // label109
            // 
            this.label109.AutoSize = true;
            this.label109.Font = new System.Drawing.Font("宋体", 9F);
            this.label109.ForeColor = System.Drawing.Color.Gray;
            this.label109.Location = new System.Drawing.Point(236, 19);
            this.label109.Name = "label109";
            this.label109.Size = new System.Drawing.Size(125, 12);
            this.label109.TabIndex = 32;
            this.label109.Text = "(需要重启软件后生效)";
            // 
            // label107
            // 
            this.label107.AutoSize = true;
            this.label107.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label107.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label107.Location = new System.Drawing.Point(205, 14);
            this.label107.Name = "label107";
            this.label107.Size = new System.Drawing.Size(24, 21);
            this.label107.TabIndex = 31;
            this.label107.Text = "%";
            // 
            // txtMainLeftWidth
            // 
            this.txtMainLeftWidth.EnterToTab = false;
            this.txtMainLeftWidth.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMainLeftWidth.HintText = null;
            this.txtMainLeftWidth.Location = new System.Drawing.Point(153, 11);
            this.txtMainLeftWidth.MaxLength = 5;
            this.txtMainLeftWidth.Name = "txtMainLeftWidth";
            this.txtMainLeftWidth.Size = new System.Drawing.Size(50, 26);
            this.txtMainLeftWidth.TabIndex = 30;
            this.txtMainLeftWidth.Text = "16";
            this.txtMainLeftWidth.TextHeight = 0;
            // 
            // label108
            // 
            this.label108.AutoSize = true;
            this.label108.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label108.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label108.Location = new System.Drawing.Point(16, 14);
            this.label108.Name = "label108";
            this.label108.Size = new System.Drawing.Size(138, 21);
            this.label108.TabIndex = 29;
            this.label108.Text = "购物栏宽度占比：";
            // 
            // panelLine20
            // 
            this.panelLine20.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.panelLine20.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine20.Controls.Add(this.chkIsOpenPL);
            this.panelLine20.Controls.Add(this.label38);
            this.panelLine20.CornerRadius = 8;
            this.panelLine20.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine20.GotColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panelLine20.Grp = 5;
            this.panelLine20.Location = new System.Drawing.Point(0, 168);
            this.panelLine20.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine20.Name = "panelLine20";
            this.panelLine20.Size = new System.Drawing.Size(620, 46);
            this.panelLine20.TabIndex = 55;
            this.panelLine20.Visible = false;
            this.panelLine20.Paint += new System.Windows.Forms.PaintEventHandler(this.panelLine20_Paint);
            // 
            // chkIsOpenPL
            // 
            this.chkIsOpenPL.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chkIsOpenPL.BackgroundImage = (System.Drawing.Image)resources.GetObject("chkIsOpenPL.BackgroundImage");
            this.chkIsOpenPL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsOpenPL.Checked = false;
            this.chkIsOpenPL.Location = new System.Drawing.Point(537, 6);
            this.chkIsOpenPL.Name = "chkIsOpenPL";
            this.chkIsOpenPL.sGotText = "是";
            this.chkIsOpenPL.Size = new System.Drawing.Size(72, 31);
            this.chkIsOpenPL.sLostText = "     否";
            this.chkIsOpenPL.TabIndex = 3;
            this.chkIsOpenPL.TabStop = false;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label38.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label38.Location = new System.Drawing.Point(16, 14);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(154, 21);
            this.label38.TabIndex = 2;
            this.label38.Text = "是否开启批量下发：";
            // 
            // panelLine34
            // 
            this.panelLine34.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.panelLine34.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine34.Controls.Add(this.radioButton1);
            this.panelLine34.Controls.Add(this.rbtSmallScreen);
            this.panelLine34.Controls.Add(this.rbtLongScreen);
            this.panelLine34.Controls.Add(this.label84);
            this.panelLine34.CornerRadius = 8;
            this.panelLine34.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine34.GotColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panelLine34.Grp = 5;
            this.panelLine34.Location = new System.Drawing.Point(0, 122);
            this.panelLine34.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine34.Name = "panelLine34";
            this.panelLine34.Size = new System.Drawing.Size(620, 46);
            this.panelLine34.TabIndex = 25;
            this.panelLine34.Visible = false;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton1.ForeColor = System.Drawing.Color.White;
            this.radioButton1.Location = new System.Drawing.Point(578, 6);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(124, 26);
            this.radioButton1.TabIndex = 13;
            this.radioButton1.Text = "新版键盘风格";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.Visible = false;
            // 
            // rbtSmallScreen
            // 
            this.rbtSmallScreen.AutoSize = true;
            this.rbtSmallScreen.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbtSmallScreen.ForeColor = System.Drawing.Color.White;
            this.rbtSmallScreen.Location = new System.Drawing.Point(257, 10);
            this.rbtSmallScreen.Name = "rbtSmallScreen";
            this.rbtSmallScreen.Size = new System.Drawing.Size(92, 26);
            this.rbtSmallScreen.TabIndex = 6;
            this.rbtSmallScreen.Text = "横屏风格";
            this.rbtSmallScreen.UseVisualStyleBackColor = true;
            // 
            // rbtLongScreen
            // 
            this.rbtLongScreen.AutoSize = true;
            this.rbtLongScreen.Checked = true;
            this.rbtLongScreen.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbtLongScreen.ForeColor = System.Drawing.Color.White;
            this.rbtLongScreen.Location = new System.Drawing.Point(142, 10);
            this.rbtLongScreen.Name = "rbtLongScreen";
            this.rbtLongScreen.Size = new System.Drawing.Size(92, 26);
            this.rbtLongScreen.TabIndex = 5;
            this.rbtLongScreen.TabStop = true;
            this.rbtLongScreen.Text = "竖屏风格";
            this.rbtLongScreen.UseVisualStyleBackColor = true;
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label84.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label84.Location = new System.Drawing.Point(16, 13);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(122, 21);
            this.label84.TabIndex = 2;
            this.label84.Text = "自助收银风格：";
            // 
            // pnlStyle
            // 
            this.pnlStyle.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.pnlStyle.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlStyle.Controls.Add(this.lblStyleTip);
            this.pnlStyle.Controls.Add(this.radioButton7);
            this.pnlStyle.Controls.Add(this.rbtTouchNew);
            this.pnlStyle.Controls.Add(this.rbtKeyboard);
            this.pnlStyle.Controls.Add(this.rbtTouch);
            this.pnlStyle.Controls.Add(this.label37);
            this.pnlStyle.CornerRadius = 8;
            this.pnlStyle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlStyle.GotColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.pnlStyle.Grp = 5;
            this.pnlStyle.Location = new System.Drawing.Point(0, 76);
            this.pnlStyle.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.pnlStyle.Name = "pnlStyle";
            this.pnlStyle.Size = new System.Drawing.Size(620, 46);
            this.pnlStyle.TabIndex = 24;
            // 
            // lblStyleTip
            // 
            this.lblStyleTip.AutoSize = true;
            this.lblStyleTip.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStyleTip.ForeColor = System.Drawing.Color.Gray;
            this.lblStyleTip.Location = new System.Drawing.Point(435, 17);
            this.lblStyleTip.Name = "lblStyleTip";
            this.lblStyleTip.Size = new System.Drawing.Size(137, 12);
            this.lblStyleTip.TabIndex = 17;
            this.lblStyleTip.Text = "(备注：需要重启后生效)";
            // 
            // radioButton7
            // 
            this.radioButton7.AutoSize = true;
            this.radioButton7.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton7.ForeColor = System.Drawing.Color.White;
            this.radioButton7.Location = new System.Drawing.Point(578, 6);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new System.Drawing.Size(124, 26);
            this.radioButton7.TabIndex = 13;
            this.radioButton7.Text = "新版键盘风格";
            this.radioButton7.UseVisualStyleBackColor = true;
            this.radioButton7.Visible = false;
            // 
            // rbtTouchNew
            // 
            this.rbtTouchNew.AutoSize = true;
            this.rbtTouchNew.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbtTouchNew.ForeColor = System.Drawing.Color.White;
            this.rbtTouchNew.Location = new System.Drawing.Point(321, 8);
            this.rbtTouchNew.Name = "rbtTouchNew";
            this.rbtTouchNew.Size = new System.Drawing.Size(108, 26);
            this.rbtTouchNew.TabIndex = 12;
            this.rbtTouchNew.Text = "新版触摸屏";
            this.rbtTouchNew.UseVisualStyleBackColor = true;
            this.rbtTouchNew.Visible = false;
            this.rbtTouchNew.CheckedChanged += new System.EventHandler(this.rbtTouch_CheckedChanged_1);
            // 
            // rbtKeyboard
            // 
            this.rbtKeyboard.AutoSize = true;
            this.rbtKeyboard.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbtKeyboard.ForeColor = System.Drawing.Color.White;
            this.rbtKeyboard.Location = new System.Drawing.Point(219, 8);
            this.rbtKeyboard.Name = "rbtKeyboard";
            this.rbtKeyboard.Size = new System.Drawing.Size(92, 26);
            this.rbtKeyboard.TabIndex = 6;
            this.rbtKeyboard.Text = "键盘风格";
            this.rbtKeyboard.UseVisualStyleBackColor = true;
            this.rbtKeyboard.CheckedChanged += new System.EventHandler(this.rbtKeyboard_CheckedChanged);
            // 
            // rbtTouch
            // 
            this.rbtTouch.AutoSize = true;
            this.rbtTouch.Checked = true;
            this.rbtTouch.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbtTouch.ForeColor = System.Drawing.Color.White;
            this.rbtTouch.Location = new System.Drawing.Point(111, 8);
            this.rbtTouch.Name = "rbtTouch";
            this.rbtTouch.Size = new System.Drawing.Size(108, 26);
            this.rbtTouch.TabIndex = 5;
            this.rbtTouch.TabStop = true;
            this.rbtTouch.Text = "触摸屏风格";
            this.rbtTouch.UseVisualStyleBackColor = true;
            this.rbtTouch.CheckedChanged += new System.EventHandler(this.rbtTouch_CheckedChanged_1);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label37.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label37.Location = new System.Drawing.Point(16, 15);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(90, 21);
            this.label37.TabIndex = 2;
            this.label37.Text = "界面风格：";
            // 
            // pnlChoiceVersion
            // 
            this.pnlChoiceVersion.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.pnlChoiceVersion.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlChoiceVersion.Controls.Add(this.label29);
            this.pnlChoiceVersion.Controls.Add(this.rdoOld);
            this.pnlChoiceVersion.Controls.Add(this.rdoNew);
            this.pnlChoiceVersion.Controls.Add(this.label1);
            this.pnlChoiceVersion.CornerRadius = 8;
            this.pnlChoiceVersion.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlChoiceVersion.GotColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.pnlChoiceVersion.Grp = 5;
            this.pnlChoiceVersion.Location = new System.Drawing.Point(0, 30);
            this.pnlChoiceVersion.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.pnlChoiceVersion.Name = "pnlChoiceVersion";
            this.pnlChoiceVersion.Size = new System.Drawing.Size(620, 46);
            this.pnlChoiceVersion.TabIndex = 23;
            this.pnlChoiceVersion.Visible = false;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label29.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label29.Location = new System.Drawing.Point(16, 15);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(90, 21);
            this.label29.TabIndex = 17;
            this.label29.Text = "版本选择：";
            // 
            // rdoOld
            // 
            this.rdoOld.AutoSize = true;
            this.rdoOld.Checked = true;
            this.rdoOld.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdoOld.ForeColor = System.Drawing.Color.White;
            this.rdoOld.Location = new System.Drawing.Point(111, 14);
            this.rdoOld.Name = "rdoOld";
        }
    }
}
