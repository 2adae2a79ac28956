/*
 * Dialog for editing a count: the box starts at "1", the plus and minus buttons step it as an
 * integer, and confirm stores the text as a decimal in Result with DialogResult set to Yes.
 */
using System;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    public partial class FrmUpdateCount : MILELOR.Food.POS.Base.FormBase
    {
        public FrmUpdateCount()
        {
            InitializeComponent();

            txtCount.Text = "1";
        }

        /// <summary>
        /// Result stays 0 unless confirm is pressed, so callers should check DialogResult first.
        /// </summary>
        public decimal Result = 0;

        private void btnMinus_Click(object sender, EventArgs e)
        {
            // Parsing the text stops the count stepping below one.
            int count;
            if (!int.TryParse(txtCount.Text, out count) || count <= 1)
                return;

            txtCount.Text = (count - 1).ToString();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            int count;
            // Text that is not an integer, such as "2.5", is left unchanged. There is no upper
            // limit.
            if (!int.TryParse(txtCount.Text, out count))
                return;

            txtCount.Text = (count + 1).ToString();
        }

        private void buttonEx2_Click(object sender, EventArgs e)
        {
            // The box can be typed into, so this reads whatever text is there, not only stepped
            // values.
            Result = Utils.TryDecimal(txtCount.Text);
            DialogResult = DialogResult.Yes;
            
            Close();
        }

        private void buttonEx1_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
