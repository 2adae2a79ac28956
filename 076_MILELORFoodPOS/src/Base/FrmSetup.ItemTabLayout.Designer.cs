using System;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Food.POS.Base
{
    partial class FrmSetup
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSetup));
            this.tabItemSet.BackColor = System.Drawing.Color.White;
            this.tabItemSet.Controls.Add(this.pnlItemSet);
            this.tabItemSet.Location = new System.Drawing.Point(4, 22);
            this.tabItemSet.Name = "tabItemSet";
            this.tabItemSet.Padding = new System.Windows.Forms.Padding(3);
            this.tabItemSet.Size = new System.Drawing.Size(651, 613);
            this.tabItemSet.TabIndex = 7;
            this.tabItemSet.Text = "菜品设置";
            // 
            // pnlItemSet
            // 
            this.pnlItemSet.AutoScroll = true;
            this.pnlItemSet.BackColor = System.Drawing.Color.White;
            this.pnlItemSet.Controls.Add(this.groupItemLst);
            this.pnlItemSet.Controls.Add(this.groupBoxEx40);
            this.pnlItemSet.Controls.Add(this.groupTCItemLst);
            this.pnlItemSet.Controls.Add(this.groupBoxEx39);
            this.pnlItemSet.Controls.Add(this.groupBoxEx38);
            this.pnlItemSet.Controls.Add(this.groupBoxEx34);
            this.pnlItemSet.Controls.Add(this.groupBoxEx28);
            this.pnlItemSet.Controls.Add(this.groupBoxEx12);
            this.pnlItemSet.Controls.Add(this.groupBoxEx11);
            this.pnlItemSet.Controls.Add(this.groupBoxEx19);
            this.pnlItemSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItemSet.Location = new System.Drawing.Point(3, 3);
            this.pnlItemSet.Name = "pnlItemSet";
            this.pnlItemSet.Size = new System.Drawing.Size(645, 607);
            this.pnlItemSet.TabIndex = 21;
            //
            // groupItemLst
            //
            this.groupItemLst.Controls.Add(this.btnShowBigFood);
            this.groupItemLst.Controls.Add(this.labelEx90);
            this.groupItemLst.Controls.Add(this.btnShowItemPic);
            this.groupItemLst.Controls.Add(this.labelEx87);
            this.groupItemLst.Controls.Add(this.btnShowSubNo);
            this.groupItemLst.Controls.Add(this.labelEx82);
            this.groupItemLst.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupItemLst.Location = new System.Drawing.Point(0, 709);
            this.groupItemLst.Name = "groupItemLst";
            this.groupItemLst.Size = new System.Drawing.Size(628, 100);
            this.groupItemLst.TabIndex = 21;
            this.groupItemLst.TabStop = false;
            this.groupItemLst.Text = "商品区控制";
            // 
            // btnShowBigFood
            // 
            this.btnShowBigFood.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnShowBigFood.BackgroundImage")));
            this.btnShowBigFood.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnShowBigFood.Checked = false;
            this.btnShowBigFood.Location = new System.Drawing.Point(241, 62);
            this.btnShowBigFood.Name = "btnShowBigFood";
            this.btnShowBigFood.sGotText = "是";
            this.btnShowBigFood.Size = new System.Drawing.Size(87, 35);
            this.btnShowBigFood.sLostText = "否";
            this.btnShowBigFood.TabIndex = 15;
            this.btnShowBigFood.TabStop = false;
            // 
            // labelEx90
            // 
            this.labelEx90.AutoSize = true;
            this.labelEx90.BackColor = System.Drawing.Color.Transparent;
            this.labelEx90.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx90.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx90.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx90.Location = new System.Drawing.Point(145, 69);
            this.labelEx90.Name = "labelEx90";
            this.labelEx90.Size = new System.Drawing.Size(90, 21);
            this.labelEx90.TabIndex = 14;
            this.labelEx90.Text = "显示大件：";
            this.labelEx90.Click += new System.EventHandler(this.labelEx90_Click);
            //
            // btnShowItemPic
            //
            this.btnShowItemPic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnShowItemPic.BackgroundImage")));
            this.btnShowItemPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnShowItemPic.Checked = false;
            this.btnShowItemPic.Location = new System.Drawing.Point(484, 19);
            this.btnShowItemPic.Name = "btnShowItemPic";
            this.btnShowItemPic.sGotText = "是";
            this.btnShowItemPic.Size = new System.Drawing.Size(87, 35);
            this.btnShowItemPic.sLostText = "否";
            this.btnShowItemPic.TabIndex = 13;
            this.btnShowItemPic.TabStop = false;
            // 
            // labelEx87
            // 
            this.labelEx87.AutoSize = true;
            this.labelEx87.BackColor = System.Drawing.Color.Transparent;
            this.labelEx87.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx87.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx87.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx87.Location = new System.Drawing.Point(388, 26);
            this.labelEx87.Name = "labelEx87";
            this.labelEx87.Size = new System.Drawing.Size(90, 21);
            this.labelEx87.TabIndex = 12;
            this.labelEx87.Text = "显示图片：";
            //
            // btnShowSubNo
            //
            this.btnShowSubNo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnShowSubNo.BackgroundImage")));
            this.btnShowSubNo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnShowSubNo.Checked = true;
            this.btnShowSubNo.Location = new System.Drawing.Point(241, 19);
            this.btnShowSubNo.Name = "btnShowSubNo";
            this.btnShowSubNo.sGotText = "是";
            this.btnShowSubNo.Size = new System.Drawing.Size(87, 35);
            this.btnShowSubNo.sLostText = "否";
            this.btnShowSubNo.TabIndex = 11;
            this.btnShowSubNo.TabStop = false;
            // 
            // labelEx82
            // 
            this.labelEx82.AutoSize = true;
            this.labelEx82.BackColor = System.Drawing.Color.Transparent;
            this.labelEx82.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx82.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx82.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx82.Location = new System.Drawing.Point(145, 26);
            this.labelEx82.Name = "labelEx82";
            this.labelEx82.Size = new System.Drawing.Size(90, 21);
            this.labelEx82.TabIndex = 10;
            this.labelEx82.Text = "显示货号：";
            //
            // groupBoxEx40
            //
            this.groupBoxEx40.Controls.Add(this.btnShowYYY);
            this.groupBoxEx40.Controls.Add(this.labelEx72);
            this.groupBoxEx40.Controls.Add(this.btnShowDCY);
            this.groupBoxEx40.Controls.Add(this.labelEx71);
            this.groupBoxEx40.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx40.Location = new System.Drawing.Point(0, 636);
            this.groupBoxEx40.Name = "groupBoxEx40";
            this.groupBoxEx40.Size = new System.Drawing.Size(628, 73);
            this.groupBoxEx40.TabIndex = 20;
            this.groupBoxEx40.TabStop = false;
            this.groupBoxEx40.Text = "购物车控制";
            // 
            // btnShowYYY
            // 
            this.btnShowYYY.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnShowYYY.BackgroundImage")));
            this.btnShowYYY.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnShowYYY.Checked = false;
            this.btnShowYYY.Location = new System.Drawing.Point(497, 20);
            this.btnShowYYY.Name = "btnShowYYY";
            this.btnShowYYY.sGotText = "是";
            this.btnShowYYY.Size = new System.Drawing.Size(87, 35);
            this.btnShowYYY.sLostText = "否";
            this.btnShowYYY.TabIndex = 11;
            this.btnShowYYY.TabStop = false;
            this.btnShowYYY.Click += new System.EventHandler(this.btnShowYYY_Click);
            // 
            // labelEx72
            // 
            this.labelEx72.AutoSize = true;
            this.labelEx72.BackColor = System.Drawing.Color.Transparent;
            this.labelEx72.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx72.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx72.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx72.Location = new System.Drawing.Point(388, 27);
            this.labelEx72.Name = "labelEx72";
            this.labelEx72.Size = new System.Drawing.Size(106, 21);
            this.labelEx72.TabIndex = 10;
            this.labelEx72.Text = "显示营业员：";
            this.labelEx72.Click += new System.EventHandler(this.labelEx72_Click);
            //
            // btnShowDCY
            //
            this.btnShowDCY.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnShowDCY.BackgroundImage")));
            this.btnShowDCY.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnShowDCY.Checked = false;
            this.btnShowDCY.Location = new System.Drawing.Point(241, 20);
            this.btnShowDCY.Name = "btnShowDCY";
            this.btnShowDCY.sGotText = "是";
            this.btnShowDCY.Size = new System.Drawing.Size(87, 35);
            this.btnShowDCY.sLostText = "否";
            this.btnShowDCY.TabIndex = 9;
            this.btnShowDCY.TabStop = false;
            // 
            // labelEx71
            // 
            this.labelEx71.AutoSize = true;
            this.labelEx71.BackColor = System.Drawing.Color.Transparent;
            this.labelEx71.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx71.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx71.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx71.Location = new System.Drawing.Point(132, 27);
            this.labelEx71.Name = "labelEx71";
            this.labelEx71.Size = new System.Drawing.Size(106, 21);
            this.labelEx71.TabIndex = 8;
            this.labelEx71.Text = "显示点餐员：";
            this.labelEx71.Click += new System.EventHandler(this.labelEx71_Click);
            //
            // groupTCItemLst
            //
            this.groupTCItemLst.Controls.Add(this.btnChangedItemLimit);
            this.groupTCItemLst.Controls.Add(this.labelEx89);
            this.groupTCItemLst.Controls.Add(this.btnshowcsPri);
            this.groupTCItemLst.Controls.Add(this.labelEx88);
            this.groupTCItemLst.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupTCItemLst.Location = new System.Drawing.Point(0, 575);
            this.groupTCItemLst.Name = "groupTCItemLst";
            this.groupTCItemLst.Size = new System.Drawing.Size(628, 61);
            this.groupTCItemLst.TabIndex = 21;
            this.groupTCItemLst.TabStop = false;
            this.groupTCItemLst.Text = "套菜控制";
            // 
            // btnChangedItemLimit
            // 
            this.btnChangedItemLimit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnChangedItemLimit.BackgroundImage")));
            this.btnChangedItemLimit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnChangedItemLimit.Checked = false;
            this.btnChangedItemLimit.Location = new System.Drawing.Point(541, 15);
            this.btnChangedItemLimit.Name = "btnChangedItemLimit";
            this.btnChangedItemLimit.sGotText = "是";
            this.btnChangedItemLimit.Size = new System.Drawing.Size(87, 35);
            this.btnChangedItemLimit.sLostText = "否";
            this.btnChangedItemLimit.TabIndex = 12;
            this.btnChangedItemLimit.TabStop = false;
            // 
            // labelEx89
            // 
            this.labelEx89.AutoSize = true;
            this.labelEx89.BackColor = System.Drawing.Color.Transparent;
            this.labelEx89.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx89.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx89.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx89.Location = new System.Drawing.Point(392, 22);
            this.labelEx89.Name = "labelEx89";
            this.labelEx89.Size = new System.Drawing.Size(138, 21);
            this.labelEx89.TabIndex = 11;
            this.labelEx89.Text = "套餐换菜不限制：";
            //
            // btnshowcsPri
            //
            this.btnshowcsPri.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnshowcsPri.BackgroundImage")));
            this.btnshowcsPri.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnshowcsPri.Checked = false;
            this.btnshowcsPri.Location = new System.Drawing.Point(241, 15);
            this.btnshowcsPri.Name = "btnshowcsPri";
            this.btnshowcsPri.sGotText = "是";
            this.btnshowcsPri.Size = new System.Drawing.Size(87, 35);
            this.btnshowcsPri.sLostText = "否";
            this.btnshowcsPri.TabIndex = 10;
            this.btnshowcsPri.TabStop = false;
            // 
            // labelEx88
            // 
            this.labelEx88.AutoSize = true;
            this.labelEx88.BackColor = System.Drawing.Color.Transparent;
            this.labelEx88.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx88.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx88.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx88.Location = new System.Drawing.Point(113, 22);
            this.labelEx88.Name = "labelEx88";
            this.labelEx88.Size = new System.Drawing.Size(122, 21);
            this.labelEx88.TabIndex = 9;
            this.labelEx88.Text = "子菜显示价格：";
            //
            // groupBoxEx39
            //
            this.groupBoxEx39.Controls.Add(this.btnItemTaste);
            this.groupBoxEx39.Controls.Add(this.labelEx69);
            this.groupBoxEx39.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx39.Location = new System.Drawing.Point(0, 508);
            this.groupBoxEx39.Name = "groupBoxEx39";
            this.groupBoxEx39.Size = new System.Drawing.Size(628, 67);
            this.groupBoxEx39.TabIndex = 19;
            this.groupBoxEx39.TabStop = false;
            this.groupBoxEx39.Text = "口味做法控制";
            //
            // btnItemTaste
            //
            this.btnItemTaste.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnItemTaste.BackgroundImage")));
            this.btnItemTaste.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnItemTaste.Checked = true;
            this.btnItemTaste.Location = new System.Drawing.Point(241, 20);
            this.btnItemTaste.Name = "btnItemTaste";
            this.btnItemTaste.sGotText = "是";
            this.btnItemTaste.Size = new System.Drawing.Size(87, 35);
            this.btnItemTaste.sLostText = "否";
            this.btnItemTaste.TabIndex = 9;
            this.btnItemTaste.TabStop = false;
            // 
            // labelEx69
            // 
            this.labelEx69.AutoSize = true;
            this.labelEx69.BackColor = System.Drawing.Color.Transparent;
            this.labelEx69.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx69.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx69.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx69.Location = new System.Drawing.Point(52, 27);
            this.labelEx69.Name = "labelEx69";
            this.labelEx69.Size = new System.Drawing.Size(186, 21);
            this.labelEx69.TabIndex = 8;
            this.labelEx69.Text = "菜品是否关联口味做法：";
            //
            // groupBoxEx38
            //
            this.groupBoxEx38.Controls.Add(this.btnVIPNOAutoFinsh);
            this.groupBoxEx38.Controls.Add(this.labelEx67);
            this.groupBoxEx38.Controls.Add(this.btnSSCS);
            this.groupBoxEx38.Controls.Add(this.labelEx66);
            this.groupBoxEx38.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx38.Location = new System.Drawing.Point(0, 430);
            this.groupBoxEx38.Name = "groupBoxEx38";
            this.groupBoxEx38.Size = new System.Drawing.Size(628, 78);
            this.groupBoxEx38.TabIndex = 18;
            this.groupBoxEx38.TabStop = false;
            this.groupBoxEx38.Text = "查询控制";
            // 
            // btnVIPNOAutoFinsh
            // 
            this.btnVIPNOAutoFinsh.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnVIPNOAutoFinsh.BackgroundImage")));
            this.btnVIPNOAutoFinsh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnVIPNOAutoFinsh.Checked = true;
            this.btnVIPNOAutoFinsh.Location = new System.Drawing.Point(241, 21);
            this.btnVIPNOAutoFinsh.Name = "btnVIPNOAutoFinsh";
            this.btnVIPNOAutoFinsh.sGotText = "是";
            this.btnVIPNOAutoFinsh.Size = new System.Drawing.Size(87, 35);
            this.btnVIPNOAutoFinsh.sLostText = "否";
            this.btnVIPNOAutoFinsh.TabIndex = 11;
            this.btnVIPNOAutoFinsh.TabStop = false;
            // 
            // labelEx67
            // 
            this.labelEx67.AutoSize = true;
            this.labelEx67.BackColor = System.Drawing.Color.Transparent;
            this.labelEx67.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx67.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx67.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx67.Location = new System.Drawing.Point(17, 28);
            this.labelEx67.Name = "labelEx67";
            this.labelEx67.Size = new System.Drawing.Size(218, 21);
            this.labelEx67.TabIndex = 10;
            this.labelEx67.Text = "会员支付中的会员编号提示：";
            // 
            // btnSSCS
            // 
            this.btnSSCS.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSSCS.BackgroundImage")));
            this.btnSSCS.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSSCS.Checked = true;
            this.btnSSCS.Location = new System.Drawing.Point(536, 21);
            this.btnSSCS.Name = "btnSSCS";
            this.btnSSCS.sGotText = "是";
            this.btnSSCS.Size = new System.Drawing.Size(87, 35);
            this.btnSSCS.sLostText = "否";
            this.btnSSCS.TabIndex = 9;
            this.btnSSCS.TabStop = false;
            this.btnSSCS.Visible = false;
            // 
            // labelEx66
            // 
            this.labelEx66.AutoSize = true;
            this.labelEx66.BackColor = System.Drawing.Color.Transparent;
            this.labelEx66.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx66.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx66.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx66.Location = new System.Drawing.Point(408, 28);
            this.labelEx66.Name = "labelEx66";
            this.labelEx66.Size = new System.Drawing.Size(122, 21);
            this.labelEx66.TabIndex = 8;
            this.labelEx66.Text = "开启实时查询：";
            this.labelEx66.Visible = false;
            //
            // groupBoxEx34
            //
            this.groupBoxEx34.Controls.Add(this.labelEx53);
            this.groupBoxEx34.Controls.Add(this.btnIsEntertablet_no);
            this.groupBoxEx34.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx34.Location = new System.Drawing.Point(0, 355);
            this.groupBoxEx34.Name = "groupBoxEx34";
            this.groupBoxEx34.Size = new System.Drawing.Size(628, 75);
            this.groupBoxEx34.TabIndex = 17;
            this.groupBoxEx34.TabStop = false;
            this.groupBoxEx34.Text = "牌号控制";
            // 
            // labelEx53
            // 
            this.labelEx53.AutoSize = true;
            this.labelEx53.BackColor = System.Drawing.Color.Transparent;
            this.labelEx53.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx53.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx53.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx53.Location = new System.Drawing.Point(33, 30);
            this.labelEx53.Name = "labelEx53";
            this.labelEx53.Size = new System.Drawing.Size(202, 21);
            this.labelEx53.TabIndex = 5;
            this.labelEx53.Text = "快餐版结算强制输入牌号：";
            // 
            // btnIsEntertablet_no
            // 
            this.btnIsEntertablet_no.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIsEntertablet_no.BackgroundImage")));
            this.btnIsEntertablet_no.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIsEntertablet_no.Checked = false;
            this.btnIsEntertablet_no.Location = new System.Drawing.Point(241, 20);
            this.btnIsEntertablet_no.Name = "btnIsEntertablet_no";
            this.btnIsEntertablet_no.sGotText = "是";
            this.btnIsEntertablet_no.Size = new System.Drawing.Size(87, 35);
            this.btnIsEntertablet_no.sLostText = "否";
            this.btnIsEntertablet_no.TabIndex = 4;
            this.btnIsEntertablet_no.TabStop = false;
            //
            // groupBoxEx28
            //
            this.groupBoxEx28.Controls.Add(this.labelEx48);
            this.groupBoxEx28.Controls.Add(this.btnUpdateSaleMan);
            this.groupBoxEx28.Controls.Add(this.labelEx40);
            this.groupBoxEx28.Controls.Add(this.btnSetDetailSaleMemo);
            this.groupBoxEx28.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx28.Location = new System.Drawing.Point(0, 255);
            this.groupBoxEx28.Name = "groupBoxEx28";
            this.groupBoxEx28.Size = new System.Drawing.Size(628, 100);
            this.groupBoxEx28.TabIndex = 16;
            this.groupBoxEx28.TabStop = false;
            this.groupBoxEx28.Text = "菜品明细控制";
            //
            // labelEx48
            //
            this.labelEx48.AutoSize = true;
            this.labelEx48.BackColor = System.Drawing.Color.Transparent;
            this.labelEx48.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx48.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx48.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx48.Location = new System.Drawing.Point(65, 65);
            this.labelEx48.Name = "labelEx48";
            this.labelEx48.Size = new System.Drawing.Size(170, 21);
            this.labelEx48.TabIndex = 7;
            this.labelEx48.Text = "落单菜品修改营业员：";
            this.labelEx48.Click += new System.EventHandler(this.labelEx48_Click);
            //
            // btnUpdateSaleMan
            //
            this.btnUpdateSaleMan.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnUpdateSaleMan.BackgroundImage")));
            this.btnUpdateSaleMan.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUpdateSaleMan.Checked = false;
            this.btnUpdateSaleMan.Location = new System.Drawing.Point(241, 57);
            this.btnUpdateSaleMan.Name = "btnUpdateSaleMan";
            this.btnUpdateSaleMan.sGotText = "是";
            this.btnUpdateSaleMan.Size = new System.Drawing.Size(87, 35);
            this.btnUpdateSaleMan.sLostText = "否";
            this.btnUpdateSaleMan.TabIndex = 6;
            this.btnUpdateSaleMan.TabStop = false;
            //
            // labelEx40
            //
            this.labelEx40.AutoSize = true;
            this.labelEx40.BackColor = System.Drawing.Color.Transparent;
            this.labelEx40.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx40.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx40.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx40.Location = new System.Drawing.Point(81, 24);
            this.labelEx40.Name = "labelEx40";
            this.labelEx40.Size = new System.Drawing.Size(154, 21);
            this.labelEx40.TabIndex = 5;
            this.labelEx40.Text = "落单菜品厨打单注：";
            //
            // btnSetDetailSaleMemo
            //
            this.btnSetDetailSaleMemo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSetDetailSaleMemo.BackgroundImage")));
            this.btnSetDetailSaleMemo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSetDetailSaleMemo.Checked = false;
            this.btnSetDetailSaleMemo.Location = new System.Drawing.Point(241, 16);
            this.btnSetDetailSaleMemo.Name = "btnSetDetailSaleMemo";
            this.btnSetDetailSaleMemo.sGotText = "是";
            this.btnSetDetailSaleMemo.Size = new System.Drawing.Size(87, 35);
            this.btnSetDetailSaleMemo.sLostText = "否";
            this.btnSetDetailSaleMemo.TabIndex = 4;
            this.btnSetDetailSaleMemo.TabStop = false;
            //
            // groupBoxEx12
            //
            this.groupBoxEx12.Controls.Add(this.labelEx37);
            this.groupBoxEx12.Controls.Add(this.btnIsAutoSaveOrder);
            this.groupBoxEx12.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx12.Location = new System.Drawing.Point(0, 197);
            this.groupBoxEx12.Name = "groupBoxEx12";
            this.groupBoxEx12.Size = new System.Drawing.Size(628, 58);
            this.groupBoxEx12.TabIndex = 15;
            this.groupBoxEx12.TabStop = false;
            this.groupBoxEx12.Text = "积分兑换控制";
            // 
            // labelEx37
            // 
            this.labelEx37.AutoSize = true;
            this.labelEx37.BackColor = System.Drawing.Color.Transparent;
            this.labelEx37.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx37.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx37.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx37.Location = new System.Drawing.Point(49, 25);
            this.labelEx37.Name = "labelEx37";
            this.labelEx37.Size = new System.Drawing.Size(186, 21);
            this.labelEx37.TabIndex = 5;
            this.labelEx37.Text = "积分兑换是否自动落单：";
            //
            // btnIsAutoSaveOrder
            //
            this.btnIsAutoSaveOrder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIsAutoSaveOrder.BackgroundImage")));
            this.btnIsAutoSaveOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIsAutoSaveOrder.Checked = false;
            this.btnIsAutoSaveOrder.Location = new System.Drawing.Point(241, 17);
            this.btnIsAutoSaveOrder.Name = "btnIsAutoSaveOrder";
            this.btnIsAutoSaveOrder.sGotText = "是";
            this.btnIsAutoSaveOrder.Size = new System.Drawing.Size(87, 35);
            this.btnIsAutoSaveOrder.sLostText = "否";
            this.btnIsAutoSaveOrder.TabIndex = 4;
            this.btnIsAutoSaveOrder.TabStop = false;
            //
            // groupBoxEx11
            //
            this.groupBoxEx11.Controls.Add(this.label50);
            this.groupBoxEx11.Controls.Add(this.labelEx61);
            this.groupBoxEx11.Controls.Add(this.btnOtherExpenses);
            this.groupBoxEx11.Controls.Add(this.labelEx35);
            this.groupBoxEx11.Controls.Add(this.btnIsChangeNum);
            this.groupBoxEx11.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx11.Location = new System.Drawing.Point(0, 71);
            this.groupBoxEx11.Name = "groupBoxEx11";
            this.groupBoxEx11.Size = new System.Drawing.Size(628, 126);
            this.groupBoxEx11.TabIndex = 14;
            this.groupBoxEx11.TabStop = false;
            this.groupBoxEx11.Text = "模糊查询控制";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.ForeColor = System.Drawing.Color.Red;
            this.label50.Location = new System.Drawing.Point(52, 105);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(293, 12);
            this.label50.TabIndex = 6;
            this.label50.Text = "(其他费用包括：超时费、最低消费、茶位费、服务费)";
            // 
            // labelEx61
            // 
            this.labelEx61.AutoSize = true;
            this.labelEx61.BackColor = System.Drawing.Color.Transparent;
            this.labelEx61.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx61.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx61.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx61.Location = new System.Drawing.Point(49, 68);
            this.labelEx61.Name = "labelEx61";
            this.labelEx61.Size = new System.Drawing.Size(154, 21);
            this.labelEx61.TabIndex = 5;
            this.labelEx61.Text = "是否搜索其他费用：";
            this.labelEx61.Click += new System.EventHandler(this.labelEx61_Click);
            //
            // btnOtherExpenses
            //
            this.btnOtherExpenses.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOtherExpenses.BackgroundImage")));
            this.btnOtherExpenses.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOtherExpenses.Checked = false;
            this.btnOtherExpenses.Location = new System.Drawing.Point(241, 60);
            this.btnOtherExpenses.Name = "btnOtherExpenses";
            this.btnOtherExpenses.sGotText = "是";
            this.btnOtherExpenses.Size = new System.Drawing.Size(87, 35);
            this.btnOtherExpenses.sLostText = "否";
            this.btnOtherExpenses.TabIndex = 4;
            this.btnOtherExpenses.TabStop = false;
            this.btnOtherExpenses.Click += new System.EventHandler(this.btnOtherExpenses_Click);
            // 
            // labelEx35
            // 
            this.labelEx35.AutoSize = true;
            this.labelEx35.BackColor = System.Drawing.Color.Transparent;
            this.labelEx35.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx35.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx35.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx35.Location = new System.Drawing.Point(49, 28);
            this.labelEx35.Name = "labelEx35";
            this.labelEx35.Size = new System.Drawing.Size(186, 21);
            this.labelEx35.TabIndex = 3;
            this.labelEx35.Text = "搜索菜品点菜数量修改：";
            // 
            // btnIsChangeNum
            // 
            this.btnIsChangeNum.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIsChangeNum.BackgroundImage")));
            this.btnIsChangeNum.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIsChangeNum.Checked = false;
            this.btnIsChangeNum.Location = new System.Drawing.Point(241, 20);
            this.btnIsChangeNum.Name = "btnIsChangeNum";
            this.btnIsChangeNum.sGotText = "是";
            this.btnIsChangeNum.Size = new System.Drawing.Size(87, 35);
            this.btnIsChangeNum.sLostText = "否";
            this.btnIsChangeNum.TabIndex = 2;
            this.btnIsChangeNum.TabStop = false;
            //
            // groupBoxEx19
            //
            this.groupBoxEx19.Controls.Add(this.cmbItemNothing);
            this.groupBoxEx19.Controls.Add(this.label29);
            this.groupBoxEx19.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx19.Location = new System.Drawing.Point(0, 0);
            this.groupBoxEx19.Name = "groupBoxEx19";
            this.groupBoxEx19.Size = new System.Drawing.Size(628, 71);
            this.groupBoxEx19.TabIndex = 13;
            this.groupBoxEx19.TabStop = false;
            this.groupBoxEx19.Text = "沽清控制";
            // 
            // cmbItemNothing
            // 
            this.cmbItemNothing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbItemNothing.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbItemNothing.FormattingEnabled = true;
            this.cmbItemNothing.Items.AddRange(new object[] {
            "不允许销售",
            "允许销售但提醒",
            "允许销售不提醒"});
            this.cmbItemNothing.Location = new System.Drawing.Point(193, 25);
            this.cmbItemNothing.Name = "cmbItemNothing";
            this.cmbItemNothing.Size = new System.Drawing.Size(211, 28);
            this.cmbItemNothing.TabIndex = 35;
            this.cmbItemNothing.TextChanged += new System.EventHandler(this.cmbItemNothing_TextChanged);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label29.ForeColor = System.Drawing.Color.Black;
            this.label29.Location = new System.Drawing.Point(49, 27);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(138, 21);
            this.label29.TabIndex = 34;
            this.label29.Text = "沽清是否允许销售";
            // 
            // tabMoneyBox
            // 
            this.tabMoneyBox.BackColor = System.Drawing.Color.White;
            this.tabMoneyBox.Controls.Add(this.groupBoxEx21);
            this.tabMoneyBox.Controls.Add(this.groupBoxEx20);
            this.tabMoneyBox.Location = new System.Drawing.Point(4, 22);
            this.tabMoneyBox.Name = "tabMoneyBox";
            this.tabMoneyBox.Size = new System.Drawing.Size(651, 613);
            this.tabMoneyBox.TabIndex = 8;
            this.tabMoneyBox.Text = "顾显/钱箱";
            //
            // groupBoxEx21
            //
            this.groupBoxEx21.Controls.Add(this.chkIsOpenMoneyBox);
            this.groupBoxEx21.Controls.Add(this.labelEx49);
            this.groupBoxEx21.Controls.Add(this.buttonForImage6);
            this.groupBoxEx21.Controls.Add(this.txtMoneyBoxCmd);
            this.groupBoxEx21.Controls.Add(this.btnMoneyBoxTest);
            this.groupBoxEx21.Controls.Add(this.labelEx25);
            this.groupBoxEx21.Controls.Add(this.btnIsOnlinePrint);
            this.groupBoxEx21.Controls.Add(this.labelEx23);
            this.groupBoxEx21.Controls.Add(this.labelEx24);
            this.groupBoxEx21.Controls.Add(this.cmbMoneyCom);
            this.groupBoxEx21.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx21.Location = new System.Drawing.Point(0, 130);
            this.groupBoxEx21.Name = "groupBoxEx21";
            this.groupBoxEx21.Padding = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.groupBoxEx21.Size = new System.Drawing.Size(651, 200);
            this.groupBoxEx21.TabIndex = 26;
            this.groupBoxEx21.TabStop = false;
            this.groupBoxEx21.Text = "钱箱参数";
            // 
            // chkIsOpenMoneyBox
            // 
            this.chkIsOpenMoneyBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsOpenMoneyBox.BackgroundImage")));
            this.chkIsOpenMoneyBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsOpenMoneyBox.Checked = false;
            this.chkIsOpenMoneyBox.Location = new System.Drawing.Point(219, 141);
            this.chkIsOpenMoneyBox.Name = "chkIsOpenMoneyBox";
            this.chkIsOpenMoneyBox.sGotText = "是";
            this.chkIsOpenMoneyBox.Size = new System.Drawing.Size(87, 35);
            this.chkIsOpenMoneyBox.sLostText = "否";
            this.chkIsOpenMoneyBox.TabIndex = 178;
            this.chkIsOpenMoneyBox.TabStop = false;
            // 
            // labelEx49
            // 
            this.labelEx49.AutoSize = true;
            this.labelEx49.BackColor = System.Drawing.Color.Transparent;
            this.labelEx49.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx49.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx49.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx49.Location = new System.Drawing.Point(39, 150);
            this.labelEx49.Name = "labelEx49";
            this.labelEx49.Size = new System.Drawing.Size(170, 21);
            this.labelEx49.TabIndex = 177;
            this.labelEx49.Text = "非现金支付打开钱箱：";
            // 
            // buttonForImage6
            // 
            this.buttonForImage6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonForImage6.BackImage = ((System.Drawing.Image)(resources.GetObject("buttonForImage6.BackImage")));
            this.buttonForImage6.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage6.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage6.ButtonText = "";
            this.buttonForImage6.CornerRadius = 8;
            this.buttonForImage6.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage6.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage6.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage6.Grp = 1;
            this.buttonForImage6.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage6.Location = new System.Drawing.Point(-153, 101);
            this.buttonForImage6.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage6.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.buttonForImage6.Name = "buttonForImage6";
            this.buttonForImage6.Size = new System.Drawing.Size(44, 30);
            this.buttonForImage6.TabIndex = 176;
            this.buttonForImage6.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage6.Click += new System.EventHandler(this.buttonForImage6_Click);
            // 
            // txtMoneyBoxCmd
            // 
            this.txtMoneyBoxCmd.EnterToTab = false;
            this.txtMoneyBoxCmd.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMoneyBoxCmd.Location = new System.Drawing.Point(141, 33);
            this.txtMoneyBoxCmd.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtMoneyBoxCmd.Name = "txtMoneyBoxCmd";
            this.txtMoneyBoxCmd.Size = new System.Drawing.Size(165, 29);
            this.txtMoneyBoxCmd.TabIndex = 48;
            this.txtMoneyBoxCmd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMoneyBoxCmd.TextType = 1;
            // 
            // btnMoneyBoxTest
            // 
            this.btnMoneyBoxTest.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnMoneyBoxTest.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMoneyBoxTest.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnMoneyBoxTest.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnMoneyBoxTest.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnMoneyBoxTest.ButtonText = "测试";
            this.btnMoneyBoxTest.buttonValue = null;
            this.btnMoneyBoxTest.CornerRadius = 8;
            this.btnMoneyBoxTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnMoneyBoxTest.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnMoneyBoxTest.Grp = 2;
            this.btnMoneyBoxTest.Location = new System.Drawing.Point(336, 80);
            this.btnMoneyBoxTest.Name = "btnMoneyBoxTest";
            this.btnMoneyBoxTest.Size = new System.Drawing.Size(74, 40);
            this.btnMoneyBoxTest.TabIndex = 47;
            this.btnMoneyBoxTest.TabStop = false;
            this.btnMoneyBoxTest.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMoneyBoxTest.UseVisualStyleBackColor = false;
            this.btnMoneyBoxTest.Click += new System.EventHandler(this.btnMoneyBoxTest_Click);
            // 
            // labelEx25
            // 
            this.labelEx25.AutoSize = true;
            this.labelEx25.BackColor = System.Drawing.Color.Transparent;
            this.labelEx25.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx25.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx25.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx25.Location = new System.Drawing.Point(348, 37);
            this.labelEx25.Name = "labelEx25";
            this.labelEx25.Size = new System.Drawing.Size(90, 21);
            this.labelEx25.TabIndex = 46;
            this.labelEx25.Text = "连接打印机";
            // 
            // btnIsOnlinePrint
            // 
            this.btnIsOnlinePrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIsOnlinePrint.BackgroundImage")));
            this.btnIsOnlinePrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIsOnlinePrint.Checked = false;
            this.btnIsOnlinePrint.Location = new System.Drawing.Point(453, 33);
            this.btnIsOnlinePrint.Name = "btnIsOnlinePrint";
            this.btnIsOnlinePrint.sGotText = "是";
            this.btnIsOnlinePrint.Size = new System.Drawing.Size(87, 35);
            this.btnIsOnlinePrint.sLostText = "否";
            this.btnIsOnlinePrint.TabIndex = 45;
            this.btnIsOnlinePrint.TabStop = false;
            this.btnIsOnlinePrint.Click += new System.EventHandler(this.btnIsOnlinePrint_Click);
            // 
            // labelEx23
            // 
            this.labelEx23.AutoSize = true;
            this.labelEx23.BackColor = System.Drawing.Color.Transparent;
            this.labelEx23.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx23.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx23.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx23.Location = new System.Drawing.Point(36, 90);
            this.labelEx23.Name = "labelEx23";
            this.labelEx23.Size = new System.Drawing.Size(74, 21);
            this.labelEx23.TabIndex = 37;
            this.labelEx23.Text = "钱箱端口";
            // 
            // labelEx24
            // 
            this.labelEx24.AutoSize = true;
            this.labelEx24.BackColor = System.Drawing.Color.Transparent;
            this.labelEx24.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx24.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx24.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx24.Location = new System.Drawing.Point(36, 37);
            this.labelEx24.Name = "labelEx24";
            this.labelEx24.Size = new System.Drawing.Size(74, 21);
            this.labelEx24.TabIndex = 37;
            this.labelEx24.Text = "钱箱指令";
            // 
            // cmbMoneyCom
            // 
            this.cmbMoneyCom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMoneyCom.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbMoneyCom.FormattingEnabled = true;
            this.cmbMoneyCom.Location = new System.Drawing.Point(141, 87);
            this.cmbMoneyCom.Name = "cmbMoneyCom";
            this.cmbMoneyCom.Size = new System.Drawing.Size(165, 27);
            this.cmbMoneyCom.TabIndex = 36;
            // 
            // groupBoxEx20
            //
            this.groupBoxEx20.Controls.Add(this.labelEx30);
            this.groupBoxEx20.Controls.Add(this.cmbGuestBaudRate);
            this.groupBoxEx20.Controls.Add(this.labelEx22);
            this.groupBoxEx20.Controls.Add(this.labelEx21);
            this.groupBoxEx20.Controls.Add(this.cbxDisplayCom);
            this.groupBoxEx20.Controls.Add(this.cbxDisplayModel);
            this.groupBoxEx20.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx20.Location = new System.Drawing.Point(0, 0);
            this.groupBoxEx20.Name = "groupBoxEx20";
            this.groupBoxEx20.Padding = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.groupBoxEx20.Size = new System.Drawing.Size(651, 130);
            this.groupBoxEx20.TabIndex = 25;
            this.groupBoxEx20.TabStop = false;
            this.groupBoxEx20.Text = "顾显参数";
            // 
            // labelEx30
            // 
            this.labelEx30.AutoSize = true;
            this.labelEx30.BackColor = System.Drawing.Color.Transparent;
            this.labelEx30.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx30.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx30.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx30.Location = new System.Drawing.Point(332, 35);
            this.labelEx30.Name = "labelEx30";
            this.labelEx30.Size = new System.Drawing.Size(58, 21);
            this.labelEx30.TabIndex = 39;
            this.labelEx30.Text = "波特率";
            // 
            // cmbGuestBaudRate
            // 
            this.cmbGuestBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGuestBaudRate.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbGuestBaudRate.FormattingEnabled = true;
            this.cmbGuestBaudRate.Items.AddRange(new object[] {
            "600",
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "43000"});
            this.cmbGuestBaudRate.Location = new System.Drawing.Point(413, 32);
            this.cmbGuestBaudRate.Name = "cmbGuestBaudRate";
            this.cmbGuestBaudRate.Size = new System.Drawing.Size(165, 27);
            this.cmbGuestBaudRate.TabIndex = 38;
            // 
            // labelEx22
            // 
            this.labelEx22.AutoSize = true;
            this.labelEx22.BackColor = System.Drawing.Color.Transparent;
            this.labelEx22.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx22.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx22.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx22.Location = new System.Drawing.Point(36, 84);
            this.labelEx22.Name = "labelEx22";
            this.labelEx22.Size = new System.Drawing.Size(74, 21);
            this.labelEx22.TabIndex = 37;
            this.labelEx22.Text = "顾显端口";
            // 
            // labelEx21
            // 
            this.labelEx21.AutoSize = true;
            this.labelEx21.BackColor = System.Drawing.Color.Transparent;
            this.labelEx21.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx21.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx21.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx21.Location = new System.Drawing.Point(36, 35);
            this.labelEx21.Name = "labelEx21";
            this.labelEx21.Size = new System.Drawing.Size(74, 21);
            this.labelEx21.TabIndex = 37;
            this.labelEx21.Text = "顾显型号";
            // 
            // cbxDisplayCom
            // 
            this.cbxDisplayCom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDisplayCom.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cbxDisplayCom.FormattingEnabled = true;
            this.cbxDisplayCom.Location = new System.Drawing.Point(141, 81);
            this.cbxDisplayCom.Name = "cbxDisplayCom";
            this.cbxDisplayCom.Size = new System.Drawing.Size(165, 27);
            this.cbxDisplayCom.TabIndex = 36;
            // 
            // cbxDisplayModel
            // 
            this.cbxDisplayModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDisplayModel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cbxDisplayModel.FormattingEnabled = true;
            this.cbxDisplayModel.Items.AddRange(new object[] {
            "none",
            "DIY-POS-LED8",
            "桑达-PD1800A"});
            this.cbxDisplayModel.Location = new System.Drawing.Point(141, 32);
            this.cbxDisplayModel.Name = "cbxDisplayModel";
            this.cbxDisplayModel.Size = new System.Drawing.Size(165, 27);
            this.cbxDisplayModel.TabIndex = 36;
            // 
            // tabPayTypeSet
            // 
            this.tabPayTypeSet.Controls.Add(this.panelEx25);
            this.tabPayTypeSet.Location = new System.Drawing.Point(4, 22);
            this.tabPayTypeSet.Name = "tabPayTypeSet";
            this.tabPayTypeSet.Size = new System.Drawing.Size(651, 613);
            this.tabPayTypeSet.TabIndex = 9;
            this.tabPayTypeSet.Text = "付款方式";
            this.tabPayTypeSet.UseVisualStyleBackColor = true;
            // 
            // panelEx25
            // 
            this.panelEx25.AutoScroll = true;
            this.panelEx25.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx25.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx25.Controls.Add(this.btnDown);
            this.panelEx25.Controls.Add(this.btnUp);
            this.panelEx25.Controls.Add(this.btnAddAllLstView);
            this.panelEx25.Controls.Add(this.btnAddLstView);
            this.panelEx25.Controls.Add(this.btnDelAllLstView);
            this.panelEx25.Controls.Add(this.btnDelLstView);
            this.panelEx25.Controls.Add(this.btnChangeOld);
            this.panelEx25.Controls.Add(this.btnSetHotKey);
        }

        #endregion
    }
}
