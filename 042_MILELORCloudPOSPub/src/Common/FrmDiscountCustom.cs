/*
 * Lets the user edit three preset discounts, each tied by its Sort value (1, 2 or 3) to one of
 * three state buttons, and save them to DiscountSet.cfg. On load, BindDisData fills the list from
 * the config file or from defaults and puts each entry on its button's Tag and caption, and then
 * the first button is clicked. A button click copies its entry into the name and rate boxes and
 * records it in m_keyValue; edits in either box are written back into that list entry and the
 * buttons are rebound. Saving checks every entry, writes the whole list and closes the form with
 * OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub.Common
{
    public partial class FrmDiscountCustom : FormBase
    {
        /// <summary>
        /// The shared entry list; the buttons' Tags hold these same objects, so edits made through
        /// ChangeDiscount show in both.
        /// </summary>
        List<DiscountSetEx> LstkeyValues = null;
        /// <summary>
        /// Entry whose button was last clicked; ChangeDiscount uses only its Sort to find the list
        /// entry to update.
        /// </summary>
        DiscountSetEx m_keyValue = new DiscountSetEx();

        public FrmDiscountCustom()
        {
            InitializeComponent();
        }

        private void FrmDiscountCustom_Load(object sender, EventArgs e)
        {
            this.Title = "折扣设置";
            BindDisData();
            // The simulated click fills the boxes with entry 1 and is what first attaches their
            // text-change handlers, which the designer does not subscribe.
            this.InvokeOnClick(btnDisOne, new EventArgs());
        }

        private void BindDisData()
        {
            // The saved list (DiscountSet.cfg) is read once; defaults apply only when there is no
            // list. The rate is a percent string, so the name 9折 goes with "90".
            if (LstkeyValues == null)
                LstkeyValues = Xml.LoadConfig<DiscountSetInfo>("DiscountSet.cfg")?.DiscountSetExList;
            if (LstkeyValues == null || LstkeyValues.Count <= 0)
            {
                LstkeyValues = new List<DiscountSetEx>()
                {
                    new DiscountSetEx(){ Sort = 1 , DiscountName = "9折", RebateRate = "90"},
                    new DiscountSetEx(){Sort =2 , DiscountName = "8折" , RebateRate="80"},
                    new DiscountSetEx(){Sort =3 , DiscountName = "7折" , RebateRate="70"}
                };
            }

            if (LstkeyValues != null && LstkeyValues.Count > 0)
            {
                // Entries whose Sort is not 1, 2 or 3 get no button; if two share a Sort, the
                // later one in the list takes the button.
                foreach (var item in LstkeyValues)
                {
                    if (item.Sort == 1)
                    {
                        btnDisOne.Tag = item;
                        btnDisOne.ButtonText = item.DiscountName;
                    }
                    else if (item.Sort == 2)
                    {
                        btnDisTwo.Tag = item;
                        btnDisTwo.ButtonText = item.DiscountName;
                    }
                    else if (item.Sort == 3)
                    {
                        btnDisThree.Tag = item;
                        btnDisThree.ButtonText = item.DiscountName;
                    }

                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {

            if (LstkeyValues == null && LstkeyValues.Count <= 0) return;

            if (LstkeyValues != null && LstkeyValues.Count > 0)
            {
                foreach (var keyValues in LstkeyValues)
                {
                    // A blank name stops the save with its own message before the rate check runs.
                    if (String.IsNullOrWhiteSpace(keyValues.DiscountName))
                    {
                        MessageBoxEx.Show("折扣名称不能为空", "", false);
                        return;
                    }
                }
            }

            if (!CheckListDisCount(LstkeyValues))
            {
                MessageBoxEx.Show("折扣率必须是0到100之间的数字", "", false);
                return;
            }

            // The list is written only after both checks pass; if SaveConfig returns false, the
            // form stays open with no message.
            bool Temp = Xml.SaveConfig(new DiscountSetInfo() { DiscountSetExList = LstkeyValues }, string.Empty, "DiscountSet.cfg");
            if (Temp)
            {
                BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)LogOperType.自定义折扣修改, false), oper_txt = "自定义折扣修改" });
                MessageBoxEx.Show(this, "自定义折扣修改保存成功！", "", false);
                this.DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Returns true only if every entry has a non-blank name and a rate that parses as a
        /// decimal from 0 to 100 inclusive; a null or empty list gives false. For example, "85.5"
        /// passes, while "101" and "abc" fail.
        /// </summary>
        private bool CheckListDisCount(List<DiscountSetEx> LstData)
        {
            bool Result = false;

            if (LstData == null || LstData.Count <= 0) return Result;

            foreach (var item in LstData)
            {
                if (string.IsNullOrWhiteSpace(item.DiscountName))
                {
                    return Result;
                }
                if (string.IsNullOrWhiteSpace(item.RebateRate))
                {
                    return Result;
                }
                decimal DisCountRate;
                if (!decimal.TryParse(item.RebateRate, out DisCountRate) || DisCountRate > 100 || DisCountRate < 0)
                {
                    return Result;
                }
            }
            return true;
        }

        /// <summary>
        /// Shared Click handler for all three buttons; the sender's Tag tells which entry to load.
        /// </summary>
        private void btnDisOne_Click(object sender, EventArgs e)
        {
            try
            {
                var CurBtn = sender as BtnStateEx;
                if (CurBtn == null) return;
                var keyValue = CurBtn.Tag as DiscountSetEx;
                if (keyValue == null) return;

                // The handlers are detached while the boxes are filled so that ChangeDiscount does
                // not run midway, when the name box already holds the new entry's name but the
                // rate box still holds the previous entry's rate, which would be written into the
                // new entry.
                txtDisName.Text_Changed -= txtDisName_Text_Changed;
                txtDisCount.Text_Changed -= txtDisCount_Text_Changed;

                this.m_keyValue = keyValue;
                txtDisName.Text = keyValue.DiscountName;
                txtDisCount.Text = keyValue.RebateRate;

                txtDisName.Text_Changed += txtDisName_Text_Changed;
                txtDisCount.Text_Changed += txtDisCount_Text_Changed;
                txtDisName.FocusAndSelectAll();
            }
            catch (Exception)
            {
            }
        }

        private void txtDisName_Text_Changed(object arg1, EventArgs arg2)
        {
            ChangeDiscount();
        }

        private void txtDisCount_Text_Changed(object arg1, EventArgs arg2)
        {
            ChangeDiscount();
        }

        /// <summary>
        /// Copies both boxes into the list entry with the same Sort as m_keyValue, then rebinds so
        /// the button caption follows the typed name; the rate is stored as typed and checked only
        /// on save.
        /// </summary>
        private void ChangeDiscount()
        {
            try
            {
                if (LstkeyValues != null && LstkeyValues.Count > 0)
                {
                    DiscountSetEx Temp = LstkeyValues.Find(x => x.Sort == m_keyValue.Sort);
                    Temp.DiscountName = txtDisName.Text;
                    Temp.RebateRate = txtDisCount.Text;
                    BindDisData();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Enter saves, Escape closes with Cancel, and F1 and F3 focus the name and rate boxes,
        /// matching the labels shown on those boxes.
        /// </summary>
        private void FrmDiscountCustom_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                    btnOk.PerformClick();

                if (e.KeyCode == Keys.Escape)
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
                if (e.KeyCode == Keys.F1)
                {
                    txtDisName.FocusAndSelectAll();
                }
                if (e.KeyCode == Keys.F3)
                {
                    txtDisCount.FocusAndSelectAll();
                }

            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Both boxes select all their text on focus or click, so typing replaces the whole value.
        /// </summary>
        private void txt_Enter(object sender, EventArgs e)
        {
            var Temp = sender as UserInput;
            Temp.FocusAndSelectAll();
        }

        private void txt_TextClick(object arg1, EventArgs arg2)
        {
            var Temp = arg1 as UserInput;
            Temp.FocusAndSelectAll();
        }

    }
}
