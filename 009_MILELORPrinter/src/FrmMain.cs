using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Printer.BLL;
using MILELOR.Printer.BLL.WcfSrv;
using MILELOR.Printer.Model;
using MILELOR.Printer.Proxy;
using MILELOR.Utility;

namespace MILELOR.Printer
{
    /// <summary>
    /// Plain stand-in for the main window of the kitchen-print service, which the first commit does
    /// not hold. It opens the print service (SrvProxy.StartPrintSrv at the PrintSrvIp/PrintSrvPort
    /// settings; the POS posts its orders to PrintSrv/Printer), hands the pending orders of this
    /// soft id to PrintThread every few seconds, lists PrintThread's messages and orders, and opens
    /// the style settings of the print format chosen in its list and the printed-order list, whose
    /// 重打 puts the orders ticked there back among the pending ones.
    /// </summary>
    public class FrmMain : FrmBase
    {
        private ListBox lstMsg;
        private ListView lvOrder;
        private ComboBox cmbPrintStyle;
        private Button btnStyle;
        private Button btnOrders;
        private Button btnExit;
        private System.Windows.Forms.Timer timerPrint;
        private int printing = 0;

        public FrmMain()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lstMsg = new ListBox();
            lvOrder = new ListView();
            cmbPrintStyle = new ComboBox();
            btnStyle = new Button();
            btnOrders = new Button();
            btnExit = new Button();
            timerPrint = new System.Windows.Forms.Timer();
            SuspendLayout();
            lvOrder.Location = new Point(12, 12);
            lvOrder.Size = new Size(360, 400);
            lvOrder.View = View.Details;
            lvOrder.FullRowSelect = true;
            lvOrder.Columns.Add("单号", 150);
            lvOrder.Columns.Add("下单时间", 130);
            lvOrder.Columns.Add("状态", 70);
            lvOrder.Name = "lvOrder";
            lstMsg.Location = new Point(384, 12);
            lstMsg.Size = new Size(400, 400);
            lstMsg.HorizontalScrollbar = true;
            lstMsg.Name = "lstMsg";
            cmbPrintStyle.Location = new Point(12, 428);
            cmbPrintStyle.Size = new Size(120, 23);
            cmbPrintStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPrintStyle.Name = "cmbPrintStyle";
            btnStyle.Location = new Point(142, 424);
            btnStyle.Size = new Size(100, 30);
            btnStyle.Text = "样式设置";
            btnStyle.Name = "btnStyle";
            btnStyle.Click += new EventHandler(btnStyle_Click);
            btnOrders.Location = new Point(252, 424);
            btnOrders.Size = new Size(100, 30);
            btnOrders.Text = "订单查询";
            btnOrders.Name = "btnOrders";
            btnOrders.Click += new EventHandler(btnOrders_Click);
            btnExit.Location = new Point(684, 424);
            btnExit.Size = new Size(100, 30);
            btnExit.Text = "退出";
            btnExit.Name = "btnExit";
            btnExit.Click += new EventHandler(btnExit_Click);
            timerPrint.Interval = 3000;
            timerPrint.Tick += new EventHandler(timerPrint_Tick);
            ClientSize = new Size(796, 466);
            Controls.AddRange(new Control[] { lvOrder, lstMsg, cmbPrintStyle, btnStyle, btnOrders, btnExit });
            Name = "FrmMain";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "厨打服务";
            Load += new EventHandler(FrmMain_Load);
            FormClosed += new FormClosedEventHandler(FrmMain_FormClosed);
            ResumeLayout(false);
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            PrintThread.ShowMsg += PrintThread_ShowMsg;
            PrintThread.IngGridViewNew += PrintThread_IngGridViewNew;
            PrintThread.AddGridViewFinish += PrintThread_AddGridViewFinish;
            FrmOrderList.AddGridViewListAgain += FrmOrderList_AddGridViewListAgain;

