/*
 * Provides static overloads that show modal message dialogs, built from FrmMessage or FrmMessage2
 * or from the standard MessageBox. Each overload that creates its own form disposes it after
 * ShowDialog returns. The FrmMessage2 overloads log any exception and report it as
 * DialogResult.No. One overload marshals the dialog onto a given form's thread.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Printer
{
    public class MessageBoxEx
    {

        /// <summary>
        /// Returns the result of a modal FrmMessage built from the two message strings.
        /// </summary>
        public static DialogResult Show(string sMsg, string sMsg2 = "", bool closeFrm = false)
        {
            DialogResult result = DialogResult.None;
            FrmMessage frm = new FrmMessage(sMsg, sMsg2);
            result = frm.ShowDialog();
            frm.Dispose();
            return result;
        }

        /// <summary>
        /// Invoke runs the dialog on frm's UI thread and blocks the caller until it closes, so
        /// worker threads can call this.
        /// </summary>
        public static void Show(Form frm, string sMsg, string sMsg2 = "", bool closeFrm = false)
        {
            frm.Invoke(new System.Threading.ThreadStart(() =>
            {
                FrmMessage frmMsgBox = new FrmMessage(sMsg, sMsg2);
                frmMsgBox.ShowDialog();
                frmMsgBox.Dispose();
            }));

        }



        /// <summary>
        /// Centers the dialog on frm: location (100,50) with size 400x300 gives the point
        /// (300,200).
        /// </summary>
        public static DialogResult Show(Form frm, string sMsg, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            DialogResult result;
            try
            {
                Point p = frm.Location;
                p.X += frm.Width / 2;//中点
                p.Y += frm.Height / 2;
                FrmMessage2 frmMsgBox = new FrmMessage2(p, sMsg, buttons);
                result = frmMsgBox.ShowDialog();
                frmMsgBox.Dispose();

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(MessageBoxEx), ex);
                result = DialogResult.No;
            }
            return result;
        }

        /// <summary>
        /// Uses the standard MessageBox with a fixed caption.
        /// </summary>
        public static DialogResult Show(string sMsg, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return System.Windows.Forms.MessageBox.Show(sMsg, "微云POS厨打服务", buttons, icon, defaultButton);
        }



        /// <summary>
        /// Centers the dialog on the primary screen: 1920x1080 bounds give the point (960,540).
        /// </summary>
        public static DialogResult Show(string sMsg, MessageBoxButtons buttons)
        {
            DialogResult Result;
            try
            {
                Rectangle MyScreen = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
                Point p = new Point(MyScreen.Width / 2, MyScreen.Height / 2); ;
                FrmMessage2 frmMsgBox = new FrmMessage2(p, sMsg, buttons);
                Result = frmMsgBox.ShowDialog();
                frmMsgBox.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(MessageBoxEx), ex);
                Result = DialogResult.No;
            }
            return Result;
        }
    }
}
