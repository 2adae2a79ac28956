/*
 * Runs a self-service queue kiosk where a customer types a party size and an optional phone number
 * on an on-screen keypad and gets a printed queue ticket. The constructor builds the controls,
 * puts focus on the party-size box and may swap in a banner image from disk. Every keypad key
 * shares one click handler, which acts on whichever control has focus. The take-number picture
 * checks the party size, then StartRowNumber saves a record through SortDataMan. It splits the
 * returned text, builds a QR code from Url and prints the ticket in one of two layouts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using MILELOR.Food.Model.RowNumber;
using MILELOR.Food.Model;
using MILELOR.Food.RowNumber.BLL;

namespace MILELOR.Food.RowNumber
{
    public partial class FrmCustomerPattern : Form
    {
        /// <summary>
        /// 释放鼠标操作自定义DLL函数。
        /// </summary>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// 发送消息。
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="wMsg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// One manager per form; StartRowNumber uses it for every queue insert.
        /// </summary>
        private SortData_Local_Manager SortDataMan = new SortData_Local_Manager();
        /// <summary>
        /// May stay null; when set, its "textBox1" entry becomes extra ticket text, with "[序号]"
        /// replaced by the third field of the insert result.
        /// </summary>
        public Dictionary<string, string> ConfigureList;
        public FrmCustomerPattern()
        {
            InitializeComponent();
            // Focusing the party-size box first makes the first keypad presses land there.
            textBoxEx1.Select();
            img();
        }


        private void panelEx1_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                ReleaseCapture();
                // The form has no border, so pressing on the header panel sends WM_SYSCOMMAND
                // (0x112) to let the system drag the window; failures are ignored.
                SendMessage(this.Handle, 0x112, 0xF012, 0);  //释放鼠标左键
            }
            catch
            { }
        }

        private void img()
        {
            // The banner is optional; if the file is missing, the designer image stays.
            string Img = Application.StartupPath + "\\img\\img.png";
            if (System.IO.File.Exists(Img))
            {
                System.IO.FileStream fs1 = null;
                Image image;
                try
                {
                    // The bytes are copied into a MemoryStream so the file can be closed at once,
                    // since GDI+ needs the stream an image was loaded from to stay open.
                    fs1 = System.IO.File.OpenRead(Img);
                    int byteLength = (int)fs1.Length;
                    byte[] newByte = new byte[byteLength];
                    fs1.Read(newByte, 0, byteLength);
                    image = Image.FromStream(new System.IO.MemoryStream(newByte));
                }
                catch (Exception)
                {
                    // Any read or decode error keeps the default image.
                    return;
                }
                finally
                {
                    if (fs1 != null) { fs1.Close(); }
                }
                Bitmap bmp = new Bitmap(image);
                // Only images that fit the 1024x360 panel are used, and they are centred: an
                // 800x300 image is placed at (112, 30).
                if (bmp.Width <= 1024 && bmp.Height <= 360)
                {
                    pictureBoxEx1.Location = new Point(Convert.ToInt32(Math.Floor((1024 - (decimal)bmp.Width) / 2)), Convert.ToInt32(Math.Floor((360 - (decimal)bmp.Height) / 2)));
                    pictureBoxEx1.Width = bmp.Width;
                    pictureBoxEx1.Height = bmp.Height;
                    pictureBoxEx1.Image = image;
                }
            }
        }

        private void labelEx13_Click(object sender, EventArgs e)
        {
            ControlEx.LabelEx lc = (ControlEx.LabelEx)sender;
            if (lc != null)
            {
                Control activeControl = SetUp.GetActivity(this.Controls);
                // "清空" clears the whole focused control, "X" sends one backspace, and any other
                // key types its own label text.
                if (lc.Text == "清空") { activeControl.Text = string.Empty; }
                else if (lc.Text == "X")
                {
                    SendKeys.Send("{BACKSPACE}");
                }
                else
                {
                    SendKeys.Send(lc.Text);
                }
            }
        }

        /// <summary>
        /// 确认排号
        /// </summary>
        private void pictureBoxEx4_Click(object sender, EventArgs e)
        {
            // A blank or non-numeric value, or one outside 1–100, is rejected; "007" passes as 7.
            if (string.IsNullOrEmpty(textBoxEx1.Text.Trim()))
            {
                ControlEx.MessageBoxEx.Show("人数必须输入！");
                return;
            }
            try
            {
                int men = Convert.ToInt32(textBoxEx1.Text.Trim());
                if (men < 1 || men > 100)
                {
                    ControlEx.MessageBoxEx.Show("请输入正常的人数1-100！"); return;
                }
            }
            catch (Exception)
            {
                ControlEx.MessageBoxEx.Show("请输入正常的人数1-100！");
                return;
            }
            // The phone number is not validated and may be empty; the name is always empty.
            StartRowNumber(string.Empty, Convert.ToInt32(textBoxEx1.Text.Trim()), textBoxEx2.Text.Trim().ToString());
            textBoxEx1.Select();
        }

        private void StartRowNumber(string Name, int Num, string Phone)
        {
            pos_sortdata_local model = new pos_sortdata_local();
            model.man_nums = Num;
            model.Digit = 3;
            model.cust_tel = Phone;
            model.cust_name = Name;
            BizResult result = SortDataMan.SortData_Local_Insert(model);
            if (result.bResult)
            {
                // The result holds '|'-separated fields: [0] goes into Url as the sort class, [1]
                // is the printed number, [2] fills "[序号]". All three must be present.
                string[] data = result.oResult.ToString().Split('|');
                Image img = SetUp.QRCode(Url(data[1], data[0]), 4);
                string Text = string.Empty;
                if (ConfigureList != null)
                {
                    if (ConfigureList.ContainsKey("textBox1"))
                    {
                        Text = ConfigureList.First(x => x.Key == "textBox1").Value;
                        if (Text.Contains("[序号]"))
                        {
                            Text = Text.Replace("[序号]", data[2]);
                        }
                    }
                }
                // Both print paths take the same arguments; SetUp.PrintFormat only chooses which
                // one is called.
                if (SetUp.PrintFormat)
                {
                    SetUp.StaPrinters(MILELOR.Food.Model.SysParam.branch_name, MILELOR.Food.Model.SysParam.branch_addr, Phone, Num, data[1], img, Text);
                }
                else
                {
                    SetUp.StaPrinter(MILELOR.Food.Model.SysParam.branch_name, MILELOR.Food.Model.SysParam.branch_addr, Phone, Num, data[1], img, Text);
                }
                ControlEx.MessageBoxEx.Show("排号成功，请取走小票!");
                // Inputs are cleared only on success, so after a failure the customer can retry
                // without retyping.
                textBoxEx1.Text = string.Empty;
                textBoxEx2.Text = string.Empty;
            }
            else
            {
                ControlEx.MessageBoxEx.Show("排号失败，请重新排号！失败原因：" + result.errMsg);
            }
        }

        public string Url(string No, string Sortcls_no)
        {
            // Two-digit day of the month, so the key changes daily and repeats each month.
            string Day = DateTime.Now.ToString("dd");
            string MD5 = "MILELOR" + MILELOR.Food.Model.SysParam.softId + "," + MILELOR.Food.Model.SysParam.BranchNo + "," + No + "," + Sortcls_no + "," + Day;
            // Key is the first five characters of the uppercased GetMD5 of "MILELOR" followed by
            // the same comma-joined fields that form the message.
            string Key = MILELOR.Food.RowNumber.BLL.Common.GetMD5(MD5).ToUpper().Substring(0, 5);
            string Message = MILELOR.Food.Model.SysParam.softId + "," + MILELOR.Food.Model.SysParam.BranchNo + "," + No + "," + Sortcls_no + "," + Day + "," + Key;
            string strUrl = "http://ticket.example/PH.aspx?p=" + Message;
            return strUrl;

        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmCustomerPattern_Load(object sender, EventArgs e)
        {
            lblVer.Text = "Ver:" + Common.GetLocalVer();
            // lblModel starts hidden, so this text is set even though it is not shown.
            lblModel.Text = MILELOR.Food.Model.SysParam.IsCloudModel ? "模式：云端" : "模式：本地";
        }
    }
}
