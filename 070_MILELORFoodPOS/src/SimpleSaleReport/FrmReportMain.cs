/*
 * Shows a report screen with six report views in one panel, picked from a column of six labels. On
 * load, each view form is built at the fill panel's size, made non-top-level and added as a child
 * control of that panel. Clicking a label passes its Tag to Selected, which first closes any open
 * form named "FrmKeyBorad", then highlights the chosen label and shows only its view while hiding
 * the other five. On closing, the six child forms are closed, so Load must have run first for
 * those fields to be set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.ResourcesEx.Properties;
using MILELOR.Food.POS.SimpleSaleReport;
using MILELOR.Utility;

namespace MILELOR.Food.POS.SimpleSaleReport
{
    /// <summary>
    /// 简易报表MainFrm
    /// </summary>
    public class FrmReportMain : FormBase
    {
        /// <summary>
        /// Adds the WS_EX_COMPOSITED extended style, under which Windows paints the window and all
        /// its descendants bottom-to-top in one off-screen pass, so swapping the six child forms
        /// does not flicker.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000; // 使该窗口参与双缓冲
                return cp;
            }
        }

        public FrmReportMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 报表区域用到的六个窗体
        /// </summary>
        private FrmTimeCustomer FrmTimeCustomer = null;
        private FrmSaleMainClass FrmSaleMainClass = null;
        private FrmSaleSmallClass FrmSaleSmallClass = null;
        private FrmSaleCountDetail FrmSaleCountDetail = null;
        private FrmSaleSummary FrmSaleSummary = null;
        private FrmSaleTimeSummary FrmSaleTimeSummary = null;

        /// <summary>
        /// 简易报表MainFrm加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmReportMain_Load(object sender, EventArgs e)
        {
            // Every child form gets panFill's width and height as they are when Load runs; the
            // size is read only here.
            FrmTimeCustomer = new FrmTimeCustomer(panFill.Width, panFill.Height);
            // A Form must have TopLevel set to false before it can be added to another control's
            // Controls collection; WinForms throws otherwise.
            FrmTimeCustomer.TopLevel = false;
            FrmTimeCustomer.Show();
            // Adding it to panFill makes the panel its parent, so it is drawn and clipped inside
            // the panel and disposed along with the panel's controls.
            panFill.Controls.Add(FrmTimeCustomer);

            // The other five forms follow the same steps, with Visible set to false before Show.
            FrmSaleMainClass = new FrmSaleMainClass(panFill.Width, panFill.Height);
            FrmSaleMainClass.TopLevel = false;
            FrmSaleMainClass.Visible = false;
            FrmSaleMainClass.Show();
            panFill.Controls.Add(FrmSaleMainClass);

            FrmSaleSmallClass = new FrmSaleSmallClass(panFill.Width, panFill.Height);
            FrmSaleSmallClass.TopLevel = false;
            FrmSaleSmallClass.Visible = false;
            FrmSaleSmallClass.Show();
            panFill.Controls.Add(FrmSaleSmallClass);

            FrmSaleCountDetail = new FrmSaleCountDetail(panFill.Width, panFill.Height);
            FrmSaleCountDetail.TopLevel = false;
            FrmSaleCountDetail.Visible = false;
            FrmSaleCountDetail.Show();
            panFill.Controls.Add(FrmSaleCountDetail);

            FrmSaleSummary = new FrmSaleSummary(panFill.Width, panFill.Height);
            FrmSaleSummary.TopLevel = false;
            FrmSaleSummary.Visible = false;
            FrmSaleSummary.Show();
            panFill.Controls.Add(FrmSaleSummary);

            FrmSaleTimeSummary = new FrmSaleTimeSummary(panFill.Width, panFill.Height);
            FrmSaleTimeSummary.TopLevel = false;
            FrmSaleTimeSummary.Visible = false;
            FrmSaleTimeSummary.Show();
            panFill.Controls.Add(FrmSaleTimeSummary);
        }

        #region 方法

        /// <summary>
        /// Blocks the calling thread for 1500 ms, then enables btnClose through Invoke, which runs
        /// the delegate on the thread that owns the form; called on the UI thread, it would freeze
        /// the form for that time.
        /// </summary>
        private void ISEnabled()
        {
            try
            {
                // The break means the loop body runs once.
                while (true)
                {
                    System.Threading.Thread.Sleep(1500);
                    this.Invoke(new System.Threading.ThreadStart(delegate
                    {
                        this.btnClose.Enabled = true;//关闭键    
                    }));
                    break;
                }

            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Looks up an open form by the name "FrmKeyBorad" in Application.OpenForms and closes it,
        /// returning true when one was found and closed and false when none is open.
        /// </summary>
        public bool FrmKeyBorad()
        {
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            return false;
        }
        /// <summary>
        /// 关闭页面时摧毁子窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmReportMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Each of these fields is set in FrmReportMain_Load, so closing the form before Load
            // has run would dereference null.
            this.FrmSaleCountDetail.Close();
            this.FrmTimeCustomer.Close();
            this.FrmSaleMainClass.Close();
            this.FrmSaleSmallClass.Close();
            this.FrmSaleSummary.Close();
            this.FrmSaleTimeSummary.Close();
        }
        /// <summary>
        /// Shared Click handler for all six menu labels; their designer Tags "1" to "6" become the
        /// number passed to Selected.
        /// </summary>
        private void lblBilling_Click(object sender, EventArgs e)
        {
            // The cast requires sender to be a LabelEx; the check below covers a null sender.
            LabelEx labelEx = (LabelEx)sender;
            if (labelEx != null)
            {
                Selected(labelEx.Tag.ToIntEx());
            }
        }

        /// <summary>
        /// 点击中心点加载不同窗体方法
        /// </summary>
        /// <param name="num"></param>
        private void Selected(int num)
        {
            // Closes any open "FrmKeyBorad" form before switching views; an exception there is
            // ignored so the switch still happens.
            try
            {
                FrmKeyBorad();
            }
            catch (Exception)
            {
            }
            // Each case gives the chosen label no image and white text, resets the other five to
            // the Resources.底图 image with black text, shows one child form and hides the rest.
            // Example: clicking lblMainClass (Tag "2") runs case 2, so only FrmSaleMainClass stays
            // visible. A num outside 1 to 6 changes nothing here.
            switch (num)
            {
                // This is the designer's starting look, where lblTime alone has no image and white
                // text.
                case 1:
                    lblTime.Image = null;
                    lblTime.ForeColor = Color.White;
                    lbxSaleTimeSummary.Image = lbxSaleSUmmary.Image = lblMainClass.Image = lblSmallClass.Image = lblCountSaleDetail.Image = Resources.底图;
                    lblCountSaleDetail.ForeColor = lblSmallClass.ForeColor = lblMainClass.ForeColor = lbxSaleSUmmary.ForeColor = lbxSaleTimeSummary.ForeColor = Color.Black;
                    //显示选项1.时段客流
                    FrmTimeCustomer.Visible = true;
                    FrmSaleTimeSummary.Visible = false;
                    FrmSaleMainClass.Visible = false;
                    FrmSaleSmallClass.Visible = false;
                    FrmSaleCountDetail.Visible = false;
                    FrmSaleSummary.Visible = false;

                    break;
                case 2:
                    lblMainClass.Image = null;
                    lblMainClass.ForeColor = Color.White;
                    lbxSaleTimeSummary.Image = lbxSaleSUmmary.Image = lblTime.Image = lblSmallClass.Image = lblCountSaleDetail.Image = Resources.底图;
                    lblCountSaleDetail.ForeColor = lblSmallClass.ForeColor = lblTime.ForeColor = lbxSaleSUmmary.ForeColor = lbxSaleTimeSummary.ForeColor = Color.Black;
                    //显示选项2.大类销售
                    FrmSaleMainClass.Visible = true;
                    FrmSaleTimeSummary.Visible = false;
                    FrmTimeCustomer.Visible = false;
                    FrmSaleSmallClass.Visible = false;
                    FrmSaleCountDetail.Visible = false;
                    FrmSaleSummary.Visible = false;
                    break;
                case 3:
                    lblSmallClass.Image = null;
                    lblSmallClass.ForeColor = Color.White;
                    lbxSaleTimeSummary.Image = lbxSaleSUmmary.Image = lblTime.Image = lblMainClass.Image = lblCountSaleDetail.Image = Resources.底图;
                    lblCountSaleDetail.ForeColor = lblMainClass.ForeColor = lblTime.ForeColor = lbxSaleSUmmary.ForeColor = lbxSaleTimeSummary.ForeColor = Color.Black;
                    //显示选项3.小类销售
                    FrmSaleSmallClass.Visible = true;
                    FrmSaleTimeSummary.Visible = false;
                    FrmTimeCustomer.Visible = false;
                    FrmSaleCountDetail.Visible = false;
                    FrmSaleMainClass.Visible = false;
                    FrmSaleSummary.Visible = false;
                    break;
                case 4:
                    lblCountSaleDetail.Image = null;
                    lblCountSaleDetail.ForeColor = Color.White;
                    lbxSaleTimeSummary.Image = lbxSaleSUmmary.Image = lblTime.Image = lblSmallClass.Image = lblMainClass.Image = Resources.底图;
                    lblMainClass.ForeColor = lblSmallClass.ForeColor = lblTime.ForeColor = lbxSaleSUmmary.ForeColor = lbxSaleTimeSummary.ForeColor = Color.Black;
                    //显示选项4.出品销售
                    FrmSaleCountDetail.Visible = true;
                    FrmSaleTimeSummary.Visible = false;
                    FrmTimeCustomer.Visible = false;
                    FrmSaleMainClass.Visible = false;
                    FrmSaleSmallClass.Visible = false;
                    FrmSaleSummary.Visible = false;
                    break;
                case 5:
                    lbxSaleSUmmary.Image = null;
                    lbxSaleSUmmary.ForeColor = Color.White;
                    lbxSaleTimeSummary.Image = lblCountSaleDetail.Image = lblTime.Image = lblSmallClass.Image = lblMainClass.Image = Resources.底图;
                    lblMainClass.ForeColor = lblSmallClass.ForeColor = lblTime.ForeColor = lblCountSaleDetail.ForeColor = lbxSaleTimeSummary.ForeColor = Color.Black;
                    //显示选项5.销售汇总
                    FrmSaleSummary.Visible = true;
                    FrmSaleTimeSummary.Visible = false;
                    FrmSaleCountDetail.Visible = false;
                    FrmTimeCustomer.Visible = false;
                    FrmSaleMainClass.Visible = false;
                    FrmSaleSmallClass.Visible = false;
                    break;
                // If a seventh view is added, every case must also reset its label and hide its
                // form, or it would stay visible after another selection.
                case 6:
                    lbxSaleTimeSummary.Image = null;
                    lbxSaleTimeSummary.ForeColor = Color.White;
                    lbxSaleSUmmary.Image = lblCountSaleDetail.Image = lblTime.Image = lblSmallClass.Image = lblMainClass.Image = Resources.底图;
                    lblMainClass.ForeColor = lblSmallClass.ForeColor = lblTime.ForeColor = lblCountSaleDetail.ForeColor = lbxSaleSUmmary.ForeColor = Color.Black;
                    //显示选项6.营业汇总
                    FrmSaleTimeSummary.Visible = true;
                    FrmSaleSummary.Visible = false;
                    FrmSaleCountDetail.Visible = false;
                    FrmTimeCustomer.Visible = false;
                    FrmSaleMainClass.Visible = false;
                    FrmSaleSmallClass.Visible = false;
                    break;
            }
        }
        #endregion


        #region 设计器生成的代码

        /// <summary>
        /// Disposes the designer container's components when called from Dispose(); the child
        /// controls, including the six hosted forms, are released through the base form's control
        /// tree.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelMain = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panFill = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lbxSaleTimeSummary = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lbxSaleSUmmary = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblCountSaleDetail = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblSmallClass = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblMainClass = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblTime = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(1020, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(984, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "报表查询";
            // 
            // panelMain
            // 
            this.panelMain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelMain.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelMain.Controls.Add(this.panFill);
            this.panelMain.Controls.Add(this.panelEx1);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(2, 49);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1020, 717);
            this.panelMain.TabIndex = 1;
            // 
            // panFill
            // 
            this.panFill.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panFill.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panFill.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panFill.Location = new System.Drawing.Point(130, 0);
            this.panFill.Name = "panFill";
            this.panFill.Size = new System.Drawing.Size(890, 717);
            this.panFill.TabIndex = 1;
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.lbxSaleTimeSummary);
            this.panelEx1.Controls.Add(this.lbxSaleSUmmary);
            this.panelEx1.Controls.Add(this.lblCountSaleDetail);
            this.panelEx1.Controls.Add(this.lblSmallClass);
            this.panelEx1.Controls.Add(this.lblMainClass);
            this.panelEx1.Controls.Add(this.lblTime);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(130, 717);
            this.panelEx1.TabIndex = 0;
            // 
            // lbxSaleTimeSummary
            // 
            this.lbxSaleTimeSummary.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lbxSaleTimeSummary.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lbxSaleTimeSummary.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbxSaleTimeSummary.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbxSaleTimeSummary.ForeColor = System.Drawing.Color.Black;
            this.lbxSaleTimeSummary.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.底图;
            this.lbxSaleTimeSummary.Location = new System.Drawing.Point(-3, 283);
            this.lbxSaleTimeSummary.Name = "lbxSaleTimeSummary";
            this.lbxSaleTimeSummary.Size = new System.Drawing.Size(130, 56);
            this.lbxSaleTimeSummary.TabIndex = 13;
            this.lbxSaleTimeSummary.Tag = "6";
            this.lbxSaleTimeSummary.Text = "营业汇总";
            this.lbxSaleTimeSummary.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbxSaleTimeSummary.Click += new System.EventHandler(this.lblBilling_Click);
            // 
            // lbxSaleSUmmary
            // 
            this.lbxSaleSUmmary.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lbxSaleSUmmary.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lbxSaleSUmmary.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbxSaleSUmmary.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbxSaleSUmmary.ForeColor = System.Drawing.Color.Black;
            this.lbxSaleSUmmary.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.底图;
            this.lbxSaleSUmmary.Location = new System.Drawing.Point(-3, 227);
            this.lbxSaleSUmmary.Name = "lbxSaleSUmmary";
            this.lbxSaleSUmmary.Size = new System.Drawing.Size(130, 56);
            this.lbxSaleSUmmary.TabIndex = 12;
            this.lbxSaleSUmmary.Tag = "5";
            this.lbxSaleSUmmary.Text = "销售汇总";
            this.lbxSaleSUmmary.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbxSaleSUmmary.Click += new System.EventHandler(this.lblBilling_Click);
            // 
            // lblCountSaleDetail
            // 
            this.lblCountSaleDetail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblCountSaleDetail.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblCountSaleDetail.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblCountSaleDetail.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCountSaleDetail.ForeColor = System.Drawing.Color.Black;
            this.lblCountSaleDetail.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.底图;
            this.lblCountSaleDetail.Location = new System.Drawing.Point(-3, 171);
            this.lblCountSaleDetail.Name = "lblCountSaleDetail";
            this.lblCountSaleDetail.Size = new System.Drawing.Size(130, 56);
            this.lblCountSaleDetail.TabIndex = 11;
            this.lblCountSaleDetail.Tag = "4";
            this.lblCountSaleDetail.Text = "出品销售";
            this.lblCountSaleDetail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCountSaleDetail.Click += new System.EventHandler(this.lblBilling_Click);
            // 
            // lblSmallClass
            // 
            this.lblSmallClass.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblSmallClass.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblSmallClass.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblSmallClass.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSmallClass.ForeColor = System.Drawing.Color.Black;
            this.lblSmallClass.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.底图;
            this.lblSmallClass.Location = new System.Drawing.Point(-3, 115);
            this.lblSmallClass.Name = "lblSmallClass";
            this.lblSmallClass.Size = new System.Drawing.Size(130, 56);
            this.lblSmallClass.TabIndex = 10;
            this.lblSmallClass.Tag = "3";
            this.lblSmallClass.Text = "售量(小类)";
            this.lblSmallClass.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSmallClass.Click += new System.EventHandler(this.lblBilling_Click);
            // 
            // lblMainClass
            // 
            this.lblMainClass.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblMainClass.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblMainClass.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblMainClass.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMainClass.ForeColor = System.Drawing.Color.Black;
            this.lblMainClass.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.底图;
            this.lblMainClass.Location = new System.Drawing.Point(-3, 59);
            this.lblMainClass.Name = "lblMainClass";
            this.lblMainClass.Size = new System.Drawing.Size(130, 56);
            this.lblMainClass.TabIndex = 9;
            this.lblMainClass.Tag = "2";
            this.lblMainClass.Text = "售量(大类)";
            this.lblMainClass.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMainClass.Click += new System.EventHandler(this.lblBilling_Click);
            // 
            // lblTime
            // 
            this.lblTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblTime.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblTime.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblTime.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTime.ForeColor = System.Drawing.Color.White;
            this.lblTime.Location = new System.Drawing.Point(-3, 2);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(130, 56);
            this.lblTime.TabIndex = 8;
            this.lblTime.Tag = "1";
            this.lblTime.Text = "时段客流";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTime.Click += new System.EventHandler(this.lblBilling_Click);
            // 
            // FrmReportMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.panelMain);
            this.Name = "FrmReportMain";
            this.Text = "报表查询";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmReportMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmReportMain_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelMain, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// panelMain fills the form below the title bar; panelEx1 is the 130-pixel left menu column
        /// holding the six labels, and panFill fills the rest and hosts the report forms.
        /// </summary>
        private PanelEx panelMain;
        private PanelEx panFill;
        private PanelEx panelEx1;
        /// <summary>
        /// The six menu labels are 130 by 56 pixels, placed at y = 2, 59, 115, 171, 227 and 283 in
        /// Tag order 1 to 6.
        /// </summary>
        private LabelEx lblCountSaleDetail;
        private LabelEx lblSmallClass;
        private LabelEx lblMainClass;
        private LabelEx lblTime;
        private LabelEx lbxSaleSUmmary;
        private LabelEx lbxSaleTimeSummary;

        /// <summary>
        /// Holds the designer-created components so that Dispose can release them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

    }
}
