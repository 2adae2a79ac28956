/*
 * Draws a product tile on a Label. OnPaint fills a rounded rectangle in butColor, then walks the
 * itemInfos layout list. Image entries draw the product picture from disk, or a built-in resource
 * image when the product has no path. Text entries draw the product field picked by GetItemType,
 * using the entry's font, colour and box. When itemInfos is null, a fixed sample layout is drawn
 * instead. Only the bi_T_Item_Info and CornerRadius setters call Invalidate, so changing itemInfos
 * or butColor alone does not repaint the tile. Exceptions raised while painting are logged rather
 * than thrown.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    public class ItemControl : Label
    {
        /// <summary>
        /// Backing field for the product being shown; it is read on every paint, so it must be
        /// assigned through the property to get a repaint.
        /// </summary>
        private bi_item _bi_T_Item_Info;

        /// <summary>
        /// Layout entries drawn in list order, so later entries paint over earlier ones where their
        /// boxes overlap; a null list selects the sample layout.
        /// </summary>
        public List<ItemInfo> itemInfos { get; set; }

        public bi_item bi_T_Item_Info
        {
            get { return _bi_T_Item_Info; }
            set
            {
                _bi_T_Item_Info = value;
                // Queues a repaint so the new product's fields and picture replace the previous
                // ones.
                Invalidate();
            }
        }

        /// <summary>
        /// Radius in pixels applied to all four corners of the background; it defaults to 8.
        /// </summary>
        private int mCornerRadius = 8;
        /// <summary>
        /// 按钮幅度
        /// </summary>
        [Browsable(true)]
        [Description("按钮幅度")]
        public int CornerRadius
        {
            get
            {
                return mCornerRadius;
            }
            set
            {
                mCornerRadius = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 容器背景色
        /// </summary>
        public Color butColor { get; set; }

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose(bool).
        /// </summary>
        private IContainer components = null;

        #region 初始化

        public ItemControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding the control to a designer container lets that container dispose it along with
        /// itself.
        /// </summary>
        public ItemControl(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }
        #endregion
        /// <summary>
        /// base.OnPaint is not called, so the Label's own Text is not drawn; only the background
        /// and the layout entries appear, and the background goes first so everything else lands on
        /// top of it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                DrawBackground(g);
                ItemDrawText(g);
            }
            catch (Exception ex)
            {

                Utility.Log.WriteLog(this.GetType(), ex.ToString());
            }
        }

        private void DrawBackground(Graphics g)
        {
            // Shrinking the rectangle by one pixel keeps the right and bottom edges inside the
            // client area; a 100x70 control gets an outline from x 0 to 99 and y 0 to 69.
            Rectangle r = ClientRectangle;
            r.Width--;
            r.Height--;
            using (GraphicsPath RoundRectPath = RoundRect(r, mCornerRadius, mCornerRadius, mCornerRadius, mCornerRadius))
            {
                using (SolidBrush b = new SolidBrush(this.butColor)) //背景色
                {
                    g.FillPath(b, RoundRectPath);
                }
            }
        }

        /// <summary>
        /// Builds the outline clockwise from the top-left corner: r1 is top-left, r2 top-right, r3
        /// bottom-right, r4 bottom-left. Each corner is a Bezier whose control points sit at the
        /// sharp corner and at the curve's end point, joined by straight edges. With a 99x69
        /// rectangle and radius 8, the top edge runs from x 8 to 91. The last line ends where the
        /// first curve started, so the figure closes. Radii larger than half a side make the
        /// straight segments run backwards.
        /// </summary>
        private GraphicsPath RoundRect(RectangleF r, float r1, float r2, float r3, float r4)
        {
            float startx = r.X;
            float starty = r.Y;
            float width = r.Width;
            float height = r.Height;

            GraphicsPath roundRect = new GraphicsPath();

            roundRect.AddBezier(startx, starty + r1, startx, starty, startx + r1, starty, startx + r1, starty);
            roundRect.AddLine(startx + r1, starty, startx + width - r2, starty);
            roundRect.AddBezier(startx + width - r2, starty, startx + width, starty, startx + width, starty + r2,
                startx + width, starty + r2);
            roundRect.AddLine(startx + width, starty + r2, startx + width, starty + height - r3);
            roundRect.AddBezier(startx + width, starty + height - r3, startx + width, starty + height,
                startx + width - r3, starty + height, startx + width - r3, starty + height);
            roundRect.AddLine(startx + width - r3, starty + height, startx + r4, starty + height);
            roundRect.AddBezier(startx + r4, starty + height, startx, starty + height, startx, starty + height - r4,
                startx, starty + height - r4);
            roundRect.AddLine(startx, starty + height - r4, startx, starty + r1);

            return roundRect;
        }
        /// <summary>
        /// 设置Item文本
        /// </summary>
        /// <param name="g"></param>
        private void ItemDrawText(Graphics g)
        {
            if (itemInfos != null)
            {
                foreach (var item in itemInfos)
                {
                    // Image entries need a product; without one they are skipped while the text
                    // entries are still drawn.
                    if (item.itemType == ItemType.IMG)
                    {
                        if (bi_T_Item_Info == null)
                        {
                            continue;
                        }
                        if (string.IsNullOrEmpty(bi_T_Item_Info.pic_path))
                        {
                            // With no picture path, the built-in default resource image is copied
                            // and scaled into the entry's box.
                            Image res = ResourcesEx.Properties.Resources.默认图片;
                            Bitmap img = new Bitmap(res);
                            res.Dispose();
                            Rectangle i_rectangle = new Rectangle(item.X, item.Y, item.Width, item.Height);
                            g.DrawImage(img, i_rectangle);
                            img.Dispose();
                        }
                        else
                        {
                            try
                            {
                                string Itempath = "";
                                // A path that already starts with the startup folder is used as it
                                // is; any other path is combined with that folder. Path.Combine
                                // returns its second argument unchanged when that argument is
                                // rooted, so absolute paths elsewhere also pass through.
                                if (bi_T_Item_Info.pic_path.StartsWith(Application.StartupPath))
                                    Itempath = bi_T_Item_Info.pic_path;
                                else Itempath = Path.Combine(Application.StartupPath, bi_T_Item_Info.pic_path);
                                // A missing file draws nothing for this entry; the default image
                                // is only used when the path is empty.
                                if (File.Exists(Itempath))
                                {
                                    Image imgs;
                                    // Image.FromStream needs its stream open for the image's
                                    // lifetime, so the image is copied into a new Bitmap before
                                    // the stream closes.
                                    using (FileStream fs = new FileStream(Itempath, FileMode.Open, FileAccess.Read))
                                    {
                                        //初始化文件流 此种方式打开的文件，外部文件程序不占用
                                        using (Image src = Image.FromStream(fs))
                                            imgs = new Bitmap(src);
                                    }
                                    if (imgs != null)
                                    {
                                        Bitmap i_img = new Bitmap(imgs);
                                        Rectangle i_rectangle = new Rectangle(item.X, item.Y, item.Width, item.Height);
                                        g.DrawImage(i_img, i_rectangle);
                                        i_img.Dispose();
                                        imgs.Dispose();
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failed load is logged, and the loop goes on with the remaining
                                // entries.
                                Utility.Log.WriteLog(this.GetType(), "商品加载图片失败：" + ex.ToString());
                            }
                        }
                    }
                    else
                    {
                        DrawText(item, g);
                    }
                }
            }
            else
            {
                //默认给其商品信息，防止更换商品时还存在上一商品
                string str_itemname = "默认商品";
                string str_barcode = "00000";
                string str_unitprice = "1521.04";
                string str_unit = "件/KG";
                // The sample layout always uses this font and black text, whatever properties the
                // control has.
                Font text_font = new Font("微软雅黑", 12);
                SolidBrush text_brush = new SolidBrush(Color.Black);
                SizeF itemname_size = new SizeF(g.MeasureString(str_itemname, text_font));
                SizeF barcode_size = new SizeF(g.MeasureString(str_barcode, text_font));
                SizeF unitprice_size = new SizeF(g.MeasureString(str_unitprice, text_font));
                SizeF unit_size = new SizeF(g.MeasureString(str_unit, text_font));

                // The barcode is centred across the control at y 4. The name goes 10 pixels below
                // the barcode height, and the price and unit row goes 20 pixels below the barcode
                // and name heights combined.
                Rectangle barcode_rectangle = new Rectangle(2, 4, this.Width - 2, barcode_size.Height.ToIntEx() + 2);
                g.DrawString(str_barcode, text_font, text_brush, barcode_rectangle, new StringFormat() { Alignment = StringAlignment.Center });

                Rectangle itemname_rectangle = new Rectangle(2, barcode_size.Height.ToIntEx() + 10, itemname_size.Width.ToIntEx() + 2, itemname_size.Height.ToIntEx() + 2);
                g.DrawString(str_itemname, text_font, text_brush, itemname_rectangle);

                Rectangle unitprice_rectangle = new Rectangle(2, barcode_size.Height.ToIntEx() + itemname_size.Height.ToIntEx() + 20, unitprice_size.Width.ToIntEx() + 2, unitprice_size.Height.ToIntEx() + 2);
                g.DrawString(str_unitprice, text_font, text_brush, unitprice_rectangle);

                // The unit starts right after the measured price width (x = 4 + price width), so
                // the two read as one line.
                Rectangle unit_rectangle = new Rectangle(4 + unitprice_size.Width.ToIntEx(), barcode_size.Height.ToIntEx() + itemname_size.Height.ToIntEx() + 20, unit_size.Width.ToIntEx() + 2, unit_size.Height.ToIntEx() + 2);
                g.DrawString(str_unit, text_font, text_brush, unit_rectangle);
                text_brush.Dispose();
                text_font.Dispose();
            }
        }

        private void DrawText(ItemInfo itemInfo, Graphics g)
        {
            // The text comes from the current product; for a null product the field cases yield
            // null and the RMB case yields just "￥".
            var txt = GetItemType(itemInfo.itemType);
            using (Font font = new Font(itemInfo.FamilyName, itemInfo.EmSize))
            {
                SizeF size = new SizeF(g.MeasureString(txt, font));
                // A zero width in the entry means the full control width minus 2, and a zero
                // height means the measured text height plus 2; on a 120-pixel-wide control, an
                // entry with width 0 gets a box 118 wide.
                Rectangle rect = new Rectangle(itemInfo.X, itemInfo.Y, itemInfo.Width == 0 ? Width - 2 : itemInfo.Width, itemInfo.Height == 0 ? size.Height.ToIntEx() + 2 : itemInfo.Height);
                // Color.FromArgb throws when a component is outside 0–255; that exception reaches
                // OnPaint's handler and stops the rest of that paint.
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(itemInfo.red, itemInfo.green, itemInfo.blue)))
                {
                    if (itemInfo.IsCenter)
                    {
                        g.DrawString(txt, font, brush, rect, new StringFormat() { Alignment = StringAlignment.Center });

                    }
                    else
                        g.DrawString(txt, font, brush, rect);
                }
            }
        }
        private string GetItemType(ItemType itemType)
        {
            string msg = string.Empty;
            switch (itemType)
            {
                case ItemType.item_name: msg = bi_T_Item_Info?.item_name.ToStringEx(); break;
                // Prefixes the yuan sign to the value from ActualOriginalPrice, so a null product
                // shows the sign alone.
                case ItemType.RMB: msg = "￥" + bi_T_Item_Info?.ActualOriginalPrice().ToStringEx(); break;
                case ItemType.item_barcode: msg = bi_T_Item_Info?.item_barcode.ToStringEx(); break;
                case ItemType.item_subno: msg = bi_T_Item_Info?.item_subno.ToStringEx(); break;
                case ItemType.item_size: msg = bi_T_Item_Info?.item_size.ToStringEx(); break;
                case ItemType.unit: msg = bi_T_Item_Info?.unit_no.ToStringEx(); break;
                // Image and any other unlisted types produce an empty string.
                default: break;
            }
            return msg;
        }

        /// <summary>
        /// Disposes the components container before the base Label cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
