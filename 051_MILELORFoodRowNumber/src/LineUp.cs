using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.Model.RowNumber;

namespace MILELOR.Food.RowNumber
{
    /// <summary>
    /// 排队列表中的一行：号码、人数、客户与取号时间，带"叫号"与"就餐"按钮
    /// </summary>
    public class LineUp : Panel
    {
        /// <summary>
        /// 就餐（安排入座）
        /// </summary>
        public delegate void Call(pos_sortdata_local posinfo, bool Find);

        /// <summary>
        /// 叫号
        /// </summary>
        public delegate void Station(pos_sortdata_local posinfo);

        public Call call_;
        public Station Station_;

        private pos_sortdata_local data;

        public LineUp(pos_sortdata_local data, int width)
        {
            this.data = data;
            Size = new Size(width, 72);
            BorderStyle = BorderStyle.FixedSingle;
            Label lblNo = new Label() { Text = data.rownum_no, Location = new Point(10, 8), AutoSize = true, Font = new Font(Font.FontFamily, 14F, FontStyle.Bold) };
            Label lblInfo = new Label()
            {
                Text = data.man_nums + "人  " + data.cust_name + " " + data.cust_tel + "  " + (data.create_date.HasValue ? data.create_date.Value.ToString("HH:mm") : string.Empty),
                Location = new Point(10, 42),
                AutoSize = true
            };
            Button btnStation = new Button() { Text = "叫号", Size = new Size(70, 30), Location = new Point(width - 160, 20) };
            Button btnCall = new Button() { Text = "就餐", Size = new Size(70, 30), Location = new Point(width - 80, 20) };
            btnStation.Click += (s, e) => { if (Station_ != null) Station_(this.data); };
            btnCall.Click += (s, e) => { if (call_ != null) call_(this.data, true); };
            Controls.Add(lblNo);
            Controls.Add(lblInfo);
            Controls.Add(btnStation);
            Controls.Add(btnCall);
        }
    }
}
