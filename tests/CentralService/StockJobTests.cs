extern alias weigh;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.DBUtility;
using MILELOR.Tools.BLL;
using CheckDown = MILELOR.Tools.Model.CheckDown;
using PosDownCheckParam = MILELOR.Tools.Model.PosDownCheckParam;
using Xunit;
using static BackEnd.Tests.CloudPOS.LoadingScreen;
using CloudPara = MILELOR.Cloud.POS.Model.SysPara;
using ToolsPara = MILELOR.Tools.Model.SysPara;
using WeighItemDetail = weigh::MILELOR.Cloud.POS.FrmItemDetail;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// The Cloud tills' stock, settings and hand-in jobs against the replacement, from their screens (as the sale screens
    /// open them) or, for 031, its business class as its screens run it: 查询库存, one item's stock in 商品详情, 031's
    /// 选择商品 with 库存大于0 and the clothing 盘点 download, 参数设置's 上传参数 and 下载参数, and a blind-count 交班.
    /// </summary>
    [Collection("PosData")]
    public class StockJobTests : CloudTerminal, IDisposable
    {
        public StockJobTests()
        {
            CentralServer.Company(9149);
            // Two items on sale (status '01') and a clothing item with a colour in two sizes.
            CentralServer.Sql("insert or replace into bi_item(softid,item_id,item_subno,item_barcode,item_name,unit_no,sale_prc,in_prc,cls_no,item_status) values"
                + "(9149,21,'B21','6900000000213','衬衫','件',80,40,'02','01'),(9149,22,'B22','6900000000220','长裤','条',120,60,'02','01'),"
                + "(9149,23,'C23','6900000000237','夹克','件',300,150,'03','01')");
            LoginUserResult login = Login(9149, "1002", "123");
            Assert.True(login.bResult, login.errMsg);
            CloudPara.sGrant = login.sGrant;
            CloudPara.Jh = "01";
        }

        public new void Dispose()
        {
            ToolsPara.svrAddr = null;
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml"));
            base.Dispose();
        }

        [Fact]
        public void StockQuery_ShowsTheItemsStockAtEachBranchChosen()
        {
            // The branch's two stores (the till's own, 000101, and a second), as the back office keeps their stock.
            Exec(DbOperate.Down, "insert into bi_branch(softid,branch_no,branch_name,branch_status) values(9149,'000101','一店仓','01'),(9149,'000102','一店二仓','01')");
            CentralServer.Sql("insert or replace into jxc_stock(softid,branch_no,item_id,stock_qty) values(9149,'000101',21,5),(9149,'000101',22,3),(9149,'000102',21,7.5)");
            FrmStockQuery frm = null;
            var shown = new List<string>();
            Func<string> grid = () => string.Join(";", Field<DataGridView>(frm, "dgvItemStock").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells["item_name"].Value + ":" + r.Cells["stock_qty"].Value));

            List<string> messages = Run(() => frm = new FrmStockQuery(), null,
                Wait(() => Field<ComboBox>(frm, "cmbBranch").Items.Count == 2),
                Do(() =>
                {
                    Field<ComboBox>(frm, "cmbBranch").SelectedValue = "000101";
                    Field<Control>(frm, "txtBarcode").Text = "B2";
                    ControlClick.Click(Field<Control>(frm, "btnQuery"));
                }),
                Wait(() => Open<FrmWait>() == null && grid() != string.Empty),
                Do(() =>
                {
                    shown.Add(grid());
                    Field<ComboBox>(frm, "cmbBranch").SelectedValue = "000102";
                    ControlClick.Click(Field<Control>(frm, "btnQuery"));
                }),
                Wait(() => Open<FrmWait>() == null && grid() != shown[0]),
                Do(() => shown.Add(grid())));

            Assert.Empty(messages);
            // Items without stock at a branch are left out (显示零库存商品 off).
            Assert.Equal(new[] { "衬衫:5.00;长裤:3.00", "衬衫:7.50" }, shown);
        }

        [Fact]
        public void ItemStock_ShownInItemDetailAnd031ListsOnlyItemsInStock()
        {
            // 商品详情 (055, 显示库存 on) of a line of item 21: its stock in the till's store, 000101.
            Exec(DbOperate.Down, "insert into sys_system(softid,sys_id,sys_value) values(9149,'IsShowStock','1')");
            CentralServer.Sql("insert or replace into jxc_stock(softid,branch_no,item_id,stock_qty) values(9149,'000101',21,12.5),(9149,'0001',21,4),(9149,'0001',22,0)");
            WeighItemDetail frm = null;
            string stock = null;
            bi_item item = new bi_item { softid = 9149, item_id = 21, item_name = "衬衫", unit_no = "件", item_flag = "00" };
            List<string> messages = Run(() => frm = new WeighItemDetail(new UserItem(UserItem.Style.Sale, item) { item_qty = 1, sale_prc = 80, sale_amt = 80, unit_type = "0" }, SellWay.Sale), null,
                Wait(() => Field<Label>(frm, "lblStockNum").Text.Contains("12")),
                Do(() => stock = Field<Label>(frm, "lblStockNum").Text));

            Assert.Empty(messages);
            Assert.Equal("12.5", stock);

            // 031's 选择商品 with 库存大于0 (FrmSelItemInfo's query of the branch the POS started it in): only item 21.
            ToolsPara.svrAddr = CentralServer.Url;
            ToolsPara.Key = CloudPara.Key;
            ToolsPara.softid = 9149;
            ToolsPara.BranchNo = "0001";
            PosDownCheckParam page = new PosDownCheckParam { softId = 9149, branchNo = "0001", sechkey = "B2", iIndex = 1, iPage = 20, IsStock = true, clsNo = "02", TableName = "jxc_stock" };
            List<MILELOR.Tools.Model.bi_item> listed = new BizCheckData().GetSelItemInfo(page);
            Assert.Equal("21:衬衫:80", string.Join(",", listed.Select(i => i.item_id + ":" + i.item_name + ":" + i.sale_prc.ToString("0"))));
            Assert.Equal(1, new BizCheckData().GetSelItemInfoQty(page));
        }

        [Fact]
        public void ClothingStock_StockTakeDownloadsEachColourAndSize_TillQueriesItsStore()
        {
            CentralServer.Sql("insert or replace into bi_color(softid,color_id,color_name) values(9149,1,'红')",
                "insert or replace into bi_cm(softid,cm_id,cm_name) values(9149,1,'M'),(9149,2,'L')",
                "insert or replace into bi_itemcolorcm(softid,item_id,color_id,cm_id,colorcm_bar) values(9149,23,1,1,'C231M'),(9149,23,1,2,'C231L')",
                "insert or replace into jxc_stockmore(softid,branch_no,item_id,color_id,cm_id,stock_qty) values(9149,'0001',23,1,2,3)");
            ToolsPara.svrAddr = CentralServer.Url;
            ToolsPara.Key = CloudPara.Key;
            ToolsPara.softid = 9149;
            ToolsPara.BranchNo = "0001";

            // FrmCheckNew (clothing, 是否下载库存数 on): the page of the class and its count.
            PosDownCheckParam page = new PosDownCheckParam { softId = 9149, branchNo = "0001", clsNo = "03", sechkey = "", iIndex = 1, iPage = 20 };
            List<CheckDown> rows = new BizCheckData().GetCheckDataFZ(page);

            Assert.Equal("夹克(红,M) C231M 0;夹克(红,L) C231L 3", string.Join(";", rows.Select(r => r.itemName + "(" + r.color_name + "," + r.cm_name + ") " + r.barcode + " " + r.stock.ToString("0"))));
            Assert.Equal(2, new BizCheckData().GetCheckDataFZQty(page));

            // The till's 服装库存查询 (FrmClothStockQuery's search) and one colour and size's stock (积分兑换's check) in its store.
            CentralServer.Sql("insert or replace into jxc_stockmore(softid,branch_no,item_id,color_id,cm_id,stock_qty) values(9149,'000101',23,1,1,2)");
            MILELOR.Cloud.POS.BLL.BizStock till = new MILELOR.Cloud.POS.BLL.BizStock();
            Assert.Equal("红,M,2", string.Join(";", till.GetSerStockFZNew(CloudPara.StockNo, "夹克", false).Select(r => r.color_name + "," + r.cm_name + "," + r.stock_qty.ToString("0"))));
            Assert.Equal(2M, Convert.ToDecimal(till.GetSerStockNumFZ(23, 1, 1).oResult));
        }

        [Fact]
        public void Settings_UploadedByOneTill_DownloadedAndAppliedByAnother()
        {
            ToolsPara.svrAddr = CentralServer.Url;
            CentralServer.Sql("insert or replace into sys_jh(softid,branch_no,jh_no,jh_name) values(9149,'0001','01','一号机')");
            SetupSet setup = CloudPara.Instance;
            setup.setupOpSet.LockTime = 17;
            setup.Save();
            FrmSetupNew frm = null;
            List<string> uploaded = Run(() => frm = new FrmSetupNew(), null,
                Do(() => ControlClick.Click(Field<Control>(frm, "btnUpload"))),
                Wait(() => Open<FrmSetupNew>() != null && CentralServer.Query("select 1 from pos_setupbak where softid=9149").Rows.Count > 0),
                Wait(() => true));

            // Till 02, with its settings as they come new.
            CloudPara.Jh = "02";
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml"));
            string lockTime = null;
            List<string> downloaded = Run(() => frm = new FrmSetupNew(), null,
                Do(() => ControlClick.Click(Field<Control>(frm, "btnDownload"))),
                Wait(() => Open<FrmSelParamJH>() != null && Find<DataGridView>(Open<FrmSelParamJH>(), "dgvJHlist").Rows.Count == 1),
                Do(() =>
                {
                    FrmSelParamJH pick = Open<FrmSelParamJH>();
                    Find<DataGridView>(pick, "dgvJHlist").Rows[0].Selected = true;
                    typeof(FrmSelShutJH).GetMethod("btnSel_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pick, new object[] { null, EventArgs.Empty });
                }),
                Wait(() => Open<FrmSelParamJH>() == null && Open<FrmMessage3>() == null && Field<PanelSetupOPNew>(frm, "panelSetupOPNew").txtLockTime.Text == "17"),
                Do(() => lockTime = Field<PanelSetupOPNew>(frm, "panelSetupOPNew").txtLockTime.Text));

            Assert.Contains("前台参数设置上传成功!", uploaded);
            Assert.Contains("前台参数设置下载成功!", downloaded);
            Assert.Equal("17", lockTime);
            Assert.Equal(17, CloudPara.Instance.setupOpSet.LockTime);
        }

        [Fact]
        public void BlindCountDealOff_KeepsTheHandInSheetInTheStore()
        {
            Exec(DbOperate.Up, "insert into pos_deal(softid,deal_no,jh_no,branch_no,oper_id,start_date,work_amt) values(9149,'D0049','01','0001','1002','" + DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss") + "',0)");
            CloudPara.DealNo = "D0049";
            FrmDealOff1 frm = null;
            List<string> messages = Run(() => frm = new FrmDealOff1(50M), "是否确定交班？",
                Wait(() => Find<Control>(frm, "btnDealOff").Enabled),
                Do(() => typeof(FrmDealOffNew).GetMethod("DealOff", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, null)),
                Wait(() => CentralServer.Query("select 1 from pos_deal_fundmaster where softid=9149").Rows.Count > 0));

            Assert.Contains("是否确定交班？", messages);
            Assert.Equal("1002,0001,前台营业员交款单", Column(CentralServer.Query("select cashier_no || ',' || branch_no || ',' || memo as m from pos_deal_fundmaster where softid=9149"), "m"));
            Assert.Equal("D0049,100,50", Column(CentralServer.Query("select deal_no || ',' || pay_way || ',' || cast(fact_amt as int) as d from pos_deal_funddetail where softid=9149"), "d"));
        }

        private static T Find<T>(Form screen, string name) where T : Control
        {
            return (T)screen.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Shows the screen as its caller does (modal, on a screen thread of its own) and takes the steps in turn on a timer
        /// there (from its Load on) (each a condition to wait for, then an action), inside whichever modal screen is open; each message box
        /// is noted and closed (answered Yes when it asks yes). After the last step the screens close, the last opened
        /// first. Returns the messages.
        /// </summary>
        private static List<string> Run(Func<Form> make, string yes, params Delegate[] steps)
        {
            var messages = new List<string>();
            var queue = new Queue<Delegate>(steps);
            Exception error = null;
            string state = string.Empty;
            var thread = new Thread(() =>
            {
                try
                {
                    Form screen = make();
                    var timer = new System.Windows.Forms.Timer { Interval = 200 };
                    DateTime deadline = DateTime.Now.AddSeconds(60);
                    timer.Tick += delegate
                    {
                        state = "step " + (steps.Length - queue.Count) + "; open: " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name));
                        FrmMessage3 box = Application.OpenForms.OfType<FrmMessage3>().FirstOrDefault();
                        if (box != null)
                        {
                            messages.Add(box.msg);
                            if (box.msg == yes) box.DialogResult = DialogResult.Yes; else box.Close();
                            return;
                        }
                        if (queue.Count == 0 || DateTime.Now > deadline)
                        {
                            if (queue.Count > 0 && error == null) error = new TimeoutException("waiting at step " + (steps.Length - queue.Count) + "; open: " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)));
                            queue.Clear();
                            Form last = Application.OpenForms.Cast<Form>().LastOrDefault();
                            if (last == null || last == screen) timer.Stop();
                            if (last != null) last.Close();
                            return;
                        }
                        Delegate step = queue.Peek();
                        if (step is Func<bool>)
                        {
                            if (((Func<bool>)step)()) queue.Dequeue();
                        }
                        else
                        {
                            queue.Dequeue();
                            screen.BeginInvoke((Action)step);
                        }
                    };
                    timer.Start();
                    screen.ShowDialog();
                    timer.Stop();
                    screen.Dispose();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(90)), "the screen did not close: " + state + "; messages: " + string.Join(" | ", messages));
            Assert.True(error == null, error + "; messages: " + string.Join(" | ", messages));
            return messages;
        }
    }
}
