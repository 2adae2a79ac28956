/*
 * Paints one shopping-list row on a Label: a serial number, a red status badge, barcode, item
 * name, unit price, quantity with unit and line total, all taken from orderItemControl. OnPaint
 * picks the fast-modify layout when orderItemControl.IsFastModify is true, otherwise the normal
 * layout. Column x positions come from TitleX: the normal layout reads TitleX[0] through
 * TitleX[4], the fast-modify layout reads TitleX[0] through TitleX[3]. Setting orderItemControl or
 * Sort invalidates the row. Checked only swaps the background colour. RefreshInvalidate lets a
 * caller send one GUID to many rows so that only the matching row repaints.
 */
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Utility;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    public class ShoppingControl : Label
    {
        /// <summary>
        /// Created by InitializeComponent and disposed in Dispose(bool).
        /// </summary>
        private IContainer components = null;

        public ShoppingControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding the control to the given container means disposing the container also disposes
        /// this control.
        /// </summary>
        public ShoppingControl(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        public Point InitialLocation
        {
            get;
            set;
        }

        bool _checked = false;
        [Category("按钮状态，true选择，false 不选择")]
        [Browsable(true)]
        [DefaultValue(typeof(bool), "false")]
        [Description("文本颜色.")]
        public bool Checked
        {
            get
            {
                return _checked;
            }
            set
            {
                // Only the background colour changes here; the BackColor assignment in DrawBack is
                // what makes WinForms repaint.
                _checked = value;
                DrawBack();
            }
        }

        /// <summary>
        /// Pixel x offsets of the columns. Index 0 holds the serial number and badge, 1 the barcode
        /// and name start, 2 the unit price (and the barcode's right edge), 3 the quantity and 4
        /// the total.
        /// </summary>
        public int[] TitleX { get; set; }

        private OrderItemControl _orderItemControl;
        public OrderItemControl orderItemControl
        {
            get { return _orderItemControl; }
            set
            {
                _orderItemControl = value;
                this.Invalidate();
            }
        }


        /// <summary>
        /// Drawn as the row's serial number, so it starts at 1.
        /// </summary>
        int _Sort = 1;
        public int Sort
        {
            get { return _Sort; }
            set
            {
                _Sort = value;
                this.Invalidate();
            }
        }
        

        /// <summary>
        /// 当 GUID 与当前行一致时重绘
        /// </summary>
        /// <param name="GUID"></param>
        public void RefreshInvalidate(string GUID)
        {
            // Only the row whose item GUID equals the argument repaints; all other rows ignore the
            // call.
            if (GUID == this.orderItemControl.GUID)
            {
                this.Invalidate();
            }

        }
       


        /// <summary>
        /// 设置选择以后的背景
        /// </summary>
        void DrawBack()
        {
            if (Checked)
            {
                // When unchecked the colour is Transparent, so the parent's background shows
                // through.
                this.BackColor = Color.FromArgb(213, 225, 242);
            }
            else
            {
                this.BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// 按当前模式绘制
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // With a null orderItemControl, the ?? false makes the normal layout paint.
            if (orderItemControl?.IsFastModify ?? false)
            {
                DrawFastModifyPrice(e);
            }
            else
            {
                DrawNormal(e);
            }
        }

        private void DrawNormal(PaintEventArgs e)
        {
            // Multiplier that shows exchanged goods as negative amounts; for example, a price of
            // 12.5 prints as "@-12.5".
            int cih = -1;

            #region 绘制背景加黑线

            var graph = e.Graphics;
            graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            using (Pen pen = new Pen(Color.FromArgb(151, 151, 151), 1))
            {
                // The separator sits at Height - 1 so it stays inside the client area.
                graph.DrawLine(pen, new Point(0, this.Height - 1), new Point(this.Width, this.Height - 1));
            }

            #endregion
            #region 绘制序号
            var normalBrush = Color.FromArgb(96, 96, 96);

            Font seriaFont = new Font("微软雅黑", 10f);
            SolidBrush normalTextBrush = new SolidBrush(normalBrush);
            StringFormat nearFormat = new StringFormat() { Alignment = StringAlignment.Near };

            //用于计算偏移量;
            var seriaMeasure = e.Graphics.MeasureString(Sort.ToStringEx(), seriaFont);


            e.Graphics.DrawString(Sort.ToStringEx(), seriaFont,
                normalTextBrush, new PointF(TitleX[0], 5));

            #endregion 绘制序号
            // Only the first matching badge is drawn, in the lower half at TitleX[0]. The order is
            // exchange, return, give, SpecialType "LQ", spec sheet or itemcs_flag "1", then
            // discount, so an item that is both exchanged and returned shows the exchange badge.
            if (orderItemControl?.ExchangeGoods ?? false)
                e.Graphics.DrawString("换", seriaFont,
                        Brushes.Red, new PointF(TitleX[0], this.Height / 2 + 5));
            else if (orderItemControl?.ReturnGoods ?? false)
                e.Graphics.DrawString("退", seriaFont,
                        Brushes.Red, new PointF(TitleX[0], this.Height / 2 + 5));
            else if (orderItemControl?.Give ?? false)
            {
                e.Graphics.DrawString("赠", seriaFont,
                    Brushes.Red, new PointF(TitleX[0], this.Height / 2 + 5));
            }
            else if (orderItemControl?.SpecialType == "LQ")
                e.Graphics.DrawString("券", seriaFont,
                        Brushes.Red, new PointF(TitleX[0], this.Height / 2 + 5));
            else if (!string.IsNullOrEmpty(orderItemControl?.SpecSheet)
                    && orderItemControl?.SpecialType != "LQ"
                    || orderItemControl?.bi_T_Item_Info?.itemcs_flag == "1")
            {
                // Reaching this branch means orderItemControl is non-null, because both conditions
                // above evaluate to null or false without it.
                if (orderItemControl.IsResultGive)
                    e.Graphics.DrawString("送", seriaFont,
                        Brushes.Red, new PointF(TitleX[0], this.Height / 2 + 5));
                else
                    e.Graphics.DrawString("促", seriaFont,
                        Brushes.Red, new PointF(TitleX[0], this.Height / 2 + 5));
            }
            else if (orderItemControl?.Price < orderItemControl?.bi_T_Item_Info?.ActualOriginalPrice(""))
                e.Graphics.DrawString("折", seriaFont,
                    Brushes.Red, new PointF(TitleX[0], this.Height / 2 + 5));


            //货号
            var barCode = orderItemControl?.bi_T_Item_Info?.unit_type == "B" ? orderItemControl?.bi_T_Item_Info?.big_barcode : orderItemControl?.bi_T_Item_Info?.item_barcode;
            Font barcodeFont = new Font("微软雅黑", 9f);
            var barcodeMeasure = e.Graphics.MeasureString(barCode, barcodeFont);
            // The barcode is clipped to the cell running from TitleX[1] to TitleX[2].
            var barCodeRect = new Rectangle(TitleX[1], 5, (TitleX[2] - TitleX[1]).ToIntEx(), barcodeMeasure.Height.ToIntEx());
            e.Graphics.DrawString(barCode, barcodeFont,
                normalTextBrush, barCodeRect, nearFormat);

            // Starts as the measure of an empty string. The original-price and name widths below
            // subtract this value even when no operator name is drawn.
            var priceMeasure = e.Graphics.MeasureString("", seriaFont);

            // The operator name is drawn right-aligned in the lower half. Its reserved width is
            // measured on at most the first four characters, so a six-character name reserves only
            // the width of its first four.
            if (orderItemControl?.PeopleInfo?.oper_name.Length > 0)
            {
                if (orderItemControl?.PeopleInfo?.oper_name.Length > 4)
                    priceMeasure = e.Graphics.MeasureString(orderItemControl?.PeopleInfo?.oper_name.Substring(0, 4), seriaFont);
                else
                    priceMeasure = e.Graphics.MeasureString(orderItemControl?.PeopleInfo?.oper_name, seriaFont);

                e.Graphics.DrawString(orderItemControl?.PeopleInfo?.oper_name, seriaFont,
                Brushes.Red, new PointF(this.Width - priceMeasure.Width, this.Height / 2 + 5));
            }


            //原价；
            var activityWidth = 0f;
            // The original price sits just left of the operator name. activityWidth records its
            // width so the item-name cell below shrinks to make room.
            if (orderItemControl?.Price < orderItemControl?.bi_T_Item_Info?.ActualOriginalPrice(""))
            {
                var actPrice = e.Graphics.MeasureString(" 原价：" + orderItemControl?.bi_T_Item_Info?.ActualOriginalPrice("").ToStringEx(), seriaFont);
                activityWidth = actPrice.Width;

                e.Graphics.DrawString(" 原价：" + orderItemControl?.bi_T_Item_Info?.ActualOriginalPrice("").ToStringEx(), seriaFont,
                    Brushes.Red, new PointF(this.Width - priceMeasure.Width - actPrice.Width, this.Height / 2 + 5));
            }


            //品名
            var myBarCodeMeasure = e.Graphics.MeasureString(orderItemControl?.bi_T_Item_Info?.item_name, seriaFont);
            // Example: with Width 400, TitleX[1] 40, an operator width of 60 and an original-price
            // width of 80, the name cell is 400 - 60 - 40 - 80 = 220 pixels wide.
            var myBarCodeRect = new Rectangle(TitleX[1], this.Height / 2 + 5, (this.Width - priceMeasure.Width - TitleX[1] - activityWidth).ToIntEx(), myBarCodeMeasure.Height.ToIntEx());

            e.Graphics.DrawString(orderItemControl?.bi_T_Item_Info?.item_name, seriaFont,
               normalTextBrush, myBarCodeRect, nearFormat);

            //@价。
            var moneySign = "@";
            //用于计算偏移量;
            var moneySignMeasure = e.Graphics.MeasureString(orderItemControl?.Price.ToString(), seriaFont);

            // The unit price goes on the top line at TitleX[2], negated for exchanged goods.
            e.Graphics.DrawString($"{moneySign}{(orderItemControl?.ExchangeGoods ?? false ? cih * orderItemControl?.Price : orderItemControl?.Price)}", seriaFont,
                normalTextBrush, new PointF(TitleX[2], 5));
            #region 单位数量

            var numbers = orderItemControl?.Num.ToString();
            var unitName = "";
            // unit_type "A" uses unit_no; any other value, including a missing item, uses
            // maxunit_no.
            if (orderItemControl?.bi_T_Item_Info?.unit_type == "A") unitName = orderItemControl?.bi_T_Item_Info?.unit_no;
            else
                unitName = orderItemControl?.bi_T_Item_Info?.maxunit_no;
            // For example, Num 2 with unit name X draws "2/X", and an empty unit name draws just
            // "2".
            if (!string.IsNullOrEmpty(unitName)) numbers += $"/{unitName}";


            //用于计算偏移量 1;
            var numberMeasure = e.Graphics.MeasureString(numbers, seriaFont);
            e.Graphics.DrawString(numbers, seriaFont,
                normalTextBrush, new PointF(TitleX[3], 5));
            #endregion
            #region 总价

            Font priceFont = new Font("微软雅黑", 11f);

            //用于计算偏移量 1;

            var totalPriceMeasure = e.Graphics.MeasureString(orderItemControl?.PriceTotal.ToString(), priceFont);

            // The total uses a larger font at TitleX[4] and is negated for exchanged goods, like
            // the unit price.
            e.Graphics.DrawString($"￥{(orderItemControl?.ExchangeGoods ?? false ? cih * orderItemControl?.PriceTotal : orderItemControl?.PriceTotal)}", priceFont,
                Brushes.Black, new PointF(TitleX[4], 5));

            #endregion
            // These GDI objects were not created in using blocks, so they are released here by
            // hand.
            nearFormat.Dispose();
            normalTextBrush.Dispose();
            priceFont.Dispose();
            barcodeFont.Dispose();
            seriaFont.Dispose();
        }

        /// <summary>
        /// 绘制 快速改价 界面
        /// </summary>
        /// <param name="e"></param>
        private void DrawFastModifyPrice(PaintEventArgs e)
        {
            // The fast-modify layout draws the serial number in red, ItemSubno, the item name up
            // to the right edge, and two numbers at TitleX[2] and TitleX[3], each formatted by
            // ToStringAmtEx(2).
            var graph = e.Graphics;
            graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            #region 绘制线
            using (Pen pen = new Pen(Color.FromArgb(151, 151, 151), 1))
            {
                graph.DrawLine(pen, new Point(0, this.Height - 1), new Point(this.Width, this.Height - 1));
            }
            #endregion

            var font = new Font("微软雅黑", 10f);
            StringFormat nearFormat = new StringFormat() { Alignment = StringAlignment.Near };
            e.Graphics.DrawString(Sort.ToStringEx(), font,
                Brushes.Red, new PointF(TitleX[0], 5));

            //货号
            var barCodeMeasure = e.Graphics.MeasureString(orderItemControl?.bi_T_Item_Info?.ItemSubno, font);
            var barCodeRect = new Rectangle(TitleX[1], 5, (TitleX[2] - TitleX[1]).ToIntEx(), barCodeMeasure.Height.ToIntEx());
            e.Graphics.DrawString(orderItemControl?.bi_T_Item_Info?.ItemSubno, font,
                Brushes.Black, barCodeRect, nearFormat);

            //品名
            var myBarCodeMeasure = e.Graphics.MeasureString(orderItemControl?.bi_T_Item_Info?.item_name, font);
            var myBarCodeRect = new Rectangle(TitleX[1], this.Height / 2 + 5, (this.Width - TitleX[1]).ToIntEx(), myBarCodeMeasure.Height.ToIntEx());

            e.Graphics.DrawString(orderItemControl?.bi_T_Item_Info?.item_name, font,
               Brushes.Black, myBarCodeRect, nearFormat);

            //用于计算偏移量;
            var moneySignMeasure = e.Graphics.MeasureString($"{orderItemControl?.NNum.ToStringAmtEx(2)}", font);

            // OnPaint calls this method only when IsFastModify is true, so orderItemControl is
            // non-null here. IsFastInventory shows NNum and num4 instead of NPrice and NAmt.
            if (orderItemControl.IsFastInventory)
            {
                e.Graphics.DrawString($"{orderItemControl?.NNum.ToStringAmtEx(2)}", font,
                Brushes.Black, new PointF(TitleX[2], 5));

                var moneySignMeasure1 = e.Graphics.MeasureString($"{orderItemControl?.num4.ToStringAmtEx(2)}", font);

                e.Graphics.DrawString($"{orderItemControl?.num4.ToStringAmtEx(2)}", font,
                    Brushes.Black, new PointF(TitleX[3], 5));
            }
            else
            {
                e.Graphics.DrawString($"{orderItemControl?.NPrice.ToStringAmtEx(2)}", font,
                  Brushes.Black, new PointF(TitleX[2], 5));

                e.Graphics.DrawString($"{orderItemControl?.NAmt.ToStringAmtEx(2)}", font,
                    Brushes.Black, new PointF(TitleX[3], 5));
            }
            nearFormat.Dispose();
            font.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit Dispose, not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
