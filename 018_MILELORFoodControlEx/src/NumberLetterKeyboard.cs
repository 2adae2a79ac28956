using System;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// Pad of digit and letter keys that types into txtbox; "<-" deletes the last character,
    /// 确定 and 取消 raise backRet with "Enter" or "Esc".
    /// </summary>
    public class NumberLetterKeyboard : UserControl
    {
        private static readonly string[] keys =
        {
            "1", "2", "3", "4", "5", "6", "7", "8", "9", "0",
            "Q", "W", "E", "R", "T", "Y", "U", "I", "O", "P",
            "A", "S", "D", "F", "G", "H", "J", "K", "L", "<-",
            "Z", "X", "C", "V", "B", "N", "M", "取消", "确定"
        };

        public TextBox txtbox;

        public event Action<string> backRet;

        public NumberLetterKeyboard()
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 6;
            table.RowCount = (keys.Length + 5) / 6;
            for (int i = 0; i < table.ColumnCount; i++)
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / table.ColumnCount));
            for (int i = 0; i < table.RowCount; i++)
                table.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / table.RowCount));
            foreach (string key in keys)
            {
                Button button = new Button();
                button.Text = key;
                button.Dock = DockStyle.Fill;
                button.Margin = new Padding(2);
                button.Click += KeyPress_Click;
                table.Controls.Add(button);
            }
            this.Controls.Add(table);
            this.Size = new Size(332, 339);
        }

        private void KeyPress_Click(object sender, EventArgs e)
        {
            string key = ((Button)sender).Text;
            if (key == "确定")
            {
                backRet?.Invoke("Enter");
            }
            else if (key == "取消")
            {
                backRet?.Invoke("Esc");
            }
            else if (txtbox != null)
            {
                if (key == "<-")
                {
                    if (txtbox.Text.Length > 0)
                        txtbox.Text = txtbox.Text.Remove(txtbox.Text.Length - 1);
                }
                else
                {
                    txtbox.Text += key;
                }
                txtbox.Focus();
                txtbox.SelectionStart = txtbox.Text.Length;
            }
        }
    }
}
