/*
 * Hosts seven child forms as switchable pages inside the panFill panel, with a column of labels on
 * the left that act as tabs. FrmSalesBusiness_Load builds every page once and adds it to panFill,
 * and all seven labels send their Click to lblBilling_Click. That handler reads the label's Tag as
 * a number and passes it to Selected, which highlights the chosen label and makes only the
 * matching page visible. FrmSalesBusiness_FormClosing closes the pages again, so it relies on Load
 * having created them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.POS.Base;
using MILELOR.Food.ControlEx;
using MILELOR.Utility;

namespace MILELOR.Food.POS.SalesBusiness
{
    public partial class FrmSalesBusiness : FormBase
    {

        /// <summary>
        /// The page forms are all null until FrmSalesBusiness_Load creates them, and Selected and
        /// FrmSalesBusiness_FormClosing use them without null checks, so neither may run before
        /// Load.
        /// </summary>
        FrmBillingInquiries FrmInquiries = null;
        FrmBillingSummary FrmSummary = null;
        FrmCounterCheckout FrmCounter = null;
        FrmSensitiveOperation FrmSensitive = null;
        FrmRetSaleSheet FrmRetSaleSheet = null;
        FrmRetSaleDetail FrmRetSaleDetail = null;
        FrmBillDetail FrmBillDetail = null;
        /// <summary>
        /// Read only once, in FrmSalesBusiness_Load, where it is passed to FrmInquiries.ZDsheet_no,
        /// so callers must set it before the form loads; a change after that is not passed on by
        /// this code.
        /// </summary>
        public string sheet_no = string.Empty;
        public FrmSalesBusiness()
        {
            InitializeComponent();
        }
        //解决闪烁问题 
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // ORs in the Win32 extended style WS_EX_COMPOSITED, which makes the window paint
                // itself and its child controls in one buffered pass; the stacked page forms
                // inside panFill are child windows that benefit from this.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        /// <summary>
        /// Creates all seven pages up front rather than on first click, so switching tabs in
        /// Selected only toggles Visible and keeps each page's state between switches.
        /// </summary>
        private void FrmSalesBusiness_Load(object sender, EventArgs e)
        {
            // Each page gets panFill's width and height as they are at load time; this code does
            // not resize the pages if panFill is resized later.
            FrmInquiries = new FrmBillingInquiries(panFill.Width, panFill.Height);
            // A Form must have TopLevel set to false before it can be added to another control's
            // Controls collection, which is what lets panFill host it like a panel.
            FrmInquiries.TopLevel = false;
            // The sheet number reaches only the enquiry page, the one shown first because its
            // label is highlighted in the designer.
            FrmInquiries.ZDsheet_no = sheet_no;
            FrmInquiries.Show();
            panFill.Controls.Add(FrmInquiries);

            FrmSummary = new FrmBillingSummary(panFill.Width, panFill.Height);
            FrmSummary.TopLevel = false;
            FrmSummary.Visible = false;
            FrmSummary.Show();
            panFill.Controls.Add(FrmSummary);

            FrmCounter = new FrmCounterCheckout(panFill.Width, panFill.Height);
            FrmCounter.TopLevel = false;
            FrmCounter.Visible = false;
            FrmCounter.Show();
            panFill.Controls.Add(FrmCounter);

            FrmSensitive = new FrmSensitiveOperation(panFill.Width, panFill.Height);
            FrmSensitive.TopLevel = false;
            FrmSensitive.Visible = false;
            FrmSensitive.Show();
            panFill.Controls.Add(FrmSensitive);

            // For the takeout trade the tab that opens FrmCounter gets different text; its Tag is
            // still 3, so it still opens the same page.
            if (Model.SysParam.Trade == Model.PosTrade.Takeout)
            {
                lblCounter.Text = "退单";
            }
            this.FrmRetSaleSheet = new FrmRetSaleSheet(panFill.Width, panFill.Height);
            this.FrmRetSaleSheet.TopLevel = false;
            this.FrmRetSaleSheet.Visible = false;
            this.FrmRetSaleSheet.Show();
            panFill.Controls.Add(this.FrmRetSaleSheet);

            this.FrmRetSaleDetail = new FrmRetSaleDetail(panFill.Width, panFill.Height);
            this.FrmRetSaleDetail.TopLevel = false;
            this.FrmRetSaleDetail.Visible = false;
            this.FrmRetSaleDetail.Show();
            panFill.Controls.Add(this.FrmRetSaleDetail);

            this.FrmBillDetail = new FrmBillDetail(panFill.Width, panFill.Height);
            this.FrmBillDetail.TopLevel = false;
            this.FrmBillDetail.Visible = false;
            this.FrmBillDetail.Show();
            panFill.Controls.Add(this.FrmBillDetail);


            // In takeout mode the two return tabs are hidden, but their page forms are still
            // created above, so Selected and FrmSalesBusiness_FormClosing can still use them
            // unconditionally.
            if (Model.SysParam.Trade == Model.PosTrade.Takeout)
            {
                lblReturnSheet.Visible = false;
                lblReturnItem.Visible = false;
            }
        }
        private void ISEnabled()
        {
            try
            {
                while (true)
                {
                    System.Threading.Thread.Sleep(1500);
                    this.Invoke(new System.Threading.ThreadStart(() =>
                    {
                        btnClose.Enabled = true;
                    }));
                    break;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Shared Click handler for all seven tab labels; the label is told apart only by its Tag,
        /// not by which field it is.
        /// </summary>
        private void lblBilling_Click(object sender, EventArgs e)
        {
            // The direct cast throws if sender is not a LabelEx, so the null test below only
            // guards against a null sender.
            LabelEx lblEx = (LabelEx)sender;
            if (lblEx != null)
            {
                // Tags set in the designer map as follows: 1 enquiry, 2 summary, 3 counter, 4
                // return sheet, 5 return detail, 6 sensitive operations, 7 bill detail. For
                // example, clicking lblSensitive gives Tag "6" and so Selected(6), even though
                // that label sits third from the top.
                Selected(Utils.ToIntEx(lblEx.Tag));
            }
        }

        /// <summary>
        /// Each case repeats the same pattern: the chosen label loses its background image and gets
        /// white text, every other label gets the base image back with black text, and exactly one
        /// page form is made visible. A new tab therefore needs a Tag, a case here, and a reset
        /// line in every existing case.
        /// </summary>
        private void Selected(int num)
        {
            // Closes any open on-screen keyboard before switching pages; exceptions are swallowed
            // so a failure there never blocks the page change.
            try
            {
                FrmKeyBorad();
            }
            catch (Exception)
            {
            }
            // Numbers outside 1 to 7 fall to the default case and change nothing, so labels and
            // pages keep their current state.
            switch (num)
            {
                // Enquiry page; this matches the designer's start state, where lblBilling alone
                // has no image and white text.
                case 1: 
                    lblBilling.Image = null;
                    lblBilling.ForeColor = Color.White;
                    lblBillOfAccount.Image = ResourcesEx.Properties.Resources.底图;
                    lblBillOfAccount.ForeColor = Color.Black;
                    lblCounter.Image = ResourcesEx.Properties.Resources.底图;
                    lblCounter.ForeColor = Color.Black;
                    lblSensitive.Image = ResourcesEx.Properties.Resources.底图;
                    lblSensitive.ForeColor = Color.Black;
                    lblReturnSheet.Image = ResourcesEx.Properties.Resources.底图;
                    lblReturnSheet.ForeColor = Color.Black;
                    lblReturnItem.Image = ResourcesEx.Properties.Resources.底图;
                    lblReturnItem.ForeColor = Color.Black;
                    lblBillDetail.Image = ResourcesEx.Properties.Resources.底图;
                    lblBillDetail.ForeColor = Color.Black;

                    // Hiding every other page is what stops them overlapping, because all seven
                    // are stacked at the same spot in panFill.
                    FrmInquiries.Visible = true;
                    FrmSummary.Visible = false;
                    FrmCounter.Visible = false;
                    FrmSensitive.Visible = false;
                    this.FrmBillDetail.Visible = false;
                    // Chained assignment: false is assigned to FrmRetSaleDetail.Visible, and that
                    // result is then assigned to FrmRetSaleSheet.Visible, so both pages are
                    // hidden.
                    this.FrmRetSaleSheet.Visible = this.FrmRetSaleDetail.Visible = false;
                    
                    break;
                case 2:
                    lblBilling.Image = ResourcesEx.Properties.Resources.底图;
                    lblBilling.ForeColor = Color.Black;
                    lblBillOfAccount.Image = null;
                    lblBillOfAccount.ForeColor = Color.White;
                    lblCounter.Image = ResourcesEx.Properties.Resources.底图;
                    lblCounter.ForeColor = Color.Black;
                    lblSensitive.Image = ResourcesEx.Properties.Resources.底图;
                    lblSensitive.ForeColor = Color.Black;
                    lblReturnSheet.Image = ResourcesEx.Properties.Resources.底图;
                    lblReturnSheet.ForeColor = Color.Black;
                    lblReturnItem.Image = ResourcesEx.Properties.Resources.底图;
                    lblReturnItem.ForeColor = Color.Black;
                    lblBillDetail.Image = ResourcesEx.Properties.Resources.底图;
                    lblBillDetail.ForeColor = Color.Black;

                    FrmInquiries.Visible = false;
                    FrmSummary.Visible = true;
                    FrmCounter.Visible = false;
                    FrmSensitive.Visible = false;
                    this.FrmBillDetail.Visible = false;
                    this.FrmRetSaleSheet.Visible = this.FrmRetSaleDetail.Visible = false;
                    
                    break;
                case 3:
                    lblBilling.Image = ResourcesEx.Properties.Resources.底图;
                    lblBilling.ForeColor = Color.Black;
                    lblBillOfAccount.Image = ResourcesEx.Properties.Resources.底图;
                    lblBillOfAccount.ForeColor = Color.Black;
                    lblCounter.Image = null;
                    lblCounter.ForeColor = Color.White;
                    lblSensitive.Image = ResourcesEx.Properties.Resources.底图;
                    lblSensitive.ForeColor = Color.Black;
                    lblReturnSheet.Image = ResourcesEx.Properties.Resources.底图;
                    lblReturnSheet.ForeColor = Color.Black;
                    lblReturnItem.Image = ResourcesEx.Properties.Resources.底图;
                    lblReturnItem.ForeColor = Color.Black;
                    lblBillDetail.Image = ResourcesEx.Properties.Resources.底图;
                    lblBillDetail.ForeColor = Color.Black;

                    FrmInquiries.Visible = false;
                    FrmSummary.Visible = false;
                    FrmCounter.Visible = true;
                    FrmSensitive.Visible = false;
                    this.FrmBillDetail.Visible = false;
                    this.FrmRetSaleSheet.Visible = this.FrmRetSaleDetail.Visible = false;
                    
                    break;
                // Return-sheet page, reached from lblReturnSheet (Tag 4); the two return pages are
                // set one at a time here because only one of them is hidden.
                case 4:
                    lblBilling.Image = ResourcesEx.Properties.Resources.底图;
                    lblBilling.ForeColor = Color.Black;
                    lblBillOfAccount.Image = ResourcesEx.Properties.Resources.底图;
                    lblBillOfAccount.ForeColor = Color.Black;
                    lblCounter.Image = ResourcesEx.Properties.Resources.底图;
                    lblCounter.ForeColor = Color.Black;
                    lblSensitive.Image = ResourcesEx.Properties.Resources.底图;
                    lblSensitive.ForeColor = Color.Black;
                    lblReturnSheet.Image = null;
                    lblReturnSheet.ForeColor = Color.White;
                    lblReturnItem.Image = ResourcesEx.Properties.Resources.底图;
                    lblReturnItem.ForeColor = Color.Black;
                    lblBillDetail.Image = ResourcesEx.Properties.Resources.底图;
                    lblBillDetail.ForeColor = Color.Black;

                    FrmInquiries.Visible = false;
                    FrmSummary.Visible = false;
                    FrmCounter.Visible = false;
                    FrmSensitive.Visible = false;
                    this.FrmRetSaleSheet.Visible = true;
                    this.FrmRetSaleDetail.Visible = false;
                    this.FrmBillDetail.Visible = false;
                    
                    break;
                // Return-detail page, from lblReturnItem (Tag 5); in this case lblBillDetail is
                // reset before the return labels, which has the same effect as the order used in
                // the other cases.
                case 5:
                    lblBilling.Image = ResourcesEx.Properties.Resources.底图;
                    lblBilling.ForeColor = Color.Black;
                    lblBillOfAccount.Image = ResourcesEx.Properties.Resources.底图;
                    lblBillOfAccount.ForeColor = Color.Black;
                    lblCounter.Image = ResourcesEx.Properties.Resources.底图;
                    lblCounter.ForeColor = Color.Black;
                    lblSensitive.Image = ResourcesEx.Properties.Resources.底图;
                    lblSensitive.ForeColor = Color.Black;
                    lblBillDetail.Image = ResourcesEx.Properties.Resources.底图;
                    lblBillDetail.ForeColor = Color.Black;
                    lblReturnSheet.Image = ResourcesEx.Properties.Resources.底图;
                    lblReturnSheet.ForeColor = Color.Black;
                    lblReturnItem.Image = null;
                    lblReturnItem.ForeColor = Color.White;
                    FrmInquiries.Visible = false;
                    FrmSummary.Visible = false;
                    FrmCounter.Visible = false;
                    FrmSensitive.Visible = false;
                    this.FrmRetSaleSheet.Visible = false;
                    this.FrmBillDetail.Visible = false;
                    this.FrmRetSaleDetail.Visible = true;
                    
                    break;
                // Sensitive-operations page, from lblSensitive (Tag 6).
                case 6:
                    lblBilling.Image = ResourcesEx.Properties.Resources.底图;
                    lblBilling.ForeColor = Color.Black;
                    lblBillOfAccount.Image = ResourcesEx.Properties.Resources.底图;
                    lblBillOfAccount.ForeColor = Color.Black; 
                    lblCounter.Image = ResourcesEx.Properties.Resources.底图;
                    lblCounter.ForeColor = Color.Black;
                    lblSensitive.Image = null;
                    lblSensitive.ForeColor = Color.White;
                    lblReturnSheet.Image = ResourcesEx.Properties.Resources.底图;
                    lblReturnSheet.ForeColor = Color.Black;
                    lblReturnItem.Image = ResourcesEx.Properties.Resources.底图;
                    lblReturnItem.ForeColor = Color.Black;
                    lblBillDetail.Image = ResourcesEx.Properties.Resources.底图;
                    lblBillDetail.ForeColor = Color.Black;

                    FrmInquiries.Visible = false;
                    FrmSummary.Visible = false;
                    FrmCounter.Visible = false;
                    FrmSensitive.Visible = true;
                    this.FrmBillDetail.Visible = false;
                    this.FrmRetSaleSheet.Visible = this.FrmRetSaleDetail.Visible = false;
                    
                    break;
                // Bill-detail page, from lblBillDetail (Tag 7), the bottom label.
                case 7:
                    lblBilling.Image = ResourcesEx.Properties.Resources.底图;
                    lblBilling.ForeColor = Color.Black;
                    lblBillOfAccount.Image = ResourcesEx.Properties.Resources.底图;
                    lblBillOfAccount.ForeColor = Color.Black;
                    lblCounter.Image = ResourcesEx.Properties.Resources.底图;
                    lblCounter.ForeColor = Color.Black;
                    lblSensitive.Image = ResourcesEx.Properties.Resources.底图;
                    lblSensitive.ForeColor = Color.Black;
                    lblReturnSheet.Image = ResourcesEx.Properties.Resources.底图;
                    lblReturnSheet.ForeColor = Color.Black;
                    lblReturnItem.Image = ResourcesEx.Properties.Resources.底图;
                    lblReturnItem.ForeColor = Color.Black;
                    lblBillDetail.Image = null;
                    lblBillDetail.ForeColor = Color.White;

                    FrmInquiries.Visible = false;
                    FrmSummary.Visible = false;
                    FrmCounter.Visible = false;
                    FrmSensitive.Visible = false;
                    this.FrmRetSaleSheet.Visible = false;
                    this.FrmRetSaleDetail.Visible = false;
                    this.FrmBillDetail.Visible = true;
                    break;
                // Reached when the Tag is not one of the seven numbers handled above.
                default:
                    break;
            }
        }

        /// <summary>
        /// Closes each hosted page explicitly, because with TopLevel set to false the pages are
        /// child controls and this handler is where the form ends them. A null field here, for
        /// example when the form closes before Load has run, throws before the remaining pages are
        /// closed.
        /// </summary>
        private void FrmSalesBusiness_FormClosing(object sender, FormClosingEventArgs e)
        {
            FrmInquiries.Close();
            FrmSummary.Close();
            FrmCounter.Close();
            FrmSensitive.Close();
            this.FrmRetSaleSheet.Close();
            this.FrmRetSaleDetail.Close();
            this.FrmBillDetail.Close();
        }
        /// <summary>
        /// Looks up an open form by the name "FrmKeyBorad" in Application.OpenForms, closes it and
        /// returns true, or returns false when none is open. Selected ignores the result.
        /// </summary>
        public bool FrmKeyBorad()
        {
            // The OpenForms string indexer matches on the form's Name and returns null when no
            // open form has that name, which is the false branch.
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            else
                return false;
        }
    }
}
