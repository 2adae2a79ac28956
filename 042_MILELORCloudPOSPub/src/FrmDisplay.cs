using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 横屏客显: the customer display window that ShowDisplay fills, written from its callers. It
    /// opens full screen on a screen other than the one the main window is on (the only screen
    /// when there is one): the item list with the member, 满减 and total underneath, the shop's
    /// picture (pnlQCLeft beside the list, pnlQCRight over the whole window while the cart is
    /// empty), the payment QR code, the collection summary and the item picture.
    /// </summary>
    public class FrmDisplay : Form
    {
        public DataGridView dgvItemInfo;
        public Panel pnlLeft;
        public Panel pnlQCLeft;
        public Panel pnlQCRight;
        public PictureBox picQCLeft;
        public PictureBox picQCRight;
        public Label lblVipCode;
        public Label lblVipName;
        public Label lblVipIntegral;
        public Label lblVipMoney;
        public Label lblML;
        public Label lblMLAmt;
        public UserAmt uTotalAmt;

        protected Panel pnlBottom;
        protected Panel pnlSide;
        protected Panel pnlQRCode;
        protected PictureBox picQRCode;
        protected Label lblPayName;
        protected Panel pnlShouKuan;
        protected Label lblYinShou;
        protected Label lblYiShou;
        protected Label lblDaiShou;
        protected Label lblZhaoLing;
        protected PictureBox picItem;
        protected Panel pnlWebGG;
        private WebBrowser webGG;

        public FrmDisplay()
            : this(null)
        {
        }

        public FrmDisplay(Point? mainFormLocation)
        {
            InitializeComponent();

            Screen[] screens = Screen.AllScreens;
            Screen screen = screens.FirstOrDefault(s => mainFormLocation == null ? !s.Primary : !s.Bounds.Contains(mainFormLocation.Value));
            if (screen == null)
                screen = Screen.PrimaryScreen;
            this.StartPosition = FormStartPosition.Manual;
            this.Bounds = screen.Bounds;
        }

        private void InitializeComponent()
        {
            Font font = new Font("微软雅黑", 14F);
            this.SuspendLayout();

            this.dgvItemInfo = new DataGridView();
            this.dgvItemInfo.Dock = DockStyle.Fill;
            this.dgvItemInfo.AutoGenerateColumns = false;
            this.dgvItemInfo.ReadOnly = true;
            this.dgvItemInfo.AllowUserToAddRows = false;
            this.dgvItemInfo.RowHeadersVisible = false;
            this.dgvItemInfo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvItemInfo.BackgroundColor = Color.White;
            this.dgvItemInfo.Font = font;
            AddColumn("colSort", "序号", "sort", 60);
            AddColumn("colItemName", "商品名称", "itemName", 260);
            AddColumn("colItemOrg", "产地", "itemOrg", 100);
            AddColumn("colItemPrc", "单价", "itemPrc", 100);
            AddColumn("colItemQty", "数量", "itemQty", 80);
            AddColumn("colItemUnit", "单位", "itemUnit", 60);
            AddColumn("colItemAmt", "金额", "itemAmt", 110);

            this.lblVipCode = NewLabel("会员号：", font);
            this.lblVipName = NewLabel("姓名：", font);
            this.lblVipIntegral = NewLabel("积分：", font);
            this.lblVipMoney = NewLabel("金额：", font);
            this.lblML = NewLabel("满减：", font);
            this.lblMLAmt = NewLabel("", font);
            this.lblML.Visible = this.lblMLAmt.Visible = false;
            this.uTotalAmt = new UserAmt();
            this.uTotalAmt.Size = new Size(220, 50);

            FlowLayoutPanel flow = new FlowLayoutPanel();
            flow.Dock = DockStyle.Fill;
            flow.Controls.AddRange(new Control[] { this.lblVipCode, this.lblVipName, this.lblVipIntegral, this.lblVipMoney, this.lblML, this.lblMLAmt, this.uTotalAmt });
            this.pnlBottom = new Panel();
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Height = 100;
            this.pnlBottom.Controls.Add(flow);

            this.pnlLeft = new Panel();
            this.pnlLeft.Dock = DockStyle.Fill;
            this.pnlLeft.Controls.Add(this.dgvItemInfo);
            this.pnlLeft.Controls.Add(this.pnlBottom);

            this.picQCLeft = NewPicture();
            this.pnlQCLeft = new Panel();
            this.pnlQCLeft.Dock = DockStyle.Top;
            this.pnlQCLeft.Height = 300;
            this.pnlQCLeft.Visible = false;
            this.pnlQCLeft.Controls.Add(this.picQCLeft);

            this.picQRCode = NewPicture();
            this.lblPayName = NewLabel("", font);
            this.lblPayName.Dock = DockStyle.Bottom;
            this.pnlQRCode = new Panel();
            this.pnlQRCode.Dock = DockStyle.Top;
            this.pnlQRCode.Height = 300;
            this.pnlQRCode.Visible = false;
            this.pnlQRCode.Controls.Add(this.picQRCode);
            this.pnlQRCode.Controls.Add(this.lblPayName);

            this.lblYinShou = NewLabel("", font);
            this.lblYiShou = NewLabel("", font);
            this.lblDaiShou = NewLabel("", font);
            this.lblZhaoLing = NewLabel("", font);
            FlowLayoutPanel flowSK = new FlowLayoutPanel();
            flowSK.Dock = DockStyle.Fill;
            flowSK.FlowDirection = FlowDirection.TopDown;
            flowSK.Controls.AddRange(new Control[] { this.lblYinShou, this.lblYiShou, this.lblDaiShou, this.lblZhaoLing });
            this.pnlShouKuan = new Panel();
            this.pnlShouKuan.Dock = DockStyle.Top;
            this.pnlShouKuan.Height = 160;
            this.pnlShouKuan.Visible = false;
            this.pnlShouKuan.Controls.Add(flowSK);

            this.picItem = NewPicture();
            this.picItem.Dock = DockStyle.Top;
            this.picItem.Height = 240;
            this.picItem.Visible = false;

            this.pnlWebGG = new Panel();
            this.pnlWebGG.Dock = DockStyle.Fill;
            this.pnlWebGG.Visible = false;

            this.pnlSide = new Panel();
            this.pnlSide.Dock = DockStyle.Right;
            this.pnlSide.Width = 360;
            this.pnlSide.Controls.Add(this.pnlWebGG);
            this.pnlSide.Controls.Add(this.picItem);
            this.pnlSide.Controls.Add(this.pnlShouKuan);
            this.pnlSide.Controls.Add(this.pnlQRCode);
            this.pnlSide.Controls.Add(this.pnlQCLeft);

            this.picQCRight = NewPicture();
            this.pnlQCRight = new Panel();
            this.pnlQCRight.Dock = DockStyle.Fill;
            this.pnlQCRight.Controls.Add(this.picQCRight);

            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlSide);
            this.Controls.Add(this.pnlQCRight);
            this.pnlQCRight.BringToFront();

            this.Name = "FrmDisplay";
            this.Text = "客显";
            this.BackColor = Color.White;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        private void AddColumn(string name, string header, string property, int width)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.Name = name;
            col.HeaderText = header;
            col.DataPropertyName = property;
            col.Width = width;
            this.dgvItemInfo.Columns.Add(col);
        }

        private static Label NewLabel(string text, Font font)
        {
            Label lbl = new Label();
            lbl.Text = text;
            lbl.Font = font;
            lbl.AutoSize = true;
            return lbl;
        }

        private static PictureBox NewPicture()
        {
            PictureBox pic = new PictureBox();
            pic.Dock = DockStyle.Fill;
            pic.SizeMode = PictureBoxSizeMode.Zoom;
            return pic;
        }

        /// <summary>
        /// Runs the action on the window's thread.
        /// </summary>
        private void OnUiThread(Action action)
        {
            if (this.InvokeRequired)
                this.Invoke(action);
            else
                action();
        }

        /// <summary>
        /// 网页广告: a blank address hides the advertisement area.
        /// </summary>
        public void SetWebGG(string url)
        {
            OnUiThread(() =>
            {
                if (string.IsNullOrWhiteSpace(url))
                {
                    this.pnlWebGG.Visible = false;
                    return;
                }
                if (this.webGG == null)
                {
                    this.webGG = new WebBrowser();
                    this.webGG.Dock = DockStyle.Fill;
                    this.webGG.ScriptErrorsSuppressed = true;
                    this.pnlWebGG.Controls.Add(this.webGG);
                }
                this.pnlWebGG.Visible = true;
                this.webGG.Navigate(url);
            });
        }

        /// <summary>
        /// 支付二维码: shows the code with the payment's name and amount; no code hides it.
        /// </summary>
        public void SetQRCode(Image qcCode, string payName, decimal payAmt)
        {
            OnUiThread(() =>
            {
                this.picQRCode.Image = qcCode;
                this.lblPayName.Text = string.Format("{0}：{1}", payName, payAmt.ToString("0.00"));
                this.pnlQRCode.Visible = qcCode != null;
            });
        }

        /// <summary>
        /// 收款信息: 应收, 已收, 待收 and 找零 while isShow is true.
        /// </summary>
        public void SetDisShouKuan(bool isShow, string yinsamt, string yishousamt, string daishou, string zhaol)
        {
            OnUiThread(() =>
            {
                this.lblYinShou.Text = string.Format("应收：{0}", yinsamt);
                this.lblYiShou.Text = string.Format("已收：{0}", yishousamt);
                this.lblDaiShou.Text = string.Format("待收：{0}", daishou);
                this.lblZhaoLing.Text = string.Format("找零：{0}", zhaol);
                this.pnlShouKuan.Visible = isShow;
            });
        }

        /// <summary>
        /// 商品图片: the item's local picture (file\Images\softid\OtherPic_big); none is shown when
        /// the item has no picture on this machine.
        /// </summary>
        public void SetItemImg(string itemid)
        {
            PicPath picPath = new BizItemSelfSrv().GetLocalPicPath(itemid);
            Image img = null;
            if (picPath != null && !string.IsNullOrEmpty(picPath.bigPic) && File.Exists(picPath.bigPic))
                img = Image.FromFile(picPath.bigPic);
            OnUiThread(() =>
            {
                this.picItem.Image = img;
                this.picItem.Visible = img != null;
            });
        }
    }
}
