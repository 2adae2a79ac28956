using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// Window of the number and letter pad (NumberLetterKeyboard) typing into txtbox, opened
    /// under the box. Find is what the caller passes: true where the box is a search field.
    /// </summary>
    public class FrmNumberLetterKeyboard : Form
    {
        private readonly NumberLetterKeyboard keyboard = new NumberLetterKeyboard();

        public FrmNumberLetterKeyboard(TextBox txtbox, bool Find)
        {
            this.Find = Find;
            this.Name = "FrmNumberLetterKeyboard";
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.ClientSize = keyboard.Size;
            keyboard.Dock = DockStyle.Fill;
            keyboard.txtbox = txtbox;
            keyboard.backRet += (key) => this.Close();
            this.Controls.Add(keyboard);
            this.Location = txtbox.PointToScreen(new Point(0, txtbox.Height));
        }

        public bool Find { get; private set; }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }
    }
}
