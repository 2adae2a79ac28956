using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// Base of the older Cloud POS dialogs (settings, member info, ...), written from its callers:
    /// KeyPreview is set so Escape and F1 to F12 reach the overridable hooks below from any child.
    /// </summary>
    public class FrmBase : Form
    {
        public FrmBase()
        {
            this.KeyPreview = true;
            CheckForIllegalCrossThreadCalls = false;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.KeyEsc();
                    break;
                case Keys.F1:
                    this.KeyF1();
                    break;
                case Keys.F2:
                    this.KeyF2();
                    break;
                case Keys.F3:
                    this.KeyF3();
                    break;
                case Keys.F4:
                    this.KeyF4();
                    break;
                case Keys.F5:
                    this.KeyF5();
                    break;
                case Keys.F6:
                    this.KeyF6();
                    break;
                case Keys.F7:
                    this.KeyF7();
                    break;
                case Keys.F8:
                    this.KeyF8();
                    break;
                case Keys.F9:
                    this.KeyF9();
                    break;
                case Keys.F10:
                    this.KeyF10();
                    break;
                case Keys.F11:
                    this.KeyF11();
                    break;
                case Keys.F12:
                    this.KeyF12();
                    break;
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// Form.TopLevel, where setting the value it already has changes nothing, as under .NET: the
        /// logins set it on a sale screen whose handle they made (LoadVPay) before ShowDialog, and
        /// Mono's setter shows such a form, which ShowDialog then refuses.
        /// </summary>
        public new bool TopLevel
        {
            get { return base.TopLevel; }
            set { if (value != base.TopLevel) base.TopLevel = value; }
        }

        protected SetupSet setupSet
        {
            get { return SetupSet.Instance; }
        }

        protected virtual void KeyEsc()
        {
        }

        protected virtual void KeyF1()
        {
        }

        protected virtual void KeyF2()
        {
        }

        protected virtual void KeyF3()
        {
        }

        protected virtual void KeyF4()
        {
        }

        protected virtual void KeyF5()
        {
        }

        protected virtual void KeyF6()
        {
        }

        protected virtual void KeyF7()
        {
        }

        protected virtual void KeyF8()
        {
        }

        protected virtual void KeyF9()
        {
        }

        protected virtual void KeyF10()
        {
        }

        protected virtual void KeyF11()
        {
        }

        protected virtual void KeyF12()
        {
        }

        /// <summary>
        /// MouseDown handler the borderless dialogs hang on their title: drags the window.
        /// </summary>
        protected void MoveForm(object sender, MouseEventArgs e)
        {
            MILELOR.Utility.WindowsAPI.MoveForm(this, e);
        }

        /// <summary>
        /// Runs action on the thread that owns control (the sale and pay screens of 003 and 055
        /// call it from their polling and printing threads): through Invoke when called from
        /// another thread, directly otherwise.
        /// </summary>
        protected void SafeInvoke(Control control, Action action)
        {
            if (control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }
    }
}
