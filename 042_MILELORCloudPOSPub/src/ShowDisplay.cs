/*
 * Drives the customer-facing display of the point-of-sale, in either a landscape window
 * (FrmDisplay) or a portrait window (FrmVerticalDisplay), through one static façade. Show must run
 * first: it reads the display settings, creates and shows the window for the chosen orientation,
 * and copies the picture, origin and custom-image options into static flags. Every later call
 * checks IsDisVertical to pick a window, returns quietly if that window does not exist, and pushes
 * QR codes, payment figures, the item list, member details, item pictures or discount amounts onto
 * that window's controls. Most methods catch and log their own exceptions instead of passing them
 * to the caller.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using MILELOR.Cloud.POS.ResourcesEx.Properties;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 客显处理类
    /// </summary>
    public class ShowDisplay
    {
        /// <summary>
        /// Only the window matching IsDisVertical is created by Show; the other stays null, and the
        /// null checks in every method turn calls into no-ops when the display is disabled or Show
        /// has not run.
        /// </summary>
        private static FrmDisplay frmDisplay = null;        //横屏客显
        private static FrmVerticalDisplay frmVerticalDisplay = null;        //竖屏客显
        /// <summary>
        /// 是否竖屏客显
        /// </summary>
        private static bool IsDisVertical
        {
            get;
            set;
        }

        /// <summary>
        /// These three flags are copied from SysPara.Instance.setupOpSet each time Show gets past
        /// its null check, so settings changed later take effect only after Show is called again.
        /// </summary>
        private static bool isShowItemPic = false;   //是否显示商品图片

        private static bool isShowItemOrg = false;  //是否显示商品产地

        private static bool isShowSelfImg = false;  //是否显示自定义图片

        /// <summary>
        /// Starts true and is cleared the first time ShowDisplayItem widens the item-name column,
        /// so the origin column's width is added to the name column at most once while the process
        /// runs, not on every refresh.
        /// </summary>
        private static bool isAddWidth = true;

        public static object obShowAd = new object();

        /// <summary>
        /// 初始化客显
        /// </summary>
        public static void Show(Point? mainFormLocation = null)
        {
            // Creates the display window only when IsUserDis is set, then applies the image
            // options to it; any exception that reaches the outer catch is logged, so a failed
            // display setup never stops the caller.
            try
            {
                // Stored before any window is created, because every other method uses this value
                // to choose between the two window fields.
                IsDisVertical = SysPara.Instance.setupOpSet.IsDisVertical;  //是否竖屏客显

                #region 竖屏客显界面
                if (IsDisVertical)
                {
                    // The new window receives the main form's location, which may be null because
                    // the parameter is optional.
                    if (SysPara.Instance.setupOpSet.IsUserDis)//如果启用客显
                    {
                        frmVerticalDisplay = new FrmVerticalDisplay(mainFormLocation);
                        frmVerticalDisplay.Show();
                    }

                    // When the display is disabled and no portrait window exists yet, the method
                    // returns here, so the show flags below keep their previous values (false by
                    // default).
                    if (frmVerticalDisplay == null) return;

                    if (SysPara.Instance.setupOpSet.IsShowItemPic)
                        isShowItemPic = true;
                    else
                        isShowItemPic = false;

                    if (SysPara.Instance.setupOpSet.IsShowItemOrg)
                        isShowItemOrg = true;
                    else
                        isShowItemOrg = false;

                    // With custom images enabled, the same image fills both the left and right
                    // image boxes, and those boxes and their panels are resized to the image's
                    // pixel size so it is shown at full size.
                    if (SysPara.Instance.setupOpSet.IsShowSelfImg)
                    {
                        isShowSelfImg = true;

                        string startUpPath = Application.StartupPath;
                        string url = SysPara.Instance.setupOpSet.SelfImgUrl;

                        #region
                        if (!string.IsNullOrWhiteSpace(url))
                        {
                            try
                            {
                                // Path.Combine resolves a relative setting against the program
                                // folder; if SelfImgUrl is already an absolute path, Combine
                                // returns it unchanged.
                                url = System.IO.Path.Combine(startUpPath, url);
                                Image img = Image.FromFile(url);
                                int heigh = img.Height;
                                int width = img.Width;
                                // The height goes to both picture boxes and both panels, while the
                                // width goes to both picture boxes and the right panel only.
                                frmVerticalDisplay.picQCRight.Height = frmVerticalDisplay.picQCLeft.Height = frmVerticalDisplay.pnlQCRight.Height = frmVerticalDisplay.pnlQCLeft.Height = heigh;
                                frmVerticalDisplay.picQCRight.Width = frmVerticalDisplay.picQCLeft.Width = frmVerticalDisplay.pnlQCRight.Width = width;
                                frmVerticalDisplay.picQCRight.Image = frmVerticalDisplay.picQCLeft.Image = img;
                            }
                            catch (Exception ex)
                            {
                                // In portrait mode, a missing or unreadable image file is logged
                                // here and Show carries on, leaving the window up without the
                                // custom image.
                                Log.WriteLog(typeof(ShowDisplay), ex);
                            }
                        }
                        else
                        {
                            try
                            {
                                // When no custom path is configured, the built-in resource image
                                // is used and sized in the same way.
                                Image img = Resources.zbw;
                                int heigh = img.Height;
                                int width = img.Width;
                                frmVerticalDisplay.picQCRight.Height = frmVerticalDisplay.picQCLeft.Height = frmVerticalDisplay.pnlQCRight.Height = frmVerticalDisplay.pnlQCLeft.Height = heigh;
                                frmVerticalDisplay.picQCRight.Width = frmVerticalDisplay.picQCLeft.Width = frmVerticalDisplay.pnlQCRight.Width = width;
                                frmVerticalDisplay.picQCRight.Image = frmVerticalDisplay.picQCLeft.Image = img;
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(typeof(ShowDisplay), ex);
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // With custom images off, the right image panel is hidden at once;
                        // ShowDisplayItem keeps both image panels hidden later because
                        // isShowSelfImg is false.
                        isShowSelfImg = false;
                        frmVerticalDisplay.pnlQCRight.Visible = false;
                    }
                }
                #endregion

                #region 横屏客显界面
                else
                {
                    // The landscape branch repeats the portrait steps against frmDisplay.
                    if (SysPara.Instance.setupOpSet.IsUserDis)//如果启用客显
                    {
                        frmDisplay = new FrmDisplay(mainFormLocation);
                        frmDisplay.Show();
                    }

                    // Same early return as in portrait mode: with no landscape window, the flags
                    // are left untouched.
                    if (frmDisplay == null) return;

                    if (SysPara.Instance.setupOpSet.IsShowItemPic)
                        isShowItemPic = true;
                    else
                        isShowItemPic = false;

                    if (SysPara.Instance.setupOpSet.IsShowItemOrg)
                        isShowItemOrg = true;
                    else
                        isShowItemOrg = false;

                    if (SysPara.Instance.setupOpSet.IsShowSelfImg)
                    {
                        isShowSelfImg = true;

                        string startUpPath = Application.StartupPath;
                        string url = SysPara.Instance.setupOpSet.SelfImgUrl;

                        #region
                        if (!string.IsNullOrWhiteSpace(url))
                        {
                            try
                            {
                                url = System.IO.Path.Combine(startUpPath, url);
                                Image img = Image.FromFile(url);
                                int heigh = img.Height;
                                int width = img.Width;
                                frmDisplay.picQCRight.Height = frmDisplay.picQCLeft.Height = frmDisplay.pnlQCRight.Height = frmDisplay.pnlQCLeft.Height = heigh;
                                frmDisplay.picQCRight.Width = frmDisplay.picQCLeft.Width = frmDisplay.pnlQCRight.Width = width;
                                frmDisplay.picQCRight.Image = frmDisplay.picQCLeft.Image = img;
                            }
                            catch (Exception ex)
                            {
                                // Unlike the portrait branch, an image failure is rethrown here
                                // and reaches the outer catch of Show, which logs it.
                                throw ex;
                            }
                        }
                        else
                        {
                            try
                            {
                                Image img = Resources.zbw;
                                int heigh = img.Height;
                                int width = img.Width;
                                frmDisplay.picQCRight.Height = frmDisplay.picQCLeft.Height = frmDisplay.pnlQCRight.Height = frmDisplay.pnlQCLeft.Height = heigh;
                                frmDisplay.picQCRight.Width = frmDisplay.picQCLeft.Width = frmDisplay.pnlQCRight.Width = width;
                                frmDisplay.picQCRight.Image = frmDisplay.picQCLeft.Image = img;
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        isShowSelfImg = false;
                        frmDisplay.pnlQCRight.Visible = false;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ShowDisplay), ex);
            }
        }

        /// <summary>
        /// 设置二维码
        /// </summary>
        /// <param name="qcCode"></param>
        /// <param name="payName"></param>
        /// <param name="payAmt"></param>
        public static void SetQRCode(Image qcCode, string payName, decimal payAmt)
        {
            // Forwards the QR code image, payment name and amount to the active window's own
            // SetQRCode; nothing happens if that window is null, and exceptions are logged.
            try
            {
                if (IsDisVertical)
                {
                    if (frmVerticalDisplay != null)
                    {
                        frmVerticalDisplay.SetQRCode(qcCode, payName, payAmt);
                    }
                }
                else
                {
                    if (frmDisplay != null)
                    {
                        frmDisplay.SetQRCode(qcCode, payName, payAmt);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ShowDisplay), ex);
            }
        }

        /// <summary>
        /// 显示客显数据
        /// </summary>
        /// <param name="isShow"></param>
        /// <param name="yinsamt"></param>
        /// <param name="yishousamt"></param>
        /// <param name="daishou"></param>
        /// <param name="zhaol"></param>
        public static void SetDisShouKuan(bool isShow, string yinsamt, string yishousamt, string daishou, string zhaol)
        {
            // Passes the visibility switch and the four payment amount strings straight to the
            // active window's SetDisShouKuan, with the same null guard and logging as SetQRCode.
            try
            {
                if (IsDisVertical)
                {
                    if (frmVerticalDisplay != null)
                    {
                        frmVerticalDisplay.SetDisShouKuan(isShow, yinsamt, yishousamt, daishou, zhaol);
                    }
                }
                else
                {
                    if (frmDisplay != null)
                    {
                        frmDisplay.SetDisShouKuan(isShow, yinsamt, yishousamt, daishou, zhaol);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ShowDisplay), ex);
            }
        }

        /// <summary>
        /// 显示会员信息
        /// </summary>
        /// <param name="vipno"></param>
        /// <param name="vip_integral"></param>
        public static void ShowDisVipInfo(string vipno, string vip_integral = "")
        {
            if (IsDisVertical)
            {
                if (frmVerticalDisplay != null)
                { }
            }
            else
            {
                if (frmDisplay != null)
                { }
            }
        }

        /// <summary>
        /// 显示客显数据
        /// </summary>
        /// <param name="itemname"></param>
        /// <param name="price"></param>
        /// <param name="qnty"></param>
        /// <param name="sumAmt"></param>
        /// <param name="vipno"></param>
        /// <param name="vip_integral"></param>
        public static void ShowDisplayData(string itemname, string price, string qnty, string sumAmt, string vipno, string vip_integral)
        {
            if (IsDisVertical)
            {
                if (frmVerticalDisplay != null)
                { }
            }
            else
            {
                if (frmDisplay != null)
                { }
            }
        }

        /// <summary>
        /// 显示客显数据
        /// </summary>
        /// <param name="itemid"></param>
        /// <param name="itemname"></param>
        /// <param name="price"></param>
        /// <param name="qnty"></param>
        /// <param name="sumAmt"></param>
        /// <param name="vipno"></param>
        /// <param name="vip_integral"></param>
        public static void ShowDisplayData(string itemid, string itemname, string price, string qnty, string sumAmt, string vipno, string vip_integral)
        {
            if (IsDisVertical)
            {
                if (frmVerticalDisplay != null)
                { }
            }
            else
            {
                if (frmDisplay != null)
                { }
            }
        }

        /// <summary>
        /// 设置总金额
        /// </summary>
        /// <param name="total"></param>
        public static void SetSumAmt(string total)
        {
            if (IsDisVertical)
            {
                if (frmVerticalDisplay != null)
                { }
            }
            else
            {
                if (frmDisplay != null)
                { }
            }
        }

        /// <summary>
        /// 显示商品
        /// </summary>
        /// <param name="itemLst">商品集合</param>
        public static void ShowDisplayItem(List<DisplayItemInfo> itemLst = null, string total = "")
        {
            // Binds the given items to the active window's grid and switches the layout between
            // two states: a non-empty list shows the item panel with the last row selected, and an
            // empty list hides it and shows the right image panel when custom images are on. The
            // total is written before the grid update on both paths.
            try
            {
                if (IsDisVertical)
                {
                    if (frmVerticalDisplay == null) return;

                    // A null list is replaced with an empty one, so a call with no arguments
                    // clears the grid and takes the empty-list layout.
                    if (itemLst == null)
                    {
                        itemLst = new List<DisplayItemInfo>();
                    }

                    // This assignment is made on the calling thread, outside the Invoke below.
                    frmVerticalDisplay.uTotalAmt.sale_amt = total;

                    // When called from a thread other than the grid's owner, the whole update is
                    // run synchronously on the UI thread through Invoke. The else branch below
                    // holds the same steps for calls made on the UI thread.
                    if (frmVerticalDisplay.dgvItemInfo.InvokeRequired)
                    {
                        frmVerticalDisplay.dgvItemInfo.Invoke(new ThreadStart(() =>
                        {
                            frmVerticalDisplay.dgvItemInfo.DataSource = itemLst;

                            if (itemLst != null && itemLst.Count > 0)
                            {
                                // When the origin column is hidden, its width is given to the name
                                // column, and only once because of isAddWidth. For example, widths
                                // of 200 and 80 make the name column 280 the first time, and it
                                // stays 280 on later refreshes.
                                if (!isShowItemOrg && isAddWidth)
                                {
                                    frmVerticalDisplay.dgvItemInfo.Columns["colItemName"].Width = frmVerticalDisplay.dgvItemInfo.Columns["colItemName"].Width + frmVerticalDisplay.dgvItemInfo.Columns["colItemOrg"].Width;
                                    isAddWidth = false;
                                }

                                // Selecting the last row and making its first cell current
                                // highlights the newest item and scrolls it into view. Both lines
                                // use itemLst.Count - 1, so they assume the grid has one row for
                                // each bound item.
                                frmVerticalDisplay.dgvItemInfo.Rows[itemLst.Count - 1].Selected = true;

                                frmVerticalDisplay.dgvItemInfo.CurrentCell = frmVerticalDisplay.dgvItemInfo.Rows[itemLst.Count - 1].Cells[0];

                                // The origin column's visibility is reapplied on every non-empty
                                // refresh from the flag set in Show.
                                frmVerticalDisplay.dgvItemInfo.Columns["colItemOrg"].Visible = isShowItemOrg;

                                frmVerticalDisplay.pnlLeft.Visible = true;

                                // With items on screen, the custom image moves to the left panel
                                // and the right panel is hidden; in the empty state this is
                                // reversed.
                                if (isShowSelfImg)
                                {
                                    frmVerticalDisplay.pnlQCLeft.Visible = true;
                                }
                                else
                                {
                                    frmVerticalDisplay.pnlQCLeft.Visible = false;
                                }
                                frmVerticalDisplay.pnlQCRight.Visible = false;
                            }
                            else
                            {
                                // The empty-list state hides the item panel; BringToFront below
                                // keeps the right image panel above other controls in the same
                                // area.
                                frmVerticalDisplay.pnlLeft.Visible = false;

                                if (isShowSelfImg)
                                {
                                    frmVerticalDisplay.pnlQCRight.Visible = true;
                                    frmVerticalDisplay.pnlQCRight.BringToFront();
                                }
                                else
                                {
                                    frmVerticalDisplay.pnlQCRight.Visible = false;
                                }

                                // SetWebGG is called with an empty string whenever the list is
                                // empty.
                                frmVerticalDisplay.SetWebGG("");
                            }
                        }));
                    }
                    else
                    {
                        // Same steps as the Invoke body above, run directly because the caller is
                        // already on the grid's thread.
                        frmVerticalDisplay.dgvItemInfo.DataSource = itemLst;

                        if (itemLst != null && itemLst.Count > 0)
                        {
                            if (!isShowItemOrg && isAddWidth)
                            {
                                frmVerticalDisplay.dgvItemInfo.Columns["colItemName"].Width = frmVerticalDisplay.dgvItemInfo.Columns["colItemName"].Width + frmVerticalDisplay.dgvItemInfo.Columns["colItemOrg"].Width;
                                isAddWidth = false;
                            }

                            frmVerticalDisplay.dgvItemInfo.Rows[itemLst.Count - 1].Selected = true;

                            frmVerticalDisplay.dgvItemInfo.CurrentCell = frmVerticalDisplay.dgvItemInfo.Rows[itemLst.Count - 1].Cells[0];

                            frmVerticalDisplay.dgvItemInfo.Columns["colItemOrg"].Visible = isShowItemOrg;

                            frmVerticalDisplay.pnlLeft.Visible = true;

                            if (isShowSelfImg)
                            {
                                frmVerticalDisplay.pnlQCLeft.Visible = true;
                            }
                            else
                            {
                                frmVerticalDisplay.pnlQCLeft.Visible = false;
                            }
                            frmVerticalDisplay.pnlQCRight.Visible = false;
                        }
                        else
                        {
                            frmVerticalDisplay.pnlLeft.Visible = false;

                            if (isShowSelfImg)
                            {
                                frmVerticalDisplay.pnlQCRight.Visible = true;
                                frmVerticalDisplay.pnlQCRight.BringToFront();
                            }
                            else
                            {
                                frmVerticalDisplay.pnlQCRight.Visible = false;
                            }

                            frmVerticalDisplay.SetWebGG("");
                        }
                    }
                }
                else
                {
                    // The landscape branch follows the portrait logic step for step against
                    // frmDisplay, including the shared one-time column widening through the static
                    // isAddWidth.
                    if (frmDisplay == null) return;

                    if (itemLst == null)
                    {
                        itemLst = new List<DisplayItemInfo>();
                    }

                    frmDisplay.uTotalAmt.sale_amt = total;

                    if (frmDisplay.dgvItemInfo.InvokeRequired)
                    {
                        frmDisplay.dgvItemInfo.Invoke(new ThreadStart(() =>
                        {
                            frmDisplay.dgvItemInfo.DataSource = itemLst;

                            if (itemLst != null && itemLst.Count > 0)
                            {
                                if (!isShowItemOrg && isAddWidth)
                                {
                                    frmDisplay.dgvItemInfo.Columns["colItemName"].Width = frmDisplay.dgvItemInfo.Columns["colItemName"].Width + frmDisplay.dgvItemInfo.Columns["colItemOrg"].Width;
                                    isAddWidth = false;
                                }

                                frmDisplay.dgvItemInfo.Rows[itemLst.Count - 1].Selected = true;

                                frmDisplay.dgvItemInfo.CurrentCell = frmDisplay.dgvItemInfo.Rows[itemLst.Count - 1].Cells[0];
                                frmDisplay.dgvItemInfo.Columns["colItemOrg"].Visible = isShowItemOrg;

                                frmDisplay.pnlLeft.Visible = true;

                                if (isShowSelfImg)
                                {
                                    frmDisplay.pnlQCLeft.Visible = true;
                                }
                                else
                                {
                                    frmDisplay.pnlQCLeft.Visible = false;
                                }
                                frmDisplay.pnlQCRight.Visible = false;
                            }
                            else
                            {
                                frmDisplay.pnlLeft.Visible = false;

                                if (isShowSelfImg)
                                {
                                    frmDisplay.pnlQCRight.Visible = true;
                                    frmDisplay.pnlQCRight.BringToFront();
                                }
                                else
                                {
                                    frmDisplay.pnlQCRight.Visible = false;
                                }

                                frmDisplay.SetWebGG("");
                            }
                        }));
                    }
                    else
                    {
                        frmDisplay.dgvItemInfo.DataSource = itemLst;

                        if (itemLst != null && itemLst.Count > 0)
                        {
                            if (!isShowItemOrg && isAddWidth)
                            {
                                frmDisplay.dgvItemInfo.Columns["colItemName"].Width = frmDisplay.dgvItemInfo.Columns["colItemName"].Width + frmDisplay.dgvItemInfo.Columns["colItemOrg"].Width;
                                isAddWidth = false;
                            }

                            frmDisplay.dgvItemInfo.Rows[itemLst.Count - 1].Selected = true;

                            frmDisplay.dgvItemInfo.CurrentCell = frmDisplay.dgvItemInfo.Rows[itemLst.Count - 1].Cells[0];
                            frmDisplay.dgvItemInfo.Columns["colItemOrg"].Visible = isShowItemOrg;

                            frmDisplay.pnlLeft.Visible = true;

                            if (isShowSelfImg)
                            {
                                frmDisplay.pnlQCLeft.Visible = true;
                            }
                            else
                            {
                                frmDisplay.pnlQCLeft.Visible = false;
                            }
                            frmDisplay.pnlQCRight.Visible = false;
                        }
                        else
                        {
                            frmDisplay.pnlLeft.Visible = false;

                            if (isShowSelfImg)
                            {
                                frmDisplay.pnlQCRight.Visible = true;
                                frmDisplay.pnlQCRight.BringToFront();
                            }
                            else
                            {
                                frmDisplay.pnlQCRight.Visible = false;
                            }

                            frmDisplay.SetWebGG("");
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ShowDisplay), ex);
            }
        }

        /// <summary>
        /// 显示会员
        /// </summary>
        /// <param name="vipInfo">会员信息</param>
        public static void ShowDisVipInfo(vip_infoResult vipInfo = null)
        {
            // Fills the active window's four member labels from vipInfo, or resets them to bare
            // captions when vipInfo is null or has an empty vip_no. The member number and the name
            // are masked when the matching IsDisHideVipNo or IsDisHideVipName setting is on.
            try
            {
                if (IsDisVertical)
                {
                    if (frmVerticalDisplay == null) return;
                    // A member with an empty number counts as no member, so the labels are cleared
                    // even if the other fields are filled.
                    if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no))
                    {
                        if (!SysPara.Instance.setupOpSet.IsDisHideVipNo) frmVerticalDisplay.lblVipCode.Text = string.Format("会员号：{0}", vipInfo.vip_no);
                        else
                        {
                            int length = vipInfo.vip_no.Length;
                            string hideVipNo = string.Empty;
                            // The masking keeps the first 3 characters. A 5-character number
                            // "12345" becomes "123**". A number longer than 7 keeps characters
                            // from index 7 on, so "13812345678" becomes "138****5678". A number of
                            // 1 to 3 characters keeps its first character plus two stars, so "12"
                            // becomes "1**".
                            if (length > 3 && length <= 7)
                            {
                                hideVipNo = vipInfo.vip_no.Substring(0, 3);
                                for (int i = 3; i < length; i++) hideVipNo += "*";
                            }
                            else if (length > 7) hideVipNo = vipInfo.vip_no.Substring(0, 3) + "****" + vipInfo.vip_no.Substring(7, length - 7);
                            else if (length >= 1 && length <= 3) hideVipNo = vipInfo.vip_no.Substring(0, 1) + "**";
                            frmVerticalDisplay.lblVipCode.Text = string.Format("会员号：{0}", hideVipNo);
                        }
                        // Name masking keeps the first character and pads with '*' to the original
                        // length, so a 3-character name shows as its first character followed by
                        // "**". A 1-character or null name is shown as it is, even when masking is
                        // on.
                        if (vipInfo != null && vipInfo.vip_name != null && vipInfo.vip_name.Length > 1 && SysPara.Instance.setupOpSet.IsDisHideVipName) frmVerticalDisplay.lblVipName.Text = string.Format("姓名：{0}", vipInfo.vip_name.Substring(0, 1).PadRight(vipInfo.vip_name.Length, '*'));
                        else
                        {
                            frmVerticalDisplay.lblVipName.Text = string.Format("姓名：{0}", vipInfo.vip_name);
                        }
                        // Points and balance are both formatted by Utils.ToStringAmtEx with 2 as
                        // the second argument.
                        frmVerticalDisplay.lblVipIntegral.Text = string.Format("积分：{0}", Utils.ToStringAmtEx(vipInfo.vip_integral, 2));
                        frmVerticalDisplay.lblVipMoney.Text = string.Format("金额：{0}", Utils.ToStringAmtEx(vipInfo.spare_amt, 2));
                    }
                    else
                    {
                        // The reset texts keep only the captions, so the labels stay in place with
                        // empty values.
                        frmVerticalDisplay.lblVipCode.Text = "会员号：";
                        frmVerticalDisplay.lblVipName.Text = "姓名：";
                        frmVerticalDisplay.lblVipIntegral.Text = "积分：";
                        frmVerticalDisplay.lblVipMoney.Text = "金额：";
                    }
                }
                else
                {
                    if (frmDisplay == null) return;

                    if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no))
                    {
                        if (!SysPara.Instance.setupOpSet.IsDisHideVipNo) frmDisplay.lblVipCode.Text = string.Format("会员号：{0}", vipInfo.vip_no);
                        else
                        {
                            int length = vipInfo.vip_no.Length;
                            string hideVipNo = string.Empty;
                            if (length > 3 && length <= 7)
                            {
                                hideVipNo = vipInfo.vip_no.Substring(0, 3);
                                for (int i = 3; i < length; i++) hideVipNo += "*";
                            }
                            else if (length > 7) hideVipNo = vipInfo.vip_no.Substring(0, 3) + "****" + vipInfo.vip_no.Substring(7, length - 7);
                            else if (length >= 1 && length <= 3) hideVipNo = vipInfo.vip_no.Substring(0, 1) + "**";
                            frmDisplay.lblVipCode.Text = string.Format("会员号：{0}", hideVipNo);
                        }
                        if (vipInfo != null && vipInfo.vip_name != null && vipInfo.vip_name.Length > 1 && SysPara.Instance.setupOpSet.IsDisHideVipName) frmDisplay.lblVipName.Text = string.Format("姓名：{0}", vipInfo.vip_name.Substring(0, 1).PadRight(vipInfo.vip_name.Length, '*'));
                        else
                        {
                            frmDisplay.lblVipName.Text = string.Format("姓名：{0}", vipInfo.vip_name);
                        }
                        frmDisplay.lblVipIntegral.Text = string.Format("积分：{0}", Utils.ToStringAmtEx(vipInfo.vip_integral, 2));
                        frmDisplay.lblVipMoney.Text = string.Format("金额：{0}", Utils.ToStringAmtEx(vipInfo.spare_amt, 2));
                    }
                    else
                    {
                        frmDisplay.lblVipCode.Text = "会员号：";
                        frmDisplay.lblVipName.Text = "姓名：";
                        frmDisplay.lblVipIntegral.Text = "积分：";
                        frmDisplay.lblVipMoney.Text = "金额：";
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged here, while the other methods log the
                // exception object.
                Log.WriteLog(typeof(ShowDisplay), ex.Message);
            }
        }

        /// <summary>
        /// 显示客显商品图片
        /// </summary>
        public static void ShowDisplayImg(string itemid)
        {
            // Asks the active window to load the picture for itemid, but only when item pictures
            // were enabled in the settings read by the last Show; otherwise the call does nothing.
            try
            {
                if (IsDisVertical)
                {
                    if (frmVerticalDisplay != null)
                    {
                        if (isShowItemPic)
                        {
                            frmVerticalDisplay.SetItemImg(itemid);
                        }
                    }
                }
                else
                {
                    if (frmDisplay != null)
                    {
                        if (isShowItemPic)
                        {
                            frmDisplay.SetItemImg(itemid);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ShowDisplay), ex);
            }
        }

        /// <summary>
        /// 显示累计满减
        /// </summary>
        /// <param name="mlAmt"></param>
        public static void ShowMLAmt(string mlAmt)
        {
            // Shows the accumulated discount caption and amount only when the amount is nonzero,
            // and hides both labels otherwise; the text is shown exactly as passed in.
            try
            {
                if (IsDisVertical)
                {
                    if (frmVerticalDisplay != null)
                    {
                        // Utils.ToDecimal converts the string before the comparison, so "0" and
                        // "0.00" both yield zero and take the hiding branch.
                        if (Utils.ToDecimal(mlAmt) != 0)
                        {
                            frmVerticalDisplay.lblML.Visible = true;
                            frmVerticalDisplay.lblMLAmt.Visible = true;
                            frmVerticalDisplay.lblMLAmt.Text = mlAmt;
                        }
                        else
                        {
                            frmVerticalDisplay.lblML.Visible = false;
                            frmVerticalDisplay.lblMLAmt.Visible = false;
                        }
                    }
                }
                else
                {
                    if (frmDisplay != null)
                    {
                        if (Utils.ToDecimal(mlAmt) != 0)
                        {
                            frmDisplay.lblML.Visible = true;
                            frmDisplay.lblMLAmt.Visible = true;
                            frmDisplay.lblMLAmt.Text = mlAmt;
                        }
                        else
                        {
                            frmDisplay.lblML.Visible = false;
                            frmDisplay.lblMLAmt.Visible = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ShowDisplay), ex);
            }
        }
    }
}
