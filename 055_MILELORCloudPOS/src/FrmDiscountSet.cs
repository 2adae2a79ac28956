/*
 * Edits six named discount presets, each with a whole-number rate, and stores them in
 * DiscountSet.cfg. On load, GetGridStyle fills the six name/rate rows from that file, first
 * calling SaveGridStyle to write the default set if the file does not exist. Saving runs
 * InspectRebateRate, which fills blank boxes with defaults and checks that each rate parses. It
 * then writes all six rows back with Sort 1 to 6, logs the change, and returns DialogResult.OK.
 * The Sort value is the only link between a stored entry and its row of text boxes.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    public partial class FrmDiscountSet : FrmBase
    {
        public FrmDiscountSet()
        {
            InitializeComponent();
            // Adds MoveForm on the title label's mouse-down, alongside the pnlTop_MouseDown
            // handler that InitializeComponent wires to the same event.
            this.lblTitle.MouseDown += MoveForm;
        }
        private void GetGridStyle()
        {
            try
            {
                // A missing file is written with the six defaults first, so the load below finds
                // data on first run.
                if (!System.IO.File.Exists("DiscountSet.cfg"))
                    SaveGridStyle();
                // If the load throws, the catch logs it and the boxes keep whatever text they
                // already had.
                DiscountSetInfo list = Xml.LoadConfig<DiscountSetInfo>("DiscountSet.cfg");
                if (list == null) return;
                if (list.DiscountSetExList.Count <= 0) return;
                // Sort chooses the row: Sort 3 fills txtDisName3/txtRebRate3, and a Sort outside 1
                // to 6 is ignored. OrderBy keeps file order among equal keys, so with a duplicate
                // Sort the later entry overwrites the earlier one.
                var data = list.DiscountSetExList.OrderBy(k => k.Sort);
                foreach (var item in data)
                {
                    if (item.Sort == 1)
                    {
                        this.txtDisName1.Text = item.DiscountName;
                        this.txtRebRate1.Text = item.RebateRate;
                    }
                    else if (item.Sort == 2)
                    {
                        this.txtDisName2.Text = item.DiscountName;
                        this.txtRebRate2.Text = item.RebateRate;
                    }
                    else if (item.Sort == 3)
                    {
                        this.txtDisName3.Text = item.DiscountName;
                        this.txtRebRate3.Text = item.RebateRate;
                    }
                    else if (item.Sort == 4)
                    {
                        this.txtDisName4.Text = item.DiscountName;
                        this.txtRebRate4.Text = item.RebateRate;
                    }
                    else if (item.Sort == 5)
                    {
                        this.txtDisName5.Text = item.DiscountName;
                        this.txtRebRate5.Text = item.RebateRate;
                    }
                    else if (item.Sort == 6)
                    {
                        this.txtDisName6.Text = item.DiscountName;
                        this.txtRebRate6.Text = item.RebateRate;
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }
        private void SaveGridStyle()
        {
            try
            {
                // Builds the factory set only and leaves the text boxes unchanged: i runs 1 to 6
                // and becomes both Sort and the row, e.g. i = 2 gives "8.8折" with rate "88".
                DiscountSetInfo save = new DiscountSetInfo();
                int i = 0;
                save.DiscountSetExList = new List<DiscountSetEx>();
                for (int j = 0; j < 6; j++)
                {
                    i++;
                    if (i == 1)
                    {
                        save.DiscountSetExList.Add(new DiscountSetEx { DiscountName = "9折", Sort = i, RebateRate = "90" });
                    }
                    else if (i == 2)
                    {
                        save.DiscountSetExList.Add(new DiscountSetEx { DiscountName = "8.8折", Sort = i, RebateRate = "88" });
                    }
                    else if (i == 3)
                    {
                        save.DiscountSetExList.Add(new DiscountSetEx { DiscountName = "8折", Sort = i, RebateRate = "80" });
                    }
                    else if (i == 4)
                    {
                        save.DiscountSetExList.Add(new DiscountSetEx { DiscountName = "7折", Sort = i, RebateRate = "70" });
                    }
                    else if (i == 5)
                    {
                        save.DiscountSetExList.Add(new DiscountSetEx { DiscountName = "6折", Sort = i, RebateRate = "60" });
                    }
                    else if (i == 6)
                    {
                        save.DiscountSetExList.Add(new DiscountSetEx { DiscountName = "5折", Sort = i, RebateRate = "50" });
                    }

                }
                // Any exception from the write is logged and swallowed, so GetGridStyle then
                // attempts to load a file that may still be absent.
                Xml.SaveConfig(save, string.Empty, "DiscountSet.cfg");
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }
        private void FrmDiscountSet_Load(object sender, EventArgs e)
        {
            // Runs once when the form loads, so the boxes show the stored presets before the user
            // edits them.
            GetGridStyle();
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            try
            {
                DiscountSetInfo save = new DiscountSetInfo();
                int i = 0;
                save.DiscountSetExList = new List<DiscountSetEx>();
                //判断折扣值是否有效
                bool inspect = InspectRebateRate();
                // Validation comes before building the list, because it also replaces blank boxes
                // with defaults; a blank rate 3 is therefore saved as "80", not as an empty
                // string.
                if(!inspect)
                    return;
                //写入
                for (int j = 0; j < 6; j++)
                {
                    // Sort is always j + 1, so row 1 is stored as Sort 1, which is the same
                    // mapping GetGridStyle reads back.
                    i++;
                    if (j == 0)
                    {
                        save.DiscountSetExList.Add(new DiscountSetEx { DiscountName = txtDisName1.Text, Sort = i, RebateRate = txtRebRate1.Text });
                    }
                    else if (j == 1)
                    {
                        save.DiscountSetExList.Add(new DiscountSetEx { DiscountName = txtDisName2.Text, Sort = i, RebateRate = txtRebRate2.Text });
                    }
                    else if (j == 2)
                    {
                        save.DiscountSetExList.Add(new DiscountSetEx { DiscountName = txtDisName3.Text, Sort = i, RebateRate = txtRebRate3.Text });
                    }
                    else if (j == 3)
                    {
                        save.DiscountSetExList.Add(new DiscountSetEx { DiscountName = txtDisName4.Text, Sort = i, RebateRate = txtRebRate4.Text });
                    }
                    else if (j == 4)
                    {
                        save.DiscountSetExList.Add(new DiscountSetEx { DiscountName = txtDisName5.Text, Sort = i, RebateRate = txtRebRate5.Text });
                    }
                    else if (j == 5)
                    {
                        save.DiscountSetExList.Add(new DiscountSetEx { DiscountName = txtDisName6.Text, Sort = i, RebateRate = txtRebRate6.Text });
                    }

                }
                // The log entry, message and OK result happen only when SaveConfig reports
                // success; on false the form stays open with no message.
                if (Xml.SaveConfig(save, string.Empty, "DiscountSet.cfg"))
                {
                    MILELOR.Cloud.POS.BLL.BizLog.AddLog(new pos_log
                    {
                        oper_type = PubConstant.SystemRole.RoleD8.ToStringEx(),                        
                        oper_txt = "自定义折扣修改"
                    });
                    MessageBoxEx.Show(this, "自定义折扣修改保存成功！", "");
                    // Setting DialogResult is what tells the caller the presets changed.
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception q)
            {
                Log.Error(q);
            }


        }
        /// <summary>
        /// 折扣率是否有效
        /// </summary>
        /// <returns></returns>
        private bool InspectRebateRate() 
        {
            // Has a side effect: any blank name or rate box is overwritten with the same default
            // that SaveGridStyle writes for that row.
            if (string.IsNullOrWhiteSpace(txtDisName1.Text)) txtDisName1.Text = "9折"; 
            if (string.IsNullOrWhiteSpace(txtDisName2.Text)) txtDisName2.Text = "8.8折";
            if (string.IsNullOrWhiteSpace(txtDisName3.Text)) txtDisName3.Text = "8折"; 
            if (string.IsNullOrWhiteSpace(txtDisName4.Text)) txtDisName4.Text = "7折"; 
            if (string.IsNullOrWhiteSpace(txtDisName5.Text)) txtDisName5.Text = "6折"; 
            if (string.IsNullOrWhiteSpace(txtDisName6.Text)) txtDisName6.Text = "5折";

            if (string.IsNullOrWhiteSpace(txtRebRate1.Text)) txtRebRate1.Text = "90"; 
            if (string.IsNullOrWhiteSpace(txtRebRate2.Text)) txtRebRate2.Text = "88";  
            if (string.IsNullOrWhiteSpace(txtRebRate3.Text)) txtRebRate3.Text = "80";  
            if (string.IsNullOrWhiteSpace(txtRebRate4.Text)) txtRebRate4.Text = "70"; 
            if (string.IsNullOrWhiteSpace(txtRebRate5.Text)) txtRebRate5.Text = "60"; 
            if (string.IsNullOrWhiteSpace(txtRebRate6.Text)) txtRebRate6.Text = "50"; 

            double d1 = 0; double d2 = 0; double d3 = 0; double d4 = 0; double d5 = 0; double d6 = 0;
            // Short-circuits at the first rate that fails to parse, so one message covers all six
            // boxes. Only parsing is checked, not range; with MaxLength 2 and the key filter,
            // typed rates fall between 0 and 99.
            if (!double.TryParse(txtRebRate1.Text, out d1) ||
                !double.TryParse(txtRebRate2.Text, out d2) ||
                !double.TryParse(txtRebRate3.Text, out d3) ||
                !double.TryParse(txtRebRate4.Text, out d4) ||
                !double.TryParse(txtRebRate5.Text, out d5) ||
                !double.TryParse(txtRebRate6.Text, out d6))
            {
                MessageBoxEx.Show("折扣率输入有误!", "");               
                return false;
            }
            return true;
        }
        private void pnlTop_MouseDown(object sender, MouseEventArgs e)
        {
            WindowsAPI.MoveForm(this, e);
        }

        private void txtRebRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            //将非数字字符置为Null;只允许输入数字字符和删除键 
            int key = (int)e.KeyChar;
            // 46 is '.', and it is rejected here before the check below, so rates stay whole
            // numbers; e.g. typing "8.5" leaves "85".
            if (key == 46)
                e.Handled = true;
            // Digits 0 to 9 (48 to 57) and backspace (8) go through; any other key, including
            // letters, is suppressed.
            if (key == 46 || (key >= 48 && key <= 57) 
                || key == 8)
            {
                //允许输入 
            }
            else
            {
                e.Handled = true;
            }
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            // Returns Cancel without writing anything, so edits in the boxes are dropped and
            // DiscountSet.cfg keeps its previous contents.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void FrmDiscountSet_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 runs the same save path as the button, including validation and the success
            // message.
            if (e.KeyCode == Keys.F5)
                this.btnSure_Click(sender, e);
        }

    }
}
