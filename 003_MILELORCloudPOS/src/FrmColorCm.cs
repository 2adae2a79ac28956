/*
 * Lets the user pick a colour and/or a size for one item and hands the choice back through the
 * public fields color_id, cm_id, color_name, cm_name and colorcmbar. On load, LoadColorCm
 * subscribes to the BizClothColorCm events and CheckColorCm decides which grids to show and binds
 * their first pages. Clicking a colour or size button raises ColorChange or CmChange. The
 * dimension picked first then drives the other: the other grid's selection is cleared and it is
 * rebound filtered by the chosen id and, optionally, by stock. Every change looks up the barcode
 * in dt and, when stock display is on, queries and shows the stock. Confirm demands a choice for
 * each dimension the item has.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmColorCm : FrmBase
    {
        /// <summary>
        /// Item whose colours and sizes are listed. It is used in every count, bind, stock and
        /// barcode query; the parameterless constructor leaves it at 0.
        /// </summary>
        private int itemid;
        /// <summary>
        /// Rows with softid, item_id, color_id, cm_id and colorcm_bar columns, searched by
        /// GetColorCmBar. When null or empty, no barcode is looked up.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// -1 means no colour is chosen; bntSure_Click rejects -1 whenever the item has colours.
        /// The same rule holds for cm_id and sizes.
        /// </summary>
        public int color_id = -1;
        public int cm_id = -1;
        public string color_name = "";
        public string cm_name = "";
        /// <summary>
        /// Barcode of the chosen colour/size combination. It is only overwritten when GetColorCmBar
        /// finds a matching row.
        /// </summary>
        public string colorcmbar = "";
        /// <summary>
        /// Colour count set by CheckColorCm, with cmNum holding the size count. A count of zero
        /// hides that grid and drops the requirement to choose it at confirm.
        /// </summary>
        private int colorNum = 0;
        private int cmNum = 0;
        /// <summary>
        /// Marks which dimension was picked first and therefore filters the other. chkIsStock_Click
        /// uses these flags to decide which grid to rebuild.
        /// </summary>
        private bool isSelectColor = false;
        private bool isSelectCm = false;
        private List<bi_color> colorList = new List<bi_color>();
        private List<bi_cm> cmList = new List<bi_cm>();
        private BizClothColorCm bizCloth = new BizClothColorCm();
        /// <summary>
        /// Loaded only when stock display is enabled, so a non-null value is also what makes
        /// FormClosing write Config.xml.
        /// </summary>
        private SetupSet setupSet = null;
        /// <summary>
        /// Passed to BindColor/BindCm as the stock filter; forced to false for return sales.
        /// </summary>
        private bool isStock = false;
        private SellWay sellWay = SellWay.Sell;
        /// <summary>
        /// One-based page numbers of the colour and size grids. UpNextColorCmPage keeps them at 1
        /// or above, and the page-count handlers compare them against the total.
        /// </summary>
        private int colorIndex = 1;
        private int cmIndex = 1;

        public FrmColorCm()
        {
            InitializeComponent();
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        /// <summary>
        /// Fields are set before the designer code runs, and all real loading waits for the Load
        /// event.
        /// </summary>
        public FrmColorCm(int itemid, DataTable dt, SellWay sellWay)
        {
            this.itemid = itemid;
            this.dt = dt;
            this.sellWay = sellWay;
            InitializeComponent();
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        private void FrmColorCm_Load(object sender, EventArgs e)
        {
            try
            {
                LoadColorCm();
                // When the system value is "1", the stock toggle is shown and its state restored;
                // any other value hides it and leaves setupSet null.
                string isShowStock = BizSystem.GetValue("IsShowStock", false);
                if (isShowStock == "1")
                {
                    pnlIsStock.Visible = true;
                    // A missing file or one without setupOpSet is replaced by defaults, so
                    // chkIsStock_Click and FormClosing have an object to write into.
                    setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                    if (setupSet == null || setupSet.setupOpSet == null)
                    {
                        setupSet = new SetupSet();
                        setupSet.setupOpSet = new SetupOpSet();
                    }
                    // The toggle's initial state is taken from the in-memory SysPara settings, not
                    // from the file just read.
                    isStock = SysPara.Instance.setupOpSet.IsStock;
                    chkIsStock.Checked = isStock;
                }
                else
                {
                    pnlIsStock.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmColorCm), ex);
            }
        }

        /// <summary>
        /// The subscriptions come first so that any event raised while CheckColorCm binds the first
        /// pages already reaches this form.
        /// </summary>
        private void LoadColorCm()
        {
            bizCloth.ColorChange += new Action<object, EventArgs>(bizCloth_ColorChange);
            bizCloth.CmChange += new Action<object, EventArgs>(bizCloth_CmChange);
            bizCloth.ItemColorPageSize += new Action<int>(bizCloth_ItemColorPageSize);
            bizCloth.ItemCmPageSize += new Action<int>(bizCloth_ItemCmPageSize);
            CheckColorCm();
        }

        /// <summary>
        /// sender must be a BtnStateEx whose Name holds the colour id and whose Tag holds the
        /// colour name. Example: with no size driving, clicking colour 5 while color_id is -1 sets
        /// isSelectColor, clears the size, and rebinds sizes for colour 5. Clicking colour 5 again
        /// leaves isSelectColor false, so the sizes stay as they are. While sizes drive (isSelectCm
        /// true), a colour click only records the colour.
        /// </summary>
        public void bizCloth_ColorChange(object sender, EventArgs e)
        {
            try
            {
                BtnStateEx btn = (BtnStateEx)sender;
                if (color_id != UtilityHandler.ToIntEx(btn.Name) && !isSelectCm)
                    isSelectColor = true;
                else
                    isSelectColor = false;
                color_id = UtilityHandler.ToIntEx(btn.Name);
                color_name = btn.Tag.ToString();
                if (isSelectColor)
                {
                    cm_name = "";
                    cm_id = -1;
                    BindCm();
                }
                GetColorCmBar();
                GetStockNum();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmColorCm), ex);
            }
        }

        /// <summary>
        /// Mirror of bizCloth_ColorChange for sizes. A first or changed size pick clears the colour
        /// and rebinds colours filtered by cm_id, unless a colour is already driving.
        /// </summary>
        public void bizCloth_CmChange(object sender, EventArgs e)
        {
            try
            {
                BtnStateEx btn = (BtnStateEx)sender;
                if (cm_id != UtilityHandler.ToIntEx(btn.Name) && !isSelectColor)
                    isSelectCm = true;
                else
                    isSelectCm = false;
                cm_id = UtilityHandler.ToIntEx(btn.Name);
                cm_name = btn.Tag.ToString();
                if (isSelectCm)
                {
                    color_name = "";
                    color_id = -1;
                    BindColor();
                }
                GetColorCmBar();
                GetStockNum();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmColorCm), ex);
            }
        }

        /// <summary>
        /// An unchosen dimension is searched as -1, and only the first matching row's barcode is
        /// taken. Example: softid 2, item 10, colour 5 and no size give the filter "softid =2 and
        /// item_id=10 and color_id=5 and cm_id=-1".
        /// </summary>
        private void GetColorCmBar()
        {
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow[] rows = dt.Select("softid =" + SysPara.softid.ToString() + " and item_id=" + itemid.ToString() + " and color_id=" + color_id.ToString() + " and cm_id=" + cm_id.ToString());
                    if (rows != null && rows.Length != 0)
                        colorcmbar = UtilityHandler.ToStringEx(rows[0]["colorcm_bar"]);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmColorCm), ex);
            }
        }

        /// <summary>
        /// Runs only when the system shows stock and the item's stock flag is "1"; otherwise the
        /// labels keep whatever they showed before.
        /// </summary>
        private void GetStockNum()
        {
            decimal stockNum = default(decimal);
            BizStock bizStock = new BizStock();
            try
            {
                string isShowStock = BizSystem.GetValue("IsShowStock", false);
                string stockFlag = bizStock.GetStockFlag(SysPara.softid, itemid);
                if (!string.IsNullOrWhiteSpace(isShowStock) && isShowStock == "1" && stockFlag == "1")
                {
                    Result result;
                    // Ids and names are re-read from whichever buttons are checked, sizes first
                    // and then colours, overriding the fields. If several buttons are checked, the
                    // last one in each grid wins; if none are, the fields keep their values.
                    foreach (Control ctrl in pnlCmInfo.Controls)
                    {
                        if (ctrl is BtnStateEx)
                        {
                            if (((BtnStateEx)ctrl).Checked)
                            {
                                cm_id = UtilityHandler.ToIntEx(ctrl.Name);
                                cm_name = UtilityHandler.ToStringEx(ctrl.Tag);
                            }
                        }
                    }
                    foreach (Control ctrl in pnlColorInfo.Controls)
                    {
                        if (ctrl is BtnStateEx)
                        {
                            if (((BtnStateEx)ctrl).Checked)
                            {
                                color_id = UtilityHandler.ToIntEx(ctrl.Name);
                                color_name = UtilityHandler.ToStringEx(ctrl.Tag);
                            }
                        }
                    }
                    // On success, the colour and size labels appear only for non-empty names and
                    // the stock is printed in black. On failure, both labels are hidden and the
                    // service's error text is shown in red.
                    result = bizStock.GetSerStockNumFZ(itemid, color_id, cm_id, "");
                    if (result.bResult)
                    {
                        stockNum = UtilityHandler.ToDecimal(result.oResult);
                        if (!string.IsNullOrWhiteSpace(color_name))
                        {
                            lblColor.Visible = true;
                            lblColor.Text = "颜色: " + color_name;
                            lblColor.ForeColor = Color.FromArgb(255, 128, 0);
                        }
                        else
                        {
                            lblColor.Visible = false;
                        }
                        if (!string.IsNullOrWhiteSpace(cm_name))
                        {
                            lblCm.Visible = true;
                            lblCm.Text = "尺码: " + cm_name;
                            lblCm.ForeColor = Color.FromArgb(170, 107, 214);
                        }
                        else
                        {
                            lblCm.Visible = false;
                        }
                        lblStockNum.Text = "库存: " + UtilityHandler.ToStringEx(stockNum);
                        lblStockNum.ForeColor = Color.Black;
                    }
                    else
                    {
                        lblColor.Visible = false;
                        lblCm.Visible = false;
                        lblStockNum.Text = result.errMsg;
                        lblStockNum.ForeColor = Color.Red;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmColorCm), ex);
            }
        }

        /// <summary>
        /// Both counts above zero bind both grids. A single non-zero count binds that grid alone
        /// and docks it Fill to take the whole area. Both counts at zero bind nothing and leave the
        /// designer layout.
        /// </summary>
        private void CheckColorCm()
        {
            try
            {
                bi_itemcolorcmparam param = new bi_itemcolorcmparam() { itemId = itemid, sortid = SysPara.softid };
                colorNum = bizCloth.GetColorCount(param);
                cmNum = bizCloth.GetCmCount(param);
                if (colorNum > 0 && cmNum > 0)
                {
                    pnlColor.Visible = true;
                    pnlCm.Visible = true;
                    bizCloth.BindColor(pnlColorInfo, new bi_itemcolorcmparam() { itemId = itemid, pageIndex = 1 }, false);
                    bizCloth.BindCm(pnlCmInfo, new bi_itemcolorcmparam() { itemId = itemid, pageIndex = 1 }, false);
                }
                if (colorNum > 0 && cmNum == 0)
                {
                    pnlColor.Visible = true;
                    pnlCm.Visible = false;
                    pnlColor.Dock = DockStyle.Fill;
                    bizCloth.BindColor(pnlColorInfo, new bi_itemcolorcmparam() { itemId = itemid, pageIndex = 1 }, false);
                }
                if (colorNum == 0 && cmNum > 0)
                {
                    pnlColor.Visible = false;
                    pnlCm.Visible = true;
                    pnlCm.Dock = DockStyle.Fill;
                    bizCloth.BindCm(pnlCmInfo, new bi_itemcolorcmparam() { itemId = itemid, pageIndex = 1 }, false);
                }
                // Buttons that come back already checked are replayed through the change handlers
                // so the fields, barcode and stock reflect them. Each flag is then forced true so
                // chkIsStock_Click treats that dimension as a driver.
                foreach (Control ctrl in pnlCmInfo.Controls)
                {
                    if (ctrl is BtnStateEx)
                    {
                        if (((BtnStateEx)ctrl).Checked)
                        {
                            bizCloth_CmChange(ctrl, null);
                            isSelectCm = true;
                        }
                    }
                }
                foreach (Control ctrl in pnlColorInfo.Controls)
                {
                    if (ctrl is BtnStateEx)
                    {
                        if (((BtnStateEx)ctrl).Checked)
                        {
                            bizCloth_ColorChange(ctrl, null);
                            isSelectColor = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmColorCm), ex);
            }
        }

        /// <summary>
        /// Return sales always turn the stock filter off, and isStock itself stays false
        /// afterwards. The colours are restricted to the current size and start from the current
        /// colour page.
        /// </summary>
        private void BindColor()
        {
            if (sellWay == SellWay.Return)
            {
                isStock = false;
            }
            bizCloth.BindColor(pnlColorInfo, new bi_itemcolorcmparam() { itemId = itemid, cmId = cm_id, pageIndex = colorIndex }, isStock);
        }

        /// <summary>
        /// Same as BindColor, but for sizes, restricted to color_id.
        /// </summary>
        private void BindCm()
        {
            if (sellWay == SellWay.Return)
            {
                isStock = false;
            }
            bizCloth.BindCm(pnlCmInfo, new bi_itemcolorcmparam() { itemId = itemid, colorId = color_id, pageIndex = cmIndex }, isStock);
        }

        /// <summary>
        /// Only dimensions the item actually has are checked. Example: colorNum 3 and color_id -1
        /// show the message and keep the dialog open. Setting DialogResult closes a dialog shown
        /// modally.
        /// </summary>
        private void bntSure_Click(object sender, EventArgs e)
        {
            try
            {
                if (colorNum > 0 && color_id == -1)
                {
                    MessageBoxEx.Show(this, "未选择颜色", "", false);
                    return;
                }
                if (cmNum > 0 && cm_id == -1)
                {
                    MessageBoxEx.Show(this, "未选择尺码", "", false);
                    return;
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmColorCm), ex);
            }
        }

        /// <summary>
        /// Closes without setting DialogResult, which a modal caller sees as Cancel. FormClosing
        /// still saves the config.
        /// </summary>
        private void bntCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// pageSize is the total page count reported by the colour binding. With 0 or 1 pages the
        /// pager is hidden. On the last page only "previous" is enabled. Example: 3 pages on page 2
        /// enable both buttons, and page 1 of 3 enables only "next".
        /// </summary>
        private void bizCloth_ItemColorPageSize(int pageSize)
        {
            if (pageSize == 1 || pageSize == 0)
            {
                pnlPage.Visible = false;
                bntColorPre.Enabled = false;
                bntColorNext.Enabled = false;
            }
            else if (colorIndex == pageSize)
            {
                pnlPage.Visible = true;
                bntColorNext.Enabled = false;
                bntColorPre.Enabled = true;
            }
            else
            {
                pnlPage.Visible = true;
                if (colorIndex == 1)
                {
                    bntColorPre.Enabled = false;
                }
                if (colorIndex > 1)
                {
                    bntColorPre.Enabled = true;
                }
                if (colorIndex < pageSize)
                {
                    bntColorNext.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Same rules as bizCloth_ItemColorPageSize, applied to the size pager and cmIndex.
        /// </summary>
        private void bizCloth_ItemCmPageSize(int pageSize)
        {
            if (pageSize == 1 || pageSize == 0)
            {
                pnlCmPage.Visible = false;
                bntCmPre.Enabled = false;
                bntCmNext.Enabled = false;
            }
            else if (cmIndex == pageSize)
            {
                pnlCmPage.Visible = true;
                bntCmNext.Enabled = false;
                bntCmPre.Enabled = true;
            }
            else
            {
                pnlCmPage.Visible = true;
                if (cmIndex == 1)
                {
                    bntCmPre.Enabled = false;
                }
                if (cmIndex > 1)
                {
                    bntCmPre.Enabled = true;
                }
                if (cmIndex < pageSize)
                {
                    bntCmNext.Enabled = true;
                }
            }
        }

        /// <summary>
        /// All four pager buttons pass their Tag ("colorPre", "colorNext", "cmPre" or "cmNext") to
        /// UpNextColorCmPage.
        /// </summary>
        private void bntColorPre_Click(object sender, EventArgs e)
        {
            UpNextColorCmPage(UtilityHandler.ToStringEx(((Bntex)sender).Tag));
        }

        private void bntColorNext_Click(object sender, EventArgs e)
        {
            UpNextColorCmPage(UtilityHandler.ToStringEx(((Bntex)sender).Tag));
        }

        private void bntCmPre_Click(object sender, EventArgs e)
        {
            UpNextColorCmPage(UtilityHandler.ToStringEx(((Bntex)sender).Tag));
        }

        private void bntCmNext_Click(object sender, EventArgs e)
        {
            UpNextColorCmPage(UtilityHandler.ToStringEx(((Bntex)sender).Tag));
        }

        private void UpNextColorCmPage(string btntext)
        {
            try
            {
                switch (btntext)
                {
                    case "colorPre":
                        colorIndex--;
                        break;
                    case "colorNext":
                        colorIndex++;
                        break;
                    case "cmPre":
                        cmIndex--;
                        break;
                    case "cmNext":
                        cmIndex++;
                        break;
                }
                // Both indexes are clamped to 1 whichever button was pressed. The upper end is
                // guarded only by the page-count handlers disabling "next".
                if (colorIndex <= 0)
                {
                    colorIndex = 1;
                }
                if (cmIndex <= 0)
                {
                    cmIndex = 1;
                }
                // The grid is chosen by substring: "color" picks the colour grid and "cm" the size
                // grid. These pages are bound without the cross filter and with the stock filter
                // off, so they list all of the item's colours or sizes.
                if (btntext.IndexOf("color") != -1)
                {
                    bizCloth.BindColor(pnlColorInfo, new bi_itemcolorcmparam() { itemId = itemid, pageIndex = colorIndex }, false);
                }
                if (btntext.IndexOf("cm") != -1)
                {
                    bizCloth.BindCm(pnlCmInfo, new bi_itemcolorcmparam() { itemId = itemid, pageIndex = cmIndex }, false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmColorCm), ex);
            }
        }

        private void FrmColorCm_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    // Enter runs the same checks as the confirm button.
                    case Keys.Enter:
                        bntSure_Click(sender, e);
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmColorCm), ex);
            }
        }

        private void FrmColorCm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Writes the stock toggle back to Config.xml on every close, OK or cancel, but
                // only when stock display loaded setupSet.
                if (setupSet != null)
                {
                    Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmColorCm), ex);
            }
        }

        private void chkIsStock_Click(object sender, EventArgs e)
        {
            try
            {
                // isStock is updated before rebinding so that BindCm/BindColor apply the new
                // filter. The grid opposite the driving dimension is rebuilt with its selection
                // cleared, and the barcode and stock are refreshed.
                isStock = chkIsStock.Checked;
                if (isSelectColor)
                {
                    cm_name = "";
                    cm_id = -1;
                    BindCm();
                    GetColorCmBar();
                    GetStockNum();
                }
                if (isSelectCm)
                {
                    color_name = "";
                    color_id = -1;
                    BindColor();
                    GetColorCmBar();
                    GetStockNum();
                }
                // The choice is kept both in the running settings and in setupSet, which
                // FormClosing persists.
                SysPara.Instance.setupOpSet.IsStock = isStock;
                setupSet.setupOpSet.IsStock = isStock;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmColorCm), ex);
            }
        }
    }
}
