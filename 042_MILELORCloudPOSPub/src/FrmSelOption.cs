// Written for the build: the device picker that the settings screen opens for printer ports,
// scales and ID card readers (no part holds it). It lists each brand with its models and hands
// the chosen "brand+model" text back through BackSelValue.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmSelOption : FrmBase
    {
        /// <summary>
        /// 返回选中的设备
        /// </summary>
        public event Action<string> BackSelValue;

        public FrmSelOption(List<SelDeviceList> options)
        {
            InitializeComponent();
            if (options != null)
            {
                foreach (SelDeviceList dev in options)
                {
                    if (dev.DeviceMoldList == null || dev.DeviceMoldList.Count == 0)
                    {
                        lstOption.Items.Add(dev.Brand);
                        continue;
                    }
                    foreach (string mold in dev.DeviceMoldList)
                    {
                        lstOption.Items.Add(dev.Brand + mold);
                    }
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lstOption.SelectedItem == null)
            {
                return;
            }
            if (BackSelValue != null)
            {
                BackSelValue(lstOption.SelectedItem.ToString());
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
