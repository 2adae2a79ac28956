using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// Owner-drawn category tree (stock-take screen of 031): each node is a row of NodeHeight with
    /// its own colours, indented SpaceNum characters a level, an up/down picture on parent nodes
    /// and an optional split line; a tip picture with text from LstTips (by node name) when
    /// IsShowTip. Written from its caller's designer settings.
    /// </summary>
    public class TreeViewEx : TreeView
    {
        private int _nodeHeight = 50;

        /// <summary>
        /// 按自定义样式绘制节点
        /// </summary>
        public bool IsShowByCustomModel { get; set; }

        public bool IsShowTip { get; set; }

        /// <summary>
        /// 节点名称对应的提示文字
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<string, string> LstTips { get; set; } = new Dictionary<string, string>();

        public Color NodeBackgroundColor { get; set; } = Color.White;

        public Color NodeForeColor { get; set; } = Color.Black;

        public Color NodeSelectedColor { get; set; } = Color.FromArgb(238, 242, 251);

        public Color NodeSelectedForeColor { get; set; } = Color.Black;

        public bool NodeIsShowSplitLine { get; set; }

        public Color NodeSplitLineColor { get; set; } = Color.White;

        /// <summary>
        /// 展开的父节点图片
        /// </summary>
        public Image NodeDownPic { get; set; }

        /// <summary>
        /// 收起的父节点图片
        /// </summary>
        public Image NodeUpPic { get; set; }

        public bool ParentNodeCanSelect { get; set; } = true;

        /// <summary>
        /// 每级缩进的字符数
        /// </summary>
        public int SpaceNum { get; set; }

        public Font TipFont { get; set; }

        public Image TipImage { get; set; }

        public int NodeHeight
        {
            get { return _nodeHeight; }
            set
            {
                _nodeHeight = value;
                if (value > 0) this.ItemHeight = value;
            }
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            // A parent that can't be selected opens or closes instead.
            if (!ParentNodeCanSelect && e.Node != null && e.Node.Nodes.Count > 0)
            {
                e.Cancel = true;
                e.Node.Toggle();
            }
            base.OnBeforeSelect(e);
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            if (!IsShowByCustomModel || e.Node == null)
            {
                e.DrawDefault = true;
                base.OnDrawNode(e);
                return;
            }
            Rectangle row = new Rectangle(0, e.Bounds.Top, this.ClientSize.Width, e.Bounds.Height);
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            using (SolidBrush back = new SolidBrush(selected ? NodeSelectedColor : NodeBackgroundColor))
            {
                e.Graphics.FillRectangle(back, row);
            }
            int x = row.Left + TextRenderer.MeasureText(new string(' ', SpaceNum * (e.Node.Level + 1)), this.Font).Width;
            if (e.Node.Nodes.Count > 0)
            {
                Image pic = e.Node.IsExpanded ? NodeDownPic : NodeUpPic;
                if (pic != null)
                {
                    int size = System.Math.Min(row.Height / 2, pic.Height);
                    e.Graphics.DrawImage(pic, new Rectangle(row.Right - size - 10, row.Top + (row.Height - size) / 2, size, size));
                }
            }
            Rectangle textRect = new Rectangle(x, row.Top, row.Width - x, row.Height);
            TextRenderer.DrawText(e.Graphics, e.Node.Text, this.Font, textRect, selected ? NodeSelectedForeColor : NodeForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            string tip;
            if (IsShowTip && LstTips != null && LstTips.TryGetValue(e.Node.Name ?? string.Empty, out tip))
            {
                Font tipFont = TipFont ?? this.Font;
                Size tipSize = TextRenderer.MeasureText(tip, tipFont);
                Rectangle tipRect = new Rectangle(row.Right - tipSize.Width - 30, row.Top + (row.Height - tipSize.Height) / 2, tipSize.Width + 8, tipSize.Height);
                if (TipImage != null) e.Graphics.DrawImage(TipImage, tipRect);
                TextRenderer.DrawText(e.Graphics, tip, tipFont, tipRect, NodeForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            if (NodeIsShowSplitLine)
            {
                using (Pen pen = new Pen(NodeSplitLineColor))
                {
                    e.Graphics.DrawLine(pen, row.Left, row.Bottom - 1, row.Right, row.Bottom - 1);
                }
            }
        }
    }
}
