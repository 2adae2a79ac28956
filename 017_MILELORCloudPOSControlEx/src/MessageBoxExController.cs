/*
 * Static helpers for modal dialogs. FrmMessage shows a plain message, FrmMessage2 is centred on a
 * form or on the primary screen and returns the user's choice, MessageBox.Show is used with the
 * product name as caption, and FrmWait is a loading dialog that another thread closes. Dialog
 * failures are logged and reported as DialogResult.No.
 */
using System;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.ControlEx
{
    public class MessageBoxExController
    {

        /// <summary>
        /// Returns DialogResult.None whatever the dialog returns, so callers cannot branch on the
        /// user's choice.
        /// </summary>
        public static DialogResult Show(string sMsg, string sMsg2="", bool FormClose=false)
        {
            DialogResult dr = DialogResult.None;
            FrmMessage frmMessage = new FrmMessage(sMsg, sMsg2);
            frmMessage.ShowDialog();
            frmMessage.Dispose();
            return dr;

        }
        public static void Show(Form frm, string sMsg, string sMsg2 = "", bool FormClose = false)
        {
            // Invoke blocks the calling worker thread until the dialog is closed on frm's UI
            // thread.
            if (frm.InvokeRequired)
            {
                frm.Invoke(new System.Threading.ThreadStart(() => { 
                    FrmMessage frmMessage = new FrmMessage(sMsg, sMsg2);
                    frmMessage.ShowDialog();
                    frmMessage.Dispose();
                }));
            }
            else
            {
                FrmMessage frmMessage = new FrmMessage(sMsg, sMsg2);
                frmMessage.ShowDialog();
                frmMessage.Dispose();
            }
        }
        public static DialogResult Show(string sMsg, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // The caption is always the configured product name from
            // Model.SysPara.Company.ProName.
            return MessageBox.Show(sMsg, Model.SysPara.Company.ProName, buttons, icon, defaultButton);
        }

        public static DialogResult Show(Form frm, string sMsg, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            DialogResult dr;
            try
            {
                // The form's centre is passed to the dialog: Location (100,50) with size 800×600
                // gives (500,350).
                System.Drawing.Point p = frm.Location;
                p.X = p.X + frm.Width / 2;
                p.Y = p.Y + frm.Height / 2;
                FrmMessage2 fm2 = new FrmMessage2(p, sMsg, buttons);
                dr = fm2.ShowDialog();
                fm2.Dispose();
            }
            catch (Exception ex)
            {
                // Any exception while building or showing the dialog is logged and answered as No,
                // so callers treat a failure like a refusal.
                Log.WriteLog(typeof(MessageBoxExController), ex);//记录错误日志
                dr = DialogResult.No;
            }
            return dr;
        }

        /// <summary>
        /// 提问框
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="tipMsg"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <param name="defaultButton"></param>
        /// <returns></returns>
        public static DialogResult ShowQuestion(Form frm, string tipMsg, MessageBoxButtons buttons = MessageBoxButtons.OKCancel, MessageBoxIcon icon = MessageBoxIcon.Question, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button2)
        {
            // Defaults give an OK/Cancel question whose second button is the default, forwarded to
            // the form-centred dialog.
            return MessageBoxExController.Show(frm, tipMsg, buttons, icon, defaultButton);
        }
        public static DialogResult Show(string sMsg, MessageBoxButtons buttons)
        {
            DialogResult dr;
            try
            {
                // The primary screen's centre is used, so a 1920×1080 screen gives (960,540).
                System.Drawing.Rectangle rect = Screen.PrimaryScreen.Bounds;
                System.Drawing.Point p = new System.Drawing.Point(rect.Width / 2, rect.Height / 2);
                FrmMessage2 fm2 = new FrmMessage2(p, sMsg, buttons);
                dr = fm2.ShowDialog();
                fm2.Dispose();
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(MessageBoxExController), ex);//记录错误日志
                dr = DialogResult.No;
            }
            return dr;
        }

        /// <summary>
        /// 等待加载框
        /// </summary>
        /// <param name="frm">父本体</param>
        /// <param name="frmwait">等待窗体</param>
        public static void Wait(Form frm, ref FrmWait frmwait)
        {
            try
            {
                
                // Application.OpenForms is looked up by form Name, so a second call does nothing
                // while a form named "FrmWait" is open.
                if (System.Windows.Forms.Application.OpenForms["FrmWait"] == null)
                {
                    System.Drawing.Point p = frm.Location;
                    p.X = p.X + frm.Width / 2;
                    p.Y = p.Y + frm.Height / 2;
                    // frmwait is a ref parameter, so the caller's variable is set before
                    // ShowDialog blocks this thread, and another thread can pass it to CloseWait.
                    frmwait = new FrmWait("加载中，请稍等...");
                    frmwait.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(MessageBoxExController), ex);//记录错误日志
            }
        }

        /// <summary>
        /// 关闭等待框
        /// </summary>
        /// <param name="frm">父本体</param>
        /// <param name="frmwait">等待窗体</param>
        public static void CloseWait(Form frm, Form frmwait)
        {
            if (frmwait!=null)
            {
                // The close runs on frm's UI thread via Invoke. A null frmwait does nothing.
                frm.Invoke(new System.Threading.ThreadStart(() =>
                {
                    frmwait.Close();
                }));
            }
        }


        public static DialogResult Show(Form frm, string sMsg, bool isCancle)
        {

            DialogResult dr;
            try
            {
                System.Drawing.Point p = frm.Location;
                p.X = p.X + frm.Width / 2;
                p.Y = p.Y + frm.Height / 2;
                // This variant picks FrmMessage2's bool constructor, and isCancle is passed
                // through as given.
                FrmMessage2 fm2 = new FrmMessage2(p, sMsg, isCancle);
                dr = fm2.ShowDialog();
                fm2.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(MessageBoxExController), ex);//记录错误日志
                dr = DialogResult.No;
            }
            return dr;
        }
    }
}
