using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.Frm
{
    /// <summary>
    /// 下载地址窗体：显示 dwzConfig.xml 里对应系列的下载地址，单击打开
    /// </summary>
    public class FrmDown : Form
    {
        private LinkLabel lkUrl;

        public FrmDown() : this("V6/V10/Z7系列下载", cfg => cfg.v6_v10_z7_url)
        {
        }

        protected FrmDown(string title, Func<DwzAccToken, string> getUrl)
        {
            Text = title;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 80);
            lkUrl = new LinkLabel() { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            string url = string.Empty;
            try
            {
                DwzAccToken cfg = BLUitils.GetDwzServerCfg();
                if (cfg != null)
                    url = getUrl(cfg);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDown), ex);
            }
            lkUrl.Text = string.IsNullOrWhiteSpace(url) ? "未获取到下载地址" : url;
            lkUrl.LinkClicked += (s, e) =>
            {
                if (!string.IsNullOrWhiteSpace(url))
                    Utils.OpenUrl(url);
            };
            Controls.Add(lkUrl);
        }
    }
}
