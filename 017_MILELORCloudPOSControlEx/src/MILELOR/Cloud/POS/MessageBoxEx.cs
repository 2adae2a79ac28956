/*
 * Static helpers that show modal message, confirmation and wait dialogs for the POS screens. The
 * Show overloads either build an FrmMessage or FrmMessage2 and block on ShowDialog, or hand off to
 * the standard MessageBox. Overloads taking a Form centre FrmMessage2 on that form, and the others
 * centre it on the primary screen. Wait blocks its caller while the wait form is open, so
 * CloseWait has to be called from another thread and marshals the Close through the owner form.
 * Several overloads catch exceptions, log them and return DialogResult.No.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Device;
namespace MILELOR.Cloud.POS
{
    //自定义的messagebox
    public class MessageBoxEx
    {
        protected static SetupSet setupSet { get { return SetupSet.Instance; } }
        /// <summary>
        /// 自定义的show弹出窗口 目前不需要自动关闭的情况
        /// </summary>
        /// <param name="sMsg"></param>
        /// <param name="closeFrm">是否关闭窗体</param>
        public static DialogResult Show(string sMsg,string sMsg2 = "",bool closeFrm = false)
        {
            // The using block disposes the dialog once ShowDialog returns, and the caller gets the
            // result the form set.
            using (FrmMessage frmMsg = new FrmMessage(sMsg, sMsg2))
            {
                return frmMsg.ShowDialog();
            }
        }
        public static void Show(Form frm, string sMsg,string sMsg2="", bool closeFrm = false)
        {
            
            // InvokeRequired is true when the caller is not on the thread that created frm. Invoke
            // then runs the dialog on that thread and blocks the caller until it closes. The
            // dialog result is discarded on both paths.
            if (frm.InvokeRequired)
            {
                frm.Invoke(new ThreadStart(
                    delegate
                    {
                        using (FrmMessage frmMsg = new FrmMessage(sMsg, sMsg2))
                        {
                            frmMsg.ShowDialog();
                        }
                    }
                ));
            }
            else
            {
                using (FrmMessage frmMsg = new FrmMessage(sMsg, sMsg2))
                {
                    frmMsg.ShowDialog();
                }
            }
            
           
        }
        /// <summary>
        /// 自定义的消息提示框带结果提示
        /// </summary>
        /// <param name="sMsg">String 提示的语句</param>
        /// <returns>没点击返回DialogResult.No</returns>
        public static DialogResult Show(string sMsg, MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton)
        {
            // The caption is the product name from SysPara.Company, so every box shows the same
            // title.
            return MessageBox.Show(sMsg, Model.SysPara.Company.ProName, buttons, icon, defaultButton);
        }
        /// <summary>
        /// 自定义的消息提示框带结果提示
        /// </summary>
        /// <param name="sMsg">String 提示的语句</param>
        /// <returns>没点击返回DialogResult.No</returns>
        public static DialogResult Show(Form frm,string sMsg, MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton,bool isNewItem=false)
        {
            // Starting at No means an exception while building or showing the dialog still returns
            // No.
            DialogResult dr=DialogResult.No;
            try
            {
                // Point is a struct, so p is a copy and frm does not move. Adding half the size
                // gives the form's centre: Location (100,50) and size 800x600 give (500,350).
                Point p = frm.Location;//左上角的坐标点 
                p.X += frm.Width / 2;;
                p.Y += frm.Height / 2;
                using (FrmMessage2 frmMsg = new FrmMessage2(p, sMsg, buttons))
                {
                    dr = frmMsg.ShowDialog();
                }
            }
            catch (Exception ex)
            { Log.Error(ex); }

            return dr;
        }

        /// <summary>
        /// 自定义的消息提示框带结果提示
        /// </summary>
        /// <param name="sMsg">String 提示的语句</param>
        /// <returns>没点击返回DialogResult.No</returns>
        public static DialogResult Show(string sMsg,  MessageBoxButtons buttons)
        {
            DialogResult dr = DialogResult.No;
            try
            {
                // This uses the full primary screen bounds, so 1920x1080 gives the point
                // (960,540).
                Rectangle rect = Screen.PrimaryScreen.Bounds; //获取面板矩形 
                Point p = new Point(rect.Width / 2, rect.Height / 2);
                using (FrmMessage2 frmMsg = new FrmMessage2(p, sMsg, buttons))
                {
                    dr = frmMsg.ShowDialog();
                }
            }
            catch (Exception ex)
            { Log.Error(ex); }

            return dr;
        }

        /// <summary>
        /// 自定义的提示等待框
        /// </summary>
        public static void Wait(Form frm,ref FrmWait frmwait)
        {
            try
            {
                // The open form is looked up by its Name, and a new wait form is opened only when
                // none is found.
                if (Application.OpenForms["FrmWait"] == null)
                {
                    Point p = frm.Location;//左上角的坐标点 
                    p.X += frm.Width / 2; ; p.Y += frm.Height / 2;
                    // The ref parameter is assigned before ShowDialog, so the caller's variable
                    // already holds the form while this call blocks.
                    frmwait = new FrmWait("加载中，请稍等...");
                    frmwait.ShowDialog();
                }
            }
            catch (Exception ex)
            { Log.Error(ex); }

        }

        public static void CloseWait(Form frm,Form frmwait)
        {
            // A null frmwait makes this do nothing. Otherwise Close runs on frm's thread, which
            // lets the blocked Wait call return.
            if (frmwait != null)
            {
                frm.Invoke(new ThreadStart(
                delegate
                {
                    frmwait.Close();
                }
            ));
            }
        }
        /// <summary>
        /// 自定义的消息提示框一个是取消，一个是确认
        /// </summary>
        /// <param name="sMsg">String 提示的语句</param>
        /// <returns>没点击返回DialogResult.No</returns>
        public static DialogResult Show(Form frm, string sMsg, bool isCancle)
        {
            DialogResult dr = DialogResult.No;
            try
            {
                Point p = frm.Location;//左上角的坐标点 
                p.X += frm.Width / 2; ; p.Y += frm.Height / 2;
                // isCancle is passed to FrmMessage2 to choose its buttons, and No is returned
                // again on any exception.
                using (FrmMessage2 frmMsg = new FrmMessage2(p, sMsg, isCancle))
                {
                    dr = frmMsg.ShowDialog();
                }
            }
            catch (Exception ex)
            { Log.Error(ex); }

            return dr;
        }
    }
    
}
