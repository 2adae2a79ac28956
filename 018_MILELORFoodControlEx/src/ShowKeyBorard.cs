/*
 * Shows on-screen keyboard forms bound to a TextBox, opening each kind only when no open form has
 * its name, so at most one of each is shown. Keyboards are shown non-modally, owned by the calling
 * form. Other helpers start and kill an external handwriting-input program.
 */
using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    public class ShowKeyBorard
    {
        static public void ShowNum(Form form, TextBox txtbox)
        {
            // Application.OpenForms looks forms up by Name, so null means no numeric keyboard is
            // open yet.
            if (Application.OpenForms["FrmNumKeyBoard"] == null)
            {
                FrmNumKeyBoard frm = new FrmNumKeyBoard(txtbox);
                frm.Show((IWin32Window)form);
            }
        }

        static public void ShowInputNum(Form form, TextBox txtbox ,string title)
        {
            if (Application.OpenForms["FrmNumInput"] == null)
            {
            }
        }

        static public Form ShowKeyborad(Form form, TextBox txtbox,int x=0,int y=0)
        {
            if (Application.OpenForms["FrmKeyBorad"] == null)
            {
                // No form of this name is open here, so a leftover true flag is cleared, and the
                // next check then always passes.
                if (FrmKeyBorad.IsShow)
                {
                    FrmKeyBorad.IsShow = false;
                }
                if (!FrmKeyBorad.IsShow)
                {
                    FrmKeyBorad frm = new FrmKeyBorad(txtbox, x,y);
                    // The target box is emptied before the keyboard appears, so input starts
                    // blank.
                    txtbox.Text = string.Empty;                
                    frm.Show((IWin32Window)form);
                    return frm;
                }
            }
            return null;
        }

        static public void CloseKeyBorad(Form form)
        {
            // Closes only while the flag is set and a form was given, such as the one ShowKeyborad
            // returned.
            if (FrmKeyBorad.IsShow && form!=null)
            {
                form.Close();
            }
        }

        static public void StartHandInput()
        {
            // A missing executable in the startup folder shows a message instead of throwing.
            string path = Application.StartupPath + "\\QQPYHandInput.exe";
            if (System.IO.File.Exists(path))
            {
                System.Diagnostics.Process.Start(path);
            }
            else
            {
                MessageBoxEx.Show("找不到手写识别程序：\n" + path);
            }
        }

        static public void KillHandInput()
        {
            // Every process with this name is killed, including ones not started by
            // StartHandInput.
            System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcessesByName("QQPYHandInput");
            for (int i = 0; i < ps.Length; i++)
            {
                if (ps[i].ProcessName.ToString() == "QQPYHandInput")
                    ps[i].Kill();
            }
        }


        //数字键盘
        static public Form ShowKeyboradNum(Form form, TextBox txtbox)
        {
            return null;
        }

        /// <summary>
        /// 显示包含字母的数字键盘
        /// </summary>
        static public void ShowNumBorad(Form form, TextBox txtbox,bool Find)
        {
            if (Application.OpenForms["FrmNumberLetterKeyboard"] == null)
            {
                FrmNumberLetterKeyboard frm = new FrmNumberLetterKeyboard(txtbox,Find);
                frm.Show((IWin32Window)form);
            }
        }

        static public Form ShowNum(Form form, TextBox txtbox,int x,int y)
        {
            if (Application.OpenForms["FrmNumKeyBoard"] == null)
            {
                // This overload passes a screen position and returns the form.
                FrmNumKeyBoard frm = new FrmNumKeyBoard(txtbox, x, y);
                frm.Show((IWin32Window)form);
                return frm;
            }
            return null;
        }

    }

    public class SplitContainerEx : SplitContainer
    {
        public SplitContainerEx()
        {

        }
    }
}
