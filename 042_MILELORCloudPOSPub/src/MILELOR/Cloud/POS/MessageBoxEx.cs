/*
 * Shows modal prompts for the POS: FrmMessage, FrmMessage2 and FrmMessage3 dialogs, a plain
 * MessageBox captioned with SysPara.Company.ProName, and a loading form that CloseWait closes
 * later. The FrmMessage2 and FrmMessage3 overloads take a screen point, either the centre of the
 * parent form or the centre of the primary screen, and also set StartPosition to CenterScreen.
 * Those overloads log any exception and return DialogResult.No, so callers see No on failure. The
 * FrmMessage, FrmMessage2 and FrmMessage3 dialogs are disposed by a using block after ShowDialog
 * returns.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;                                
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    public class MessageBoxEx
    {
        /// <summary>
        /// 主窗口没有显示成功时或没有主窗口,调用此弹框
        /// </summary>
        /// <param name="sMsg"></param>
        /// <param name="sMsg2"></param>
        /// <returns></returns>
        public static  DialogResult Show(string sMsg, string sMsg2 = "", bool FormClose = false)
        {
            // Blocks until the user closes the message and returns the dialog's result.
            FrmMessage frmx = new FrmMessage(sMsg, sMsg2);
            frmx.StartPosition = FormStartPosition.CenterScreen;
            using (frmx)
                return frmx.ShowDialog();
        }
        public static void Show(System.Windows.Forms.Form frm, string sMsg, string sMsg2 = "", bool FormClose = false)
        {
            // On a non-UI thread, Invoke runs the dialog on frm's thread and blocks the caller
            // until it closes. On the UI thread the dialog is shown directly; both paths build the
            // same FrmMessage.
            if (frm.InvokeRequired)
            {
                frm.Invoke(new System.Threading.ThreadStart(() =>
                {
                    FrmMessage frmx = new FrmMessage(sMsg, sMsg2);
                    frmx.StartPosition = FormStartPosition.CenterScreen;
                    using (frmx)
                        frmx.ShowDialog(); 
                }));
            }
            else
            {
                FrmMessage frm2x = new FrmMessage(sMsg, sMsg2);
                frm2x.StartPosition = FormStartPosition.CenterScreen;
                using (frm2x)
                    frm2x.ShowDialog();
            }
        }

        public static DialogResult Show(string sMsg, MessageBoxButtons buttons,
            MessageBoxIcon icon, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
        {
            return MessageBox.Show(sMsg, SysPara.Company.ProName, buttons, icon, defaultButton);
        }

        public static DialogResult Show(Form frm, string sMsg, MessageBoxButtons buttons,
            MessageBoxIcon icon, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1, bool isNewItem = false)
        {
            try
            {
                // Centre of frm in screen coordinates: a form at (100,50) sized 800x600 gives
                // (500,350).
                Point point = frm.Location;
                point.X += frm.Width / 2;
                point.Y += frm.Height / 2;
                FrmMessage2 frm2x = new FrmMessage2(point, sMsg, buttons);
                frm2x.StartPosition = FormStartPosition.CenterScreen;
                // Speech runs on a background task so it does not delay ShowDialog, and only when
                // voice is enabled and SysVoice is non-empty. The debug line is written whenever
                // isNewItem is true.
                if (isNewItem)
                {
                    Log.WriteDebug($"测试.。。{SysPara.Instance.setupOpSet.IsOpenVoice}tt:{SysPara.Instance.setupOpSet.SysVoice}");
                    Task.Factory.StartNew(() =>
                    {
                        if (SysPara.Instance.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice))
                            BWWinTTSSDK.BWTTSSpeek(sMsg);
                    });
                }

                using (frm2x)
                    return frm2x.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(MessageBoxEx), ex);
            }
            // Reached only when building or showing the dialog threw.
            return DialogResult.No;
        }

        /// <summary>
        /// The same prompt without an icon (055 FrmSenderOrder's refund messages).
        /// </summary>
        public static DialogResult Show(Form frm, string sMsg, MessageBoxButtons buttons)
        {
            return Show(frm, sMsg, buttons, MessageBoxIcon.None);
        }

        public static DialogResult ShowQuestion(Form frm, string tipMsg, MessageBoxButtons buttons = MessageBoxButtons.OKCancel
            , MessageBoxIcon icon = MessageBoxIcon.Question, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button2)
        {
            // Forwards Button2 as the default and leaves isNewItem false, so no speech is started.
            return Show(frm, tipMsg, buttons, icon, defaultButton);
        }

        /// <summary>
        /// 主窗口没有显示成功时或没有主窗口,调用此弹框
        /// </summary>
        /// <param name="sMsg"></param>
        /// <param name="buttons"></param>
        /// <returns></returns>
        public static DialogResult Show(string sMsg, MessageBoxButtons buttons)
        {
            try
            {
                // Primary-screen centre, e.g. 1920x1080 gives (960,540).
                System.Drawing.Rectangle rect = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
                System.Drawing.Point point = new System.Drawing.Point((rect.Width / 2), (rect.Height / 2));
                FrmMessage2 frm2x = new FrmMessage2(point, sMsg, buttons);
                frm2x.StartPosition = FormStartPosition.CenterScreen;
                using (frm2x)
                    return frm2x.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(MessageBoxEx), ex);
            }

            return DialogResult.No;
        }

        /// <summary>
        /// 加载中弹窗
        /// </summary>
        /// <param name="frm"></param>
        public static void Wait(System.Windows.Forms.Form frm, ref FrmWait frmwait)
        {
            try
            {
                // Open forms are looked up by name, so a call while a form named "FrmWait" is open
                // shows nothing and leaves frmwait unchanged.
                if (System.Windows.Forms.Application.OpenForms["FrmWait"] == null)
                {
                    //设置弹框显示在主窗体的中间
                    Point point = frm.Location;
                    point.X += frm.Width / 2;
                    point.Y += frm.Height / 2;
                    // frmwait is assigned before ShowDialog, which blocks this call until the form
                    // closes; through the ref parameter, the caller's variable already holds the
                    // form that CloseWait needs.
                    frmwait = new FrmWait("加载中，请稍等...");
                    frmwait.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(MessageBoxEx), ex);
            }

        }

        /// <summary>
        /// 关闭加载中弹窗
        /// </summary>
        /// <param name="frm"></param>
        public static void CloseWait(System.Windows.Forms.Form frm, System.Windows.Forms.Form frmwait)
        {
            // A null frmwait, as when Wait never created one, returns without doing anything.
            if (frmwait == null) return;
            UIHelper.FormClose(frmwait, false);
        }

        /// <summary>
        /// 消息提示知道撤单
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="sMsg"></param>
        /// <returns></returns>
        public static DialogResult Show(Form frm, string sMsg, bool isCancle)
        {
            try
            {
                Point point = frm.Location;
                point.X += frm.Width / 2;
                point.Y += frm.Height / 2;
                // Same centring, but FrmMessage2 is built with the isCancle flag instead of
                // buttons.
                FrmMessage2 frm2x = new FrmMessage2(point, sMsg, isCancle);
                frm2x.StartPosition = FormStartPosition.CenterScreen;
                using (frm2x)
                    return frm2x.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(MessageBoxEx), ex);
            }

            return DialogResult.No;
        }

        /// <summary>
        /// 单据转移消息提示
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="sMsg"></param>
        /// <returns></returns>
        public static DialogResult Show2(Form frm, string sMsg, bool isCancle)
        {
            try
            {
                Point point = frm.Location;
                point.X += frm.Width / 2;
                point.Y += frm.Height / 2;
                // FrmMessage3 receives the same point, message and flag.
                FrmMessage3 frm2x = new FrmMessage3(point, sMsg, isCancle);
                frm2x.StartPosition = FormStartPosition.CenterScreen;
                using (frm2x)
                    return frm2x.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(MessageBoxEx), ex);
            }

            return DialogResult.No;
        }
    }
}
