using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.Frm
{
    /// <summary>
    /// 广告实例：打开已配置的广告地址
    /// </summary>
    public class FrmGuangGaoShiLi : Form
    {
        public FrmGuangGaoShiLi()
        {
            Text = "广告实例";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 80);
            string url = string.Empty;
            try
            {
                if (File.Exists(Path.Combine(Tl.GetBaseDirectory, "config.xml")))
                {
                    Server server = BLUitils.GetFrmServerCfg("1");
                    if (server != null)
                        url = server.serviceAdURL;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmGuangGaoShiLi), ex);
            }
            LinkLabel lkUrl = new LinkLabel() { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            lkUrl.Text = string.IsNullOrWhiteSpace(url) ? "未配置广告地址，请在【广告配置】填写广告URL并保存" : url;
            lkUrl.LinkClicked += (s, e) =>
            {
                if (!string.IsNullOrWhiteSpace(url))
                    Utils.OpenUrl(url);
            };
            Controls.Add(lkUrl);
        }
    }
}
