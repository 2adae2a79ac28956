/*
 * Handles the main POS form's clicks for the print switch, the fuzzy/exact search switch, the
 * "more" menu, the network icon and the client launcher, and supplies a helper that shows a
 * permission-checked modal dialog. The print and search switches each flip a form field, swap the
 * button image and save the choice to Config.xml through the shared setupSet field. setQueryType
 * sets the initial search mode and image from SysPara.Instance. btnMore_Click passes the child
 * form picked in the menu on to ShowMoreFrm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Device;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainNewAI : FrmBase
    {
        #region 公用方法
        /// <summary>
        /// 模态窗口统一出口
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="IsCenter">True：居中，False：在按钮上方</param>
        void dialogFrom(Form frm, bool IsCenter = false)
        {
            // The dialog opens only if the form's Tag, as text, passes AuthOper.Authorized; when
            // it fails, nothing is shown and frm is not disposed here.
            if (AuthOper.Authorized(frm.Tag.ToStringEx(), "", ""))
            {
                Point point = new Point();
                if (IsCenter)
                {
                    Rectangle rect = Screen.PrimaryScreen.Bounds;
                    // Centres on the primary screen: a 1920x1080 screen and a 400x300 form give
                    // (760, 390).
                    point.X = ((rect.Width - frm.Width) / 2);
                    point.Y = ((rect.Height - frm.Height) / 2);
                }
                else
                {
                    // Otherwise the dialog is placed 434 pixels right of btnMore, with its
                    // vertical middle at the button's top. A button at screen (100, 700) and a
                    // form 300 high give (534, 550).
                    point = this.PointToScreen(btnMore.Location);
                    point.X = point.X + 434;
                    point.Y = point.Y - (frm.Height / 2);
                }
                frm.Location = point;
                // Manual is needed so that ShowDialog keeps the Location set above.
                frm.StartPosition = FormStartPosition.Manual;
                frm.TopMost = true;
                frm.ShowDialog();
                // The form is disposed once the dialog closes, so callers must not reuse frm.
                frm.Dispose();
            }
        }
        #endregion

        #region 事件

     

        private void picNet_Click(object sender, EventArgs e)
        {
            NetControl();
        }

        private void pictkf_Click(object sender, EventArgs e)
        {
            try
            {
                // A failed launch is only logged and is not shown to the user.
                Bw8Helper.StartBW8Client();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainNewAI), ex);
            }
        }
        #endregion

        #region 打印图片按键
        private void pictprint_Click(object sender, EventArgs e)
        {
            // Each branch asks for confirmation first, and No returns before the flag, image or
            // config change.
            if (isprint == false)
            {
                DialogResult d = MessageBoxEx.Show(this, "是否确定开启打印！", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                if (d == DialogResult.No)
                {
                    return;
                }
                isprint = true;
                pictprint.BackgroundImage = ResourcesEx.Properties.Resources.打印;
            }
            else
            {
                DialogResult d = MessageBoxEx.Show(this, "是否确定关闭打印！", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                if (d == DialogResult.No)
                {
                    return;
                }
                isprint = false;
                pictprint.BackgroundImage = ResourcesEx.Properties.Resources.不打印;
            }

            try
            {
                // Config.xml is reloaded before saving, so only IsPrint changes and the other
                // settings on disk are kept. If loading or saving throws, the error is only
                // logged, and the toggled flag and image stay as they are.
                setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                if (setupSet == null)
                    setupSet = new SetupSet();

                if (setupSet.setupPrintSet == null)
                    setupSet.setupPrintSet = new SetupPrintSet();

                if (setupSet != null)
                {
                    setupSet.setupPrintSet.IsPrint = isprint;
                    Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainNewAI), ex);
            }
        }
        #endregion

        #region 模糊查询精确查询事件
        /// <summary>
        /// 设置 模糊 精确
        /// </summary>
        private void setQueryType()
        {
            setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
            if (setupSet == null)
                setupSet = new SetupSet();
            if (setupSet.setupOpSet == null)
                setupSet.setupOpSet = new SetupOpSet();
            // The mode comes from SysPara.Instance, not from the setupSet just loaded. Any value
            // other than "Like" selects exact search.
            if (SysPara.Instance.setupOpSet.queryType == "Like")
            {
                queryType = QueryType.模糊;
                (btnQueryType as Control).BackgroundImage = ResourcesEx.Properties.Resources.模;
            }
            else
            {
                queryType = QueryType.精确;
                (btnQueryType as Control).BackgroundImage = ResourcesEx.Properties.Resources.精;
            }
        }
        /// <summary>
        /// 切换模糊查询精确查询图片事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQueryType_Click(object sender, EventArgs e)
        {
            // When changing the search type is not allowed, the click does nothing at all.
            if (SysPara.Instance.setupOpSet.IsAllowChgSearchType == false)
                return;
            else
            {
                // A queryType outside these two cases leaves the image and field unchanged, but it
                // is still saved below.
                switch (queryType)
                {
                    case QueryType.精确:
                        (btnQueryType as Control).BackgroundImage = ResourcesEx.Properties.Resources.模;
                        queryType = QueryType.模糊;
                        break;
                    case QueryType.模糊:
                        (btnQueryType as Control).BackgroundImage = ResourcesEx.Properties.Resources.精;
                        queryType = QueryType.精确;
                        break;
                }
                // Writes back the setupSet that setQueryType loaded, so setQueryType must run
                // first.
                if (setupSet != null)
                {
                    if (setupSet.setupOpSet == null)
                        setupSet.setupOpSet = new SetupOpSet();
                    // Stored as the enum's text; ToStringEx gives fuzzy as "Like", which
                    // setQueryType compares against.
                    setupSet.setupOpSet.queryType = queryType.ToStringEx();
                    Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
                }
            }
        }
        #endregion

        #region 更多
        private void btnMore_Click(object sender, EventArgs e)
        {
            try
            {
                ChildrenFrm childrenFrm = ChildrenFrm.None;
                using (FrmMoreNew frm = new FrmMoreNew(sellWay))
                {
                    // isListen is cleared before the menu opens, and this method does not set it
                    // back.
                    isListen = false;
                    frm.TopMost = true;
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.IsActivateShop = this.IsActivateShop;
                    // Manualnet is attached so the menu can pass manual network-state changes back
                    // to this form.
                    frm.ManualNetstate += new FrmMoreNew.ManualNetState(Manualnet);
                    // Only an OK result opens the chosen child form, and ShowMoreFrm runs while
                    // the menu form is still inside the using block.
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        childrenFrm = frm.childrenfrm;

                        ShowMoreFrm(childrenFrm);
                    }
                }
            }
            catch (Exception ex)
            {
                // An error from the menu or the child form is shown in a message box and also
                // logged.
                MessageBoxEx.Show(ex.Message, "", false);

                Log.WriteLog(typeof(FrmMainNewAI), ex);
            }
        }

        #endregion
    }
}
