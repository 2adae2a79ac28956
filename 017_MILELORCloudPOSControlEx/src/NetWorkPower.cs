/*
 * Draws a bar-style network signal meter and keeps it current by pinging a host. On Load the host
 * falls back to the server address's host name, and a background thread starts. While IsAutoCheck
 * is true, the thread pings four times, averages the round trip, maps the average to a 0–100
 * Percent, raises OnDelayValue and repaints. IsAutoCheck defaults to false, so it must be set
 * before Load for the loop to run more than zero times. OnPaint turns Percent into lit and unlit
 * bars, and hovering shows a quality description.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Threading;
using System.Drawing;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// 在线状态时，实时显示网络连接速度
    /// </summary>
    public partial class NetWorkPower : UserControl
    {
        #region 控件属性

        [Category("自定义属性")]
        [Description("测试延迟的IP地址")]
        public string IP { get; set; }

        private int outTime = 2000;
        [Category("自定义属性")]
        [Description("超时时间,单位毫秒")]
        public int OutTime
        {
            get { return outTime; }
            set
            {
                // Values under 2000 are raised to 2000. This also keeps the (timeOut - 1000)
                // divisor in GetPercentByRoundtripTime positive.
                if (value < 2000)
                {
                    outTime = 2000;
                }
                else
                {
                    outTime = value;
                }
            }
        }

        private bool isAutoCheck = false;
        [Category("自定义属性")]
        [Description("是否自动检测网络")]
        public bool IsAutoCheck
        {
            get { return isAutoCheck; }
            set { isAutoCheck = value; }
        }

        /// <summary>
        /// The pause between checks. Values under 1000 become 1000, so a 500 ms request waits 1000
        /// ms.
        /// </summary>
        private int isAutoCheckTime = 2000;
        [Category("自定义属性")]
        [Description("自动检测延迟的间隔时间,单位毫秒")]
        public int IsAutoCheckTime
        {
            get { return isAutoCheckTime; }
            set { if (value < 1000)
                isAutoCheckTime = 1000;
            else
                isAutoCheckTime = value;
            }
        }

        private int penWidth = 5;
        [Category("自定义属性")]
        [Description("画笔宽度")]
        public int PenWidth
        {
            get { return penWidth; }
            // The pen width is baked into each Pen, so both pens are rebuilt whenever the width
            // changes.
            set { penWidth = value;
            if (penOn != null) penOn.Dispose();
            penOn = new Pen(colorOn, penWidth);
            if (penOff != null) penOff.Dispose();
            penOff = new Pen(colorOff, penWidth);
            }
        }

        private int percent = 50;
        [Category("自定义属性")]
        [Description("信号强度(0-100)")]
        public int Percent
        {
            get 
            {
                return percent;
                
            }
            set 
            {
                // Out-of-range input is clamped: 150 becomes 100 and -5 becomes 0.
                if (value > 100)
                    percent = 100;
                else if (value < 0)
                    percent = 0;
                else
                    percent = value;
            }
        }


        private int lineNum = 6;
        [Category("自定义属性")]
        [Description("信号线条数,最大20条")]
        public int LineNum
        {
            get { return lineNum; }
            // Values of 20 or more fall back to 6 instead of being capped at 20.
            set { if (value >= 20)
                lineNum = 6;
            else
                lineNum = value;
            }
        }

        /// <summary>
        /// 画画有信号时的画笔
        /// </summary>
        Pen penOn ;
        /// <summary>
        /// 画画无信号时的画笔
        /// </summary>
        Pen penOff ;
        System.Drawing.Color colorOn = System.Drawing.Color.LightGreen;
        [Category("自定义属性")]
        [Description("有信号时显示的颜色")]
        public System.Drawing.Color ColorOn
        {
            get { return colorOn; }
            set {
                colorOn = value;
                if (penOn != null) penOn.Dispose();
                penOn = new Pen(colorOn, penWidth);
            }
        }
        System.Drawing.Color colorOff = System.Drawing.Color.Gray;
        [Category("自定义属性")]
        [Description("无信号时显示的颜色")]
        public System.Drawing.Color ColorOff
        {
            get { return colorOff; }
            set {
                colorOff = value;
                if (penOff != null) penOff.Dispose();
                penOff = new Pen(colorOff, penWidth);
            }
        } 

        /// <summary>
        /// 请求数据延迟事件
        /// </summary>
        public event Action<long> OnDelayValue;

        #endregion

        #region 内部成员

        /// <summary>
        /// The checking thread reuses one Ping and stores its latest reply in pr.
        /// </summary>
        Ping p = new Ping();
        PingReply pr;
        Thread thCheckNet;
        ToolTip toolTip1;
        #endregion

        /// <summary>
        /// 网络信号强度
        /// </summary>
        public NetWorkPower()
        {
            InitializeComponent();
            Control.CheckForIllegalCrossThreadCalls = false;
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
            UpdateStyles();
            //构造画笔
            if (penOn != null) penOn.Dispose();
            // The pens start out null and must exist before the first paint. The ColorOn, ColorOff
            // and PenWidth setters replace them later.
            penOn = new Pen(colorOn, penWidth);
            if (penOff != null) penOff.Dispose();
            penOff = new Pen(colorOff, penWidth);

        }
        /// <summary>
        /// OnPaint事件用来绘控件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawNetLine(e);
        }

 

        #region 工具提示
        private void NetWorkPower_MouseHover(object sender, EventArgs e)
        {
            toolTip1.Show(GetNetPowerString(), this);
        }

       
        #endregion

        #region 事件

        private void NetWorkPower_Load(object sender, EventArgs e)
        {
            //构造检查网络线程
            try
            {
                // If IP is empty, the host part of the configured server URL is used. A malformed
                // URL is swallowed and leaves IP empty, so each ping fails and Percent stays 0.
                if (string.IsNullOrEmpty(IP))
                {
                    var url = new Uri(Model.SysPara.svrAddr);
                    IP = url.Host;
                }
            }
            catch 
            { 
            }


            // As a background thread, it does not keep the process alive. Its loop ends when
            // IsAutoCheck turns false, which Dispose does.
            thCheckNet = new Thread(MethodCheckNet);
            thCheckNet.IsBackground = true;
            thCheckNet.Start();

        }

        #endregion

        #region 功能实现方法

        /// <summary>
        /// 绘画线条网络信号
        /// </summary>
        /// <param name="e"></param>
        private void DrawNetLine(PaintEventArgs e)
        {

            try
            {
                //绘制净线条个数
                int num = lineNum * (100 - percent) / 100;

                //绘图线条数
                int k = lineNum;
                //每条线条宽度
                double lineWidth = (double)(Width - penWidth)/(double)k;
                //每条最右边高度
                double highWidth = (double)Height / (double)k;
                //线条X起点
                double lx = lineWidth;

                //线条Y起点
                double hy = highWidth;

                // k runs from lineNum down to 0, so lineNum+1 bars are drawn, each further right
                // and taller than the last.
                while (k >= 0)
                {
                    var pFrom = new PointF((float)lx, Height);
                    var pTo = new PointF((float)lx, (float)(Height - hy));
                    lx = lx + lineWidth;
                    hy = hy + highWidth;
                    k--;

                    // k is decremented before this test, so the bars test lineNum-1 down to -1.
                    // With 6 lines and num 3, the first three bars (k 5,4,3) are lit and four are
                    // grey. At 0% num is 6, so no bar is lit.
                    if (k >= num)
                        e.Graphics.DrawLine(penOn, pFrom, pTo);
                    else
                        e.Graphics.DrawLine(penOff, pFrom, pTo);
                }
            }
            catch (Exception)
            {
            }
           
        }

        /// <summary>
        ///网络实时状态检测
        /// </summary>
        private void MethodCheckNet()
        {
            try
            {
                // The flag is read again on every pass, so clearing IsAutoCheck stops the thread
                // after its current check and sleep. An exception ends the thread.
                while (IsAutoCheck)
                {

                    Percent = CheckNetDelayPercent(IP, OutTime);
                    Invalidate();//重绘
                    /*每隔n毫秒主动检测一次*/
                    Thread.Sleep(IsAutoCheckTime);
                }
            }
            catch 
            {
                
            }

        }

        /// <summary>
        /// 检查网速
        /// </summary>
        /// <param name="ip">访问的服务器IP</param>
        /// <param name="timeOut">超时时间</param>
        /// <returns>信号强度</returns>
        private int CheckNetDelayPercent(string ip, int timeOut)
        {
            int percent = 0;
            try
            {
                // One check blocks for up to four times (100 ms + timeOut).
                long roundtripTime = NetPing(ip, timeOut);
                percent = GetPercentByRoundtripTime(roundtripTime, timeOut);
                
                // OnDelayValue handlers run on the checking thread, not the UI thread. When an
                // exception occurs, the event is skipped and the result is 0.
                if (OnDelayValue != null)
                { OnDelayValue(roundtripTime); }

            }
            catch (Exception)
            {
                percent = 0;
            }
            return percent;
        }

        /// <summary>
        /// 真实连接到网络服务器做平均ping值
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="timeOut"></param>
        /// <returns></returns>
        private long NetPing(string ip, int timeOut)
        {
            //响应时间
            long ret = Int64.MaxValue;
            //指令发送次数
            int PingCount = 4;
            //返回包响应时间
            long sumRoundtripTime = 0L;
            int i = PingCount;
            while (i > 0)
            {
                Thread.Sleep(100);//预防发送过快遭丢包
                // Send replies are read synchronously, one at a time.
                pr = p.Send(ip, timeOut);
                if (pr.Status == IPStatus.Success)
                {
                    var nowRoundtripTime = pr.RoundtripTime;
                    sumRoundtripTime += nowRoundtripTime;
                }
                else
                {
                    // A failed reply counts as a full timeout, so lost packets drag the average
                    // toward timeOut.
                    sumRoundtripTime += timeOut;
                }
                i--;
                if (i == 0)
                {
                    // The average uses integer division: replies of 20, 30, failed (2000) and 10
                    // give 2060/4 = 515 ms.
                    ret = sumRoundtripTime / PingCount;//总的响应时间/次数
                    break;
                }

            }
            return ret;
        }

        private long NetSvr()
        {
            long ret = Int64.MaxValue;
            return ret;
        }

        private string GetNetPowerString()
        {
            string ret = "未连接或非常差";
            try 
            {
                // 0 returns its text early. Otherwise Percent/10 picks a bucket, and 100 falls
                // into case 10.
                if (this.Percent == 0)
                {
                    ret = "未连接或非常差";
                    return ret;
                }
                switch (this.Percent / 10)
                {
                    case 0:
                    case 1:
                        ret = "非常差";
                        break;
                    case 2:
                    case 3:
                        ret = "很差";
                        break;
                    case 4:
                    case 5:
                        ret = "一般";
                        break;
                    case 6:
                        ret = "良好";
                        break;
                    case 7:
                    case 8:
                        ret = "很好";
                        break;
                    case 9:
                    case 10:
                        ret = "非常好";
                        break;
                }
            }
            catch 
            {
            }

            // Every result, including the fallback, is prefixed with "网络".
            return "网络" + ret;  

        }
        /// <summary>
        /// 根据网络延迟，得到信号质量
        /// </summary>
        /// <param name="delay"></param>
        /// <param name="timeOut"></param>
        /// <returns></returns>
        private static int GetPercentByRoundtripTime(long delay,int timeOut)
        {
            double x = 0;

            // The mapping is piecewise linear and falls as delay rises: under 30 ms gives 90–100,
            // 30–49 ms gives 90–71, 50–79 gives 70–60, 80–149 gives 60–40, 150–299 gives 40–20,
            // and 300–999 gives 20–10. For example, 100 ms gives 40 + 50/70*20 ≈ 54.
            if (delay < 30)
            {
                x = 90 + ((30 - delay) / 30.0) *10;
            }
            else if (delay < 50)
            {
                // This band drops one point per millisecond: 30 ms gives 90 and 49 ms gives 71.
                x = 70 + ((50 - delay));
            }
            else if (delay < 80)
            {
                x = 60 + ((80 - delay) / 30.0) *10;
            }
            else if (delay < 150)
            {
                x = 40 + ((150 - delay) / 70.0) * 20;
            }
            else if (delay < 300)
            {
                 x = 20 + ((300 - delay) / 150.0) * 20;
            }

            else if (delay < 1000)
            {
                x = 10 + ((1000 - delay) / 700.0) * 10;
            }
            else
            {
                // From 1000 ms up to timeOut, the value falls linearly from 10 to 0. With a
                // timeout of 2000, 1500 ms gives (500/1000)*10 = 5. A delay at or beyond timeOut
                // gives 0.
                if (delay < timeOut)
                    x = ((timeOut - delay) / (double)(timeOut - 1000))*10;
                else
                    x = 0;

            }

            // The fraction is truncated toward zero, so 54.28 becomes 54.
            return (int)x;

        }
        #endregion
    }

}
