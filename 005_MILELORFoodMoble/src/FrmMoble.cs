/*
 * Loads the service address from the app config and the user settings from an ini file, and checks
 * two encrypted values read through BizSystem. It then lets the user move between four tab pages,
 * showing one matching bottom button panel at a time. The selected base data tables are exported
 * to text files in the startup txt folder, with progress written to rtbExport. The external wx.exe
 * window is started and sent messages through shell32 and user32 calls aimed at wxHandle. PDF
 * manuals are shown in an ActiveX viewer that is created on the first Help click. Saving writes
 * the config and the ini and then restarts the app; the title bar close button only hides the form
 * to the tray, and only the confirmed exit ends the process.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Configuration;
using Microsoft.Win32;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

namespace MILELOR.Food.Moble
{
    public partial class FrmMoble : Form
    {
        public FrmMoble()
        {
            InitializeComponent();
        }

        #region 调用 系统dll

        /// <summary>
        /// *
        /// *分别为启动程序的句柄，文件操作，文件名，路径，最后一个是指定可执行文件运行的模式 缺省是shell_showmaximized.
        /// </summary>
        /// <param name="hwnd">启动程序的句柄</param>
        /// <param name="lpszOp">文件操作</param>
        /// <param name="lpszFile">文件名</param>
        /// <param name="lpszParams">参数</param>
        /// <param name="lpszDir">路径</param>
        /// <param name="FsShowCmd">指定可执行文件运行的模式 缺省是shell_showmaximized</param>
        /// <returns></returns>
        [DllImport("shell32.dll", EntryPoint = "ShellExecute")]
        public static extern int ShellExecute(IntPtr hwnd, StringBuilder lpszOp, StringBuilder lpszFile,
                                              StringBuilder lpszParams, StringBuilder lpszDir, int FsShowCmd);

        /// <summary>
        /// 投递消息
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="Msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        public static extern bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="Msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// 释放鼠标捕获
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="wMsg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        public static extern Boolean SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        #endregion

        #region 变量

        /// <summary>
        /// Custom message number posted to the wx window. It lies above WM_USER (0x400), so it
        /// cannot clash with system messages. The command travels in lParam; in this form the show
        /// handlers send CX_Show that way.
        /// </summary>
        public const int WMA_InterPro = 0x500; //1280
        /// <summary>
        /// Standard Win32 close message; posting it asks the wx window to close itself without
        /// waiting for it to finish.
        /// </summary>
        public const int WM_CLOSE = 0x10; //16 退出
        public const int CX_OK1 = 1; //1 点菜
        public const int CX_OK2 = 2; //2 买单
        public const int CX_OK3 = 3; //3 呼叫
        public const int CX_OK4 = 4; //4 厨房消息
        public const int CX_Login = 10; //10 营业员正常登录菜行
        public const int CX_Down = 11; //11 营业员离开菜行,并不关闭而点菜进程
        public const int CX_Show = 12; //12 显示点菜WX窗口

        /// <summary>
        /// This second command set reuses the values 1–4, 10 and 11 of the CX_ set, so a number
        /// alone does not say which set it belongs to.
        /// </summary>
        public const int DCJ_DC1 = 1; //1买单时出账(点餐机)
        public const int DCJ_DC2 = 2; //2买单时完成付款动作(收银)
        public const int DCJ_DC3 = 3; //3收银时清台
        public const int DCJ_DC4 = 4; //4预订操作
        public const int DCJ_Login  = 10; //10 员工正常登录菜行"
        public const int DCJ_Down   = 11; //11 显示点菜WX窗口"

        /// <summary>
        /// Stays null until btnHelp_Click confirms the reader is installed and creates it.
        /// existFlag is set true in this form only by that same check, so the LoadFile calls
        /// guarded by existFlag find it created.
        /// </summary>
        private AxAcroPDFLib.AxAcroPDF axAcroPDF1 = null;

        /// <summary>
        /// file is the base directory with "DataMobles\" removed. filePath is the ini path that
        /// Moble_Load picked. btnSave_Click reuses both to write the settings back to the same
        /// place.
        /// </summary>
        private string file = string.Empty;
        private string filePath = string.Empty;
        /// <summary>
        /// Zero means no wx window is known. This form reads it and resets it to zero; it is
        /// public, so other code can set it.
        /// </summary>
        public IntPtr wxHandle = new IntPtr(0);//wx句柄

        //接收返回消息指令代码
        public const int CODE_DL = 0; //登陆
        /// <summary>
        /// Together with CODE_DL, these codes are the positions in getTypeByString's table. For
        /// example, "KT  " sits at index 1, which is CODE_KT, and "BT  " sits at index 17, which is
        /// CODE_BT.
        /// </summary>
        public const int CODE_KT = 1; //开台
        public const int CODE_HT = 2; //换台
        public const int CODE_CT = 3; //撤台
        public const int CODE_XGTT = 4; //修改同台人数
        public const int CODE_YDKT = 5; //预订开台
        public const int CODE_ZDCX = 6; //最低消费查询
        public const int CODE_KHYQ = 7; //客户要求
        public const int CODE_DYDC = 8; //打印点菜
        public const int CODE_CPCC = 9; //菜品催菜
        public const int CODE_CLCC = 10;//菜量催菜
        public const int CODE_ZZCC = 11;//整桌催菜
        public const int CODE_THYD = 12;//退换原单
        public const int CODE_THKX = 13;//退换款项
        public const int CODE_DC = 14;//点菜
        public const int CODE_TC = 15;//退菜
        public const int CODE_ZSCP = 16;//赠送菜品
        public const int CODE_BT = 17; //保退

        //是否安装过Adobe Reader
        public bool existFlag = false;

        private MILELOR.Food.Model.bi_deskroom_statusParam deskInfo = null;
        //托盘显示标识位
        private bool isClose = false;
        #endregion
        /// <summary>
        /// Fills the settings fields and the shared SysParam values in order: the service address
        /// from the config, the user fields from the ini, then the company and branch values
        /// decrypted from the database, which take precedence.
        /// </summary>
        private void Moble_Load(object sender, EventArgs e)
        {
            try
            {
                // If the "posSrv" key is missing, the address fields stay empty and the ini values
                // are still read.
                string posService = ConfigurationManager.AppSettings["posSrv"];
                string[] splitArr = posService?.Split('/');
                if (splitArr != null && splitArr.Length > 3)
                {
                    string ipPort = posService.Split('/')[2];
                    string[] ipPortArr = ipPort.Split(':');
                    // The fields are filled only when the pair splits into exactly two pieces. An
                    // address with no port, or one with extra colons, leaves both fields empty.
                    if (ipPortArr != null && ipPortArr.Length == 2)
                    {
                        txtPosIP.Text = ipPortArr[0];
                        txtPosPort.Text = ipPortArr[1];
                    }
                }
                // Running from a DataMobles subfolder makes the lookup start in its parent. For
                // example, "X:\App\DataMobles\" becomes "X:\App\".
                file = System.AppDomain.CurrentDomain.BaseDirectory.Replace("DataMobles\\", "");
                filePath = Path.Combine(file, "MILELOR.Food.ini");
                // Falls back to the DataTrans subfolder. filePath keeps that fallback path even
                // when no file exists there either.
                if (!File.Exists(filePath))
                    filePath = Path.Combine(file, "DataTrans", "MILELOR.Food.ini");
                var ini = new IniFile(filePath);

                Log.WriteDebug(GetType(), filePath);

                // Each chained assignment sets the shared SysParam field and the textbox from one
                // read. SoftId goes only to the textbox, because SysParam.softId is set later from
                // the database value.
                txtOperId.Text = SysParam.operId = ini.IniReadValue("UserInfo", "OperId", "");
                txtBranchNo.Text = SysParam.BranchNo = ini.IniReadValue("UserInfo", "BranchNo", "");
                txtInc.Text = SysParam.Company.Inc = ini.IniReadValue("UserInfo", "Inc", "");
                txtJH.Text = SysParam.Jh = ini.IniReadValue("UserInfo", "Jh", "");
                txtSoftId.Text = ini.IniReadValue("UserInfo", "SoftId", "");
                lblVer.Text = "Ver:" + BizCommon.GetLocalVer();

                //验证数据库中的数据是否被篡改
                string softId = BizSystem.GetValue(0, Utils.ToStringEx(1006));
                Log.WriteDebug(typeof(FrmMoble), "加密softid:" + softId);
                // A blank stored value skips decryption, and softId stays blank when it reaches
                // SysParam.softId below.
                if (!string.IsNullOrWhiteSpace(softId))
                {
                    // An empty decryption result is treated as a changed database value, and the
                    // user is told the software cannot run.
                    softId = IOEDString.Out(softId, "SOFTID_KEY_PLACEHOLDER");
                    Log.WriteDebug(typeof(FrmMoble), "解密softid:" + softId);
                    if (string.IsNullOrWhiteSpace(softId))
                    {
                        MessageBoxEx.Show("数据库企业ID被篡改，软件无法正常使用");
                        Log.WriteDebug(typeof(FrmMoble), "数据库企业ID被篡改，软件无法正常使用");
                        Application.Exit();
                    }
                }
                string branchNo = BizSystem.GetValue(0, Utils.ToStringEx(1015));
                Log.WriteDebug(typeof(FrmMoble), "加密branchno:" + branchNo);
                // The branch number follows the same rule as the company ID: blank skips
                // decryption, and an empty decryption result means the value was changed.
                if (!string.IsNullOrWhiteSpace(branchNo))
                {
                    branchNo = IOEDString.Out(branchNo, "BRANCHNO_KEY_PLACEHOLDER");
                    Log.WriteDebug(typeof(FrmMoble), "解密branchno:" + branchNo);
                    if (string.IsNullOrWhiteSpace(branchNo))
                    {
                        MessageBoxEx.Show("数据库机构编号被篡改，软件无法正常使用");
                        Log.WriteDebug(typeof(FrmMoble), "数据库机构编号被篡改，软件无法正常使用");
                        Application.Exit();
                    }
                }

                SysParam.BranchNo = branchNo;
                SysParam.softId = Utils.ToIntEx(softId);
                SysParam.PosMenu = new BizCls().GetISMenu();
            }
            catch (Exception ex)
            {
                // Any failure in loading is logged and shown; the form still opens with whatever fields
                // were filled so far.
                Log.WriteLog(GetType(), ex);
                MessageBoxEx.Show("加载配置失败：" + ex.Message);
            }
        }
        //检查是否安装Adobe Acrobat Reader
        private bool ExistAxAcroPDFService()
        {
            // Cleared first so that a repeated check reports the current registry state. The
            // method looks for the reader's vendor key under HKLM\Software and then its reader
            // subkey, showing the install prompt when either one is missing.
            existFlag = false;
            using (RegistryKey softwareKey = Registry.LocalMachine.OpenSubKey("Software"))
            using (RegistryKey systemKey = softwareKey.OpenSubKey("Adobe"))
            if (systemKey != null)
            {
                // Only the presence of the key is tested; no version or install path is read.
                using (RegistryKey currentUser = systemKey.OpenSubKey("Acrobat Reader"))
                if (currentUser != null)
                {
                    existFlag = true;
                }
                else
                    MessageBoxEx.Show("请安装Adobe Acrobat Reader PDF阅读软件，安装完成之后重启软件！");
            }
            else
            {
                MessageBoxEx.Show("请安装Adobe Acrobat Reader PDF阅读软件，安装完成之后重启软件！");
            }
            return existFlag;
        }

        //选择文件
        private string MyOperFileDialog()
        {
            // Returns the chosen PDF path, or null when the dialog is cancelled.
            var myDialog = new OpenFileDialog();
            myDialog.Filter = "PDF文档（*.PDF）|*.pdf";
            if (myDialog.ShowDialog() == DialogResult.OK)
            {
                return myDialog.FileName;
            }
            return null;
        }

        //转换成代码 返回信息
        private static int getTypeByString(string str_type)
        {
            // Every name is padded with spaces to four characters, and the comparison is exact.
            // "DC  " returns 14, while "DC" or "dc  " returns -1, as does null.
            string[] s_type = new String[18] { "DL  ", "KT  ", "HT  ", "CT  ", "XGTT"
                                       ,"YDKT","ZDCX","KHYQ","DYDC","CPCC" ,"CLCC"
                                       ,"ZZCC","THYD","THKX","DC  ","TC  "
                                       ,"ZSCP","BT  "};
            int num = 0;
            foreach (string ss in s_type)
            {
                if (ss == str_type) return num;
                else num++;
            }
            return -1;
        }

        public static string GetOrderDishesText(string text, int index, int num)
        {
            // Index and count are measured in bytes of the system default code page, not in
            // characters. Under a double-byte code page each Chinese character is two bytes, so a
            // count of 2 on "菜品" yields "菜". A range past the byte length throws
            // ArgumentOutOfRangeException.
            string value = Encoding.Default.GetString(Encoding.Default.GetBytes(text), index, num);
            return value;
        }

        /// <summary>
        /// 导出菜品表
        /// </summary>
        /// <returns></returns>
        private bool GetItemInfoList()
        {
            // Works like the other table exports. The BLL call returns the lines for the file and
            // fills the ref list with names to display. The file is overwritten in the default
            // ANSI code page, and any exception, such as a missing txt folder, is appended to
            // rtbExport and returns false.
            try
            {
                List<string> itemNameList = null;
                List<string> itemInfoList = new BizItemInfo().GetItemInfoList(SysParam.softId, ref itemNameList);
                using (StreamWriter sw = new StreamWriter(Application.StartupPath + "/txt/菜品表.TXT", false, Encoding.Default))
                {
                    rtbExport.Text += "开始导出----菜品表\n";
                    if (itemInfoList != null && itemInfoList.Count > 0)
                    {
                        foreach (string strItem in itemInfoList)
                        {
                            sw.WriteLine(strItem);
                        }
                    }
                    // Closes the file before the names are listed, so the text file is complete
                    // even if updating the box fails. The Dispose at the end of the using block
                    // after Close does nothing more.
                    sw.Close();
                    if (itemNameList != null && itemNameList.Count > 0)
                    {
                        foreach (string iname in itemNameList)
                        {
                            rtbExport.Text += iname + "\n";
                        }
                    }
                    rtbExport.Text += "菜品表导出完毕\n";
                    return true;
                }
            }
            catch (Exception es)
            {
                rtbExport.Text += es.Message + "---" + es.Source + "---" + es.TargetSite + "\n";
                return false;
            }
        }
        /// <summary>
        /// 导出菜品类别表
        /// </summary>
        /// <returns></returns>
        private bool GetBiClsList()
        {
            // Same export pattern for the category table: the lines go to the file and the names
            // go to the log box.
            try
            {
                List<string> clsNameList = null;
                List<string> itemClsList = new BizCls().GetBiClsList(SysParam.softId, ref clsNameList);
                using (StreamWriter sw = new StreamWriter(Application.StartupPath + "/txt/菜品类别表.TXT", false, Encoding.Default))
                {
                    rtbExport.Text += "开始导出----菜品类别表\n";
                    if (itemClsList != null && itemClsList.Count > 0)
                    {
                        foreach (string syte in itemClsList)
                        {
                            sw.WriteLine(syte);
                        }
                    }
                    sw.Close();
                    // A null or empty name list still writes the start and finish messages, so an
                    // empty table shows only those two lines.
                    if (clsNameList != null && clsNameList.Count > 0)
                    {
                        foreach (string itname in clsNameList)
                        {
                            rtbExport.Text += itname + "\n";
                        }
                    }
                    rtbExport.Text += "菜品类别表导出完毕\n";
                    return true;
                }
            }
            catch (Exception es)
            {
                rtbExport.Text += es.Message + "---" + es.Source + "---" + es.TargetSite + "\n";
                return false;
            }
        }
        /// <summary>
        /// 导出菜品套餐表
        /// </summary>
        /// <returns></returns>
        private bool GetEntreeModels()
        {
            // Set-meal table export. The file is replaced on every run because the writer does not
            // append.
            try
            {
                List<string> entreeNameList = null;
                List<string> itemDetailList = new BizItemDetail().GetEntreeModels(SysParam.softId, ref entreeNameList);
                using (StreamWriter sw = new StreamWriter(Application.StartupPath + "/txt/菜品套餐表.TXT", false, Encoding.Default))
                {
                    rtbExport.Text += "开始导出----菜品套餐表\n";
                    if (itemDetailList != null && itemDetailList.Count > 0)
                    {
                        foreach (string siteim in itemDetailList)
                        {
                            sw.WriteLine(siteim);
                        }
                    }
                    sw.Close();
                    if (entreeNameList != null && entreeNameList.Count > 0)
                    {
                        foreach (string inname in entreeNameList)
                        {
                            rtbExport.Text += inname + "\n";
                        }
                    }
                    rtbExport.Text += "菜品套餐表导出完毕\n";
                    return true;
                }
            }
            catch (Exception es)
            {
                rtbExport.Text += es.Message + "---" + es.Source + "---" + es.TargetSite + "\n";
                return false;
            }
        }

        private bool GetcsModels()
        {
            // Set-meal contents export. It uses BizItemDetail like the set-meal table but writes
            // its own file.
            try
            {
                List<string> csNameList = null;
                List<string> AitemDetailList = new BizItemDetail().GetcsModels(SysParam.softId, ref csNameList);
                using (StreamWriter sw = new StreamWriter(Application.StartupPath + "/txt/菜品套餐内容表.TXT", false, Encoding.Default))
                {
                    rtbExport.Text += "开始导出----菜品套餐内容表\n";
                    if (AitemDetailList != null && AitemDetailList.Count > 0)
                    {
                        foreach (string siteim in AitemDetailList)
                        {
                            sw.WriteLine(siteim);
                        }
                    }
                    sw.Close();
                    if (csNameList != null && csNameList.Count > 0)
                    {
                        foreach (string inname in csNameList)
                        {
                            rtbExport.Text += inname + "\n";
                        }
                    }

                    rtbExport.Text += "菜品套餐内容表导出完毕\n";
                    return true;
                }
            }
            catch (Exception es)
            {
                rtbExport.Text += es.Message + "---" + es.Source + "---" + es.TargetSite + "\n";
                return false;
            }
        }


        private bool GetTasteModels()
        {
            // Customer request table export. The BLL call returns the file lines and fills
            // tasteNameList with the names shown in the box.
            try
            {
                List<string> tasteNameList = null;
                List<string> tasteModelList = new BizTaste().GetTasteModels(SysParam.softId, ref tasteNameList);//列名
                using (StreamWriter sw = new StreamWriter(Application.StartupPath + "/txt/客户要求表.TXT", false, Encoding.Default))
                {//表内容
                    rtbExport.Text += "开始导出----客户要求表\n";
                    if (tasteModelList != null && tasteModelList.Count > 0)
                    {
                        foreach (string siteim in tasteModelList)
                        {
                            sw.WriteLine(siteim);
                        }
                    }
                    sw.Close();
                    if (tasteNameList != null && tasteNameList.Count > 0)
                    {
                        foreach (string inname in tasteNameList)
                        {
                            rtbExport.Text += inname + "\n";
                        }
                    }
                    rtbExport.Text += "客户要求表导出完毕\n";
                    return true;
                }
            }
            catch (Exception es)
            {
                rtbExport.Text += es.Message + "---" + es.Source + "---" + es.TargetSite + "\n";
                return false;
            }
        }
        private bool bfName()
        {
            // Room name export. Unlike the other exports, it takes no softId argument.
            try
            {
                List<string> deskNameLst = null;
                List<string> deskLst = new BizDesk().GetDeskLst(ref deskNameLst);
                // Writes GB2312 explicitly, while the other exports use Encoding.Default. The two
                // give the same bytes only where the machine's ANSI code page is 936.
                using (StreamWriter sw = new StreamWriter(Application.StartupPath + "/txt/包房名称表.TXT", false,Encoding.GetEncoding("gb2312")))
                {
                    rtbExport.Text += "开始导出----包房名称表\n";
                    if (deskLst != null && deskLst.Count > 0)
                    {
                        foreach (string site in deskLst)
                        {
                            sw.WriteLine(site);
                        }
                    }
                    sw.Close();
                    if (deskNameLst != null && deskNameLst.Count > 0)
                    {
                        foreach (string name in deskNameLst)
                        {
                            rtbExport.Text += name + "\n";
                        }
                    }
                    rtbExport.Text += "包房名称表导出完毕\n";
                    return true;
                }
            }
            catch (Exception es)
            {
                rtbExport.Text = rtbExport.Text + es.Message + "---" + es.Source + "---" + es.TargetSite + "\n";
                return false;
            }
        }


        #region 基础数据导出

        /// <summary>
        /// Checks every CheckBox placed directly in grbExport; the as-cast skips any other control.
        /// </summary>
        private void btnAll1_Click(object sender, EventArgs e)
        {
            foreach (Control ctr in grbExport.Controls)
            {
                CheckBox ckb = ctr as CheckBox;
                if (ckb != null)
                    if (!ckb.Checked)
                        ckb.Checked = true;
            }
        }

        /// <summary>
        /// Clears every checked box and leaves clear boxes as they are, so after a click none is
        /// checked.
        /// </summary>
        private void btnInvert1_Click(object sender, EventArgs e)
        {
            foreach (Control ctr in grbExport.Controls)
            {
                CheckBox ckb = ctr as CheckBox;
                if (ckb != null && ckb.Checked)
                {
                    ckb.Checked = false;
                }
            }
        }

        private void btnExport1_Click(object sender, EventArgs e)
        {
            Download();
        }

        /// <summary>
        /// Runs the export for each checked box, in grbExport.Controls order. The designer added
        /// checkBox7 first, so the customer request table is exported first and the hotel name
        /// last.
        /// </summary>
        private void Download()
        {
            rtbExport.Text = "开始导出数据\n";
            int p = 0;
            foreach (Control ctr in grbExport.Controls)
            {
                CheckBox ckb = ctr as CheckBox;
                if (ckb != null && ckb.Checked)
                {
                    // Dispatch matches the checkbox Text exactly. Changing a label in the designer
                    // makes that box silently export nothing.
                    switch (ckb.Text)
                    {
                        case "酒店名称":
                            using (StreamWriter sw = new StreamWriter(Application.StartupPath + "/txt/酒店名称.TXT", false, Encoding.Default))
                            {
                                rtbExport.Text += "开始导出----酒店名称\n";
                                // Writes a single line, with the company name loaded from the ini
                                // by Moble_Load, passed through Print.GetOrderDishesText with 20.
                                sw.WriteLine(Print.GetOrderDishesText(SysParam.Company.Inc, 20));
                                sw.Close();
                                rtbExport.Text += "酒店名称导出完毕\n";
                            }
                            break;
                        case "包房名称":
                            bfName();
                            break;
                        case "菜品表":
                            GetItemInfoList();
                            break;
                        case "菜品类别表":
                            GetBiClsList();
                            break;
                        case "菜品套餐表":
                            GetEntreeModels();
                            break;
                        case "菜品套餐内容表":
                            GetcsModels();
                            break;
                        case "客户要求表":
                            GetTasteModels();
                            break;
                    }
                }
                else
                    p++;
            }
            // p counts unchecked boxes. With all seven clear, p is 7, which equals Controls.Count,
            // and the start message is replaced by the nothing-selected notice.
            if (p == grbExport.Controls.Count)
                rtbExport.Text = "未选择需要导出的数据类型\n";

        }

        #endregion

        #region 关闭非托管窗口

        private void Moble_FormClosing(object sender, FormClosingEventArgs e)
        {
            // wxHandle must hold the terminal's window handle for this close request to reach it.
            // PostMessage does not wait, so the form closes without knowing whether the terminal
            // did. With no terminal (handle 0) there is no one to tell: Mono has no user32 PostMessage to call.
            if (wxHandle != IntPtr.Zero) PostMessage(wxHandle, FrmMoble.WM_CLOSE, new IntPtr(0), new IntPtr(0));
        }
        /// <summary>
        /// Asks the wx window to show itself by sending CX_Show in lParam with wParam 0.
        /// </summary>
        private void btnShowWX_Click(object sender, EventArgs e)
        {
            PostMessage(wxHandle, FrmMoble.WMA_InterPro, new IntPtr(0), new IntPtr(FrmMoble.CX_Show));
        }
        private void btnStartWX_Click(object sender, EventArgs e)
        {
            // Starts wx.exe from the startup folder and passes this form's window handle as a
            // decimal string argument. FsShowCmd 1 is SW_SHOWNORMAL. ShellExecute returns a value
            // of 32 or less on failure.
            int n = ShellExecute(Handle, new StringBuilder("Open"), new StringBuilder("wx.exe"), new StringBuilder(Handle.ToString()),
                new StringBuilder(Application.StartupPath), FsShowCmd: 1);
            if (n <= 32)
                MessageBox.Show("WX启动失败");
            else
            {
                // After a successful launch, posts the same show request as btnShowWX_Click to the
                // handle held in wxHandle.
                PostMessage(wxHandle, FrmMoble.WMA_InterPro, new IntPtr(0), new IntPtr(FrmMoble.CX_Show));
            }
        }
        private void btnCloseWX_Click(object sender, EventArgs e)
        {
            // Forgetting the handle after posting WM_CLOSE makes the later FormClosing and exit
            // paths skip a second close request.
            PostMessage(wxHandle, FrmMoble.WM_CLOSE, new IntPtr(0), new IntPtr(0));
            wxHandle = new IntPtr(0);
        }

        #endregion

        #region PDF说明

        /// <summary>
        /// Loads the base-station manual from the base directory into the viewer. A missing file
        /// does nothing, and exceptions are only logged.
        /// </summary>
        private void btnJZPdf_Click(object sender, EventArgs e)
        {
            try
            {
                if (existFlag)
                {
                    var exePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "说明书-基站.pdf");
                    if (File.Exists(exePath))
                        axAcroPDF1.LoadFile(exePath);
                }
                else
                {
                    MessageBoxEx.Show("请安装Adobe Acrobat Reader PDF阅读软件，安装完成之后重启软件！");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }
        /// <summary>
        /// The designer wires this to btnDcbPdf. It works like btnJZPdf_Click but loads the
        /// handheld ordering device manual.
        /// </summary>
        private void btnDcqPdf_Click(object sender, EventArgs e)
        {
            try
            {
                if (existFlag)
                {
                    var exePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "联信7.0点菜器说明书.pdf");
                    if (File.Exists(exePath))
                        axAcroPDF1.LoadFile(exePath);
                }
                else
                {
                    MessageBoxEx.Show("请安装Adobe Acrobat Reader PDF阅读软件，安装完成之后重启软件！");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }
        #endregion

        #region 事件

        #region 整体
        //数据记录
        private void btnDataRecord_Click(object sender, EventArgs e)
        {
            // Every tab switch follows the same steps: bold the active top button, hide the other
            // three bottom panels, then show and fill-dock its own panel. The exit panel stays
            // docked on the right, and new Font objects are created on each click.
            btnDataRecord.ForeFont = new Font("微软雅黑", 12F, FontStyle.Bold);
            btnDataExport.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular);
            btnHelp.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular);
            btnSet.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular);

            pnlBtnSet.Visible = pnlBtnHelp.Visible = pnlBtnDataExport.Visible = false;
            pnlBtnDataRecord.Visible = true;
            pnlBtnDataRecord.Dock = DockStyle.Fill;

            tabControl1.SelectedTab = tabDataRecord;
        }
        //数据导出
        private void btnDataExport_Click(object sender, EventArgs e)
        {

            btnDataRecord.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular);
            btnDataExport.ForeFont = new Font("微软雅黑", 12F, FontStyle.Bold);
            btnHelp.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular);
            btnSet.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular);

            pnlBtnSet.Visible = pnlBtnHelp.Visible = pnlBtnDataRecord.Visible = false;
            pnlBtnDataExport.Visible = true;
            pnlBtnDataExport.Dock = DockStyle.Fill;

            tabControl1.SelectedTab = tabDataExport;
        }
        //帮助文档
        private void btnHelp_Click(object sender, EventArgs e)
        {
            btnDataRecord.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular);
            btnDataExport.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular);
            btnHelp.ForeFont = new Font("微软雅黑", 12F, FontStyle.Bold);
            btnSet.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular);

            pnlBtnDataRecord.Visible = pnlBtnDataExport.Visible = pnlBtnSet.Visible = false;
            pnlBtnHelp.Visible = true;
            pnlBtnHelp.Dock = DockStyle.Fill;

            tabControl1.SelectedTab = tabHelp;

            // The reader check runs on every Help click, so the install prompt appears again each
            // time the reader is missing. The viewer is created only once.
            if (ExistAxAcroPDFService())
            {
                if (this.axAcroPDF1 == null)
                {
                    // BeginInit and EndInit bracket the property setup of the ActiveX control
                    // before it is added to pnlPDF. The base-station manual is then loaded as the
                    // default page.
                    this.axAcroPDF1 = new AxAcroPDFLib.AxAcroPDF();
                    ((System.ComponentModel.ISupportInitialize)(this.axAcroPDF1)).BeginInit();
                    this.axAcroPDF1.Location = new System.Drawing.Point(0, 0);
                    this.axAcroPDF1.Dock = DockStyle.Fill;
                    this.pnlPDF.Controls.Add(this.axAcroPDF1);
                    ((System.ComponentModel.ISupportInitialize)(this.axAcroPDF1)).EndInit();
                }

                var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "说明书-基站.pdf");
                if (File.Exists(path))
                {
                    var o = axAcroPDF1.LoadFile(path);
                }
            }
        }
        //头部拖动窗口
        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // The form has no border, so dragging relies on this. Releasing the capture and
                // sending WM_SYSCOMMAND (0x112) with 0xF012 (SC_MOVE plus HTCAPTION) lets the
                // title panel drag the window like a caption bar. Any exception is swallowed.
                ReleaseCapture();
                SendMessage(Handle, 0x112, 0xf012, 0);
            }
            catch
            {
            }

        }
        //托盘双击事件
        private void ntfMenu_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Restores and puts the form back in the taskbar only when it is minimized. It is
            // activated in every case.
            if (WindowState == FormWindowState.Minimized)
            {
                try
                {
                    this.Show();
                    this.WindowState = FormWindowState.Normal;
                    this.ShowInTaskbar = true;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(GetType(), ex);
                }
            }
            this.Activate();
        }
        private void picChangeWin_Click(object sender, EventArgs e)
        {
            try
            {
                // Toggles between normal and minimized; a maximized window goes to normal.
                if (this.WindowState == FormWindowState.Normal)
                {
                    this.WindowState = FormWindowState.Minimized;
                }
                else
                {
                    this.WindowState = FormWindowState.Normal;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }
        //关闭 托盘
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The designer wires the title bar close picture here. It hides the form to the tray
            // instead of ending the program, and keeps the tray icon visible.
            this.WindowState = FormWindowState.Minimized;
            this.ShowInTaskbar = false;
            this.ntfMenu.Visible = true;
            this.isClose = false;
        }

        //托盘 显示窗口
        private void tsmShow_Click(object sender, EventArgs e)
        {
            // Restores the window but leaves ShowInTaskbar unchanged, unlike the tray
            // double-click.
            this.WindowState = FormWindowState.Normal;
        }
        //托盘 退出
        private void tsmExit_Click(object sender, EventArgs e)
        {
            // Used both by the tray menu item and by the bottom exit button. Nothing happens
            // unless the user confirms.
            if (MessageBoxEx.ShowQuestion("是否确定退出门店点菜宝服务？", "星河软件") == DialogResult.OK)
            {
                isClose = true;
                // Disposing the tray icon first removes it from the notification area before the
                // process ends.
                ntfMenu.Dispose();
                // Clearing wxHandle here means FormClosing, which runs during Application.Exit,
                // does not post WM_CLOSE a second time.
                if (wxHandle != IntPtr.Zero) PostMessage(wxHandle, FrmMoble.WM_CLOSE, new IntPtr(0), new IntPtr(0));
                wxHandle = new IntPtr(0);
                Program.Application_ApplicationExit(sender, e);
                Application.Exit();
            }
        }

        #endregion

        #region 设置

        /// <summary>
        /// Switches to the settings tab using the same bold, hide and fill steps as the other top
        /// buttons.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            btnDataRecord.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular);
            btnDataExport.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular);
            btnHelp.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular);
            btnSet.ForeFont = new Font("微软雅黑", 12F, FontStyle.Bold);

            pnlBtnHelp.Visible = pnlBtnDataRecord.Visible = pnlBtnDataExport.Visible = false;
            pnlBtnSet.Visible = true;
            pnlBtnSet.Dock = DockStyle.Fill;

            tabControl1.SelectedTab = tabSet;
        }

        #endregion

        #region 保存
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                var posSrv = "http://" + txtPosIP.Text.Trim() + ":" + txtPosPort.Text.Trim() + "/PosSrv.svc";

                // Writes the exe's own .config file. A failure here, such as no write access,
                // lands in the catch, which only logs it, so the user sees no message.
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                if (config.AppSettings.Settings["posSrv"] != null)
                {
                    config.AppSettings.Settings["posSrv"].Value = posSrv;
                }
                else
                {
                    config.AppSettings.Settings.Add("posSrv", posSrv);
                }
                config.Save(ConfigurationSaveMode.Modified);
                // Makes later ConfigurationManager reads in this process see the saved value
                // instead of the cached one.
                ConfigurationManager.RefreshSection("appSettings");

                // 保存当前设置
                // Into the ini that Moble_Load read; when there is none yet, where it looks first.
                var oIni = new IniFile(File.Exists(filePath) ? filePath : Path.Combine(file, "MILELOR.Food.ini"));
                // Writes the same five UserInfo keys that Moble_Load reads.
                oIni.IniWriteValue("UserInfo", "SoftId", txtSoftId.Text.Trim());
                oIni.IniWriteValue("UserInfo", "BranchNo", txtBranchNo.Text.Trim());
                oIni.IniWriteValue("UserInfo", "OperId", txtOperId.Text.Trim());
                oIni.IniWriteValue("UserInfo", "Inc", txtInc.Text.Trim());
                oIni.IniWriteValue("UserInfo", "Jh", txtJH.Text.Trim());

                MessageBoxEx.ShowConfirm("文件保存成功，需要重启之后配置才生效！");
                
                Program.Application_ApplicationExit(sender, e);
                // Runs the program's exit handler, then starts a new instance and closes this one,
                // because the saved settings are only read at load.
                Application.Restart();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMoble), ex);
            }
        }
        #endregion
        #endregion
    }
}
