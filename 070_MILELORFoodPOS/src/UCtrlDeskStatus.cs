/*
 * A status bar user control that shows the company id, machine number and operator, a clock, a
 * discount text and, for one trade, desk counts by status. Load fills the identity labels once and
 * sets which count labels show from the trade and the PrepPay setting. StartTask launches a
 * background loop. Once a second that loop refreshes the clock through the UI thread and, for that
 * trade, asks BizDesk for the desk totals. GetDeskStatusLst zeroes the four counts, then
 * SetCtrlValue writes each returned key into its label, so a failed or empty result reads 0.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Pay;
using MILELOR.Utility;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MILELOR.Food.POS
{
    public class UCtrlDeskStatus : UserControl
    {
        private LabelEx lblDeskPrint;
        private LabelEx lblDeskVoid;
        private LabelEx lblDeskSale;
        private LabelEx lblDeskOpen;
        private LabelEx lblPay;
        private LabelEx lblNone;
        private LabelEx lblOpen;
        private LabelEx lblSale;
        private System.Windows.Forms.Timer trmNow;
        private LabelEx labelEx1;
        private PanelEx panelEx2;
        private PanelEx panelEx1;
        private LabelEx lblSoftid;
        private LabelEx lblNow;
        private LabelEx lblOperId;
        private LabelEx lblJh;
        private PanelEx panelEx3;
        private LabelEx lblDiscount;
        private IContainer components = null;

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds an extended window style bit to the creation parameters, which take effect
                // when the control's window handle is created.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        public UCtrlDeskStatus()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Created with the control and used only by GetDeskStatusLst, which runs inside the
        /// background loop and so off the UI thread.
        /// </summary>
        private BizDesk bizDesk = new BizDesk();

        private void UCtrlDesk_Load(object sender, EventArgs e)
        {
            try
            {
                lblSoftid.Text = "企业id：" + SysParam.softId;
                lblJh.Text = "机号：" + SysParam.Jh;
                lblOperId.Text = "操作员：" + SysParam.operId;
                // Either listed trade hides all eight desk-count labels. Other trades keep the
                // designer visibility, where only lblPay and lblDeskPrint start hidden.
                if (SysParam.Trade==PosTrade.pos休闲洗浴 || SysParam.Trade==PosTrade.pos足浴按摩)
                {
                    lblDeskVoid.Visible = lblNone.Visible = lblDeskOpen.Visible = lblOpen.Visible = lblDeskSale.Visible = lblSale.Visible = lblDeskPrint.Visible = lblPay.Visible = false;
                }
                // Checked after the trade test, so PrepPay shows the early-bill caption even for
                // trades that hid the counts; its count lblPay shows for the other trades.
                if (PosConfig.PosInstance.itemSetup.PrepPay)
                {
                    lblDeskPrint.Visible = true;
                    lblPay.Visible = SysParam.Trade != PosTrade.pos休闲洗浴 && SysParam.Trade != PosTrade.pos足浴按摩;
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; any label not yet set keeps its designer text.
                Log.WriteLog(this.GetType(), ex);
            }
        }

        public void SetDisCount(string dis)
        {
            Utils.SetText(lblDiscount, dis);
        }




        public void StartTask()
        {
            try
            {
                // Stopping and disabling the timer keeps the tick handler, which also calls
                // StartTask, from firing again once the loop is running.
                trmNow.Stop();
                trmNow.Enabled = false;

                Task task = new Task(() =>
                {
                    // Runs for as long as the control: each call to StartTask starts another
                    // such loop, which ends once the control is disposed.
                    while (!IsDisposed)
                    {
                        // The loop runs on a thread-pool thread, so the clock label is written
                        // through Invoke, which blocks until the UI thread applies the text.
                        if (lblNow.InvokeRequired)
                            lblNow.Invoke(new ThreadStart(() =>
                            {
                                lblNow.Text = DateTimeEx.GetNowLongDate;
                            }));
                        else
                            lblNow.Text = DateTimeEx.GetNowLongDate;
                        // Only this trade polls desk totals, on the same one-second pass as the
                        // clock.
                        if (SysParam.Trade == PosTrade.pos中餐)
                            GetDeskStatusLst();
                        Thread.Sleep(1000);
                    }
                });
                task.Start();

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }


        /// <summary>
        /// 获取桌面状态列表
        /// </summary>
        /// <returns></returns>
        private void GetDeskStatusLst()
        {
            try
            {
                if (bizDesk != null)
                {
                    // The query runs before the labels are zeroed, so if GetDeskSum throws, the
                    // previous counts stay on screen.
                    PageQueryResult<DictionaryEx> lstDic = bizDesk.GetDeskSum();//开台，台面数统计
                    // Zeroing first makes any status absent from the result show 0; for example,
                    // if only two keys come back, the other two labels read 0.
                    InintCtrlValue();
                    if (lstDic != null && lstDic.bResult)
                        if (lstDic.LstResult != null)
                        {
                            foreach (DictionaryEx item in lstDic.LstResult)
                            {
                                SetCtrlValue(item);
                            }
                        }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }

        }
        private void InintCtrlValue()
        {
            Utils.SetText(lblNone, "0");
            Utils.SetText(lblOpen, "0");
            Utils.SetText(lblSale, "0");
            Utils.SetText(lblPay, "0");
        }
        /// <summary>
        /// Each recognised key writes its value, unparsed, into one count label; any other key is
        /// ignored.
        /// </summary>
        private void SetCtrlValue(DictionaryEx dictionaryEx)
        {
            switch (dictionaryEx.key)
            {
                case "":
                    Utils.SetText(lblNone, dictionaryEx.value); break;
                case "BC":
                    Utils.SetText(lblOpen, dictionaryEx.value); break;
                case "FC":
                    Utils.SetText(lblSale, dictionaryEx.value); break;
                case "FD":
                    Utils.SetText(lblPay, dictionaryEx.value); break;
            }
        }

        /// <summary>
        /// Restarts the background loop through StartTask, which stops this timer first, so a
        /// single tick leads to one new loop.
        /// </summary>
        private void trmNow_Tick(object sender, EventArgs e)
        {
            try
            {
                StartTask();

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Disposing sets IsDisposed, which ends every loop started by StartTask at its next check.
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
        /// Each label docks Left and the panels dock Top or Bottom. Because the last control added
        /// is docked first, the Controls.Add order sets the left-to-right layout: the labelEx1
        /// spacer, the desk captions and counts, then the identity labels, the clock and the
        /// discount.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.trmNow = new System.Windows.Forms.Timer(this.components);
            this.lblPay = new LabelEx(this.components);
            this.lblDeskPrint = new LabelEx(this.components);
            this.lblSale = new LabelEx(this.components);
            this.lblDeskSale = new LabelEx(this.components);
            this.lblOpen = new LabelEx(this.components);
            this.lblDeskOpen = new LabelEx(this.components);
            this.lblNone = new LabelEx(this.components);
            this.lblDeskVoid = new LabelEx(this.components);
            this.labelEx1 = new LabelEx(this.components);
            this.panelEx1 = new PanelEx(this.components);
            this.panelEx2 = new PanelEx(this.components);
            this.lblSoftid = new LabelEx(this.components);
            this.lblNow = new LabelEx(this.components);
            this.lblOperId = new LabelEx(this.components);
            this.lblJh = new LabelEx(this.components);
            this.panelEx3 = new PanelEx(this.components);
            this.lblDiscount = new LabelEx(this.components);
            this.SuspendLayout();
            // 
            // trmNow
            // 
            this.trmNow.Interval = 1000;
            this.trmNow.Tick += new System.EventHandler(this.trmNow_Tick);
            // 
            // lblPay
            // 
            this.lblPay.BackColor = System.Drawing.Color.Transparent;
            this.lblPay.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblPay.BorderType = System.Windows.Forms.DockStyle.Right;
            this.lblPay.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.lblPay.ForeColor = System.Drawing.Color.FromArgb(44, 193, 110);
            this.lblPay.Location = new System.Drawing.Point(290, 7);
            this.lblPay.Name = "lblPay";
            this.lblPay.Size = new System.Drawing.Size(40, 57);
            this.lblPay.TabIndex = 13;
            this.lblPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPay.Visible = false;
            // 
            // lblDeskPrint
            // 
            this.lblDeskPrint.BackColor = System.Drawing.Color.FromArgb(44, 193, 110);
            this.lblDeskPrint.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblDeskPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblDeskPrint.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblDeskPrint.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDeskPrint.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblDeskPrint.Location = new System.Drawing.Point(250, 7);
            this.lblDeskPrint.Name = "lblDeskPrint";
            this.lblDeskPrint.Size = new System.Drawing.Size(40, 57);
            this.lblDeskPrint.TabIndex = 12;
            this.lblDeskPrint.Text = "预结";
            this.lblDeskPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDeskPrint.Visible = false;
            // 
            // lblSale
            // 
            this.lblSale.BackColor = System.Drawing.Color.Transparent;
            this.lblSale.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblSale.BorderType = System.Windows.Forms.DockStyle.Right;
            this.lblSale.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSale.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSale.ForeColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.lblSale.Location = new System.Drawing.Point(210, 7);
            this.lblSale.Name = "lblSale";
            this.lblSale.Size = new System.Drawing.Size(40, 57);
            this.lblSale.TabIndex = 19;
            this.lblSale.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDeskSale
            // 
            this.lblDeskSale.BackColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.lblDeskSale.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblDeskSale.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblDeskSale.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblDeskSale.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDeskSale.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblDeskSale.Location = new System.Drawing.Point(170, 7);
            this.lblDeskSale.Name = "lblDeskSale";
            this.lblDeskSale.Size = new System.Drawing.Size(40, 57);
            this.lblDeskSale.TabIndex = 11;
            this.lblDeskSale.Text = "点菜";
            this.lblDeskSale.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOpen
            // 
            this.lblOpen.BackColor = System.Drawing.Color.Transparent;
            this.lblOpen.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblOpen.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblOpen.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblOpen.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOpen.ForeColor = System.Drawing.Color.FromArgb(185, 140, 80);
            this.lblOpen.Location = new System.Drawing.Point(130, 7);
            this.lblOpen.Name = "lblOpen";
            this.lblOpen.Size = new System.Drawing.Size(40, 57);
            this.lblOpen.TabIndex = 18;
            this.lblOpen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDeskOpen
            // 
            this.lblDeskOpen.BackColor = System.Drawing.Color.FromArgb(185, 140, 80);
            this.lblDeskOpen.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblDeskOpen.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblDeskOpen.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblDeskOpen.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDeskOpen.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblDeskOpen.Location = new System.Drawing.Point(90, 7);
            this.lblDeskOpen.Name = "lblDeskOpen";
            this.lblDeskOpen.Size = new System.Drawing.Size(40, 57);
            this.lblDeskOpen.TabIndex = 9;
            this.lblDeskOpen.Text = "开台";
            this.lblDeskOpen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNone
            // 
            this.lblNone.BackColor = System.Drawing.Color.Transparent;
            this.lblNone.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblNone.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblNone.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblNone.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNone.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblNone.Location = new System.Drawing.Point(50, 7);
            this.lblNone.Name = "lblNone";
            this.lblNone.Size = new System.Drawing.Size(40, 57);
            this.lblNone.TabIndex = 17;
            this.lblNone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDeskVoid
            // 
            this.lblDeskVoid.BackColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.lblDeskVoid.BorderColor = System.Drawing.Color.FromArgb(214, 222, 231);
            this.lblDeskVoid.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblDeskVoid.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblDeskVoid.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDeskVoid.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblDeskVoid.Location = new System.Drawing.Point(10, 7);
            this.lblDeskVoid.Name = "lblDeskVoid";
            this.lblDeskVoid.Size = new System.Drawing.Size(40, 57);
            this.lblDeskVoid.TabIndex = 10;
            this.lblDeskVoid.Text = "空台";
            this.lblDeskVoid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.labelEx1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.labelEx1.Location = new System.Drawing.Point(0, 7);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(10, 57);
            this.labelEx1.TabIndex = 21;
            this.labelEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(960, 1);
            this.panelEx1.TabIndex = 22;
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx2.Location = new System.Drawing.Point(0, 64);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(960, 6);
            this.panelEx2.TabIndex = 23;
            // 
            // lblSoftid
            // 
            this.lblSoftid.BackColor = System.Drawing.Color.Transparent;
            this.lblSoftid.BorderColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.lblSoftid.BorderType = System.Windows.Forms.DockStyle.Right;
            this.lblSoftid.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSoftid.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.lblSoftid.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblSoftid.Location = new System.Drawing.Point(330, 7);
            this.lblSoftid.Name = "lblSoftid";
            this.lblSoftid.Size = new System.Drawing.Size(123, 57);
            this.lblSoftid.TabIndex = 24;
            this.lblSoftid.Text = "企业id：884841";
            this.lblSoftid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNow
            // 
            this.lblNow.BackColor = System.Drawing.Color.Transparent;
            this.lblNow.BorderColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.lblNow.BorderType = System.Windows.Forms.DockStyle.Right;
            this.lblNow.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblNow.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.lblNow.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblNow.Location = new System.Drawing.Point(648, 7);
            this.lblNow.Name = "lblNow";
            this.lblNow.Size = new System.Drawing.Size(151, 57);
            this.lblNow.TabIndex = 26;
            this.lblNow.Text = "2017-02-24 17:37:50";
            this.lblNow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOperId
            // 
            this.lblOperId.BackColor = System.Drawing.Color.Transparent;
            this.lblOperId.BorderColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.lblOperId.BorderType = System.Windows.Forms.DockStyle.Right;
            this.lblOperId.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblOperId.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.lblOperId.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblOperId.Location = new System.Drawing.Point(527, 7);
            this.lblOperId.Name = "lblOperId";
            this.lblOperId.Size = new System.Drawing.Size(121, 57);
            this.lblOperId.TabIndex = 25;
            this.lblOperId.Text = "操作员:1001";
            this.lblOperId.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblJh
            // 
            this.lblJh.BackColor = System.Drawing.Color.Transparent;
            this.lblJh.BorderColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.lblJh.BorderType = System.Windows.Forms.DockStyle.Right;
            this.lblJh.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblJh.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.lblJh.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblJh.Location = new System.Drawing.Point(453, 7);
            this.lblJh.Name = "lblJh";
            this.lblJh.Size = new System.Drawing.Size(74, 57);
            this.lblJh.TabIndex = 27;
            this.lblJh.Text = "机号：01";
            this.lblJh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx3.Location = new System.Drawing.Point(0, 1);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(960, 6);
            this.panelEx3.TabIndex = 24;
            // 
            // lblDiscount
            // 
            this.lblDiscount.BackColor = System.Drawing.Color.Transparent;
            this.lblDiscount.BorderColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.lblDiscount.BorderType = System.Windows.Forms.DockStyle.Right;
            this.lblDiscount.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblDiscount.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.lblDiscount.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblDiscount.Location = new System.Drawing.Point(799, 7);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(161, 57);
            this.lblDiscount.TabIndex = 28;
            this.lblDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UCtrlDeskStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.lblDiscount);
            this.Controls.Add(this.lblNow);
            this.Controls.Add(this.lblOperId);
            this.Controls.Add(this.lblJh);
            this.Controls.Add(this.lblSoftid);
            this.Controls.Add(this.lblPay);
            this.Controls.Add(this.lblDeskPrint);
            this.Controls.Add(this.lblSale);
            this.Controls.Add(this.lblDeskSale);
            this.Controls.Add(this.lblOpen);
            this.Controls.Add(this.lblDeskOpen);
            this.Controls.Add(this.lblNone);
            this.Controls.Add(this.lblDeskVoid);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.panelEx2);
            this.Name = "UCtrlDeskStatus";
            this.Size = new System.Drawing.Size(960, 70);
            this.Load += new System.EventHandler(this.UCtrlDesk_Load);
            this.ResumeLayout(false);
        }
    }
}
