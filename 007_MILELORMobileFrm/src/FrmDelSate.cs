using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.IISMgr;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.Frm
{
    /// <summary>
    /// 删除多站点：勾选本地配置的站点，删除其IIS站点与本地配置
    /// </summary>
    public class FrmDelSate : Form
    {
        private CheckedListBox clbSite;
        private Button btnDel;
        private BizSiteService localMgr = new BizSiteService();
        private List<bi_t_site_service> sites = new List<bi_t_site_service>();

        public FrmDelSate()
        {
            Text = "删除多站点";
            ClientSize = new Size(420, 300);
            clbSite = new CheckedListBox() { Dock = DockStyle.Fill, CheckOnClick = true };
            btnDel = new Button() { Dock = DockStyle.Bottom, Text = "删除选中站点" };
            btnDel.Click += btnDel_Click;
            Controls.Add(clbSite);
            Controls.Add(btnDel);
            Load += (s, e) => DataBind();
        }

        private void DataBind()
        {
            sites = localMgr.GetSiteList(localMgr.GetSiteService(string.Empty));
            clbSite.Items.Clear();
            foreach (bi_t_site_service site in sites)
                clbSite.Items.Add(site.service_name + "  [" + site.db_server + " / " + site.db_name + "]");
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (clbSite.CheckedIndices.Count == 0)
            {
                MessageBox.Show("请勾选要删除的站点");
                return;
            }
            if (MessageBox.Show("点击确认之后，将删除选中的站点及其本地配置。", "删除多站点", MessageBoxButtons.OKCancel,
                MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) != DialogResult.OK)
                return;
            foreach (int index in clbSite.CheckedIndices)
            {
                bi_t_site_service site = sites[index];
                SiteReturnResult ret = IISAdminLib.DeleteWebSiteByName(site.service_name);
                if (!ret.boolReturn)
                    UtilityMessage.SendMsg(false, "删除站点[" + site.service_name + "]：" + ret.message);
                localMgr.DeleteSiteService(site.db_server, site.db_name);
            }
            DataBind();
        }
    }
}
