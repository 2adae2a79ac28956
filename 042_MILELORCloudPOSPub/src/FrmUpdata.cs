/*
 * Uploads locally stored data when the form loads, showing progress and then closing the form. In
 * offline mode the load handler shows a message and closes at once. Otherwise a background task
 * runs Updata, which goes through the UpInfo enum values in declaration order, calls
 * BizUpdata.Instance.Updata for each and moves the progress bar one step per value. Work on the
 * task reaches the UI through Invoke. The cancel button is disabled during the run and enabled
 * again in finally, and the form closes whether the run succeeds or fails.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmUpdata : FrmBase
    {
        public FrmUpdata(bool isUpSale = false)
        {
            InitializeComponent();
            // Kept so the load handler can pass it to Updata, where it turns on repeated
            // sale-sheet uploads.
            this.isUpSale = isUpSale;
        }

        private bool isUpSale = false;

        BizUpdata bizUpdata = new BizUpdata();

        private void btnUp_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Updata(bool isUpSale = false)
        {
            try
            {
                BizSale bizsale = new BizSale();
                // One progress step per enum name, so the bar's maximum equals the number of
                // upload kinds.
                int sum = EnumHelper.GetNames(typeof(UpInfo)).Length;
                CtrEnabled(btnUp, false);
                Invoke(new MethodInvoker(delegate { prgDown.Minimum = 0; prgDown.Maximum = sum; }));

                for (int i = 0; i < sum; i++)
                {
                    // At the sale-sheet step, j counts passes. While GetNotUpload returns a
                    // positive count, j goes 1, 2, 3, and on the third pass isUpSale is cleared,
                    // so there are at most three uploads. A zero count clears it after the first
                    // pass.
                    int j = 1;
                    do
                    {
                        UpInfo upInfo = (UpInfo)Enum.Parse(typeof(UpInfo), EnumHelper.GetNames(typeof(UpInfo))[i]); ;
                        BizUpdata.Instance.Updata(upInfo);
                        //销售上传时
                        if (isUpSale)
                        {
                            //上传单据时
                            if (upInfo == UpInfo.销售单)
                            {
                                //查询是否还有销售单未上传，定义次数，超过次数目前不处理
                                int count = bizsale.GetNotUpload();
                                if (count > 0)
                                {
                                    if (j == 3)
                                    {
                                        // Clearing the local copy also ends the repeat for every
                                        // later enum value.
                                        isUpSale = false;
                                    }
                                    j++;
                                }
                                else
                                {
                                    isUpSale = false;
                                }
                            }
                        }
                    } while (isUpSale);
                    // The number of completed steps, so the bar reaches sum after the last value.
                    int done = i + 1;
                    Invoke(new MethodInvoker(delegate { prgDown.Value = done; }));
                }
            }
            catch (Exception e)
            {
                // Any exception stops the remaining steps. It is recorded under the manual-upload
                // operation type, written to the file log and shown to the user.
                BizLog.AddLog(new pos_log
                {
                    oper_type = ((int)Model.Oper_type.手工上传).ToString(),
                    oper_txt = e.Message
                });
                Log.WriteLog(typeof(FrmUpdata), e);
                MessageBoxEx.Show(e.Message, "", false);
            }
            finally
            {
                CtrEnabled(btnUp, true);
                // Close goes through Invoke because this runs on the task thread, not the UI
                // thread.
                Invoke(new MethodInvoker(Close));
            }
        }

        private void UpdataSale()
        {
            BizSale bizsale = new BizSale();
            List<pos_detail> details = null;
            List<pos_master> masters = null;
            List<pos_pay> pays = null;
            List<pos_detailtaste> tastes = null;
            try
            {
                CtrEnabled(btnUp, false);
                prgDown.Minimum = 0;
                masters = bizsale.Pos_MasterQuery(new pos_masterParam
                 {
                     softid = SysPara.softid
                 }, "");

                prgDown.Maximum = masters.Count;
                int i = 0;

                foreach (pos_master master in masters)
                {
                    details = new List<pos_detail>();
                    pays = new List<pos_pay>();
                    tastes = new List<pos_detailtaste>();

                    details = bizsale.DetailQuery(new pos_detailParam
                   {
                       softid = SysPara.softid,
                       sheet_no = master.sheet_no
                   });

                    pays = BizPay.Select(master.sheet_no);
                    tastes = bizsale.TastesQuery(new pos_detailtasteParam
                   {
                       softid = SysPara.softid,
                       sheet_no = master.sheet_no
                   });

                    // Uploads one sale master with its details, payments and tastes. A failed
                    // result is only logged with the sheet number, message and code, and the loop
                    // goes on to the next master.
                    Result result = BizUpdata.Instance.UpdataSale(master, details, pays, tastes, true, null, null, null);
                    if (!result.bResult)
                    {
                        Log.WriteLog(typeof(FrmUpdata), string.Format("销售单:{0},上传失败，失败原因：{1},失败代码：{2}"
                            , master.sheet_no, result.errMsg, result.sErrCode));
                    }
                    prgDown.Value = i;
                    i++;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmUpdata), e);
                MessageBoxEx.Show(e.Message, "", false);
            }
            finally
            {
                CtrEnabled(btnUp, true);
                Close();
            }
        }

        private void CtrEnabled(Control ctrl, bool isEnabled)
        {
            try
            {
                // Runs the Enabled change on the control's own UI thread, because the caller may
                // be the background task. Exceptions are swallowed so that a failure here does not
                // stop the upload.
                ctrl.Invoke(new System.Threading.ThreadStart(delegate { ctrl.Enabled = isEnabled; }));
            }
            catch { }
        }

        private void FrmUpdata_Load(object sender, EventArgs e)
        {           
            this.Opacity = 0.9;          
            // Uploading needs the network flag, so in offline mode the form closes without
            // starting any work.
            if (!SysPara.Net)
            {
                MessageBoxEx.Show(this, "离线模式无法上传", "", false);
                Close();
            }
            else
            {
                // Running the upload on a task keeps the form responsive while the progress bar
                // updates.
                Task t = new System.Threading.Tasks.Task(() => Updata(isUpSale));
                t.Start();
            }
        }
    }
}
