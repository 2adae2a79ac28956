using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;

namespace MILELOR.Food.POS
{
    // FrmMain members its other files call and no part holds: the quick-pay reset, the
    // order-receiving print switch and the idle time for the screen lock.
    public partial class FrmMain : System.Windows.Forms.Form
    {
        [DllImport("user32.dll")]
        public static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);//取得最后一次输入信息

        /// <summary>
        /// 返回距最后一次键盘或鼠标输入的空闲毫秒数(取不到时为0)
        /// </summary>
        public long getIdleTick()
        {
            LASTINPUTINFO vLastInputInfo = new LASTINPUTINFO();
            vLastInputInfo.cbSize = Marshal.SizeOf(vLastInputInfo);
            if (!GetLastInputInfo(ref vLastInputInfo)) return 0;
            return unchecked((uint)Environment.TickCount - vLastInputInfo.dwTime);
        }

        /// <summary>
        /// 快餐模式：新单开始时快捷支付面板清空为本单(金额为零、无明细、无已付)
        /// </summary>
        private void InitQuickPay()
        {
            uCtrlSale.SetQuickPay(0, sheetNo, 0, 0, new List<pos_detail>(), 0, 0, null);
        }

        /// <summary>
        /// 接单打印(本地设置 btnSSCS，未设置时为开)：开时定时取扫码订单并打印，关时停止
        /// </summary>
        private void LoadSSCS()
        {
            tmrWXOrder.Enabled = BizSystem.GetLocalValue("btnSSCS") != "false";
        }
    }
}
