namespace MILELOR.Cloud.POS.Pub
{
    using MILELOR.Cloud.POS.BLL;
    using MILELOR.Cloud.POS.Model;
    using System.Collections.Generic;

    /// <summary>
    ///     下载机号选择机号(前台参数设置): FrmSelShutJH's picker over the front-desk settings that
    ///     FrmSetupNew.btnUpload_Click stores under the plain branch number (FrmSetupNew.btnDownload_Click opens it).
    /// </summary>
    public class FrmSelParamJH : FrmSelShutJH
    {
        public FrmSelParamJH()
        {
            this.Text = "下载前台参数设置";
        }

        protected override List<pos_setupbakResult> GetSrvJh()
        {
            pos_setupbakParam srvPar = new pos_setupbakParam();
            srvPar.branch_no = SysPara.BranchNo;
            srvPar.softid = SysPara.softid;
            return new BizSysParam().DownLoadSetup(srvPar);
        }
    }
}
