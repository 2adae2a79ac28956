/*
 * Hosts two embedded child forms, a storage query view and a storage insert view, inside the fill
 * panel and switches between them from two side labels. Both children are created in the Load
 * handler, so the switching and closing code rely on Load having run first. Every switch first
 * closes any open on-screen keyboard form.
 */
using MILELOR.Food.POS.Service;
using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Base;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.POS.Storage
{
    public partial class FrmStorageMain : FormBase
    {
        /// <summary>
        /// Both child-form fields stay null until FrmStorageMain_Load runs; Selected and the
        /// closing handler use them without checks.
        /// </summary>
        FrmQueryStorage FrmQuery = null;
        FrmInsertStorage FrmInsert = null;
        public FrmStorageMain()
        {
            InitializeComponent();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams param = base.CreateParams;

                // WS_EX_COMPOSITED double-buffers painting of the window and its children, which
                // cuts flicker as child controls repaint.
                param.ExStyle |= 0x02000000;    // Turn on WS_EX_COMPOSITED

                return param;
            }
        }

        private void FrmStorageMain_Load(object sender, EventArgs e)
        {
            FrmQuery = new FrmQueryStorage(this.panFill.Width, this.panFill.Height);
            // TopLevel must be false before a form can be added to panFill as a child control.
            this.FrmQuery.TopLevel = false;
            this.FrmQuery.Show();
            this.panFill.Controls.Add(this.FrmQuery);

            FrmInsert = new FrmInsertStorage(this.panFill.Width, this.panFill.Height);
            this.FrmInsert.TopLevel = false;
            this.FrmInsert.Visible = false;
            this.FrmInsert.Show();
            this.panFill.Controls.Add(this.FrmInsert);
        }

        private void ISEnabled()
        {
            try
            {
                // Blocks the calling thread for 1.5 s, then Invoke runs the re-enable on the UI
                // thread. Called on the UI thread, it would freeze the form for that time.
                // Exceptions are swallowed.
                System.Threading.Thread.Sleep(1500);
                this.Invoke(new System.Threading.ThreadStart(() =>
                {
                    this.btnClose.Enabled = true;
                }));
            }
            catch (Exception)
            {

            }
        }

        private void lblBilling_Click(object sender, EventArgs e)
        {
            // This handler is shared by both labels: the designer sets Tag "1" for query and "2"
            // for storage, and Selected receives it as an int.
            LabelEx lbl = (LabelEx)sender;
            if (lbl != null)
            {
                Selected(Utils.ToIntEx(lbl.Tag));
            }
        }

        private void Selected(int num)
        {
            try
            {
                // A failure while closing the keyboard is ignored, so the view still switches.
                FrmKeyBorad();
            }
            catch (Exception)
            {

            }

            // The active label loses the background image and turns white, while the other label
            // gets the image and black text. Any other number changes nothing.
            switch (num)
            {

                //查询
                case 1:

                    this.lblBilling.Image = null;
                    this.lblBilling.ForeColor = Color.White;
                    this.lblBillOfAccount.Image = ResourcesEx.Properties.Resources.底图;
                    this.lblBillOfAccount.ForeColor = Color.Black;


                    this.FrmQuery.Visible = true;
                    this.FrmInsert.Visible = false;

                    break;

                //暂存
                case 2:

                    this.lblBilling.Image = ResourcesEx.Properties.Resources.底图;
                    this.lblBilling.ForeColor = Color.Black;
                    this.lblBillOfAccount.Image = null;
                    this.lblBillOfAccount.ForeColor = Color.White;



                    this.FrmQuery.Visible = false;
                    this.FrmInsert.Visible = true;

                    break;
            }
        }

        private void FrmStorageMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            
            this.FrmQuery.Close();
            this.FrmInsert.Close();
        }


        /// <summary>
        /// Finds the keyboard form by Name in Application.OpenForms and closes it; true means one
        /// was open.
        /// </summary>
        public bool FrmKeyBorad()
        {
            //判断Form已经被打开
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                //关闭Form
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            else
            {
                return false;

            }
        }
    }
}
