/*
 * Lets the user pick a dish-marking room from a list that is loaded on a background thread. A
 * "系统默认" entry is appended to that list, and the chosen value is saved to configuration. Beside
 * the form, the static SetUp class holds display settings and callback delegates shared across the
 * program. It also has a helper that finds the focused control inside nested PanelEx containers.
 * Two reprint routines build lists of PrintText lines, wrapping the memo and item text to a fixed
 * width, and send them to the printer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MILELOR.Food.DesignatedDishes.BLL;
using MILELOR.Food.Model;
using MILELOR.Food.Model.HCModel;
using PrintModel = MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;

namespace MILELOR.Food.DesignatedDishes
{
    public partial class FrmHCJ : Form
    {
        /// <summary>
        /// Supplies the kitchen list that GetHCDate binds into the combo box.
        /// </summary>
        private DeskManager deskmanager = new DeskManager();
        /// <summary>
        /// Only the close button sets this to false; closing through the confirm button leaves it
        /// true, so it tells the two exits apart.
        /// </summary>
        public bool Find = true;

        public FrmHCJ()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Together with SendMessage below, lets the user drag this borderless form by its top
        /// panel.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(
             IntPtr hwnd, // handle to destination window
             int wMsg, // message
             int wParam, // first message parameter
             int lParam // second message parameter
             );
        private void panelEx1_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                ReleaseCapture();
                // Releasing the mouse capture and then sending the system-command move request
                // makes Windows move the window as if its title bar were dragged.
                SendMessage(this.Handle, 0x112, 0xF012, 0);
            }
            catch
            { }
        }

        private void comboBoxEx1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Discards every typed key, so the combo's text can only come from an item in the
            // bound list.
            e.Handled = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Set before Close so the value is already false when any closing handler or caller
            // reads it.
            Find = false;
            this.Close();
        }

        private void FrmHCJ_Load(object sender, EventArgs e)
        {
            // Loading on a worker thread keeps the form responsive while the request runs, and
            // IsBackground keeps this thread from holding the process open after exit.
            System.Threading.Thread threadLoadData = new System.Threading.Thread(GetHCDate);
            threadLoadData.IsBackground = true;
            threadLoadData.Start();
        }

        /// <summary>
        /// 获取划菜厨房信息
        /// </summary>
        private void GetHCDate()
        {
            // Only the first entry of LstResult is used, through its HCList.
            PageQueryResult<pos_hcflow> result = deskmanager.GetHCDate(0);
            // On success with a null LstResult nothing happens, and the combo keeps whatever it
            // showed before.
            if (result.bResult)
            {
                if (result.LstResult != null)
                {
                    try
                    {
                    // Invoke runs the binding on the UI thread, which is required when this method
                    // runs on the load thread. When the refresh button calls it on the UI thread,
                    // Invoke runs the delegate directly.
                    this.comboBoxEx1.Invoke(new System.Threading.ThreadStart(() =>
                    {
                        // The binding is cleared before the list is changed and assigned again, so
                        // the combo rebinds to the updated list.
                        this.comboBoxEx1.DataSource = null;
                        if (result.LstResult[0].HCList == null)
                        {
                            // A missing list is replaced by an empty one, so the default entry is
                            // still offered when the server returns no rooms.
                            result.LstResult[0].HCList = new List<PrintModel.bi_cookroomParam>();
                        }
                        // Appended last, with value "0", so the default choice is always
                        // selectable.
                        result.LstResult[0].HCList.Add(new PrintModel.bi_cookroomParam() { cb_name = "系统默认", cb_no = "0" });
                        this.comboBoxEx1.DataSource = result.LstResult[0].HCList;
                        // cb_name is the text shown, and cb_no becomes SelectedValue, which the
                        // confirm button saves.
                        this.comboBoxEx1.DisplayMember = "cb_name";
                        this.comboBoxEx1.ValueMember = "cb_no";
                    }));
                    }
                    catch (ObjectDisposedException) { }
                    catch (InvalidOperationException) { }

                }
            }
            else
            {
                // On the load path this message box is shown from the worker thread, not the UI
                // thread.
                ControlEx.MessageBoxEx.Show("获取划菜间数据失败，错误原因：" + result.errMsg);
            }
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        private void buttonEx2_Click(object sender, EventArgs e)
        {
            // Text is empty while nothing is bound or selected, for example when loading failed.
            if (string.IsNullOrEmpty(this.comboBoxEx1.Text))
            {
                ControlEx.MessageBoxEx.Show("请先设定划菜间！");
            }
            else
            {
                // The combo's Tag, set to "comboBoxEx1" in the designer, is the key, and the
                // selected cb_no is the value. Choosing the default entry stores "0".
                Common.SaveToConfigure(Properties.Settings.Default.VersionId,
                    Utils.ToStringEx(this.comboBoxEx1.Tag), Utils.ToStringEx(this.comboBoxEx1.SelectedValue));
                this.Close();
            }
        }

        private void buttonEx1_Click(object sender, EventArgs e)
        {
            // Reloads synchronously on the UI thread. Each call fetches a fresh list, so the
            // default entry is not duplicated.
            GetHCDate();
        }
    }

    /// <summary>
    /// 封装方法类
    /// </summary>
    public static class SetUp
    {
        /// <summary>
        /// 是否格式化
        /// </summary>
        public static bool PrintFormat = false;
        /// <summary>
        /// 是否变色
        /// </summary>
        public static bool bChangColor = false;

        /// <summary>
        /// 美菜时间刷新
        /// </summary>
        public static int AutoRefresh = 5;

        /// <summary>
        /// 超时预警（分钟）
        /// </summary>
        public static int AutoWarn = 20;

        /// <summary>
        /// 超时自动划菜（分钟）
        /// </summary>
        public static int AutoTimeOut = 30;

        /// <summary>
        /// 预警颜色
        /// </summary>
        public static System.Drawing.Color _WarnColor = System.Drawing.Color.White;
        /// <summary>
        /// 划菜颜色
        /// </summary>
        public static System.Drawing.Color _TimeOutColor = System.Drawing.Color.White;
        /// <summary>
        /// 新添菜颜色
        /// </summary>
        public static System.Drawing.Color _AddFoodColor = System.Drawing.Color.White;

        /// <summary>
        /// 切换界面
        /// </summary>
        public static SwitchingInterface _SwitchingInterface;

        public delegate void SwitchingInterface(object sender, System.EventArgs e);

        /// <summary>
        /// 桌台信息
        /// </summary>
        public static ShowDeskInfo _ShowDeskInfo;
        public delegate void ShowDeskInfo(string dr_No,string Sheet_No,string dr_name);

        /// <summary>
        /// 查找活动的容器
        /// </summary>
        public static Control GetActivity(Control.ControlCollection control)
        {
            // Searches depth-first but descends only into PanelEx containers. It returns the first
            // focused control that is not a PanelEx, so a focused PanelEx itself is never
            // returned. It returns null when nothing matches.
            foreach (Control item in control)
            {
                if (item is ControlEx.PanelEx)
                {
                    Control Panel = GetActivity(item.Controls);
                    if (Panel != null)
                    {
                        return Panel;
                    }
                }
                else
                {
                    if (item.Focused)
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 补打划菜单（5寸标签）
        /// </summary>
        public static void StaPrinter(string Desk_No, int Num, string Item_Name, decimal sub_qty, string teste, string pos_memo)
        {
            string errMsg = string.Empty;
            List<PrintText> printLst = new List<PrintText>();
            printLst.Add(new PrintText() { text = "台房划菜单", isCenter = true, isBig = true });
            printLst.Add(new PrintText() { text = "桌台：" + Desk_No + "  人数：" + Num, isCenter = false, isBig = true });
            string str = "单注：" + pos_memo;
            // The measure returned here decides whether the memo fits on one line of width 22.
            int num1 = MILELOR.Utility.Print.GetSubString(str);

            int num = 22;
            if (num1 > num)
            {
                // Takes the leading chunk that fits the width; the remainder is what is left after
                // removing that chunk.
                string str1 = MILELOR.Utility.Print.GetSubString(str, num);
                printLst.Add(new PrintText() { text = str1, isCenter = false, isBig = true });
                string newstr1 = str.Replace(str1, "");
                int num2 = MILELOR.Utility.Print.GetSubString(newstr1);
                if (num2 > num)
                {
                    string strsss = MILELOR.Utility.Print.GetSubString(newstr1, num);
                    printLst.Add(new PrintText() { text = strsss, isCenter = false, isBig = true });
                    string stssd = newstr1.Replace(strsss, "");
                    // The third line takes whatever is left, whatever its length, so the memo uses
                    // at most three lines.
                    printLst.Add(new PrintText() { text = stssd, isCenter = false, isBig = true });
                }
                else
                {
                    printLst.Add(new PrintText() { text = newstr1, isCenter = false, isBig = true });
                }

            }
            else
            {
                printLst.Add(new PrintText() { text = str, isCenter = false, isBig = true });
            }
            printLst.Add(new PrintText() { text = "----------------------------------", isCenter = false, isBig = true });
            // The item name and quantity are split into 15-character pieces by LiteralCalculation.
            LiteralCalculation(printLst, Item_Name + "         " + sub_qty + "份", 15);
            // The taste line is added only when a value is supplied; an empty or null taste adds
            // nothing.
            if (!string.IsNullOrEmpty(teste))
            {
                LiteralCalculation(printLst, "   口味做法：" + teste, 15);
            }
            printLst.Add(new PrintText() { text = "----------------------------------", isCenter = false, isBig = true });
            printLst.Add(new PrintText() { text = "划菜时间：" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), isCenter = false, isBig = false });
            // When this returns false, errMsg has been filled through the ref parameter and is
            // shown to the user.
            bool result = POS.Device.Printer.Print(printLst, null, ref errMsg);
            if (!result)
            {
                ControlEx.MessageBoxEx.Show("补打划菜单失败，错误原因：" + errMsg);
            }
        }

        /// <summary>
        /// 文字计算
        /// </summary>
        private static void LiteralCalculation(List<PrintText> printLst, string str, int num)
        {
            // A null list or an empty string adds nothing.
            if (printLst != null && !string.IsNullOrEmpty(str))
            {
                // The string is cut into ceil(length / num) pieces; decimal division avoids
                // integer truncation in the count. For example, length 33 and num 15 give
                // ceil(2.2) = 3 pieces: 0–14, 15–29 and 30–32. Length 30 gives exactly 2 pieces.
                for (int i = 0; i < System.Math.Ceiling(str.Length / Convert.ToDecimal(num)); i++)
                {
                    // The last piece takes only the remaining characters, so Substring never reads
                    // past the end of the string.
                    if ((i + 1) == System.Math.Ceiling(str.Length / Convert.ToDecimal(num)))
                    {

                        // For length 33 and num 15, i = 2 gives Substring(30, 3).
                        printLst.Add(new PrintText() { text = str.Substring(i * num, str.Length - (i * num)), isCenter = false, isBig = true });
                    }
                    else
                    {
                        printLst.Add(new PrintText() { text = str.Substring(i * num, num), isCenter = false, isBig = true });
                    }
                }
            }
        }

        /// <summary>
        /// 补打划菜单（8寸票据）
        /// </summary>
        public static void StaPrinters(string Desk_No, int Num, string Item_Name, decimal sub_qty, string teste, string pos_memo)
        {
            string errMsg = string.Empty;
            List<PrintText> printLst = new List<PrintText>();
            printLst.Add(new PrintText() { text = "台房划菜单", isCenter = true, isBig = true });
            printLst.Add(new PrintText() { text = "桌台：" + Desk_No + "          人数：" + Num, isCenter = false, isBig = true });
            string str = "单注：" + pos_memo;
            int num1 = MILELOR.Utility.Print.GetSubString(str);

            // Same layout as StaPrinter, but with a memo width of 30, item pieces of 22 characters
            // and wider spacing, to suit the wider paper.
            int num = 30;
            if (num1 > num)
            {
                string str1 = MILELOR.Utility.Print.GetSubString(str, num);
                printLst.Add(new PrintText() { text = str1, isCenter = false, isBig = true });
                string newstr1 = str.Replace(str1, "");
                int num2 = MILELOR.Utility.Print.GetSubString(newstr1);
                if (num2 > num)
                {
                    // The literal 30 matches num, so both memo lines use the same width.
                    string strsss = MILELOR.Utility.Print.GetSubString(newstr1, 30);
                    printLst.Add(new PrintText() { text = strsss, isCenter = false, isBig = true });
                    string stssd = newstr1.Replace(strsss, "");
                    printLst.Add(new PrintText() { text = stssd, isCenter = false, isBig = true });
                }
                else
                {
                    printLst.Add(new PrintText() { text = newstr1, isCenter = false, isBig = true });
                }

            }
            else
            {
                printLst.Add(new PrintText() { text = str, isCenter = false, isBig = true });
            }
            printLst.Add(new PrintText() { text = "----------------------------------", isCenter = false, isBig = true });
            LiteralCalculation(printLst, "  " + Item_Name + "        " + sub_qty + "份", 22);
            if (!string.IsNullOrEmpty(teste))
            {
                LiteralCalculation(printLst, "   口味做法：" + teste, 22);
            }
            printLst.Add(new PrintText() { text = "----------------------------------", isCenter = false, isBig = true });
            printLst.Add(new PrintText() { text = "划菜时间：" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), isCenter = false, isBig = false });
            bool result = POS.Device.Printer.Print(printLst, null, ref errMsg);
            if (!result)
            {
                ControlEx.MessageBoxEx.Show("补打划菜单失败，错误原因：" + errMsg);
            }
        }

    }
}
