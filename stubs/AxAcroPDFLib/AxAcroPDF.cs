using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace AxAcroPDFLib
{
    /// <summary>
    /// Stand-in for the Adobe Reader PDF viewer control: no reader is installed, so a loaded file is
    /// only named on the control, not rendered.
    /// </summary>
    public class AxAcroPDF : Control, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Takes the file to show; false when it does not exist.
        /// </summary>
        public bool LoadFile(string fileName)
        {
            if (!File.Exists(fileName))
                return false;
            Text = Path.GetFileName(fileName);
            Invalidate();
            return true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor);
        }
    }
}
