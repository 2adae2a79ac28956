using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// Starts and stops the handwriting input program next to the on-screen keyboards.
    /// </summary>
    public class ShowKeyBorard
    {
        /// <summary>
        /// Opens the number pad under the box unless one is already open (found by its name).
        /// </summary>
        static public void ShowNum(Form form, TextBox txtbox)
        {
            if (Application.OpenForms["FrmNumKeyBoard"] == null)
            {
                FrmNumKeyBoard frm = new FrmNumKeyBoard(txtbox);
                frm.Show((IWin32Window)form);
            }
        }

        /// <summary>
        /// As ShowNum(form, txtbox), the pad as wide as width (the sale screens' scan box with its
        /// buttons) when width is above 0; isMain is the sale screens' own call.
        /// </summary>
        static public void ShowNum(Form form, TextBox txtbox, int width, bool isMain)
        {
            if (Application.OpenForms["FrmNumKeyBoard"] == null)
            {
                FrmNumKeyBoard frm = new FrmNumKeyBoard(txtbox);
                if (width > 0) frm.Width = width;
                frm.Show((IWin32Window)form);
            }
        }

        /// <summary>
        /// Opens the keyboard under the box, moved by x and y; returns null when one is already open.
        /// </summary>
        static public Form ShowKeyborad(Form form, TextBox txtbox, int x = 0, int y = 0)
        {
            if (!FrmKeyboard.IsShow)
            {
                FrmKeyboard frm = new FrmKeyboard(txtbox, x, y);
                frm.Show((IWin32Window)form);
                return frm;
            }
            return null;
        }

        /// <summary>
        /// Opens the number pad form under the box; returns null when one is already open.
        /// </summary>
        static public Form ShowKeyboradNum(Form form, TextBox txtbox)
        {
            if (!FrmKeyboardCommon.IsShow)
            {
                FrmKeyboardCommon frm = new FrmKeyboardCommon(txtbox);
                frm.Show((IWin32Window)form);
                return frm;
            }
            return null;
        }

        /// <summary>
        /// As ShowKeyboradNum(form, txtbox), the pad as wide as width when width is above 0.
        /// </summary>
        static public Form ShowKeyboradNum(Form form, TextBox txtbox, int width, bool isMain)
        {
            if (!FrmKeyboardCommon.IsShow)
            {
                FrmKeyboardCommon frm = new FrmKeyboardCommon(txtbox);
                if (width > 0) frm.Width = width;
                frm.Show((IWin32Window)form);
                return frm;
            }
            return null;
        }

        static public void CloseKeyBorad(Form form)
        {
            if (form != null && !form.IsDisposed)
            {
                form.Close();
            }
        }

        static public void StartHandInput()
        {
            string path = Application.StartupPath + "\\QQPYHandInput.exe";
            if (System.IO.File.Exists(path))
            {
                System.Diagnostics.Process.Start(path);
            }
            else
            {
                MessageBoxExController.Show("找不到手写识别程序：\n" + path);
            }
        }

        static public void KillHandInput()
        {
            System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcessesByName("QQPYHandInput");
            for (int i = 0; i < ps.Length; i++)
            {
                if (ps[i].ProcessName.ToString() == "QQPYHandInput")
                    ps[i].Kill();
            }
        }
    }
}
