/*
 * Draws a selectable rounded card that shows a recharge amount and a description taken from a
 * vip_fullgiveResult, or a fixed label when IsMore is set. A click, the Enter key or gaining focus
 * (except on the IsMore card) marks the card checked and clears Checked on every other
 * VipExchangeItem under the same parent, so one card per container stays selected. Each paint
 * first clips the control to a rounded region filled with the border color. It then fills and
 * strokes a white rounded path and draws the text on top. Checked picks which border and
 * description colors are used.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using MILELOR.Utility;
using System.ComponentModel;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.ControlEx
{
    public class VipExchangeItem : UserControl
    {
        #region 属性
        /// <summary>
        /// Used as the width and height of each corner arc's bounding box, in both the clip region
        /// and the drawn outline, so changing it reshapes both.
        /// </summary>
        private int _cornerRadius = 10;
        private vip_fullgiveResult fullgiveResult;

        public vip_fullgiveResult FullgiveResult
        {
            get { return fullgiveResult; }
            // Copies the record's fields into the display properties and always clears Checked.
            // full_amt and give_amt must hold values, because Nullable.Value throws when empty.
            // The Amt, GiveAmt and Description setters don't invalidate, so the repaint comes from
            // the Checked setter's Invalidate call.
            set
            {
                fullgiveResult = value;
                if (value != null)
                {
                    Description = value.full_name;
                    Amt = value.full_amt.Value;
                    GiveAmt = value.give_amt.Value;
                    Checked = false;
                }
                else
                {
                    // A null record resets the card to empty text and zero amounts instead of
                    // keeping the previous values.
                    Description = string.Empty;
                    Amt = decimal.Zero;
                    GiveAmt = decimal.Zero;
                    Checked = false;
                }
            }
        }
        /// <summary>
        /// The control owns these fonts and disposes them in Dispose. DrawText uses them both to
        /// measure and to draw.
        /// </summary>
        private Font AmtFont = new Font("黑体", 20, FontStyle.Regular);
        private Font DescFont = new Font("黑体", 11, FontStyle.Regular);
        /// <summary>
        /// Makes DrawText show the fixed label instead of the amount and description, and stops
        /// OnEnter from selecting the card.
        /// </summary>
        public bool IsMore=false;
        #endregion
        #region 定义自定义属性
        //初始化属性
        private bool _checked = false;
        private decimal amt = 0;
        private decimal giveAmt = 0;
        private string description = string.Empty;
        /// <summary>
        /// The border colors are read twice per paint: once to fill the clip region and once to
        /// stroke the outline.
        /// </summary>
        private Color lostBorderColor = Color.FromArgb(165, 172, 181);
        private Color gotBorderColor = Color.YellowGreen;
        private Color amtColor = Color.Black;
        private Color lostDescriptionColor = Color.Black;
        private Color gotDescriptionColor = Color.Blue;
        private DockStyle _borderType = DockStyle.None;
        /// <summary>
        /// Inset in pixels that DrawLine uses to offset edges from the control bounds.
        /// </summary>
        private int _gap = 1;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 按钮状态，true选择，false 不选择
        /// </summary>
        [Category("按钮状态，true选择，false 不选择"), Browsable(true), DefaultValue(typeof(bool), "false")]
        [Description("文本颜色.")]
        public bool Checked { get { return _checked; } set { _checked = value; Invalidate(); } }

        /// <summary>
        /// Painted in the center with a currency sign and two decimals through Utils.ToStringAmtEx.
        /// GiveAmt is stored but not read by the paint code.
        /// </summary>
        [Category("金额"), Description("充值金额")]
        public decimal Amt { get { return amt; } set { amt = value; } }

        [Category("金额"), Description("赠送金额")]
        public decimal GiveAmt { get { return giveAmt; } set { giveAmt = value; } }

        /// <summary>
        /// Drawn at the bottom left in the description color chosen by Checked.
        /// </summary>
        public string Description { get { return description; } set { description = value; } }

        [Category("边框颜色"), Description("未选中边框颜色")]
        public Color LostBorderColor { get { return lostBorderColor; } set { lostBorderColor = value; Invalidate(); } }
       
        [Category("边框颜色"), Description("选中边框颜色")]
        public Color GotBorderColor { get { return gotBorderColor; } set { gotBorderColor = value; Invalidate(); } }

        [Category("金额颜色"), Description("充值金额颜色")]
        public Color AmtColor { get { return amtColor; } set { amtColor = value; Invalidate(); } }

        [Category("描述颜色"), Description("未选中描述颜色")]
        public Color LostDescriptionColor { get { return lostDescriptionColor; } set { lostDescriptionColor = value; Invalidate(); } }
       
        [Category("金额颜色"), Description("选中描述颜色")]
        public Color GotDescriptionColor { get { return gotDescriptionColor; } set { gotDescriptionColor = value; Invalidate(); } }


        /// <summary>
        /// 显示边框
        /// </summary>
        [Browsable(true), Description("显示边框")]
        public DockStyle BorderType { get { return _borderType; } set { _borderType = value; Validate(); } }

        /// <summary>
        /// 边框内距离
        /// </summary>
        [Browsable(true), Description("边框内距离")]
        public int Grp { get { return _gap; } set { _gap = value; } }
        #endregion

        /// <summary>
        /// UserPaint with double buffering makes the Paint handler draw everything. ResizeRedraw
        /// repaints on resize, which rebuilds the rounded region. Selectable lets the card take
        /// focus, so OnEnter and OnKeyDown can fire. UpdateStyles applies the new styles.
        /// </summary>
        public VipExchangeItem()
        {
            InitializeComponent();
            SetStyle(ControlStyles.AllPaintingInWmPaint |
           ControlStyles.DoubleBuffer |
           ControlStyles.OptimizedDoubleBuffer |
           ControlStyles.ResizeRedraw |
           ControlStyles.Selectable |
           ControlStyles.SupportsTransparentBackColor |
           ControlStyles.UserPaint, true);
            UpdateStyles();
        }

        /// <summary>
        /// FullgiveResult is assigned before IsMore, so the record's fields are copied even for the
        /// IsMore card; the else-if branch then copies the same fields a second time.
        /// </summary>
        public VipExchangeItem(vip_fullgiveResult fullgiveResult, bool isMore = false)
            : this()
        {
            this.BackColor = Color.White;
            this.FullgiveResult = fullgiveResult;
            this.IsMore = isMore;
            if (IsMore)
            {          
                Invalidate();
            }
            else if (fullgiveResult != null)
            {
                Description = fullgiveResult.full_name;
                Amt = fullgiveResult.full_amt.Value;
                GiveAmt = fullgiveResult.give_amt.Value;
                Checked = false;
            }

            // Sets BorderType to Fill after the content is set up.
            this.BorderType = DockStyle.Fill;
        }

        #region "用户代码，初始化 UserControl"
            //觸發單元格單擊
        public void OnSelect()
        {
            // Passes null event args, so Click subscribers must tolerate a null EventArgs when
            // selection comes from code.
            OnClick(null);
        }

      

        protected override void OnClick(EventArgs e)
        {
            // Selection happens before base.OnClick raises Click, so handlers already see this
            // card checked and its siblings cleared.
            CheckMe();
            base.OnClick(e);
        }


        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Enter selects the card like a mouse click, passing the key args through as
                    // plain EventArgs.
                    OnClick(e);
                    break;
                default:
                    break;
            }

            base.OnKeyDown(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            // Tabbing onto an ordinary card selects it at once. The IsMore card only reacts to a
            // click or to Enter.
            if (!IsMore)
            {
                OnClick(e);
            }
            base.OnEnter(e);
        }
        /// <summary>
        /// Requires a parent, since Parent is dereferenced directly. Only direct children of that
        /// parent that are VipExchangeItem get unchecked, which gives radio-button behaviour inside
        /// one container.
        /// </summary>
        private void CheckMe()
        {
            this.Checked = true;
            var otherUCs = this.Parent.Controls.OfType<VipExchangeItem>();
            foreach (var item in otherUCs)
            {
                if (item != this)
                {
                    item.Checked = false;
                }
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // The fonts are released only on the disposing path, together with the designer
                // container.
                AmtFont.Dispose();
                DescFont.Dispose();
            }
            base.Dispose(disposing);     
        }


        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // VipExchangeItem
            // 
            this.Name = "VipExchangeItem";
            this.Size = new System.Drawing.Size(180, 80);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.VipExchangeItem_Paint);
            this.ResumeLayout(false);

        }
        #endregion

        




        /// <summary>
        /// SetWindowRegion runs first: it clips the control and fills the whole rounded shape with
        /// the border color. The white path drawn afterwards covers that fill, and its stroke
        /// supplies the visible border. Exceptions are logged and swallowed, so a failed paint can
        /// leave a partial drawing.
        /// </summary>
        private void VipExchangeItem_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                SetWindowRegion(g);
                Color color = LostBorderColor;
                if (this.Checked)
                    color = GotBorderColor;
                Rectangle rect = this.ClientRectangle;
                using (Pen pen = new Pen(color, 1))
                using (GraphicsPath path = new GraphicsPath())
                using (SolidBrush whiteBrush = new SolidBrush(Color.White))
                {
                path.AddArc(0, 0, _cornerRadius, _cornerRadius, 180, 90);
                // The arcs end one pixel short of the right and bottom edges so the stroke stays
                // inside the client area. For a 180×80 control with radius 10, the right arcs
                // start at x=169 and the bottom arcs at y=69.
                path.AddArc(rect.Width - _cornerRadius - 1, 0, _cornerRadius, _cornerRadius, 270, 90);
                path.AddArc(rect.Width - _cornerRadius - 1, rect.Height - _cornerRadius - 1, _cornerRadius, _cornerRadius, 0, 90);
                path.AddArc(0, rect.Height - _cornerRadius - 1, _cornerRadius, _cornerRadius, 90, 90);
                path.CloseFigure();
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.FillPath(whiteBrush, path);
                e.Graphics.DrawPath(pen, path);
                // The text is drawn last so it sits on top of the white fill.
                DrawText(g);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; the stack trace is dropped.
                Utility.Log.WriteLog(typeof(VipExchangeItem), ex.Message);
            }
        }

        /// <summary>
        /// 绘制文本
        /// </summary>
        /// <param name="g"></param>
        private void DrawText(Graphics g)
        {
            // Both branches center the large text horizontally and lift it 10 px above the
            // vertical center. Convert.ToInt32 rounds the measured width before 10 px of padding
            // is added. A 90.4-px string in a 180-px card gives a 100-px box at x=40.
            if (IsMore)
            {
                //绘制中间的文字
                string amTStr="更多";
                int amtStrWidth = Convert.ToInt32(g.MeasureString(amTStr, AmtFont).Width) + 10;
                int amtStrHeight = Convert.ToInt32(g.MeasureString(amTStr, AmtFont).Height);
                StringFormat stringAmtFormat = StringFormatAlignment(ContentAlignment.MiddleCenter);

                int amtX = (Width - amtStrWidth) / 2;
                int amtY = (Height - amtStrHeight) / 2-10;
                Rectangle rectAmtStrAmt = new Rectangle(amtX, amtY, amtStrWidth, amtStrHeight);
                using (SolidBrush amtBrush = new SolidBrush(AmtColor))
                    g.DrawString(amTStr, AmtFont, amtBrush, rectAmtStrAmt, stringAmtFormat);
                // Each StringFormat comes new from StringFormatAlignment, and the caller owns it,
                // so it is disposed here.
                stringAmtFormat.Dispose();
            }
            else
            {
                //绘制中间的金额
                string amtStr = "￥" + Utils.ToStringAmtEx(Amt,2);
                int amtStrWidth = Convert.ToInt32(g.MeasureString(amtStr, AmtFont).Width) + 10;
                int amtStrHeight = Convert.ToInt32(g.MeasureString(amtStr, AmtFont).Height);
                StringFormat stringAmtFormat = StringFormatAlignment(ContentAlignment.MiddleCenter);

                int amtX = (Width - amtStrWidth) / 2;
                int amtY = (Height - amtStrHeight) / 2-10;
                Rectangle rectAmtStrAmt = new Rectangle(amtX, amtY, amtStrWidth, amtStrHeight);
                using (SolidBrush amtBrush = new SolidBrush(AmtColor))
                    g.DrawString(amtStr, AmtFont, amtBrush, rectAmtStrAmt, stringAmtFormat);
                stringAmtFormat.Dispose();

                //绘制描述
                Color descColor = LostDescriptionColor;
                // The description color follows Checked, while the amount color stays the same in
                // both states.
                if (this.Checked)
                    descColor = GotDescriptionColor;

                int descStrWidth = Convert.ToInt32(g.MeasureString(Description, DescFont).Width) + 10;
                int descStrHeight = Convert.ToInt32(g.MeasureString(Description, DescFont).Height);

                amtX = 10;
                // Places the box one and a half text heights above the bottom, using integer
                // division. With Height 80 and a text height of 17, y = 80 − 17 − 8 = 55, so the
                // text ends at 72.
                amtY = this.Height - descStrHeight - descStrHeight / 2;
                // The format variable is reused for the description, so the second StringFormat is
                // disposed separately below.
                stringAmtFormat = StringFormatAlignment(ContentAlignment.BottomLeft);
                rectAmtStrAmt = new Rectangle(amtX, amtY, descStrWidth, descStrHeight);
                using (SolidBrush descBrush = new SolidBrush(descColor))
                    g.DrawString(Description, DescFont, descBrush, rectAmtStrAmt, stringAmtFormat);
                stringAmtFormat.Dispose();
            }


        }

        /// <summary>
        /// 绘制Line
        /// </summary>
        /// <param name="pe"></param>
        private void DrawLine(Graphics pe)
        {
            // Draws only the edge or edges picked by BorderType, inset by _gap. It takes its color
            // from Checked, like the rounded outline does.
            try
            {
                Color color = LostBorderColor;
                if (this.Checked)
                    color = GotBorderColor;
                Pen myPen = new Pen(color,1);
                switch (_borderType)
                {
                    case DockStyle.Top:
                        pe.DrawLine(myPen, 0, 0, this.Width - _gap, 0);
                        pe.DrawLine(myPen, 0, 0, this.Width - (_gap - 1), 0);
                        break;
                    case DockStyle.Left:
                        pe.DrawLine(myPen, 0, 0, 0, this.Height - _gap);
                        break;
                    case DockStyle.Right:
                        pe.DrawLine(myPen, this.Width - _gap, 0, this.Width - _gap, this.Height - _gap);
                        break;
                    case DockStyle.Bottom:
                        pe.DrawLine(myPen, 0, this.Height - _gap, this.Width - _gap, this.Height - _gap);
                        break;
                    case DockStyle.Fill:
                        // Fill draws a rectangle inset by _gap on every side. With gap 1 on a
                        // 180×80 control, that is (1,1,178,78).
                        pe.DrawRectangle(myPen, _gap, _gap, this.Width-(_gap*2),this.Height-(_gap*2) );
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(Bntex), ex.Message);
            }

        }

        #region 格式
        /// <summary>
        /// 设置文本格式
        /// </summary>
        /// <param name="textalign"></param>
        /// <returns></returns>
        private StringFormat StringFormatAlignment(ContentAlignment textalign)
        {
            // Maps the nine-cell ContentAlignment grid onto StringFormat: the row sets
            // LineAlignment (vertical) and the column sets Alignment (horizontal). Any value
            // outside the nine leaves both at their Near defaults. The caller must dispose the
            // result.
            StringFormat stringformat = new StringFormat();
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    stringformat.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    stringformat.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    stringformat.LineAlignment = StringAlignment.Far;
                    break;

            }
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    stringformat.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    stringformat.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    stringformat.Alignment = StringAlignment.Far;
                    break;
            }
            return stringformat;
        }

        /// <summary>
        /// 设置窗体背景区域
        /// </summary>
        /// <param name="g"></param>
        private void SetWindowRegion(Graphics g)
        {
            System.Drawing.Drawing2D.GraphicsPath FormPath;
            // The rectangle starts at (−1,−1) so the region reaches slightly past the top and left
            // edges. For 180×80 it is (−1,−1,181,80), giving Right 180 and Bottom 79.
            Rectangle rect = new Rectangle(-1, -1, this.Width + 1, this.Height);
            FormPath = GetRoundedRectPath(rect, _cornerRadius, g);
            Region oldRegion = this.Region;
            this.Region = new Region(FormPath);
            FormPath.Dispose();
            // The old region is disposed only after the new one has been assigned, so the control
            // never holds a disposed region.
            if (oldRegion != null && oldRegion != this.Region)
                oldRegion.Dispose();
        }
        /// <summary>
        /// Moves a radius-sized box to each corner in clockwise order. For the bottom corners the
        /// box grows by one pixel. With rect (−1,−1,181,80) and radius 10, the boxes are
        /// (−1,−1,10,10), (170,−1,10,10), (170,69,11,11) and (−1,69,11,11). The path is also filled
        /// with the border color on g as a side effect, and the caller disposes the returned path.
        /// </summary>
        private GraphicsPath GetRoundedRectPath(Rectangle rect, int radius, Graphics g)
        {
            Rectangle content = new Rectangle(rect.Location, new Size(radius, radius));
            GraphicsPath path = new GraphicsPath();
            path.AddArc(content, 180, 90);
            content.X = rect.Right - radius;
            path.AddArc(content, 270, 90);
            content.Y = rect.Bottom - radius;
            content.Width += 1;
            content.Height += 1;
            path.AddArc(content, 360, 90);
            content.X = rect.Left;
            path.AddArc(content, 90, 90);
            path.CloseFigure();

            Color color = LostBorderColor;
            if (this.Checked)
                color = GotBorderColor;
            using (SolidBrush lineBrush = new SolidBrush(color))
            {
                g.FillPath(lineBrush, path);
            }
            return path;
        }

        #endregion

        protected override void WndProc(ref Message m)
        {
            // Message 0x0014 is dropped without calling the base handler; every other message goes
            // through base.WndProc.
            switch (m.Msg)
            {
                case 0x0014:
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
    }
}
