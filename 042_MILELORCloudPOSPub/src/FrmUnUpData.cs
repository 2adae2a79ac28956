// FrmUnUpData (Cloud POS): the not-yet-uploaded data dialog (未上传数据) the sale screens open
// from their upload-count label lblUpdata (019, 043, 003/064 FrmMain family). Written from its
// callers: it shows the count the label shows (BizSale.GetNotUpload, the sales still in
// pos_master) and uploads on request through the same upload pass the sale screens run when the
// network comes back (BizUpdata.Instance.UpdatePage), then counts again.
using System;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmUnUpData : FrmBase
    {
        public FrmUnUpData()
        {
            InitializeComponent();
        }

        private void FrmUnUpData_Load(object sender, EventArgs e)
        {
            ShowCount();
        }

        private void ShowCount()
        {
            lblCount.Text = "未上传销售单：" + new BizSale().GetNotUpload();
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            if (!SysPara.Net)
            {
                MessageBoxEx.Show(this, "离线模式，无法上传数据");
                return;
            }
            btnUpload.Enabled = false;
            lblMsg.Text = "正在上传...";
            Thread thread = new Thread(() =>
            {
                try
                {
                    BizUpdata.Instance.UpdatePage();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmUnUpData), ex);
                }
                try
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        lblMsg.Text = "上传完成";
                        btnUpload.Enabled = true;
                        ShowCount();
                    }));
                }
                catch { }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            KeyEsc();
        }

        protected override void KeyEsc()
        {
            this.Close();
        }
    }
}
