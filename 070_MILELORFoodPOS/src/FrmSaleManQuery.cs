/*
 * Lets the user pick a sales operator from a grid of buttons and exposes the choice through
 * saleMan, saleManName and Param. On load, and again on refresh, the operator list for the current
 * soft id and branch is fetched into m_list. Only entries whose is_yyy is "1" become buttons. The
 * search box filters m_list by substring and rebuilds the same grid. A single click records the
 * pick and shows its name, while a double click records it and closes with DialogResult.OK, as the
 * OK button also does.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Base;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Food.POS
{
    public class FrmSaleManQuery : FormBase
    {
        private LabelEx labelEx1;
        private TextBoxEx txtSaleMan;
        private GroupBoxEx grpLst;
        private ButtonForImage btnSaleMan;
        private PanelEx panelOper;
        private LabelEx lblRefresh;
        private LabelEx labelEx2;
        private ButtonEx btnQuery;
        private PanelEx panelEx1;
        private LabelEx labelEx3;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
        private PanelEx panelEx9;
        private System.Windows.Forms.Label lbxName;
        private System.ComponentModel.IContainer components = null;

        public FrmSaleManQuery()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Operator id of the last clicked button, read back from that button's Name; stays null
        /// until a button is clicked.
        /// </summary>
        public string saleMan { get; private set; }

        public string saleManName { get; private set; }

        /// <summary>
        /// Holds the list from the last load; searches filter this in memory without refetching, so
        /// a query can only narrow the last loaded set.
        /// </summary>
        private List<sys_operParam> m_list = null;

        /// <summary>
        /// Starts as an empty record, so pressing OK before any click returns this empty object.
        /// </summary>
        public sys_operParam Param = new sys_operParam();

        BizSysOper bizOper = new BizSysOper();
        private void FrmSaleMan_Load(object sender, EventArgs e)
        {
            LoadSaleManLst();
        }
        /// <summary>
        /// 加载营业员
        /// </summary>
        private void LoadSaleManLst()
        {
            sys_operParam param = new sys_operParam();
            param.softid = SysParam.softId;
            param.branch_no = SysParam.BranchNo;
            param.oper_status = "01";               //操作员状态,01正常
            // When the fetch returns null or nothing, the grid is not rebuilt and any buttons from
            // an earlier load stay on screen.
            m_list = bizOper.GetSaleManLst(param);
            if (m_list != null && m_list.Count > 0)
            {
                BindGridView(m_list);               //营业员列表数据绑定
            }

        }

        private void BindGridView(List<sys_operParam> list)
        {
            try
            {
                if (list == null && !(list.Count > 0))
                    return;
                int beginX = 10;//开始横坐标
                int beginY = 10;//开始竖坐标
                int maxCount = 0;//每行按钮统计数量
                // Columns are 128 px wide after a 10 px margin: a 746 px panel gives (746 - 10) /
                // 128 = 5 buttons per row; below 138 px the result is 0 and falls back to 3.
                int btn_count = (this.panelOper.Width - 10) / 128;//可放按钮
                btn_count = btn_count > 0 ? btn_count : 3;
                // Disposing a child removes it from Controls, so walking from the end keeps the
                // remaining indices valid.
                for (int i = this.panelOper.Controls.Count - 1; i >= 0; i--)
                    this.panelOper.Controls[i].Dispose();
                this.panelOper.Controls.Clear();//清除控件

                ButtonEx newButton = null;
                if (list != null && list.Count > 0)
                {
                    foreach (sys_operParam item in list)
                    {
                        // Skipped entries do not advance maxCount, so hidden operators leave no
                        // gaps in the grid.
                        if (item.is_yyy != "1") continue;

                        // With 5 per row, the sixth shown button (maxCount 5) wraps to x 10, y 10
                        // + 73 = 83, a 60 px button plus a 13 px gap.
                        if (maxCount != 0 && maxCount % btn_count == 0)//超过每行按钮数量开始换行
                        {
                            beginX = 10;//重置开始横坐标
                            beginY += (60 + 13);
                        }
                        // Name carries oper_id and Tag carries oper_name; the click handlers read
                        // them back. The 113 px width in a 128 px column leaves a 15 px horizontal
                        // gap.
                        newButton = new ButtonEx
                        {
                            Tag = item.oper_name,
                            Name = item.oper_id,
                            ButtonText = string.Format("[{0}]{1}", item.oper_id, item.oper_name),
                            Size = new System.Drawing.Size(128 - 15, 60),
                            ButtonLostColor = System.Drawing.Color.FromArgb(25, 171, 224),
                            BorderColor = Color.Transparent,
                            Location = new System.Drawing.Point(beginX, beginY)
                        };
                        newButton.DoubleClick += btnSaleMan_DoubleClick;
                        newButton.Click += btnSaleMan_Click;
                        this.panelOper.Controls.Add(newButton);
                        //重置开始横坐标
                        beginX = beginX + 128;
                        maxCount += 1;
                    }

                }

            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(Utils.ToStringEx(ex));
                Log.WriteLog(typeof(FrmSaleMan), ex);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Same selection steps as a single click, but it also closes the dialog with OK.
        /// </summary>
        public void btnSaleMan_DoubleClick(object sender, EventArgs e)
        {
            saleMan = Utils.ToStringEx((sender as ButtonEx).Name);

            saleManName = Utils.ToStringEx((sender as ButtonEx).Tag);


            this.lbxName.Text = saleManName;

            if (m_list != null && m_list.Count > 0)
            {
                // A match needs both id and name to agree. When one is found, Param is set from
                // Utils.CopyValue on that list entry.
                var param = m_list.Find(x => x.oper_id == saleMan && x.oper_name == saleManName);
                if (param != null)
                    this.Param = Utils.CopyValue<sys_operParam, sys_operParam>(param);
                if (Param != null)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    this.Param = new sys_operParam { oper_id = saleMan, oper_name = saleManName };
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            else
            {
                // With no loaded list, Param carries only the id and name, and its other fields
                // keep their defaults.
                this.Param = new sys_operParam { oper_id = saleMan, oper_name = saleManName };
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        /// <summary>
        /// Records the pick and updates the label but leaves the dialog open, so a later click
        /// replaces the choice.
        /// </summary>
        public void btnSaleMan_Click(object sender, EventArgs e)
        {
            saleMan = Utils.ToStringEx((sender as ButtonEx).Name);

            saleManName = Utils.ToStringEx((sender as ButtonEx).Tag);


            this.lbxName.Text = saleManName;

            if (m_list != null && m_list.Count > 0)
            {
                var param = m_list.Find(x => x.oper_id == saleMan && x.oper_name == saleManName);
                if (param != null)
                    this.Param = Utils.CopyValue<sys_operParam, sys_operParam>(param);
                if (Param != null)
                {
                   
                }
                else
                {
                    this.Param = new sys_operParam { oper_id = saleMan, oper_name = saleManName };
                   
                }
            }
            else
                this.Param = new sys_operParam { oper_id = saleMan, oper_name = saleManName };
        }

        private void txtSaleMan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Passing nulls is harmless because btnQuery_Click uses neither argument.
                this.btnQuery_Click(null, null);
            }
        }

        /// <summary>
        /// 检查点击搜索按钮是否有打开的搜索键盘并关闭
        /// 有返回true，没有返回false
        /// </summary>
        /// <returns></returns>
        public bool FrmKeyBorad()
        {
            // The keyboard is found by form name among the application's open forms.
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            else
                return false;
        }

        private void btnSaleMan_Click_1(object sender, EventArgs e)
        {
            // Blocks the UI thread for 300 ms before toggling the keyboard.
            System.Threading.Thread.Sleep(300);
            // Toggles the keyboard: closes it if it is open, otherwise opens it for the search
            // box.
            if (FrmKeyBorad())
            {

            }
            else
                ShowKeyBorard.ShowKeyborad(this, this.txtSaleMan, 0, 0);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            string strSale = this.txtSaleMan.Text.Trim();
            // Blank input changes nothing; after a narrowing search, the refresh label is what
            // reloads the full list.
            if (!string.IsNullOrWhiteSpace(strSale))
            {
                if (m_list != null && m_list.Count > 0)
                {
                    // Case-sensitive substring match on id, name or oper_py, and null fields never
                    // match. For example, "01" keeps every id containing "01". No hits yields an
                    // empty list, which clears the grid.
                    List<sys_operParam> temp = m_list.FindAll(x => (x.oper_id != null && x.oper_id.Contains(strSale)) || (x.oper_name != null && x.oper_name.Contains(strSale)) || (x.oper_py != null && x.oper_py.Contains(strSale)));
                    BindGridView(temp);
                }
            }
        }

        private void lblRefresh_Click(object sender, EventArgs e)
        {
            LoadSaleManLst();
        }

        /// <summary>
        /// Closes with OK whatever Param holds, even when nothing was clicked.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. pnlTitle, btnClose and lblTitle come from FormBase. panelOper fills
        /// grpLst with AutoScroll, so rows beyond its height scroll.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelEx1 = new LabelEx(this.components);
            this.txtSaleMan = new TextBoxEx(this.components);
            this.grpLst = new GroupBoxEx(this.components);
            this.panelOper = new PanelEx(this.components);
            this.btnSaleMan = new ButtonForImage();
            this.lblRefresh = new LabelEx(this.components);
            this.labelEx2 = new LabelEx(this.components);
            this.btnQuery = new ButtonEx(this.components);
            this.panelEx1 = new PanelEx(this.components);
            this.panelEx9 = new PanelEx(this.components);
            this.lbxName = new System.Windows.Forms.Label();
            this.labelEx3 = new LabelEx(this.components);
            this.btnOK = new ButtonEx(this.components);
            this.btnCancel = new ButtonEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.grpLst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panelEx9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(752, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(716, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(69, 25);
            this.lblTitle.Text = "营业员";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(16, 62);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(69, 25);
            this.labelEx1.TabIndex = 4;
            this.labelEx1.Text = "检索：";
            // 
            // txtSaleMan
            // 
            this.txtSaleMan.EnterToTab = false;
            this.txtSaleMan.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSaleMan.Location = new System.Drawing.Point(89, 59);
            this.txtSaleMan.Name = "txtSaleMan";
            this.txtSaleMan.Size = new System.Drawing.Size(153, 33);
            this.txtSaleMan.TabIndex = 5;
            this.txtSaleMan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSaleMan_KeyDown);
            // 
            // grpLst
            // 
            this.grpLst.BackColor = System.Drawing.Color.White;
            this.grpLst.Controls.Add(this.panelOper);
            this.grpLst.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpLst.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grpLst.Location = new System.Drawing.Point(2, 94);
            this.grpLst.Name = "grpLst";
            this.grpLst.Size = new System.Drawing.Size(752, 434);
            this.grpLst.TabIndex = 6;
            this.grpLst.TabStop = false;
            // 
            // panelOper
            // 
            this.panelOper.AutoScroll = true;
            this.panelOper.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelOper.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelOper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOper.Location = new System.Drawing.Point(3, 19);
            this.panelOper.Name = "panelOper";
            this.panelOper.Size = new System.Drawing.Size(746, 412);
            this.panelOper.TabIndex = 0;
            // 
            // btnSaleMan
            // 
            this.btnSaleMan.BackImage = ResourcesEx.Properties.Resources.keyword;
            this.btnSaleMan.BorderColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSaleMan.ButtonText = "";
            this.btnSaleMan.CornerRadius = 8;
            this.btnSaleMan.FontColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.ForeColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.GotColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.Grp = 1;
            this.btnSaleMan.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnSaleMan.Location = new System.Drawing.Point(250, 58);
            this.btnSaleMan.LostColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnSaleMan.Name = "btnSaleMan";
            this.btnSaleMan.Size = new System.Drawing.Size(40, 33);
            this.btnSaleMan.TabIndex = 176;
            this.btnSaleMan.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnSaleMan.Click += new System.EventHandler(this.btnSaleMan_Click_1);
            // 
            // lblRefresh
            // 
            this.lblRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRefresh.BackColor = System.Drawing.Color.Transparent;
            this.lblRefresh.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblRefresh.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblRefresh.Image = ResourcesEx.Properties.Resources.刷新;
            this.lblRefresh.Location = new System.Drawing.Point(614, 55);
            this.lblRefresh.Name = "lblRefresh";
            this.lblRefresh.Size = new System.Drawing.Size(85, 43);
            this.lblRefresh.TabIndex = 177;
            this.lblRefresh.Click += new System.EventHandler(this.lblRefresh_Click);
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx2.Location = new System.Drawing.Point(415, 69);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(164, 17);
            this.labelEx2.TabIndex = 178;
            this.labelEx2.Text = "（双击选项即可选择负责人）\r\n";
            // 
            // btnQuery
            // 
            this.btnQuery.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQuery.BtnStyle = ButtonEx.ButtonStyle.Blue;
            this.btnQuery.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnQuery.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnQuery.ButtonText = "查 询";
            this.btnQuery.buttonValue = null;
            this.btnQuery.CornerRadius = 8;
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnQuery.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.Grp = 2;
            this.btnQuery.Location = new System.Drawing.Point(304, 54);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(100, 45);
            this.btnQuery.TabIndex = 179;
            this.btnQuery.TabStop = false;
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.UseVisualStyleBackColor = false;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.panelEx9);
            this.panelEx1.Controls.Add(this.labelEx3);
            this.panelEx1.Controls.Add(this.btnOK);
            this.panelEx1.Controls.Add(this.btnCancel);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Location = new System.Drawing.Point(2, 528);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(752, 60);
            this.panelEx1.TabIndex = 180;
            // 
            // panelEx9
            // 
            this.panelEx9.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx9.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx9.Controls.Add(this.lbxName);
            this.panelEx9.Location = new System.Drawing.Point(99, 10);
            this.panelEx9.Name = "panelEx9";
            this.panelEx9.Size = new System.Drawing.Size(128, 34);
            this.panelEx9.TabIndex = 213;
            // 
            // lbxName
            // 
            this.lbxName.AutoSize = true;
            this.lbxName.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lbxName.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.lbxName.Location = new System.Drawing.Point(4, 9);
            this.lbxName.Name = "lbxName";
            this.lbxName.Size = new System.Drawing.Size(90, 21);
            this.lbxName.TabIndex = 211;
            this.lbxName.Text = "负责人名称";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx3.Location = new System.Drawing.Point(14, 16);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(88, 25);
            this.labelEx3.TabIndex = 183;
            this.labelEx3.Text = "已选择：";
            // 
            // btnOK
            // 
            this.btnOK.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnOK.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOK.BtnStyle = ButtonEx.ButtonStyle.Blue;
            this.btnOK.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnOK.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnOK.ButtonText = "确 定";
            this.btnOK.buttonValue = null;
            this.btnOK.CornerRadius = 8;
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOK.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Grp = 2;
            this.btnOK.Location = new System.Drawing.Point(422, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 50);
            this.btnOK.TabIndex = 181;
            this.btnOK.TabStop = false;
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = ButtonEx.ButtonStyle.Default;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnCancel.ButtonText = "取 消";
            this.btnCancel.buttonValue = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.Location = new System.Drawing.Point(570, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 50);
            this.btnCancel.TabIndex = 182;
            this.btnCancel.TabStop = false;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmSaleManQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(756, 590);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.labelEx2);
            this.Controls.Add(this.lblRefresh);
            this.Controls.Add(this.btnSaleMan);
            this.Controls.Add(this.txtSaleMan);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.grpLst);
            this.Controls.Add(this.panelEx1);
            this.Name = "FrmSaleManQuery";
            this.Text = "经手人";
            this.Load += new System.EventHandler(this.FrmSaleMan_Load);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.Controls.SetChildIndex(this.grpLst, 0);
            this.Controls.SetChildIndex(this.labelEx1, 0);
            this.Controls.SetChildIndex(this.txtSaleMan, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.btnSaleMan, 0);
            this.Controls.SetChildIndex(this.lblRefresh, 0);
            this.Controls.SetChildIndex(this.labelEx2, 0);
            this.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.grpLst.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panelEx9.ResumeLayout(false);
            this.panelEx9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
