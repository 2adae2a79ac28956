/*
 * A payment dialog driven by buttons and keys: F2 or the pay button runs DoPay, F3 runs
 * DoCancelPay, and F5 or the input button opens FrmItemEdit to set the amount shown in uPayAmt.
 * DoPay first calls validate and stops with the message in lblMsg if it returns text.
 * Xzb_DoDataReceived takes result events, shows their message and closes the dialog with OK on a
 * successful ZfSuccess result. Status text goes through SetText so it can be updated from any
 * thread.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmPayXzb : FrmBaseNew
    {
        public FrmPayXzb(decimal aPayAmt)
        {
            InitializeComponent();
        }

        private void btnPay_Click(object sender, EventArgs e)
        {
            DoPay();
        }

        private void btnCancelPay_Click(object sender, EventArgs e)
        {
            DoCancelPay();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Runs the cancel-payment step before DialogResult is set to Cancel and the form
            // closes.
            DoCancelPay();
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }


        /// <summary>
        /// 执行收款
        /// </summary>
        private void DoPay()
        {
            // Any non-whitespace string from validate counts as an error and ends DoPay early.
            var errMsg = this.validate(true);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                SetText(lblMsg, errMsg);
                return;
            }

            // When SysPara.IsExercisePay is set, a message box is shown after validation passes.
            if (SysPara.IsExercisePay)
            {
                MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
            }
        }




        private void DoCancelPay()
        {
        }

        /// <summary>
        /// 处理收款返回
        /// </summary>
        /// <param name="e"></param>
        private void Xzb_DoDataReceived(XiaoZhiBaoEventArgs e)
        {
            // The event is logged whole, then its Msg is shown through SetText because this
            // handler may run off the UI thread.
            Log.Debug(e.ToString());
            SetText(lblMsg, e.Msg);
            if (e.IsSuccess)
            {
                // The dialog closes only when IsSuccess is true and Result is ZfSuccess; any other
                // event just updates lblMsg.
                if(e.Result == XzbResultEnum.ZfSuccess)
                {

                    Action closeOk = () =>
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    };
                    // DialogResult and Close must run on the UI thread, so Invoke is used when
                    // called from another thread.
                    if (this.InvokeRequired)
                    {
                        this.Invoke(closeOk);
                    }
                    else
                    {
                        closeOk();
                    }
                }

            }
        }


        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
        }



        private void SetText(Label lbl, string text)
        {
            if (lbl.InvokeRequired)
            {
                lbl.Invoke(new Action(() =>
                {
                    lbl.Text = text;
                }));
            }
            else
            {
                lbl.Text = text;
            }
        }



        /// <summary>
        /// Returns string.Empty when nothing fails; an exception is logged and still yields
        /// string.Empty.
        /// </summary>
        private string validate(bool isScan = false)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Log.Error("校验出错。", ex);
            }
            return string.Empty;
        }



        private void FrmPayXzb_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.F2:
                        {
                            DoPay();
                            break;
                        }
                    case Keys.F3:
                        DoCancelPay();
                        break;
                    case Keys.F5:
                        {
                            // Null sender and args are passed; btnInput_Click does not read them.
                            btnInput_Click(null, null);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                Log.Error("按键出错。", ex);
            }
        }

        private void btnInput_Click(object sender, EventArgs e)
        {
            // The editor is opened modally with OperType.pay and no item, and is disposed by the
            // using block.
            using (var frm = new FrmItemEdit(OperType.pay, (bi_item)null, ""))
            {
                frm.TopMost = true;
                frm.StartPosition = FormStartPosition.CenterScreen;
                // Only DialogResult.Yes is taken as a confirmed amount; frm.Result is converted
                // with Utils.ToStringEx into uPayAmt.sale_amt.
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                {
                    uPayAmt.sale_amt = Utils.ToStringEx(frm.Result);
                    lblMsg.Text = string.Format($"当前付款金额：" + uPayAmt.sale_amt);
                }
            }
        }

    }
}
