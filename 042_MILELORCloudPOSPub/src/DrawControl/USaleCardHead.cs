/*
 * Shows the header of a sale cart: member number, name, points and balance, salesperson, operator,
 * and a strip with the sheet number and a remark picture. The property setters store their value
 * in a backing field and push it into the matching label through SetText, while the OperId and
 * SheetNo getters read the label text back. The remark picture's click is passed on through the
 * ReMark_Click event. panelLineEx1's paint handler draws boxed captions at the bottom centre when
 * practice mode or the invoice-QR flag is on.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    /// <summary>
    /// 购物车头部
    /// </summary>
    public partial class USaleCardHead : UserControl
    {
        #region 属性
        /// <summary>
        /// 营业员
        /// </summary>
        private string _SaleMan = "";
        /// <summary>
        /// The getter returns the stored field, not the label text.
        /// </summary>
        public string SaleMan
        {
            get
            {
                return _SaleMan;
            }
            set
            {
                _SaleMan = value;
                lblSaleMan.SetText(value);

            }
        }
        /// <summary>
        /// 会员卡号
        /// </summary>
        private string _txtVipNo = "";
        public string txtVipNo
        {
            get
            {
                return _txtVipNo;
            }
            set
            {
                _txtVipNo = value;
                lblVipNo.SetText(value);

            }
        }

        /// <summary>
        /// 会员名称
        /// </summary>
        private string _VipName = "";
        public string VipName
        {
            get
            {
                return _VipName;
            }
            set
            {
                _VipName = value;
                lblVipName.SetText(value);

            }
        }

        /// <summary>
        /// 会员积分
        /// </summary>
        private decimal? _vipIntegral = 0m;
        public decimal? vipIntegral
        {
            get
            {
                return _vipIntegral;
            }
            set
            {
                _vipIntegral = value;
                // A null value is stored as zero, so after any set the getter returns a value and
                // the label shows "0.00".
                if (_vipIntegral == null)
                    _vipIntegral = 0m;
                // Two-decimal format: 12.5 is shown as "12.50" and 3 as "3.00".
                lblvipIntegral.SetText(_vipIntegral.Value.ToString("0.00"));

            }
        }
        /// <summary>
        /// 会员余额
        /// </summary>
        private decimal? _vipMoeny = 0m;
        public decimal? vipMoeny
        {
            get
            {
                return _vipMoeny;
            }
            set
            {
                _vipMoeny = value;
                if (_vipMoeny == null)
                    _vipMoeny = 0m;
                lblvipMoeny.SetText(_vipMoeny.Value.ToString("0.00"));
            }
        }
        private string _operId = "";
        public string OperId
        {
            get
            {
                // Reads the label, not _operId, so before any set it returns the label's
                // design-time text.
                return lblOper.Text;
            }
            set
            {
                _operId = value;
                lblOper.SetText(_operId);
            }
        }

        private string _MianSheetno = "销售单";
        public string MianSheetno
        {
            get
            {
                return _MianSheetno;
            }
            set
            {
                _MianSheetno = value;
                lblMianSheetno.SetText(_MianSheetno);
            }
        }

        /// <summary>
        ///获取或设置单号
        /// </summary>
        private string _SheetNo = "991001-141209-00001";
        public string SheetNo
        {
            get
            {
                // Returns the label text trimmed, so a value set with surrounding spaces comes
                // back without them.
                return lblSheetNo.Text.Trim();
            }
            set
            {
                _SheetNo = value;
                lblSheetNo.SetText(_SheetNo);
                // Repaints the label at once instead of waiting for the next paint cycle.
                lblSheetNo.Refresh();
            }
        }

        #endregion

        /// <summary>
        /// Raised from picReMark_Click with the picture box as sender; nothing happens if no
        /// handler is attached.
        /// </summary>
        public event Action<object, EventArgs> ReMark_Click;

        /// <summary>
        /// Read only when panelLineEx1 paints, so changing it shows up on the panel's next repaint.
        /// </summary>
        public bool isPrintInvoinceQrCode = false;

        /// <summary>
        /// Height and width of the screen holding the control, taken once when it is constructed.
        /// </summary>
        int SH = 0, SW = 0;

        /// <summary>
        /// The font last given to both sheet-number labels, kept so the next resize can dispose it
        /// after replacing it.
        /// </summary>
        private Font _headFont;

        public USaleCardHead()
        {
            InitializeComponent();
            var screen = Screen.FromControl(this);
            SH = screen.Bounds.Height;
            SW = screen.Bounds.Width;
        }

        private void USaleCardHead_Load(object sender, EventArgs e)
        {
        }

        private void piccarhead_Paint(object sender, PaintEventArgs e)
        {
        }

        private void USaleCardHead_Resize(object sender, EventArgs e)
        {
        }

        private void lblSheetNo_Click(object sender, EventArgs e)
        {

        }

        private void picReMark_Click(object sender, EventArgs e)
        {
            if (ReMark_Click != null)
                ReMark_Click(sender, e);
        }



        private void piccarhead_Resize(object sender, EventArgs e)
        {

        }



        private void panel1_Resize(object sender, EventArgs e)
        {
            var primaryScreen = Screen.FromControl(this);
            int primaryScreenHeight = primaryScreen.Bounds.Height;
            int primaryScreenWidth = primaryScreen.Bounds.Width;
            // 12 pt by default and 7 pt when the screen is at most 800 wide, so an 800x600 screen
            // gets 7 pt.
            var f = new Font(lblSheetNo.Font.FontFamily, 12);
            if (primaryScreenWidth <= 800)
            {
                f.Dispose();
                f = new Font(lblSheetNo.Font.FontFamily, 7);
            }
            // Both labels share one Font instance, and the previous one is disposed only after
            // neither label uses it any more.
            this.lblMianSheetno.Font = this.lblSheetNo.Font = f;
            if (_headFont != null)
                _headFont.Dispose();
            _headFont = f;

            var graphics = Graphics.FromHwnd(this.Handle);
            // Measures a fixed sample number rather than the current text, so the centring does
            // not change when the sheet number changes.
            var sf = new SizeF(graphics.MeasureString("991001-141209-00001", f));
            graphics.Dispose();
            // Centres the caption and number as a pair: with panel width 464, caption 62 and
            // measured width 177, px = (464 - 62 - 177) / 2 = 112, and the number starts at 112 +
            // 62 + 1 = 175.
            int px = (panel1.Width - lblMianSheetno.Width - sf.Width.ToIntEx()) / 2;
            int py = (panel1.Height - sf.Height.ToIntEx()) / 2;
            lblSheetNo.Location = new Point(px + lblMianSheetno.Width + 1, py);
            lblMianSheetno.Location = new Point(px, py);
        }

        private void panelLineEx1_Paint(object sender, PaintEventArgs e)
        {
            // The practice-mode caption is drawn in a thin box at the bottom centre of the panel.
            if (SysPara.IsExercisePay)
            {
                string words = "练习收银";

                Font f = new Font("宋体", 23);
                float sw = e.Graphics.MeasureString(words, f).Width;
                float sh = e.Graphics.MeasureString(words, f).Height;
                SolidBrush b = new SolidBrush(Color.FromArgb(50, 50, 50));
                Pen p = new Pen(b, 1f);
                // The box is 2 pixels above the text, so its top edge clears the glyphs.
                e.Graphics.DrawRectangle(p, new Rectangle(((panelLineEx1.Width - sw) / 2).ToIntEx(), (panelLineEx1.Height - sh - 2).ToIntEx(), sw.ToIntEx(), sh.ToIntEx()));
                e.Graphics.DrawString(words, f, b, ((panelLineEx1.Width - sw) / 2), (panelLineEx1.Height - sh));
                p.Dispose();
                b.Dispose();
                f.Dispose();
            }
            // Uses the same position as the practice caption, so when both flags are on this
            // caption is drawn over it.
            if (isPrintInvoinceQrCode)
            {
                string words = "打印发票二维码";

                Font f = new Font("宋体", 23);
                float sw = e.Graphics.MeasureString(words, f).Width;
                float sh = e.Graphics.MeasureString(words, f).Height;
                SolidBrush b = new SolidBrush(Color.FromArgb(50, 50, 50));
                Pen p = new Pen(b, 1f);
                e.Graphics.DrawRectangle(p, new Rectangle(((panelLineEx1.Width - sw) / 2).ToIntEx(), (panelLineEx1.Height - sh - 2).ToIntEx(), sw.ToIntEx(), sh.ToIntEx()));
                e.Graphics.DrawString(words, f, b, ((panelLineEx1.Width - sw) / 2), (panelLineEx1.Height - sh));
                p.Dispose();
                b.Dispose();
                f.Dispose();
            }
        }




    }
}