            // The kitchen print formats of this soft id; the style screen opens on the chosen one.
            cmbPrintStyle.DataSource = BizCookroomManage.SelectPrintStyle(SysPara.softid);
            cmbPrintStyle.ValueMember = "print_no";
            cmbPrintStyle.DisplayMember = "print_name";

            string errMsg = string.Empty;
            string ip = ConfigurationManager.AppSettings["PrintSrvIp"];
            int port = UtilityHandler.ToIntEx(ConfigurationManager.AppSettings["PrintSrvPort"]);
            if (new SrvProxy().StartPrintSrv(ip, port, ref errMsg))
            {
                AddMsg("厨打服务已启动:" + errMsg);
            }
            else
            {
                AddMsg("厨打服务启动失败:" + errMsg);
            }
            timerPrint.Start();
        }

        private void timerPrint_Tick(object sender, EventArgs e)
        {
            // One batch at a time: a tick that comes while the last batch prints does nothing.
            if (Interlocked.CompareExchange(ref printing, 1, 0) != 0)
            {
                return;
            }
            new Thread(() =>
            {
                try
                {
                    DataTable dtPrint = BizOrderManage.SelectMaster(SysPara.softid);
                    new PrintThread().RunInThread(dtPrint);
                }
                finally
                {
                    printing = 0;
                }
            }) { IsBackground = true }.Start();
        }

        private void PrintThread_ShowMsg(ShowInfo info)
        {
            AddMsg(info.errMsg);
        }

        private void PrintThread_IngGridViewNew(string softid, string sheetno, DateTime operdate)
        {
            Invoke(new ThreadStart(() =>
            {
                if (lvOrder.Items.ContainsKey(sheetno))
                {
                    lvOrder.Items[sheetno].SubItems[2].Text = "打印中";
                    return;
                }
                ListViewItem item = new ListViewItem(new string[] { sheetno, operdate.ToString("yyyy-MM-dd HH:mm:ss"), "打印中" });
                item.Name = sheetno;
                lvOrder.Items.Add(item);
            }));
        }

        private void PrintThread_AddGridViewFinish(string softid, string sheetno)
        {
            Invoke(new ThreadStart(() =>
            {
                if (lvOrder.Items.ContainsKey(sheetno))
                {
                    lvOrder.Items[sheetno].SubItems[2].Text = "已打印";
                }
            }));
        }

        /// <summary>
        /// 重打: each printed order goes back from the archive to the pending orders (its lines marked
        /// 重打未打印), which the next round prints.
        /// </summary>
        private void FrmOrderList_AddGridViewListAgain(List<pos_master> posList)
        {
            foreach (pos_master pos in posList)
            {
                SaveReturnResult result = new QianTaiXiaoShouBLL().SaveDataTo(pos.softid.ToString(), pos.sheet_no, "重打");
                AddMsg("单号 " + pos.sheet_no + (result.boolReturn ? " 重打" : " 重打失败:" + result.message));
            }
        }

        private void AddMsg(string msg)
        {
            Invoke(new ThreadStart(() =>
            {
                lstMsg.Items.Insert(0, msg.Replace("\r\n", " "));
            }));
        }

        private void btnStyle_Click(object sender, EventArgs e)
        {
            string print_no = UtilityHandler.ToStringEx(cmbPrintStyle.SelectedValue);
            if (!string.IsNullOrWhiteSpace(print_no))
            {
                new FrmStyleSet(print_no).ShowDialog();
            }
        }

        private void btnOrders_Click(object sender, EventArgs e)
        {
            new FrmOrderList().ShowDialog();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerPrint.Stop();
            PrintThread.ShowMsg -= PrintThread_ShowMsg;
            PrintThread.IngGridViewNew -= PrintThread_IngGridViewNew;
            PrintThread.AddGridViewFinish -= PrintThread_AddGridViewFinish;
            FrmOrderList.AddGridViewListAgain -= FrmOrderList_AddGridViewListAgain;
        }
    }
}
