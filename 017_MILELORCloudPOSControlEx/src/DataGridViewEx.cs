/*
 * A DataGridView that draws double-buffered, can close its parent form when Escape is pressed, and
 * swallows exceptions thrown while painting.
 */
using MILELOR.Cloud.POS.Model;
using System.ComponentModel;
using System.Windows.Forms;
using WindowsInput;

namespace MILELOR.Cloud.POS.ControlEx
{
    public class DataGridViewEx : DataGridView
    {
        public DataGridViewEx()
        {
            this.DoubleBuffered = true;
            this.IsKeyEscFromClose = false;
        }

        private bool isKeyEscFromClose = false;//是否通过按Esc关闭窗口
        [Category("行为")]
        [Browsable(true)]
        [DefaultValue(typeof(bool), "false")]
        [Description("按Esc关闭窗口.")]
        public bool IsKeyEscFromClose
        {
            get
            {

                return isKeyEscFromClose;
            }
            set
            {
                isKeyEscFromClose = value;
            }
        }

        /// <summary>
        /// Esc键直接关闭窗口
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // The form is closed before the key reaches the base handler, and the key is still
            // passed on afterwards.
            if (keyData == Keys.Escape && this.IsKeyEscFromClose)
            {
                this.FindForm().Close();
            }

            return base.ProcessDialogKey(keyData);
        }


        //处理异常（行高清除后仍然出现绘制钱包图片）
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
            }
            catch
            {
                // A failed paint is not rethrown; invalidating queues another repaint of the whole
                // control.
                this.Invalidate();
            }
        }
    }
}
