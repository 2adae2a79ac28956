using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.Model;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 设备选择：列出配置文件(SelOption.xml)中某类设备的各品牌型号，选中的型号经 BackSelValue 交回设置界面。
    /// </summary>
    public partial class FrmSelOption : MILELOR.Food.POS.Base.FormBase
    {
        /// <summary>
        /// 返回选中的设备型号
        /// </summary>
        public event Action<string> BackSelValue;

        private List<string> values = new List<string>();

        public FrmSelOption(List<SelDeviceList> options)
        {
            InitializeComponent();
            if (options == null) return;
            foreach (SelDeviceList dev in options)
            {
                if (dev.DeviceMoldList == null || dev.DeviceMoldList.Count == 0)
                {
                    lstOption.Items.Add(dev.Brand);
                    values.Add(dev.Brand);
                    continue;
                }
                foreach (string mold in dev.DeviceMoldList)
                {
                    lstOption.Items.Add(dev.Brand + "  " + mold);
                    values.Add(mold);
                }
            }
        }

        private void FrmSelOption_Load(object sender, EventArgs e)
        {
            lblTitle.Text = "设备选择";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lstOption.SelectedIndex < 0) return;
            if (BackSelValue != null) BackSelValue(values[lstOption.SelectedIndex]);
            this.DialogResult = DialogResult.OK;
        }

        private void lstOption_DoubleClick(object sender, EventArgs e)
        {
            btnOK_Click(sender, e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
