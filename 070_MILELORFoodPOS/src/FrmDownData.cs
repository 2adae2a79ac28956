/*
 * Shows a borderless progress dialog while this POS terminal pulls data from the server, and
 * closes itself with DialogResult.Yes when the sync finishes. On load it checks the network first.
 * If the network is up, a background task runs these steps in order: save the remaining-quantity
 * table, optionally wipe the local database, then download the branch data. Between steps it moves
 * the progress bar to 20, 40 and 100. Status text raised by the download logic through SendMsg is
 * marshalled onto the label, and progress and closing are marshalled back to the UI thread.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using System;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MILELOR.Food.POS
{
    public partial class FrmDownData : Form
    {
        BizDownData bizdowndata = new BizDownData();
        public FrmDownData()
        {
            InitializeComponent();
            CheckForIllegalCrossThreadCalls = false;

        }
        private void FrmDownData_Load(object sender, EventArgs e)
        {
            this.Opacity = 0.9;
            // Value is set while the designer Maximum of 10 still applies, and Maximum is raised
            // to 100 before the task runs. Without that, SendPro(20) would be out of range for the
            // bar.
            prgDown.Value = 1;
            prgDown.Maximum = 100;
            if (!BizSystem.TestNet())
            {
                MessageBoxEx.Show(this, "离线模式，无法同步数据");

            }
            else
            {
                // Each step method catches and logs its own exceptions, so a failing step does not
                // stop the later ones, and the dialog still closes with Yes.
                Task TA = new Task(() =>
                  {
                      string rjtype = BizCommon.GetZipType();
                      bizdowndata.SendMsg += bizdowndata_SendMsg;

                      GetJhQty();
                      SendPro(20);
                      // 判断是否清空数据库
                      IsClearData();
                      SendPro(40);
                      DownPosData();
                      SendPro(100);
                      // Closing must happen on the UI thread, so the last step is marshalled
                      // through Invoke.
                      this.Invoke(new ThreadStart(delegate
                      {
                          this.DialogResult = DialogResult.Yes;
                          this.Close();
                      }));
                  });
                TA.Start();
            }

        }
        // 下载数据
        private void DownPosData()
        {
            try
            {
                // A fresh BizDownData is wired to the same message handler, so its progress text
                // appears in lblmsg.
                BizDownData biz = new BizDownData();
                string zipok = "zip";
                biz.SendMsg += bizdowndata_SendMsg;
                BizResult br = biz.GetData(Model.SysParam.softId, Model.SysParam.BranchNo, zipok);
            }
            catch (Exception e)
            {
                Utility.Log.WriteLog(GetType(), e);
            }
        }
        // 获取剩余数量Jhqty表
        private void GetJhQty()
        {
            try
            {
                BizResult br = BizSystem.SaveJhQty();
            }
            catch (Exception e)
            {
                Utility.Log.WriteLog(GetType(), "GetJh:" + e);
            }
        }
        #region 判断是否清空数据库
        /// <summary>
        /// Exceptions from ClearDataDB or UpdateTable end up in this catch and are only logged, so
        /// the download still runs afterwards.
        /// </summary>
        private void IsClearData()
        {
            try
            {
                int iAliSysValue = GetAliSysValue();
                int iPosSysValue = GetPosSysValue();
                // The local data is cleared only when the server's flag is strictly higher. For
                // example, server 3 against local 2 clears and updates Cmtrans, while 2 against 2
                // leaves everything in place.
                if (iAliSysValue > iPosSysValue)// 清空数据库
                {
                    ClearDataDB();
                    UpdateTable();
                }
            }
            catch (Exception e)
            {
                Utility.Log.WriteLog(GetType(), e);
            }
        }
        // 获取Ali系统参数清空标志 
        private int GetAliSysValue()
        {
            // Both this lookup and GetPosSysValue read the same parameter key, so the two values
            // can be compared directly.
            return Utility.Utils.ToIntEx(BizSystem.GetAliValue("1007", false));
        }
        // Pos机系统参数清空标志
        private int GetPosSysValue()
        {
            return Utility.Utils.ToIntEx(BLL.TransCommon.GetValue(Utility.Utils.ToStringEx(Model.SysParam.softId), Model.SysParam.BranchNo, "1007"));
        }
        // 更新Cmtrans表
        private void UpdateTable()
        {
            BizResult br = BizSystem.UpdateCmtrans();
        }

        private void IsAddPosSheetno()
        {
            BizSystem.IsAddPosSheetno();

        }
        // 清空数据库
        private void ClearDataDB()
        {
            BizResult br = BizSystem.ClearDataDB();
        }
        #endregion

        #region 显示进度对话框
        /// <summary>
        /// The task calls this from a worker thread, so the value is set through Invoke there. The
        /// value must stay within 0..100.
        /// </summary>
        private void SendPro(int value)
        {
            if (this.InvokeRequired)
            {
                prgDown.Invoke(new ThreadStart(delegate
                {
                    prgDown.Value = value;
                }));
            }
            else
            {
                prgDown.Value = value;
            }

        }
        // 显示操作信息
        private void bizdowndata_SendMsg(string sMsg, bool isTrue)
        {
            try
            {
                if (lblmsg.InvokeRequired)
                {
                    lblmsg.Invoke(new ThreadStart(delegate
                    {
                        lblmsg.Text = sMsg;
                    }));
                }
                else
                {
                    lblmsg.Text = sMsg;
                }
            }
            catch (Exception e)
            {
                Utility.Log.WriteLog(typeof(FrmDownData), e);
            }
        }
        #endregion

    }
}
