/*
 * Edits the hotkey of one payment-method record. Load copies the record's modifier flags into the
 * checkboxes, fills KeyLst and binds it to the key combo box, preselecting the stored key. On
 * confirm, the choice is written into the record and saved through BizPayInfoTmp.SetHotKey; if the
 * save fails or throws, the record's previous values are put back. LoadKey must run before ShowKey
 * because the combo box binds to KeyLst.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Pay;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Food.POS.Base
{
    public partial class FrmSetHotKey : FormBase
    {
        /// <summary>
        /// Selectable keys, in order: digits 0–9, letters A–Z, then F1–F12, 48 entries in total.
        /// </summary>
        List<string> KeyLst = new List<string>();
        bi_payinfotmpParam PayInfo;

        /// <summary>
        /// payInfo may be null: Load then leaves the controls at their defaults, the key defaults
        /// to "A", and OK only shows an error.
        /// </summary>
        public FrmSetHotKey(bi_payinfotmpParam payInfo)
        {
            InitializeComponent();
            this.PayInfo = payInfo;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void chkShift_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void FrmSetHotKey_Load(object sender, EventArgs e)
        {
            if (PayInfo != null)
            {
                lblPayName.Text = PayInfo.display_name;
                chkShift.Checked = PayInfo.isshift;
                chkCtrl.Checked = PayInfo.isctrl;
                chkAlt.Checked = PayInfo.isalt;
            }
            LoadKey();
            ShowKey();
        }

        void LoadKey()
        {
            KeyLst.Clear();
            // Codes 48–57 are the ASCII digits '0'–'9'; 65–90 below are 'A'–'Z'.
            for (int i = 48; i <= 57; i++)
            {
                string key = ((Char)i).ToString();
                KeyLst.Add(key);
            }
            for (int i = 65; i <= 90; i++)
            {
                string key = ((Char)i).ToString();
                KeyLst.Add(key);
            }
            for (int i = 1; i <= 12; i++)
            {
                string key = "F" + i.ToString();
                KeyLst.Add(key);
            }
        }

        void ShowKey()
        {
            // Marshals to the UI thread and re-enters, so the binding code below always runs on
            // the control's thread.
            if (comKey.InvokeRequired)
            {
                comKey.Invoke(new ThreadStart(delegate
                {
                    ShowKey();
                }));
            }
            else
            {
                comKey.DataSource = KeyLst;
                if (PayInfo != null)
                {
                    // A stored key is preselected only if it matches a list entry exactly, e.g.
                    // "F5"; blank or whitespace-only keys fall back to "A".
                    if (!string.IsNullOrEmpty(PayInfo.hot_key) && PayInfo.hot_key.Trim() != "")
                    {
                        comKey.SelectedItem = PayInfo.hot_key;
                    }
                    else
                    {
                        comKey.SelectedItem = "A";
                    }
                }
                else
                {
                    comKey.SelectedItem = "A";
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (PayInfo == null)
            {
                MessageBoxEx.Show("未知错误");
                return;
            }

            BizPayInfoTmp bll = new BizPayInfoTmp();
            // Snapshot of the old values; PayInfo is the caller's object, so any failed save must
            // restore it.
            string oldKey = PayInfo.hot_key;
            bool oldAlt = PayInfo.isalt;
            bool oldCtrl = PayInfo.isctrl;
            bool oldShift = PayInfo.isshift;
            try
            {
                // With DropDownList style, Text is the selected entry from KeyLst.
                PayInfo.hot_key = comKey.Text;
                PayInfo.isalt = chkAlt.Checked;
                PayInfo.isctrl = chkCtrl.Checked;
                PayInfo.isshift = chkShift.Checked;

                BizResult biz = bll.SetHotKey(PayInfo.pay_way, PayInfo.isctrl, PayInfo.isalt, PayInfo.isshift, PayInfo.hot_key);
                if (biz.bResult)
                {
                    MessageBoxEx.Show("设置快捷键成功");
                    // OK is returned only after a successful save, so the caller can refresh.
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
                else
                {
                    PayInfo.hot_key = oldKey;
                    PayInfo.isalt = oldAlt;
                    PayInfo.isctrl = oldCtrl;
                    PayInfo.isshift = oldShift;
                    MessageBoxEx.Show("设置快捷键失败");
                }

            }
            catch (Exception ex)
            {
                PayInfo.hot_key = oldKey;
                PayInfo.isalt = oldAlt;
                PayInfo.isctrl = oldCtrl;
                PayInfo.isshift = oldShift;
                // The form stays open after an error, so the user can retry.
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show(ex.Message);
            }
        }
    }
}
