using System;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Mobile.Frm
{
    /// <summary>
    /// 关于：程序名称、版本与版权
    /// </summary>
    public class FrmAbout : Form
    {
        public FrmAbout()
        {
            Text = "关于";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 100);
            Controls.Add(new Label()
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Text = "示例移动开单助手服务端" + Environment.NewLine + "版本 " + Application.ProductVersion + Environment.NewLine
                    + string.Format("版权所有(C) 2016-{0}示例软件有限公司", DateTime.Now.Year)
            });
        }
    }
}
