using System.ComponentModel;
using System.Windows.Forms;

using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Enum;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// 收银概要设置
    /// </summary>
    public partial class PanelSetupOPNew
    {
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelSetupOPNew));
            this.btnCXClothCM.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCXClothCM.BackgroundImage")));
            this.btnCXClothCM.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCXClothCM.Checked = false;
            this.btnCXClothCM.Location = new System.Drawing.Point(537, 8);
            this.btnCXClothCM.Name = "btnCXClothCM";
            this.btnCXClothCM.sGotText = "是";
            this.btnCXClothCM.Size = new System.Drawing.Size(72, 31);
            this.btnCXClothCM.sLostText = "     否";
            this.btnCXClothCM.TabIndex = 2;
            this.btnCXClothCM.TabStop = false;
            //
            // label175
            //
            this.label175.AutoSize = true;
            this.label175.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label175.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label175.Location = new System.Drawing.Point(16, 13);
            this.label175.Name = "label175";
            this.label175.Size = new System.Drawing.Size(170, 21);
            this.label175.TabIndex = 1;
            this.label175.Text = "促销是否不精确到色码";
            //
            // panelLine59
            //
            this.panelLine59.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine59.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine59.Controls.Add(this.chkIsAuths);
            this.panelLine59.Controls.Add(this.label118);
            this.panelLine59.CornerRadius = 8;
            this.panelLine59.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine59.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine59.Grp = 5;
            this.panelLine59.Location = new System.Drawing.Point(0, 3673);
            this.panelLine59.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine59.Name = "panelLine59";
            this.panelLine59.Size = new System.Drawing.Size(620, 46);
            this.panelLine59.TabIndex = 67;
            //
            // chkIsAuths
            //
            this.chkIsAuths.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsAuths.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsAuths.BackgroundImage")));
            this.chkIsAuths.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsAuths.Checked = false;
            this.chkIsAuths.Location = new System.Drawing.Point(537, 10);
            this.chkIsAuths.Name = "chkIsAuths";
            this.chkIsAuths.sGotText = "是";
            this.chkIsAuths.Size = new System.Drawing.Size(72, 31);
            this.chkIsAuths.sLostText = "     否";
            this.chkIsAuths.TabIndex = 1;
            this.chkIsAuths.TabStop = false;
            //
            // label118
            //
            this.label118.AutoSize = true;
            this.label118.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label118.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label118.Location = new System.Drawing.Point(16, 15);
            this.label118.Name = "label118";
            this.label118.Size = new System.Drawing.Size(234, 21);
            this.label118.TabIndex = 0;
            this.label118.Text = "组合权限是否下次需要重新授权";
            //
            // panelLine56
            //
            this.panelLine56.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine56.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine56.Controls.Add(this.chkIsVoiceSearchItem);
            this.panelLine56.Controls.Add(this.label117);
            this.panelLine56.CornerRadius = 8;
            this.panelLine56.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine56.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine56.Grp = 5;
            this.panelLine56.Location = new System.Drawing.Point(0, 3581);
            this.panelLine56.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine56.Name = "panelLine56";
            this.panelLine56.Size = new System.Drawing.Size(620, 46);
            this.panelLine56.TabIndex = 66;
            //
            // chkIsVoiceSearchItem
            //
            this.chkIsVoiceSearchItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsVoiceSearchItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsVoiceSearchItem.BackgroundImage")));
            this.chkIsVoiceSearchItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsVoiceSearchItem.Checked = false;
            this.chkIsVoiceSearchItem.Location = new System.Drawing.Point(537, 10);
            this.chkIsVoiceSearchItem.Name = "chkIsVoiceSearchItem";
            this.chkIsVoiceSearchItem.sGotText = "是";
            this.chkIsVoiceSearchItem.Size = new System.Drawing.Size(72, 31);
            this.chkIsVoiceSearchItem.sLostText = "     否";
            this.chkIsVoiceSearchItem.TabIndex = 1;
            this.chkIsVoiceSearchItem.TabStop = false;
            //
            // label117
            //
            this.label117.AutoSize = true;
            this.label117.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label117.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label117.Location = new System.Drawing.Point(16, 15);
            this.label117.Name = "label117";
            this.label117.Size = new System.Drawing.Size(202, 21);
            this.label117.TabIndex = 0;
            this.label117.Text = "扫描商品成功是否声音提示";
            //
            // pnlRealSpec
            //
            this.pnlRealSpec.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlRealSpec.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlRealSpec.Controls.Add(this.chkRealSpec);
            this.pnlRealSpec.Controls.Add(this.label164);
            this.pnlRealSpec.CornerRadius = 8;
            this.pnlRealSpec.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRealSpec.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlRealSpec.Grp = 5;
            this.pnlRealSpec.Location = new System.Drawing.Point(0, 3627);
            this.pnlRealSpec.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlRealSpec.Name = "pnlRealSpec";
            this.pnlRealSpec.Size = new System.Drawing.Size(620, 46);
            this.pnlRealSpec.TabIndex = 66;
            //
            // chkRealSpec
            //
            this.chkRealSpec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkRealSpec.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkRealSpec.BackgroundImage")));
            this.chkRealSpec.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkRealSpec.Checked = false;
            this.chkRealSpec.Location = new System.Drawing.Point(534, 8);
            this.chkRealSpec.Name = "chkRealSpec";
            this.chkRealSpec.sGotText = "是";
            this.chkRealSpec.Size = new System.Drawing.Size(72, 31);
            this.chkRealSpec.sLostText = "     否";
            this.chkRealSpec.TabIndex = 3;
            this.chkRealSpec.TabStop = false;
            //
            // label164
            //
            this.label164.AutoSize = true;
            this.label164.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label164.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label164.Location = new System.Drawing.Point(16, 13);
            this.label164.Name = "label164";
            this.label164.Size = new System.Drawing.Size(282, 21);
            this.label164.TabIndex = 2;
            this.label164.Text = "触控模式是否即时显示促销活动促销价";
            //
            // panelLine52
            //
            this.panelLine52.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine52.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine52.Controls.Add(this.chkIsShowOrgAmt);
            this.panelLine52.Controls.Add(this.label113);
            this.panelLine52.CornerRadius = 8;
            this.panelLine52.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine52.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine52.Grp = 5;
            this.panelLine52.Location = new System.Drawing.Point(0, 3535);
            this.panelLine52.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine52.Name = "panelLine52";
            this.panelLine52.Size = new System.Drawing.Size(620, 46);
            this.panelLine52.TabIndex = 65;
            //
            // chkIsShowOrgAmt
            //
            this.chkIsShowOrgAmt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsShowOrgAmt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsShowOrgAmt.BackgroundImage")));
            this.chkIsShowOrgAmt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsShowOrgAmt.Checked = false;
            this.chkIsShowOrgAmt.Location = new System.Drawing.Point(537, 10);
            this.chkIsShowOrgAmt.Name = "chkIsShowOrgAmt";
            this.chkIsShowOrgAmt.sGotText = "是";
            this.chkIsShowOrgAmt.Size = new System.Drawing.Size(72, 31);
            this.chkIsShowOrgAmt.sLostText = "     否";
            this.chkIsShowOrgAmt.TabIndex = 1;
            this.chkIsShowOrgAmt.TabStop = false;
            //
            // label113
            //
            this.label113.AutoSize = true;
            this.label113.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label113.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label113.Location = new System.Drawing.Point(16, 15);
            this.label113.Name = "label113";
            this.label113.Size = new System.Drawing.Size(234, 21);
            this.label113.TabIndex = 0;
            this.label113.Text = "触摸界面购物栏是否显示原金额";
            //
            // panelLine45
            //
            this.panelLine45.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine45.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine45.Controls.Add(this.chkIsDealOffShutDownWin);
            this.panelLine45.Controls.Add(this.label101);
            this.panelLine45.CornerRadius = 8;
            this.panelLine45.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine45.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine45.Grp = 5;
            this.panelLine45.Location = new System.Drawing.Point(0, 3489);
            this.panelLine45.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine45.Name = "panelLine45";
            this.panelLine45.Size = new System.Drawing.Size(620, 46);
            this.panelLine45.TabIndex = 64;
            //
            // chkIsDealOffShutDownWin
            //
            this.chkIsDealOffShutDownWin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsDealOffShutDownWin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsDealOffShutDownWin.BackgroundImage")));
            this.chkIsDealOffShutDownWin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsDealOffShutDownWin.Checked = false;
            this.chkIsDealOffShutDownWin.Location = new System.Drawing.Point(537, 10);
            this.chkIsDealOffShutDownWin.Name = "chkIsDealOffShutDownWin";
            this.chkIsDealOffShutDownWin.sGotText = "是";
            this.chkIsDealOffShutDownWin.Size = new System.Drawing.Size(72, 31);
            this.chkIsDealOffShutDownWin.sLostText = "     否";
            this.chkIsDealOffShutDownWin.TabIndex = 1;
            this.chkIsDealOffShutDownWin.TabStop = false;
            //
            // label101
            //
            this.label101.AutoSize = true;
            this.label101.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label101.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label101.Location = new System.Drawing.Point(16, 15);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(154, 21);
            this.label101.TabIndex = 0;
            this.label101.Text = "交班后是否立即关机";
            //
            // panelLine43
            //
            this.panelLine43.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine43.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine43.Controls.Add(this.label98);
            this.panelLine43.Controls.Add(this.chkIsMainTopMost);
            this.panelLine43.Controls.Add(this.label97);
            this.panelLine43.CornerRadius = 8;
            this.panelLine43.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine43.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine43.Grp = 5;
            this.panelLine43.Location = new System.Drawing.Point(0, 3443);
            this.panelLine43.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine43.Name = "panelLine43";
            this.panelLine43.Size = new System.Drawing.Size(620, 46);
            this.panelLine43.TabIndex = 63;
            //
            // label98
            //
            this.label98.AutoSize = true;
            this.label98.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label98.ForeColor = System.Drawing.Color.Gray;
            this.label98.Location = new System.Drawing.Point(194, 22);
            this.label98.Name = "label98";
            this.label98.Size = new System.Drawing.Size(125, 12);
            this.label98.TabIndex = 12;
            this.label98.Text = "(需要重启软件后生效)";
            //
            // chkIsMainTopMost
            //
            this.chkIsMainTopMost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsMainTopMost.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsMainTopMost.BackgroundImage")));
            this.chkIsMainTopMost.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsMainTopMost.Checked = false;
            this.chkIsMainTopMost.Location = new System.Drawing.Point(537, 10);
            this.chkIsMainTopMost.Name = "chkIsMainTopMost";
            this.chkIsMainTopMost.sGotText = "是";
            this.chkIsMainTopMost.Size = new System.Drawing.Size(72, 31);
            this.chkIsMainTopMost.sLostText = "     否";
            this.chkIsMainTopMost.TabIndex = 1;
            this.chkIsMainTopMost.TabStop = false;
            //
            // label97
            //
            this.label97.AutoSize = true;
            this.label97.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label97.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label97.Location = new System.Drawing.Point(16, 15);
            this.label97.Name = "label97";
            this.label97.Size = new System.Drawing.Size(170, 21);
            this.label97.TabIndex = 0;
            this.label97.Text = "是否开启销售界面置顶";
            //
            // panelLine40
            //
            this.panelLine40.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine40.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine40.Controls.Add(this.chkIsMLByRetGoods);
            this.panelLine40.Controls.Add(this.label89);
            this.panelLine40.CornerRadius = 8;
            this.panelLine40.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine40.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine40.Grp = 5;
            this.panelLine40.Location = new System.Drawing.Point(0, 3397);
            this.panelLine40.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine40.Name = "panelLine40";
            this.panelLine40.Size = new System.Drawing.Size(620, 46);
            this.panelLine40.TabIndex = 62;
            //
            // chkIsMLByRetGoods
            //
            this.chkIsMLByRetGoods.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsMLByRetGoods.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsMLByRetGoods.BackgroundImage")));
            this.chkIsMLByRetGoods.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsMLByRetGoods.Checked = true;
            this.chkIsMLByRetGoods.Location = new System.Drawing.Point(537, 10);
            this.chkIsMLByRetGoods.Name = "chkIsMLByRetGoods";
            this.chkIsMLByRetGoods.sGotText = "是";
            this.chkIsMLByRetGoods.Size = new System.Drawing.Size(72, 31);
            this.chkIsMLByRetGoods.sLostText = "     否";
            this.chkIsMLByRetGoods.TabIndex = 1;
            this.chkIsMLByRetGoods.TabStop = false;
            //
            // label89
            //
            this.label89.AutoSize = true;
            this.label89.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label89.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label89.Location = new System.Drawing.Point(16, 15);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(170, 21);
            this.label89.TabIndex = 0;
            this.label89.Text = "退货是否参与整单抹零";
            //
            // panelLine50
            //
            this.panelLine50.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine50.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine50.Controls.Add(this.label137);
            this.panelLine50.Controls.Add(this.chkIsAllowEditPrice_Weight);
            this.panelLine50.Controls.Add(this.label110);
            this.panelLine50.CornerRadius = 8;
            this.panelLine50.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine50.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine50.Grp = 5;
            this.panelLine50.Location = new System.Drawing.Point(0, 3305);
            this.panelLine50.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine50.Name = "panelLine50";
            this.panelLine50.Size = new System.Drawing.Size(620, 46);
            this.panelLine50.TabIndex = 64;
            //
            // label137
            //
            this.label137.AutoSize = true;
            this.label137.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label137.ForeColor = System.Drawing.Color.Gray;
            this.label137.Location = new System.Drawing.Point(313, 22);
            this.label137.Name = "label137";
            this.label137.Size = new System.Drawing.Size(149, 12);
            this.label137.TabIndex = 13;
            this.label137.Text = "(需要连接通讯秤后才生效)";
            //
            // chkIsAllowEditPrice_Weight
            //
            this.chkIsAllowEditPrice_Weight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsAllowEditPrice_Weight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsAllowEditPrice_Weight.BackgroundImage")));
            this.chkIsAllowEditPrice_Weight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsAllowEditPrice_Weight.Checked = false;
            this.chkIsAllowEditPrice_Weight.Location = new System.Drawing.Point(537, 10);
            this.chkIsAllowEditPrice_Weight.Name = "chkIsAllowEditPrice_Weight";
            this.chkIsAllowEditPrice_Weight.sGotText = "是";
            this.chkIsAllowEditPrice_Weight.Size = new System.Drawing.Size(72, 31);
            this.chkIsAllowEditPrice_Weight.sLostText = "     否";
            this.chkIsAllowEditPrice_Weight.TabIndex = 1;
            this.chkIsAllowEditPrice_Weight.TabStop = false;
            //
            // label110
            //
            this.label110.AutoSize = true;
            this.label110.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label110.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label110.Location = new System.Drawing.Point(16, 15);
            this.label110.Name = "label110";
            this.label110.Size = new System.Drawing.Size(291, 21);
            this.label110.TabIndex = 0;
            this.label110.Text = "称重商品价格为0时，是否允许输入价格";
            //
            // pnlWeighInput
            //
            this.pnlWeighInput.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlWeighInput.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlWeighInput.Controls.Add(this.chkIsAllowEditWight_Weight);
            this.pnlWeighInput.Controls.Add(this.label153);
            this.pnlWeighInput.CornerRadius = 8;
            this.pnlWeighInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlWeighInput.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlWeighInput.Grp = 5;
            this.pnlWeighInput.Location = new System.Drawing.Point(0, 3351);
            this.pnlWeighInput.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlWeighInput.Name = "pnlWeighInput";
            this.pnlWeighInput.Size = new System.Drawing.Size(620, 46);
            this.pnlWeighInput.TabIndex = 64;
            //
            // chkIsAllowEditWight_Weight
            //
            this.chkIsAllowEditWight_Weight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsAllowEditWight_Weight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsAllowEditWight_Weight.BackgroundImage")));
            this.chkIsAllowEditWight_Weight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsAllowEditWight_Weight.Checked = false;
            this.chkIsAllowEditWight_Weight.Location = new System.Drawing.Point(537, 9);
            this.chkIsAllowEditWight_Weight.Name = "chkIsAllowEditWight_Weight";
            this.chkIsAllowEditWight_Weight.sGotText = "是";
            this.chkIsAllowEditWight_Weight.Size = new System.Drawing.Size(72, 31);
            this.chkIsAllowEditWight_Weight.sLostText = "     否";
            this.chkIsAllowEditWight_Weight.TabIndex = 2;
            this.chkIsAllowEditWight_Weight.TabStop = false;
            //
            // label153
            //
            this.label153.AutoSize = true;
            this.label153.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label153.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label153.Location = new System.Drawing.Point(16, 13);
            this.label153.Name = "label153";
            this.label153.Size = new System.Drawing.Size(291, 21);
            this.label153.TabIndex = 1;
            this.label153.Text = "称重商品重量为0时，是否允许输入重量";
            //
            // panelLine39
            //
            this.panelLine39.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine39.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine39.Controls.Add(this.chkIsAutoShowSoreExchange);
            this.panelLine39.Controls.Add(this.label88);
            this.panelLine39.CornerRadius = 8;
            this.panelLine39.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine39.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine39.Grp = 5;
            this.panelLine39.Location = new System.Drawing.Point(0, 3259);
            this.panelLine39.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine39.Name = "panelLine39";
            this.panelLine39.Size = new System.Drawing.Size(620, 46);
            this.panelLine39.TabIndex = 63;
            //
            // chkIsAutoShowSoreExchange
            //
            this.chkIsAutoShowSoreExchange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsAutoShowSoreExchange.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsAutoShowSoreExchange.BackgroundImage")));
            this.chkIsAutoShowSoreExchange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsAutoShowSoreExchange.Checked = false;
            this.chkIsAutoShowSoreExchange.Location = new System.Drawing.Point(537, 10);
            this.chkIsAutoShowSoreExchange.Name = "chkIsAutoShowSoreExchange";
            this.chkIsAutoShowSoreExchange.sGotText = "是";
            this.chkIsAutoShowSoreExchange.Size = new System.Drawing.Size(72, 31);
            this.chkIsAutoShowSoreExchange.sLostText = "     否";
            this.chkIsAutoShowSoreExchange.TabIndex = 1;
            this.chkIsAutoShowSoreExchange.TabStop = false;
            //
            // label88
            //
            this.label88.AutoSize = true;
            this.label88.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label88.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label88.Location = new System.Drawing.Point(16, 15);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(282, 21);
            this.label88.TabIndex = 0;
            this.label88.Text = "积分足够时是否自动弹出积分兑换界面";
            //
            // pnlZoreCodeIsJF
            //
            this.pnlZoreCodeIsJF.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlZoreCodeIsJF.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlZoreCodeIsJF.Controls.Add(this.chkIsZoreJF);
            this.pnlZoreCodeIsJF.Controls.Add(this.label154);
            this.pnlZoreCodeIsJF.CornerRadius = 8;
            this.pnlZoreCodeIsJF.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlZoreCodeIsJF.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlZoreCodeIsJF.Grp = 5;
            this.pnlZoreCodeIsJF.Location = new System.Drawing.Point(0, 3213);
            this.pnlZoreCodeIsJF.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlZoreCodeIsJF.Name = "pnlZoreCodeIsJF";
            this.pnlZoreCodeIsJF.Size = new System.Drawing.Size(620, 46);
            this.pnlZoreCodeIsJF.TabIndex = 63;
            //
            // chkIsZoreJF
            //
            this.chkIsZoreJF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsZoreJF.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsZoreJF.BackgroundImage")));
            this.chkIsZoreJF.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsZoreJF.Checked = false;
            this.chkIsZoreJF.Location = new System.Drawing.Point(537, 8);
            this.chkIsZoreJF.Name = "chkIsZoreJF";
            this.chkIsZoreJF.sGotText = "是";
            this.chkIsZoreJF.Size = new System.Drawing.Size(72, 31);
            this.chkIsZoreJF.sLostText = "     否";
            this.chkIsZoreJF.TabIndex = 2;
            this.chkIsZoreJF.TabStop = false;
            //
            // label154
            //
            this.label154.AutoSize = true;
            this.label154.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label154.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label154.Location = new System.Drawing.Point(16, 13);
            this.label154.Name = "label154";
            this.label154.Size = new System.Drawing.Size(138, 21);
            this.label154.TabIndex = 1;
            this.label154.Text = "无码商品是否积分";
            //
            // panelLine37
            //
            this.panelLine37.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine37.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine37.Controls.Add(this.chkIsBarcodeCheckout);
            this.panelLine37.Controls.Add(this.label86);
            this.panelLine37.CornerRadius = 8;
            this.panelLine37.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine37.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine37.Grp = 5;
            this.panelLine37.Location = new System.Drawing.Point(0, 3167);
            this.panelLine37.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine37.Name = "panelLine37";
            this.panelLine37.Size = new System.Drawing.Size(620, 46);
            this.panelLine37.TabIndex = 62;
            //
            // chkIsBarcodeCheckout
            //
            this.chkIsBarcodeCheckout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsBarcodeCheckout.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsBarcodeCheckout.BackgroundImage")));
            this.chkIsBarcodeCheckout.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsBarcodeCheckout.Checked = false;
            this.chkIsBarcodeCheckout.Location = new System.Drawing.Point(537, 10);
            this.chkIsBarcodeCheckout.Name = "chkIsBarcodeCheckout";
            this.chkIsBarcodeCheckout.sGotText = "是";
            this.chkIsBarcodeCheckout.Size = new System.Drawing.Size(72, 31);
            this.chkIsBarcodeCheckout.sLostText = "     否";
            this.chkIsBarcodeCheckout.TabIndex = 1;
            this.chkIsBarcodeCheckout.TabStop = false;
            //
            // label86
            //
            this.label86.AutoSize = true;
            this.label86.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label86.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label86.Location = new System.Drawing.Point(16, 15);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(218, 21);
            this.label86.TabIndex = 0;
            this.label86.Text = "称重计份条码是否验证校验位";
            //
            // pnlJFNumFixOne
            //
            this.pnlJFNumFixOne.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlJFNumFixOne.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlJFNumFixOne.Controls.Add(this.chkJFNumFixOne);
            this.pnlJFNumFixOne.Controls.Add(this.label179);
            this.pnlJFNumFixOne.CornerRadius = 8;
            this.pnlJFNumFixOne.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlJFNumFixOne.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlJFNumFixOne.Grp = 5;
            this.pnlJFNumFixOne.Location = new System.Drawing.Point(0, 3121);
            this.pnlJFNumFixOne.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlJFNumFixOne.Name = "pnlJFNumFixOne";
            this.pnlJFNumFixOne.Size = new System.Drawing.Size(620, 46);
            this.pnlJFNumFixOne.TabIndex = 62;
            //
            // chkJFNumFixOne
            //
            this.chkJFNumFixOne.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkJFNumFixOne.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkJFNumFixOne.BackgroundImage")));
            this.chkJFNumFixOne.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkJFNumFixOne.Checked = false;
            this.chkJFNumFixOne.Location = new System.Drawing.Point(537, 8);
            this.chkJFNumFixOne.Name = "chkJFNumFixOne";
            this.chkJFNumFixOne.sGotText = "是";
            this.chkJFNumFixOne.Size = new System.Drawing.Size(72, 31);
            this.chkJFNumFixOne.sLostText = "     否";
            this.chkJFNumFixOne.TabIndex = 3;
            this.chkJFNumFixOne.TabStop = false;
            //
            // label179
            //
            this.label179.AutoSize = true;
            this.label179.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label179.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label179.Location = new System.Drawing.Point(16, 13);
            this.label179.Name = "label179";
            this.label179.Size = new System.Drawing.Size(195, 21);
            this.label179.TabIndex = 2;
            this.label179.Text = "计份商品数量是否固定为1";
            //
            // pnlVipCKKK
            //
            this.pnlVipCKKK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlVipCKKK.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlVipCKKK.Controls.Add(this.label184);
            this.pnlVipCKKK.Controls.Add(this.chkVipCZAutoRePay);
            this.pnlVipCKKK.Controls.Add(this.label138);
            this.pnlVipCKKK.CornerRadius = 8;
            this.pnlVipCKKK.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlVipCKKK.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlVipCKKK.Grp = 5;
            this.pnlVipCKKK.Location = new System.Drawing.Point(0, 2983);
            this.pnlVipCKKK.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlVipCKKK.Name = "pnlVipCKKK";
            this.pnlVipCKKK.Size = new System.Drawing.Size(620, 46);
            this.pnlVipCKKK.TabIndex = 61;
            this.pnlVipCKKK.Visible = false;
            //
            // label184
            //
            this.label184.AutoSize = true;
            this.label184.Font = new System.Drawing.Font("宋体", 9F);
            this.label184.ForeColor = System.Drawing.Color.Gray;
            this.label184.Location = new System.Drawing.Point(244, 22);
            this.label184.Name = "label184";
            this.label184.Size = new System.Drawing.Size(113, 12);
            this.label184.TabIndex = 11;
            this.label184.Text = "(本开关已转到后台)";
            //
            // chkVipCZAutoRePay
            //
            this.chkVipCZAutoRePay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkVipCZAutoRePay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkVipCZAutoRePay.BackgroundImage")));
            this.chkVipCZAutoRePay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkVipCZAutoRePay.Checked = false;
            this.chkVipCZAutoRePay.Location = new System.Drawing.Point(537, 9);
            this.chkVipCZAutoRePay.Name = "chkVipCZAutoRePay";
            this.chkVipCZAutoRePay.sGotText = "是";
            this.chkVipCZAutoRePay.Size = new System.Drawing.Size(72, 31);
            this.chkVipCZAutoRePay.sLostText = "     否";
            this.chkVipCZAutoRePay.TabIndex = 2;
            this.chkVipCZAutoRePay.TabStop = false;
            //
            // label138
            //
            this.label138.AutoSize = true;
            this.label138.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label138.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label138.Location = new System.Drawing.Point(16, 13);
            this.label138.Name = "label138";
            this.label138.Size = new System.Drawing.Size(218, 21);
            this.label138.TabIndex = 1;
            this.label138.Text = "会员卡充值时自动还会员欠款";
            //
            // pnlVipDebt
            //
            this.pnlVipDebt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlVipDebt.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlVipDebt.Controls.Add(this.chkVipDebt);
            this.pnlVipDebt.Controls.Add(this.label174);
            this.pnlVipDebt.CornerRadius = 8;
            this.pnlVipDebt.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlVipDebt.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlVipDebt.Grp = 5;
            this.pnlVipDebt.Location = new System.Drawing.Point(0, 2937);
            this.pnlVipDebt.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlVipDebt.Name = "pnlVipDebt";
            this.pnlVipDebt.Size = new System.Drawing.Size(620, 46);
            this.pnlVipDebt.TabIndex = 61;
            //
            // chkVipDebt
            //
            this.chkVipDebt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkVipDebt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkVipDebt.BackgroundImage")));
            this.chkVipDebt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkVipDebt.Checked = false;
            this.chkVipDebt.Location = new System.Drawing.Point(537, 8);
            this.chkVipDebt.Name = "chkVipDebt";
            this.chkVipDebt.sGotText = "是";
            this.chkVipDebt.Size = new System.Drawing.Size(72, 31);
            this.chkVipDebt.sLostText = "     否";
            this.chkVipDebt.TabIndex = 3;
            this.chkVipDebt.TabStop = false;
            //
            // label174
            //
            this.label174.AutoSize = true;
            this.label174.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label174.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label174.Location = new System.Drawing.Point(16, 13);
            this.label174.Name = "label174";
            this.label174.Size = new System.Drawing.Size(298, 21);
            this.label174.TabIndex = 2;
            this.label174.Text = "会员欠款消费，退货时是否允许冲抵欠款";
            //
            // pnlshowfk
            //
            this.pnlshowfk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlshowfk.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlshowfk.Controls.Add(this.chkshowfk);
            this.pnlshowfk.Controls.Add(this.label168);
            this.pnlshowfk.CornerRadius = 8;
            this.pnlshowfk.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlshowfk.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlshowfk.Grp = 5;
            this.pnlshowfk.Location = new System.Drawing.Point(0, 3029);
            this.pnlshowfk.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlshowfk.Name = "pnlshowfk";
            this.pnlshowfk.Size = new System.Drawing.Size(620, 46);
            this.pnlshowfk.TabIndex = 61;
            //
            // chkshowfk
            //
            this.chkshowfk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkshowfk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkshowfk.BackgroundImage")));
            this.chkshowfk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkshowfk.Checked = false;
            this.chkshowfk.Location = new System.Drawing.Point(537, 8);
            this.chkshowfk.Name = "chkshowfk";
            this.chkshowfk.sGotText = "是";
            this.chkshowfk.Size = new System.Drawing.Size(72, 31);
            this.chkshowfk.sLostText = "     否";
            this.chkshowfk.TabIndex = 4;
            this.chkshowfk.TabStop = false;
            //
            // label168
            //
            this.label168.AutoSize = true;
            this.label168.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label168.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label168.Location = new System.Drawing.Point(16, 12);
            this.label168.Name = "label168";
            this.label168.Size = new System.Drawing.Size(170, 21);
            this.label168.TabIndex = 3;
            this.label168.Text = "是否开启会员欠款功能";
            //
            // pnlcuspayshowleft
            //
            this.pnlcuspayshowleft.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlcuspayshowleft.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlcuspayshowleft.Controls.Add(this.chkcuspayshowleft);
            this.pnlcuspayshowleft.Controls.Add(this.label169);
            this.pnlcuspayshowleft.CornerRadius = 8;
            this.pnlcuspayshowleft.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlcuspayshowleft.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlcuspayshowleft.Grp = 5;
            this.pnlcuspayshowleft.Location = new System.Drawing.Point(0, 3075);
            this.pnlcuspayshowleft.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlcuspayshowleft.Name = "pnlcuspayshowleft";
            this.pnlcuspayshowleft.Size = new System.Drawing.Size(620, 46);
            this.pnlcuspayshowleft.TabIndex = 61;
            //
            // chkcuspayshowleft
            //
            this.chkcuspayshowleft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkcuspayshowleft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkcuspayshowleft.BackgroundImage")));
            this.chkcuspayshowleft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkcuspayshowleft.Checked = false;
            this.chkcuspayshowleft.Location = new System.Drawing.Point(537, 8);
            this.chkcuspayshowleft.Name = "chkcuspayshowleft";
            this.chkcuspayshowleft.sGotText = "是";
            this.chkcuspayshowleft.Size = new System.Drawing.Size(72, 31);
            this.chkcuspayshowleft.sLostText = "     否";
            this.chkcuspayshowleft.TabIndex = 6;
            this.chkcuspayshowleft.TabStop = false;
            //
            // label169
            //
            this.label169.AutoSize = true;
            this.label169.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label169.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label169.Location = new System.Drawing.Point(16, 12);
            this.label169.Name = "label169";
            this.label169.Size = new System.Drawing.Size(314, 21);
            this.label169.TabIndex = 5;
            this.label169.Text = "自定义支付已定制的，结算界面右边不展示";
            //
            // panelLine32
            //
            this.panelLine32.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine32.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine32.Controls.Add(this.chkIsAllowVipPay);
            this.panelLine32.Controls.Add(this.label81);
            this.panelLine32.CornerRadius = 8;
            this.panelLine32.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine32.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine32.Grp = 5;
            this.panelLine32.Location = new System.Drawing.Point(0, 2891);
            this.panelLine32.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine32.Name = "panelLine32";
            this.panelLine32.Size = new System.Drawing.Size(620, 46);
            this.panelLine32.TabIndex = 61;
            //
            // chkIsAllowVipPay
            //
            this.chkIsAllowVipPay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsAllowVipPay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsAllowVipPay.BackgroundImage")));
            this.chkIsAllowVipPay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsAllowVipPay.Checked = true;
            this.chkIsAllowVipPay.Location = new System.Drawing.Point(537, 10);
            this.chkIsAllowVipPay.Name = "chkIsAllowVipPay";
            this.chkIsAllowVipPay.sGotText = "是";
            this.chkIsAllowVipPay.Size = new System.Drawing.Size(72, 31);
            this.chkIsAllowVipPay.sLostText = "     否";
            this.chkIsAllowVipPay.TabIndex = 1;
            this.chkIsAllowVipPay.TabStop = false;
            //
            // label81
            //
            this.label81.AutoSize = true;
            this.label81.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label81.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label81.Location = new System.Drawing.Point(16, 15);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(234, 21);
            this.label81.TabIndex = 0;
            this.label81.Text = "会员卡余额不足时是否允许支付";
            //
            // panelLine31
            //
            this.panelLine31.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine31.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine31.Controls.Add(this.chkIsPrintPendingOrder);
            this.panelLine31.Controls.Add(this.label78);
            this.panelLine31.CornerRadius = 8;
            this.panelLine31.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine31.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine31.Grp = 5;
            this.panelLine31.Location = new System.Drawing.Point(0, 2845);
            this.panelLine31.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine31.Name = "panelLine31";
            this.panelLine31.Size = new System.Drawing.Size(620, 46);
            this.panelLine31.TabIndex = 60;
            //
            // chkIsPrintPendingOrder
            //
            this.chkIsPrintPendingOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsPrintPendingOrder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsPrintPendingOrder.BackgroundImage")));
            this.chkIsPrintPendingOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsPrintPendingOrder.Checked = false;
            this.chkIsPrintPendingOrder.Location = new System.Drawing.Point(537, 10);
            this.chkIsPrintPendingOrder.Name = "chkIsPrintPendingOrder";
            this.chkIsPrintPendingOrder.sGotText = "是";
            this.chkIsPrintPendingOrder.Size = new System.Drawing.Size(72, 31);
            this.chkIsPrintPendingOrder.sLostText = "     否";
            this.chkIsPrintPendingOrder.TabIndex = 1;
            this.chkIsPrintPendingOrder.TabStop = false;
            //
            // label78
            //
            this.label78.AutoSize = true;
            this.label78.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label78.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label78.Location = new System.Drawing.Point(16, 15);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(186, 21);
            this.label78.TabIndex = 0;
            this.label78.Text = "是否挂单时打印挂单凭证";
            //
            // panelLine29
            //
            this.panelLine29.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine29.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine29.Controls.Add(this.chkIsShowVipChangePay);
            this.panelLine29.Controls.Add(this.label76);
            this.panelLine29.Controls.Add(this.label77);
            this.panelLine29.CornerRadius = 8;
            this.panelLine29.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine29.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine29.Grp = 5;
            this.panelLine29.Location = new System.Drawing.Point(0, 2753);
            this.panelLine29.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine29.Name = "panelLine29";
            this.panelLine29.Size = new System.Drawing.Size(620, 46);
            this.panelLine29.TabIndex = 59;
            //
            // chkIsShowVipChangePay
            //
            this.chkIsShowVipChangePay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsShowVipChangePay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsShowVipChangePay.BackgroundImage")));
            this.chkIsShowVipChangePay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsShowVipChangePay.Checked = true;
            this.chkIsShowVipChangePay.Location = new System.Drawing.Point(537, 10);
            this.chkIsShowVipChangePay.Name = "chkIsShowVipChangePay";
            this.chkIsShowVipChangePay.sGotText = "是";
            this.chkIsShowVipChangePay.Size = new System.Drawing.Size(72, 31);
            this.chkIsShowVipChangePay.sLostText = "     否";
            this.chkIsShowVipChangePay.TabIndex = 1;
            this.chkIsShowVipChangePay.TabStop = false;
            //
            // label76
            //
            this.label76.AutoSize = true;
            this.label76.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label76.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label76.Location = new System.Drawing.Point(16, 15);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(138, 21);
            this.label76.TabIndex = 0;
            this.label76.Text = "会员暂存支付弹窗";
            //
            // label77
            //
            this.label77.AutoSize = true;
            this.label77.Font = new System.Drawing.Font("宋体", 9F);
            this.label77.ForeColor = System.Drawing.Color.Gray;
            this.label77.Location = new System.Drawing.Point(152, 21);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(173, 12);
            this.label77.TabIndex = 10;
            this.label77.Text = "(结算界面快捷打开暂存支付:R)";
            //
            // pnlVipPayReCalc
            //
            this.pnlVipPayReCalc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlVipPayReCalc.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlVipPayReCalc.Controls.Add(this.chkVipPayReCalc);
            this.pnlVipPayReCalc.Controls.Add(this.label185);
            this.pnlVipPayReCalc.CornerRadius = 8;
            this.pnlVipPayReCalc.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlVipPayReCalc.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlVipPayReCalc.Grp = 5;
            this.pnlVipPayReCalc.Location = new System.Drawing.Point(0, 2799);
            this.pnlVipPayReCalc.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlVipPayReCalc.Name = "pnlVipPayReCalc";
            this.pnlVipPayReCalc.Size = new System.Drawing.Size(620, 46);
            this.pnlVipPayReCalc.TabIndex = 59;
            //
            // chkVipPayReCalc
            //
            this.chkVipPayReCalc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkVipPayReCalc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkVipPayReCalc.BackgroundImage")));
            this.chkVipPayReCalc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkVipPayReCalc.Checked = false;
            this.chkVipPayReCalc.Location = new System.Drawing.Point(537, 9);
            this.chkVipPayReCalc.Name = "chkVipPayReCalc";
            this.chkVipPayReCalc.sGotText = "是";
            this.chkVipPayReCalc.Size = new System.Drawing.Size(72, 31);
            this.chkVipPayReCalc.sLostText = "     否";
            this.chkVipPayReCalc.TabIndex = 2;
            this.chkVipPayReCalc.TabStop = false;
            //
            // label185
            //
            this.label185.AutoSize = true;
            this.label185.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label185.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label185.Location = new System.Drawing.Point(16, 13);
            this.label185.Name = "label185";
            this.label185.Size = new System.Drawing.Size(394, 21);
            this.label185.TabIndex = 1;
            this.label185.Text = "没有刷会员情况下，储值卡支付前自动刷新购物车价格";
            //
            // panelLine28
            //
            this.panelLine28.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine28.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine28.Controls.Add(this.chkIsShowVipPayForm);
            this.panelLine28.Controls.Add(this.label75);
            this.panelLine28.CornerRadius = 8;
            this.panelLine28.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine28.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine28.Grp = 5;
            this.panelLine28.Location = new System.Drawing.Point(0, 2707);
            this.panelLine28.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine28.Name = "panelLine28";
            this.panelLine28.Size = new System.Drawing.Size(620, 46);
            this.panelLine28.TabIndex = 58;
            //
            // chkIsShowVipPayForm
            //
            this.chkIsShowVipPayForm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsShowVipPayForm.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsShowVipPayForm.BackgroundImage")));
            this.chkIsShowVipPayForm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsShowVipPayForm.Checked = true;
            this.chkIsShowVipPayForm.Location = new System.Drawing.Point(537, 10);
            this.chkIsShowVipPayForm.Name = "chkIsShowVipPayForm";
            this.chkIsShowVipPayForm.sGotText = "是";
            this.chkIsShowVipPayForm.Size = new System.Drawing.Size(72, 31);
            this.chkIsShowVipPayForm.sLostText = "     否";
            this.chkIsShowVipPayForm.TabIndex = 1;
            this.chkIsShowVipPayForm.TabStop = false;
            //
            // label75
            //
            this.label75.AutoSize = true;
            this.label75.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label75.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label75.Location = new System.Drawing.Point(16, 15);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(138, 21);
            this.label75.TabIndex = 0;
            this.label75.Text = "会员余额支付弹窗";
            //
            // panelLine27
            //
            this.panelLine27.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine27.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine27.Controls.Add(this.chkSpareZeroIsInputPwd);
            this.panelLine27.Controls.Add(this.label74);
            this.panelLine27.CornerRadius = 8;
            this.panelLine27.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine27.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine27.Grp = 5;
            this.panelLine27.Location = new System.Drawing.Point(0, 2661);
            this.panelLine27.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine27.Name = "panelLine27";
            this.panelLine27.Size = new System.Drawing.Size(620, 46);
            this.panelLine27.TabIndex = 57;
            //
            // chkSpareZeroIsInputPwd
            //
            this.chkSpareZeroIsInputPwd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkSpareZeroIsInputPwd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkSpareZeroIsInputPwd.BackgroundImage")));
            this.chkSpareZeroIsInputPwd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkSpareZeroIsInputPwd.Checked = false;
            this.chkSpareZeroIsInputPwd.Location = new System.Drawing.Point(537, 10);
            this.chkSpareZeroIsInputPwd.Name = "chkSpareZeroIsInputPwd";
            this.chkSpareZeroIsInputPwd.sGotText = "是";
            this.chkSpareZeroIsInputPwd.Size = new System.Drawing.Size(72, 31);
            this.chkSpareZeroIsInputPwd.sLostText = "     否";
            this.chkSpareZeroIsInputPwd.TabIndex = 1;
            this.chkSpareZeroIsInputPwd.TabStop = false;
            //
            // label74
            //
            this.label74.AutoSize = true;
            this.label74.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label74.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label74.Location = new System.Drawing.Point(16, 15);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(227, 21);
            this.label74.TabIndex = 0;
            this.label74.Text = "会员储值余额为0是否输入密码";
            //
            // panelLine63
            //
            this.panelLine63.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine63.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine63.Controls.Add(this.chkIsWeightItemShowSubNo);
            this.panelLine63.Controls.Add(this.label121);
            this.panelLine63.CornerRadius = 8;
            this.panelLine63.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine63.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine63.Grp = 5;
            this.panelLine63.Location = new System.Drawing.Point(0, 2611);
            this.panelLine63.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine63.Name = "panelLine63";
            this.panelLine63.Size = new System.Drawing.Size(620, 50);
            this.panelLine63.TabIndex = 58;
            //
            // chkIsWeightItemShowSubNo
            //
            this.chkIsWeightItemShowSubNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsWeightItemShowSubNo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsWeightItemShowSubNo.BackgroundImage")));
            this.chkIsWeightItemShowSubNo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsWeightItemShowSubNo.Checked = false;
            this.chkIsWeightItemShowSubNo.Location = new System.Drawing.Point(537, 11);
            this.chkIsWeightItemShowSubNo.Name = "chkIsWeightItemShowSubNo";
            this.chkIsWeightItemShowSubNo.sGotText = "是";
            this.chkIsWeightItemShowSubNo.Size = new System.Drawing.Size(72, 31);
            this.chkIsWeightItemShowSubNo.sLostText = "     否";
            this.chkIsWeightItemShowSubNo.TabIndex = 1;
            this.chkIsWeightItemShowSubNo.TabStop = false;
            //
            // label121
            //
            this.label121.AutoSize = true;
            this.label121.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label121.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label121.Location = new System.Drawing.Point(16, 15);
            this.label121.Name = "label121";
            this.label121.Size = new System.Drawing.Size(337, 21);
            this.label121.TabIndex = 0;
            this.label121.Text = "是否销售商品展示界面称重/计份商品显示货号";
            //
            // panelLine53
            //
            this.panelLine53.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine53.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine53.Controls.Add(this.chkIsShowItemWeightFlag);
            this.panelLine53.Controls.Add(this.label114);
            this.panelLine53.CornerRadius = 8;
            this.panelLine53.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine53.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine53.Grp = 5;
            this.panelLine53.Location = new System.Drawing.Point(0, 2561);
            this.panelLine53.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine53.Name = "panelLine53";
            this.panelLine53.Size = new System.Drawing.Size(620, 50);
            this.panelLine53.TabIndex = 57;
            //
            // chkIsShowItemWeightFlag
            //
            this.chkIsShowItemWeightFlag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsShowItemWeightFlag.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsShowItemWeightFlag.BackgroundImage")));
            this.chkIsShowItemWeightFlag.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsShowItemWeightFlag.Checked = false;
            this.chkIsShowItemWeightFlag.Location = new System.Drawing.Point(537, 11);
            this.chkIsShowItemWeightFlag.Name = "chkIsShowItemWeightFlag";
            this.chkIsShowItemWeightFlag.sGotText = "是";
            this.chkIsShowItemWeightFlag.Size = new System.Drawing.Size(72, 31);
            this.chkIsShowItemWeightFlag.sLostText = "     否";
            this.chkIsShowItemWeightFlag.TabIndex = 1;
            this.chkIsShowItemWeightFlag.TabStop = false;
            //
            // label114
            //
            this.label114.AutoSize = true;
            this.label114.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label114.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label114.Location = new System.Drawing.Point(16, 15);
            this.label114.Name = "label114";
            this.label114.Size = new System.Drawing.Size(209, 21);
            this.label114.TabIndex = 0;
            this.label114.Text = "是否显示称重/计份商品标识";
            //
            // panelLine38
            //
            this.panelLine38.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine38.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine38.Controls.Add(this.chkIsAISearchLike);
            this.panelLine38.Controls.Add(this.label87);
            this.panelLine38.CornerRadius = 8;
            this.panelLine38.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine38.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine38.Grp = 5;
            this.panelLine38.Location = new System.Drawing.Point(0, 2515);
            this.panelLine38.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine38.Name = "panelLine38";
            this.panelLine38.Size = new System.Drawing.Size(620, 46);
            this.panelLine38.TabIndex = 57;
            //
            // chkIsAISearchLike
            //
            this.chkIsAISearchLike.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsAISearchLike.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsAISearchLike.BackgroundImage")));
            this.chkIsAISearchLike.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsAISearchLike.Checked = false;
            this.chkIsAISearchLike.Location = new System.Drawing.Point(537, 10);
            this.chkIsAISearchLike.Name = "chkIsAISearchLike";
            this.chkIsAISearchLike.sGotText = "是";
            this.chkIsAISearchLike.Size = new System.Drawing.Size(72, 31);
            this.chkIsAISearchLike.sLostText = "     否";
            this.chkIsAISearchLike.TabIndex = 1;
            this.chkIsAISearchLike.TabStop = false;
            //
            // label87
            //
            this.label87.AutoSize = true;
            this.label87.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label87.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label87.Location = new System.Drawing.Point(16, 15);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(218, 21);
            this.label87.TabIndex = 0;
            this.label87.Text = "是否开启AI秤拼音码模糊查询";
            //
            // pnlScanRule
            //
            this.pnlScanRule.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlScanRule.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlScanRule.Controls.Add(this.label158);
            this.pnlScanRule.Controls.Add(this.cboScanRule);
            this.pnlScanRule.Controls.Add(this.label157);
            this.pnlScanRule.CornerRadius = 8;
            this.pnlScanRule.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlScanRule.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlScanRule.Grp = 5;
            this.pnlScanRule.Location = new System.Drawing.Point(0, 2331);
            this.pnlScanRule.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlScanRule.Name = "pnlScanRule";
            this.pnlScanRule.Size = new System.Drawing.Size(620, 46);
            this.pnlScanRule.TabIndex = 57;
            //
            // label158
            //
            this.label158.AutoSize = true;
            this.label158.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label158.ForeColor = System.Drawing.Color.Gray;
            this.label158.Location = new System.Drawing.Point(374, 17);
            this.label158.Name = "label158";
            this.label158.Size = new System.Drawing.Size(155, 12);
            this.label158.TabIndex = 12;
            this.label158.Text = "(秤重码:秤重台打印的条码)";
            //
            // cboScanRule
            //
            this.cboScanRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboScanRule.FormattingEnabled = true;
            this.cboScanRule.Items.AddRange(new object[] {
            "秤重码优先商品条码",
            "商品条码优先秤重码"});
            this.cboScanRule.Location = new System.Drawing.Point(249, 14);
            this.cboScanRule.Name = "cboScanRule";
            this.cboScanRule.Size = new System.Drawing.Size(121, 20);
            this.cboScanRule.TabIndex = 7;
            //
            // label157
            //
            this.label157.AutoSize = true;
            this.label157.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label157.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label157.Location = new System.Drawing.Point(16, 14);
            this.label157.Name = "label157";
            this.label157.Size = new System.Drawing.Size(234, 21);
            this.label157.TabIndex = 6;
            this.label157.Text = "秤重码与商品条码优先级设置：";
            //
            // pnlTheme
            //
            this.pnlTheme.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlTheme.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlTheme.Controls.Add(this.cboTheme);
            this.pnlTheme.Controls.Add(this.label176);
            this.pnlTheme.CornerRadius = 8;
            this.pnlTheme.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTheme.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlTheme.Grp = 5;
            this.pnlTheme.Location = new System.Drawing.Point(0, 2377);
            this.pnlTheme.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlTheme.Name = "pnlTheme";
            this.pnlTheme.Size = new System.Drawing.Size(620, 46);
            this.pnlTheme.TabIndex = 57;
            this.pnlTheme.Visible = false;
            //
            // cboTheme
            //
            this.cboTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTheme.FormattingEnabled = true;
            this.cboTheme.Location = new System.Drawing.Point(142, 14);
            this.cboTheme.Name = "cboTheme";
            this.cboTheme.Size = new System.Drawing.Size(130, 20);
            this.cboTheme.TabIndex = 9;
            //
            // label176
            //
            this.label176.AutoSize = true;
            this.label176.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label176.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label176.Location = new System.Drawing.Point(16, 13);
            this.label176.Name = "label176";
            this.label176.Size = new System.Drawing.Size(122, 21);
            this.label176.TabIndex = 7;
            this.label176.Text = "选择主题样式：";
            //
            // pnlNewRetGoods
            //
            this.pnlNewRetGoods.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlNewRetGoods.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlNewRetGoods.Controls.Add(this.chkNewRetGoods);
            this.pnlNewRetGoods.Controls.Add(this.label177);
            this.pnlNewRetGoods.CornerRadius = 8;
            this.pnlNewRetGoods.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNewRetGoods.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlNewRetGoods.Grp = 5;
            this.pnlNewRetGoods.Location = new System.Drawing.Point(0, 2423);
            this.pnlNewRetGoods.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlNewRetGoods.Name = "pnlNewRetGoods";
            this.pnlNewRetGoods.Size = new System.Drawing.Size(620, 46);
            this.pnlNewRetGoods.TabIndex = 57;
            this.pnlNewRetGoods.Visible = false;
            //
            // chkNewRetGoods
            //
            this.chkNewRetGoods.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkNewRetGoods.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkNewRetGoods.BackgroundImage")));
            this.chkNewRetGoods.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkNewRetGoods.Checked = false;
            this.chkNewRetGoods.Location = new System.Drawing.Point(537, 8);
            this.chkNewRetGoods.Name = "chkNewRetGoods";
            this.chkNewRetGoods.sGotText = "是";
            this.chkNewRetGoods.Size = new System.Drawing.Size(72, 31);
            this.chkNewRetGoods.sLostText = "     否";
            this.chkNewRetGoods.TabIndex = 9;
            this.chkNewRetGoods.TabStop = false;
            //
            // label177
            //
            this.label177.AutoSize = true;
        }
    }
}
