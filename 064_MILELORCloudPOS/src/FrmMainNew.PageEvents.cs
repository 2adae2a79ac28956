/*
 * Partial piece of the main sales form holding its input and toolbar handlers. The [+]/[-] keys
 * change the quantity of the checked rows in the sale panel, and the remark dialogs set a note on
 * the whole sale or on one row, logging it and echoing it to the customer display when that is
 * enabled. Toolbar clicks toggle printing and the exact/fuzzy search mode, saving the choice to
 * Config.xml. They also reconnect and download data, open the "more" menu, and route mouse-wheel
 * scrolling to whichever panel is under the cursor. Secondary dialogs open through dialogFrom,
 * which checks permission first.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pay;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 主界面
    /// </summary>
    public partial class FrmMainNew : FrmBase
    {
        #region 辅助方法
        /// <summary>
        /// 按【+】键 数量+1
        /// </summary>
        void AddSaleItemQty()
        {
            // Text such as "+" or "" leaves an empty first piece; Split on an empty string still
            // returns one element, so strQty[0] always exists. Text like "3+" gives "3", and
            // nothing happens.
            string[] strQty = txtBarcode.Text.Trim().Split('+');
            if (string.IsNullOrWhiteSpace(strQty[0]))
            {
                // Every checked row is handled, not just one. Each is passed its own current
                // item_qty, and SaleCard applies the change.
                var item = this.SaleCard.pnlSaleDetail.Controls.OfType<ControlEx.UserItemNew>().Where(x => x.Checked).ToList();
                foreach (var k in item)
                {
                    this.SaleCard.AddQty(k, k.item_qty);
                }
            }
        }

        /// <summary>
        /// 按【-】键 数量-1
        /// </summary>
        void ReduceSaleItemQty()
        {
            // Same rule as the [+] key: rows change only when nothing precedes the '-' sign.
            string[] strQty = txtBarcode.Text.Trim().Split('-');
            if (string.IsNullOrWhiteSpace(strQty[0]))
            {
                var item = this.SaleCard.pnlSaleDetail.Controls.OfType<ControlEx.UserItemNew>().Where(x => x.Checked).ToList();
                foreach (var k in item)
                {
                    this.SaleCard.SubQty(k, k.item_qty);
                }
            }
        }
        /// <summary>
        /// 设置销售单备注
        /// </summary>
        void AddReMark()
        {
            // The dialog is seeded with the current sale remark and is disposed when the using
            // block ends.
            using (FrmRemark frm = new FrmRemark(strReMark))
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(frm.strReMark))
                {
                    // Both the sale card's copy and this form's copy are assigned together so they
                    // stay the same; an empty dialog result clears the remark.
                    this.SaleCard.strReMark = strReMark = string.Empty;
                }
                else
                {
                    this.SaleCard.strReMark = strReMark = frm.strReMark;
                }
                BizLog.AddLog(new pos_log { oper_type = OperType.添加备注.ToStringEx(), sheet_no = sheetNo, oper_txt = "输入备注：" + frm.strReMark, });
                // This check uses the form's loaded setupSet, unlike AddItemReMark, which reads
                // SysPara.Instance.
                if (setupSet.setupVideoSet.IsVideo)
                {
                    DJVideo dJVideo = new DJVideo();
                    string str = string.Format("添加备注:{0}", frm.strReMark);
                    // The message is centred to a width of 40 before it goes to the customer
                    // display as a single line.
                    str = dJVideo.PaddingCenter(str, 40);
                    List<string> lst = new List<string>();
                    lst.Add(str);
                    dJVideo.SendVideoMsg(OperType.添加备注.ToStringEx(), lst);
                }
            }
        }

        /// <summary>
        /// 添加单品备注
        /// </summary>
        void AddItemReMark()
        {
            // Rows are scanned in control order. Only the first checked row gets the remark
            // dialog.
            foreach (var item in this.SaleCard.pnlSaleDetail.Controls)
            {
                if (item is ControlEx.UserItemNew)
                {
                    var udi = (ControlEx.UserItemNew)item;
                    if (udi.Checked)
                    {
                        // The dialog opens with the row's existing item_demo, so OK keeps or edits
                        // that note, and an empty result clears it.
                        FrmRemark frm = new FrmRemark(udi.item_demo);
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            if (string.IsNullOrEmpty(frm.strReMark))
                            {
                                udi.item_demo = string.Empty;
                            }
                            else
                            {
                                udi.item_demo = frm.strReMark;
                            }

                            BizLog.AddLog(new pos_log { oper_type = OperType.添加备注.ToStringEx(), sheet_no = sheetNo, oper_txt = "输入备注：" + frm.strReMark, });
                            if (SysPara.Instance.setupVideoSet.IsVideo)
                            {
                                DJVideo dJVideo = new DJVideo();
                                string str = string.Format("添加备注:{0}", frm.strReMark);
                                str = dJVideo.PaddingCenter(str, 40);
                                List<string> lst = new List<string>();
                                lst.Add(str);
                                dJVideo.SendVideoMsg(OperType.添加备注.ToStringEx(), lst);
                            }
                        }
                        // Whether the dialog was confirmed or cancelled, the loop ends here, so
                        // later checked rows are never edited.
                        return;
                    }
                }
            }
        } 
        #endregion

        #region 页面事件
        private void picReMark_Click(object sender, EventArgs e)
        {
            //锁定扫描框，不允许识别条码
            SaleCard.isListen = isListen = false;
            // isListen is not set back to true in this handler.
            AddReMark();
        }

        private void FrmMain_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                // The wheel position is shifted by the form's Location so it can be compared with
                // the panels' screen rectangles.
                Point pp = new Point(e.X, e.Y);
                PanelLine panl = null;
                pp.Offset(this.Location.X, this.Location.Y);
                // The checks run in order and the first panel that contains the point wins. The
                // sub-category and sale-detail panels set paneStyleTyle to 0, and the category
                // panel sets it to 1.
                if (userItemCls1.pnlSubItemType.RectangleToScreen(userItemCls1.pnlSubItemType.DisplayRectangle).Contains(pp))
                {
                    panl = userItemCls1.pnlSubItemType;
                    paneStyleTyle = 0;
                }
                else if (this.SaleCard.pnlSaleDetail.RectangleToScreen(this.SaleCard.pnlSaleDetail.DisplayRectangle).Contains(pp))
                {
                    panl = this.SaleCard.pnlSaleDetail;
                    paneStyleTyle = 0;
                }
                else if (userItemCls1.penItemCls.RectangleToScreen(userItemCls1.penItemCls.DisplayRectangle).Contains(pp))
                {
                    panl = userItemCls1.penItemCls;
                    paneStyleTyle = 1;
                }
                // If the cursor is over none of the three panels, nothing scrolls. A positive
                // Delta (wheel away from the user) pages up, and any other value pages down.
                if (panl != null)
                {
                    if (e.Delta > 0)
                    {
                        //上箭头
                        itemInfo.ShowUpPageLine(panl, 0);
                    }
                    else
                    {
                        //下箭头
                        itemInfo.ShowNextPageLine(panl, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        private void bntConNet_Click(object sender, EventArgs e)
        {
            FrmReLogin frm = new FrmReLogin();
            // The dialog result is kept before Dispose so it can still be checked afterwards.
            DialogResult dr = frm.ShowDialog();
            frm.Dispose();
            if (dr == DialogResult.OK)
            {
                // The title becomes the configured system name followed by the branch name in
                // square brackets.
                lblSoftName.Text = BizSysParam.GetValue(((int)ParamNo.系统名称).ToStringEx()) + " [" + BizBranchInfo.GetBranch_name(SysPara.BranchNo) + "]";
                saleManId = BizSysOper.GetSaleManName(SysPara.operId);
                ShowNetState(SysPara.Net);
                this.bntConNet.Visible = false;
                //有网路下载
                oldNet = NetState.无网络;
                // The download form is centred on the primary screen instead of placed beside the
                // "more" button.
                dialogFrom(new FrmDownData(),true);
            }
        }

        /// <summary>
        /// 窗体
        /// </summary>
        /// <param name="frm"></param>
        void dialogFrom(Form frm,bool IsCenter=false)
        {
            // Permission is checked against the form's Tag. If it is refused, the form is not
            // shown.
            bool isTure= AuthOper.Authorized(frm.Tag.ToStringEx());
            if (isTure)
            {
                Point pos=new Point();
                if (IsCenter)
                {
                    Rectangle ps = Screen.PrimaryScreen.Bounds;
                    //获取分辨率
                    pos.X = (ps.Width - frm.Width) / 2;
                    pos.Y = (ps.Height - frm.Height) / 2;
                }
                else
                {
                    // The form starts 434 px right of the "more" button. It is raised by half its
                    // own height so its middle lines up with the button's top edge. Example:
                    // button at (100, 700) and form height 400 give (534, 500).
                    pos = PointToScreen(btnMore.Location);
                    pos.X += 434;
                    pos.Y -= frm.Height / 2;
                }
                frm.Location = pos;
                // Manual start position is needed; otherwise the Location set above would be
                // ignored.
                frm.StartPosition = FormStartPosition.Manual;
                frm.TopMost = true;
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        private void picNet_Click(object sender, EventArgs e)
        {
            NetControl();
        }
        private void pictkf_Click(object sender, EventArgs e)
        {
            try
            {
                Bw8Helper.StartBW8Client();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        private void pictprint_Click(object sender, EventArgs e)
        {
            if (isprint)
            {
                DialogResult rst = MessageBoxEx.Show(this, "是否确定关闭打印！", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                // Choosing No leaves both the flag and the icon unchanged and skips saving.
                if (rst == DialogResult.No)
                {
                    return;
                }
                isprint = false;
                pictprint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.不打印;
            }
            else
            {
                DialogResult rst = MessageBoxEx.Show(this, "是否确定开启打印！", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (rst == DialogResult.No)
                {
                    return;
                }
                isprint = true;
                pictprint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.打印;
            }
            try
            {
                // The field is replaced with a fresh load of Config.xml, with defaults created if
                // the file or print section is missing, so only IsPrint changes before saving.
                setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                if (setupSet == null) setupSet = new SetupSet();
                if (setupSet.setupPrintSet == null) setupSet.setupPrintSet = new SetupPrintSet();
                if (setupSet != null)
                {
                    setupSet.setupPrintSet.IsPrint = isprint;
                    Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
                }
            }
            catch (Exception ex)
            {
                // A failed save is only logged; the in-memory flag and icon keep the new state.
                Log.WriteLog(typeof(FrmMainNew), ex);
            }
        }

        /// <summary>
        /// 设置查询方式
        /// </summary>
        void setQueryType()
        {
            setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
            if (setupSet == null) setupSet = new SetupSet();
            if (setupSet.setupOpSet == null) setupSet.setupOpSet = new SetupOpSet();
            // Only the exact string "Like" selects fuzzy search. Any other value, or a missing
            // section, means exact search.
            if (setupSet.setupOpSet.queryType == "Like")
            {
                queryType = QueryType.Like;
                // The button image shows the current mode: 模 for fuzzy search and 精 for exact
                // search.
                btnQueryType.BackgroundImage = ResourcesEx.Properties.Resources.模;
            }
            else
            {
                queryType = QueryType.Equal;
                btnQueryType.BackgroundImage = ResourcesEx.Properties.Resources.精;
            }
        }
        /// <summary>
        /// 修改查询方式 界面事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQueryType_Click(object sender, EventArgs e)
        {
            // If settings forbid changing the search mode, the click is ignored.
            if (!SysPara.Instance.setupOpSet.IsAllowChgSearchType)
            {
                return;
            }
            switch (queryType)
            {
                case QueryType.Equal:
                    btnQueryType.BackgroundImage = ResourcesEx.Properties.Resources.模;
                    queryType = QueryType.Like;
                    break;
                case QueryType.Like:
                    btnQueryType.BackgroundImage = ResourcesEx.Properties.Resources.精;
                    queryType = QueryType.Equal;
                    break;
            }
            //保存查询方式到配置文件
            if (setupSet != null)
            {
                // setupOpSet is expected to be non-null here, as setQueryType ensures when it
                // loads the config. The string stored here is what setQueryType later compares
                // with "Like".
                setupSet.setupOpSet.queryType = queryType.ToStringEx();
                Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
            }

        }
        private void btnMore_Click(object sender, EventArgs e)
        {
            try
            {
                // The NFC-clear flag and barcode listening are both turned off before the menu
                // opens.
                isClearNfc = false;
                ChildrenFrm childrenfrm = ChildrenFrm.None;
                using (FrmMoreNew frm = new FrmMoreNew(sellWay))
                {
                    isListen = false;
                    frm.TopMost = true;
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.IsActivateShop = IsActivateShop;
                    // The menu can change the network state while it is open, through the
                    // Manualnet callback.
                    frm.ManualNetstate += new FrmMoreNew.ManualNetState(Manualnet);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        childrenfrm = frm.childrenfrm;
                        // The chosen child screen is opened only when the menu closes with OK.
                        ShowMoreFrm(childrenfrm);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error from the menu or the child screen is shown to the user and logged.
                MessageBoxEx.Show(ex.Message);
                Log.WriteLog(typeof(FrmMain), ex);
            }
            
        }
        #endregion
    }
}
