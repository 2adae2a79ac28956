/*
 * Modal dialog for choosing between an item's two units. Load writes each unit button's caption
 * from the item and hides any button whose unit is empty. Each unit button click stores "A" or "B"
 * in the public unit_type and swaps the button colours to show the choice. OK and Cancel close the
 * form with the matching DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmChooseUnit : FrmBase
    {
        private bi_item itemObj = null;
        public string unit_type = "A";  // A：基础单位  B：辅助单位
      
        public FrmChooseUnit(bi_item item,string _unit_type)
        {
            InitializeComponent();
            itemObj = item;
            unit_type = _unit_type;
        }

        private void bntCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;

            this.Close();
        }

        private void bntex5_Click(object sender, EventArgs e)
        {
            // Neither OK nor Cancel resets unit_type, so callers must check DialogResult before
            // using it.
            this.DialogResult = DialogResult.OK;

            this.Close();

        }

        private void FrmChooseUnit_Load(object sender, EventArgs e)
        {
            // itemObj is read here with no null check, so the constructor must receive an item.
            if (!string.IsNullOrEmpty(itemObj.unit_no))
            {
                bntunit.ButtonText = itemObj.unit_no;
            }
            else
            {
                // A hidden unit can't be picked, but unit_type keeps whatever value the
                // constructor was given.
                bntunit.Visible = false;
            }

            if (!string.IsNullOrEmpty(itemObj.maxunit_no))
            {
                bntMaxunit.ButtonText = itemObj.maxunit_no;
            }
            else
            {
                bntMaxunit.Visible = false;
            }

            lblname.Text = itemObj.item_name;
        }

        private void bntunit_Click(object sender, EventArgs e)
        {
            unit_type = "A";

            // The resting (lost) colour marks the selection: teal for the chosen unit, grey for
            // the other, matching the Designer defaults where the base button starts teal.
            this.bntMaxunit.ButtonLostColor = Color.FromArgb(128, 128, 128);
            this.bntunit.ButtonLostColor = Color.FromArgb(13,202,220);
        }

        private void bntMaxunit_Click(object sender, EventArgs e)
        {
            unit_type = "B";

            this.bntunit.ButtonLostColor = Color.FromArgb(128, 128, 128);
            this.bntMaxunit.ButtonLostColor = Color.FromArgb(13, 202, 220);
        }

    }
}
