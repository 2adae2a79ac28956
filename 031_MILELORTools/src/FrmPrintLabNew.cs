/*
 * Builds a label-printing list in a data grid: AddItem receives item records, looks up extra
 * details per item, and writes one row per new item with its prices, units, barcodes, memos and a
 * print count. Clothing mode is switched by isCloth. In that mode FillClothInfoToGrid keeps a
 * colour/size string in the ColQtys cell, with entries shaped like
 * "itemid_colorid_cmid_barcode:qty|colour|size". BuildColQtys merges these entries and
 * IsExistsColQty checks whether an entry is already there. Several fields shape each row:
 * _SearchKey, searchNum, isPrintStockNum, _isVipSpecSheet and the stock radio button. Every call
 * to AddItem ends with TotalPrint, even when it fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using MILELOR.Utility;

namespace MILELOR.Tools
{
    public partial class FrmPrintLabNew : FrmBase
    {
        /// <summary>
        /// Only builds the controls; unlike the other constructor it leaves the shared SysPara
        /// values as they are.
        /// </summary>
        public FrmPrintLabNew()
        {
            InitializeComponent();
        }


        public event Action<MILELOR.Cloud.POS.Model.SetupSet> GetSetupSet;
        string operid = string.Empty;
        string xmlpath = string.Empty;
        int currentPageIndex = 0;
        private int pageCount = 0;
        private int pageSize = 0;

        private UlistXml ulistXML = null;  //列表头宽度、用户选择自定义列宽

        /// <summary>
        /// Search text that FillClothInfoToGrid matches against colorcm_bar when an item has more
        /// than one colour/size combination.
        /// </summary>
        private string _SearchKey;
        /// <summary>
        /// When true, items that have a big unit get a plain text unit cell instead of a small/big
        /// unit dropdown.
        /// </summary>
        private bool _isVipSpecSheet;

        /// <summary>
        /// Used by AddItem to fetch the fuller item record that supplies valid_flag, valid_days and
        /// item_alias.
        /// </summary>
        private BizItemInfo bizIteminfo = new BizItemInfo();
        private BizItemInfo bizInfo = new BizItemInfo();
        private DataTable dtPrintData = null;
        private MILELOR.Cloud.POS.Model.SetupSet setupSet = null;
        private bool isNewPrint = false;
        /// <summary>
        /// When set, AddItem replaces each new row's print count with the item's stock, unless the
        /// add is a quote.
        /// </summary>
        private bool isPrintStockNum = false;
        private bool isQuery = true;
        /// <summary>
        /// A scanned or searched code; AddItem compares it with an item's big barcode to decide
        /// whether the row starts in the big unit.
        /// </summary>
        private string searchNum = string.Empty;
        private BizPr biz = new BizPr();

        private Panel pnlTop;
        private MILELOR.Tools.HelperClass.GridView DGItem;
        private ToolStrip toolMain;
        private ToolStripButton toolInStore;
        private ToolStripButton toolDeMold;
        private ToolStripLabel toolMoldName;
        private ContextMenuStrip conMenu;
        private ToolStripLabel toolMoldTile;
        private ToolStripButton toolpfxs;
        private ToolStripButton toolDel;
        private PrintDocument printDoc;
        private ToolStripButton toolSelItem;
        private ToolStripButton toolimportBarCode;
        private ToolStripButton toolexportBarCode;
        private ToolStripButton toolStoreRequst;
        private PanelLine panelLine3;
        private PanelLine panelLine1;
        private Label label1;
        private ComboBox cmbModel;
        private PanelLine pnlTotal;
        private CheckBox chkSelAll;
        private PanelLine panelLine5;
        private ToolStripButton toolModify;
        public Label label28;
        private ToolStripDropDownButton toolPrint;
        private ToolStripTextBox tooltxtPrint;
        private ToolStripTextBox tooltxtpreView;
        private ToolStripTextBox tooltxtDesign;
        private ToolStripDropDownButton toolNewPrint;
        private ToolStripTextBox tooltxtNewPrint;
        private ToolStripTextBox tooltxtNewView;
        private ToolStripTextBox tooltxtNewDesign;
        private PanelLine panelLine6;
        private Bntex btnMin;
        private PanelLine panelLine8;
        private Bntex btnClose;
        private PanelLine panelLine7;
        private Bntex btnMax;
        private CheckBoxExNew chkIsBarPrint;
        private LabelEx labelEx1;
        private LabelEx lblTotalPrint;
        private PanelLine panelLine2;
        private PanelLine panelLine9;
        private PanelLine pnlWeight;
        private LabelEx labelEx10;
        private LabelEx labelEx9;
        private LabelEx labelEx8;
        private CheckBoxEx1New rdbGram;
        private CheckBoxEx1New rdbJin;
        private CheckBoxEx1New rdbNoHandle;
        private LabelEx labelEx7;
        private LabelEx labelEx6;
        private CheckBoxEx1New chkWeightV;
        private CheckBoxEx1New chkWeightS;
        private LabelEx labelEx2;
        private PanelLine pnlRight;
        private LabelEx lblMsg;
        private PanelLine pnlSearch;
        private LabelEx labelEx5;
        private CheckBoxEx1New rdQueryType;
        private TextBoxEx txtSechkey;
        private Button btnSech;
        private PanelLine pnlLeft;
        private LabelEx labelEx4;
        private LabelEx labelEx3;
        private CheckBoxEx1New rdbNo;
        private CheckBoxEx1New rdbYes;
        private Label label2;
        private ToolStripButton toolZPOrder;
        private PanelLine panelLine4;
        private Bntex btnNewPrintUp;
        private Bntex btnNewPrintDown;
        private Bntex btnPrint;
        private Bntex btnCloseNew;
        private ToolStripDropDownButton toolDStore;
        private ToolStripTextBox toolDInStore;
        private ToolStripTextBox toolDOutStore;
        private ToolStripDropDownButton toolSpecSheet;
        private ToolStripTextBox toolItemSpecSheet;
        private ToolStripTextBox toolVipSpecSheet;
        private ToolStripDropDownButton toolAdjust;
        private ToolStripTextBox toolAdjustPrice;
        private ToolStripTextBox toolAdjustPriceNew;
        private ToolStripButton toolLS;
        /// <summary>
        /// AddItem reads and writes cells by string names such as "unit_no", "ColQtys" and
        /// "ColprintNum". These must stay equal to the Name of each grid column or the lookups
        /// fail.
        /// </summary>
        private DataGridViewTextBoxColumn Col_No;
        private DataGridViewTextBoxColumn sup_no;
        private DataGridViewCheckBoxColumn ColSeled;
        private DataGridViewTextBoxColumn ColprintNum;
        private DataGridViewTextBoxColumn item_name;
        private DataGridViewTextBoxColumn item_alias;
        private DataGridViewTextBoxColumn item_barcode;
        private DataGridViewComboBoxColumn barAssist;
        private DataGridViewTextBoxColumn item_subno;
        private DataGridViewTextBoxColumn stock;
        private DataGridViewTextBoxColumn brand_no;
        private DataGridViewTextBoxColumn cls_no;
        private DataGridViewComboBoxColumn unit_no;
        private DataGridViewTextBoxColumn sale_prc;
        private DataGridViewTextBoxColumn vip_prc;
        private DataGridViewTextBoxColumn vip_prc2;
        private DataGridViewTextBoxColumn vip_prc3;
        private DataGridViewTextBoxColumn fabric;
        private DataGridViewTextBoxColumn base_fabric;
        private DataGridViewTextBoxColumn item_size;
        private DataGridViewTextBoxColumn valid_flag;
        private DataGridViewTextBoxColumn valid_days;
        private DataGridViewTextBoxColumn in_prc;
        private DataGridViewTextBoxColumn brand_name;
        private DataGridViewTextBoxColumn sup_name;
        private DataGridViewTextBoxColumn cust_no;
        private DataGridViewTextBoxColumn cust_name;
        private DataGridViewTextBoxColumn item_area;
        private DataGridViewTextBoxColumn ColQtys;
        private DataGridViewTextBoxColumn orgSalePrc;
        private DataGridViewTextBoxColumn orgUnit;
        private DataGridViewTextBoxColumn bigUnit;
        private DataGridViewTextBoxColumn col_itemyear;
        private DataGridViewTextBoxColumn col_itemsex;
        private DataGridViewTextBoxColumn col_itemseason;
        private DataGridViewTextBoxColumn item_memo;
        private DataGridViewTextBoxColumn str_memo1;
        private DataGridViewTextBoxColumn str_memo2;
        private DataGridViewTextBoxColumn str_memo3;
        private DataGridViewTextBoxColumn num_memo1;
        private DataGridViewTextBoxColumn num_memo2;
        private DataGridViewTextBoxColumn num_memo3;
        private DataGridViewTextBoxColumn big_saleprc;
        private DataGridViewTextBoxColumn big_vipprc;
        private DataGridViewTextBoxColumn big_barcode;
        private DataGridViewTextBoxColumn small_saleprc;
        private DataGridViewTextBoxColumn small_vipprc;
        private DataGridViewTextBoxColumn small_barcode;
        private DataGridViewTextBoxColumn small_vipprc2;
        private DataGridViewTextBoxColumn small_vipprc3;
        private DataGridViewTextBoxColumn small_orgprc;
        private DataGridViewTextBoxColumn big_orgprc;
        private DataGridViewTextBoxColumn big_vipprc2;
        private DataGridViewTextBoxColumn big_vipprc3;
        private DataGridViewTextBoxColumn bar_qty;
        private DataGridViewTextBoxColumn item_id;
        private DataGridViewTextBoxColumn big_barqty;
        private DataGridViewTextBoxColumn sale_prcOld;
        private DataGridViewTextBoxColumn vip_prcOld;
        private DataGridViewTextBoxColumn start_date;
        private DataGridViewTextBoxColumn end_date;
        private DataGridViewTextBoxColumn spec_vipprc;
        private DataGridViewTextBoxColumn spec_vipprcOld;
        private DataGridViewTextBoxColumn col_sheet_memo;

        /// <summary>
        /// Writes the session values into the shared SysPara before the controls are built. Later
        /// lookups such as GetItemInfoList2 take SysPara.softid from here.
        /// </summary>
        public FrmPrintLabNew(int _softid, string _operid, string _branchno, string posTrade, string key)
        {
            SysPara.softid = _softid;
            SysPara.operId = _operid;
            SysPara.BranchNo = _branchno;
            SysPara.Key = key;

            SysPara.posTrade = posTrade;
            InitializeComponent();
        }



        private void toolMain_MouseDown(object sender, MouseEventArgs e)
        {
            //拖动窗体  
            WindowsAPI.MoveForm(this.Handle);
        }



        /// <summary>
        /// Switches AddItem to clothing mode: the default print count becomes 0, colour/size
        /// details go through FillClothInfoToGrid, and an item already in the grid is merged rather
        /// than ignored.
        /// </summary>
        private bool isCloth = false;
        private int printNum = 1;
        #region 通用方法

        /// <summary>
        /// 添加商品
        /// </summary>
        private void AddItem(List<bi_item> listBi_item, string sheet_memo, bool isQuote = false)
        {
            // Adds only items whose item_id is not yet in DGItem. isQuote stops the stock-based
            // print count from overriding the count that came with the item. A null or empty list
            // adds nothing but still refreshes the totals.
            try
            {

                // Fallback print count used when an item carries no positive item_qty: 1 normally,
                // 0 in clothing mode, where FillClothInfoToGrid then sets the real count.
                decimal num = 1;
                if (listBi_item != null && listBi_item.Count > 0)
                {
                    if (isCloth)
                    {
                        num = 0;
                    }

                    MILELOR.Tools.BLL.BizItemCls cls = new MILELOR.Tools.BLL.BizItemCls();
                    foreach (bi_item items in listBi_item)
                    {
                        // A result of -1 means the item is not in the grid. Any other value is the
                        // existing row's index, and outside clothing mode that row is left
                        // untouched, so duplicates are dropped.
                        int rowindex = IsExistDG(items.item_id);
                        if (rowindex == -1)
                        {
                            // FirstOrDefault can yield null, which is why the later reads of this
                            // record use ?. and leave those cells empty.
                            bi_item biinfoadd = bizIteminfo.GetItemInfoList2(new bi_item { softid = SysPara.softid, item_id = items.item_id }).FirstOrDefault();
                            int index = DGItem.Rows.Add();
                            DataGridViewRow dr = DGItem.Rows[index];
                            // Every write below targets Rows.Count - 1, the row just added. Col_No
                            // is therefore a 1-based sequence: adding to a grid of two rows gives
                            // the new row 3.
                            DGItem["Col_No", DGItem.Rows.Count - 1].Value = DGItem.Rows.Count;
                            DGItem["ColSeled", DGItem.Rows.Count - 1].Value = true;
                            DGItem["col_sheet_memo", DGItem.Rows.Count - 1].Value = sheet_memo;

                            DGItem["item_barcode", DGItem.Rows.Count - 1].Value = items.item_barcode;
                            DGItem["item_subno", DGItem.Rows.Count - 1].Value = items.item_subno;
                            DGItem["item_name", DGItem.Rows.Count - 1].Value = items.item_name;
                            DGItem["cls_no", DGItem.Rows.Count - 1].Value = items.cls_no;

                            DGItem["brand_no", DGItem.Rows.Count - 1].Value = items.brand_no;

                            // Prices are stored as two-decimal strings, for example 3.5 becomes
                            // "3.50". The *Old columns keep the unchanged price so the later
                            // halving for weighed items starts from the original.
                            DGItem["sale_prc", DGItem.Rows.Count - 1].Value = items.sale_prc.ToString("0.00");
                            DGItem["orgSalePrc", DGItem.Rows.Count - 1].Value = items.org_prc.ToString("0.00");
                            DGItem["vip_prc", DGItem.Rows.Count - 1].Value = items.vip_prc.ToString("0.00");
                            DGItem["in_prc", DGItem.Rows.Count - 1].Value = items.in_prc.ToString("0.00");
                            DGItem["item_size", DGItem.Rows.Count - 1].Value = items.item_size;
                            DGItem["item_id", DGItem.Rows.Count - 1].Value = items.item_id;
                            DGItem["sale_prcOld", DGItem.Rows.Count - 1].Value = items.sale_prc.ToString("0.00");
                            DGItem["vip_prcOld", DGItem.Rows.Count - 1].Value = items.vip_prc.ToString("0.00");
                            // Three unit cases. An item with a big unit gets a dropdown of small
                            // and big unit, or plain text on a VIP spec sheet, starting on the
                            // small unit. An item with only a small unit gets text. An item with
                            // neither gets an empty read-only text cell.
                            if (!string.IsNullOrWhiteSpace(items.maxunit_no))
                            {
                                if (!_isVipSpecSheet)
                                {
                                    DataGridViewComboBoxCell dvcComboBoxCell = new DataGridViewComboBoxCell();

                                    dvcComboBoxCell.Items.Add(items.unit_no);
                                    dvcComboBoxCell.Items.Add(items.maxunit_no);
                                    DGItem["unit_no", DGItem.Rows.Count - 1] = dvcComboBoxCell;
                                }
                                else
                                {
                                    DataGridViewTextBoxCell dtce = new DataGridViewTextBoxCell();
                                    DGItem["unit_no", DGItem.Rows.Count - 1] = dtce;
                                }
                                DGItem["unit_no", DGItem.Rows.Count - 1].Value = items.unit_no;

                                DGItem["orgUnit", DGItem.Rows.Count - 1].Value = items.unit_no;
                                DGItem["bigUnit", DGItem.Rows.Count - 1].Value = items.maxunit_no;
                            }
                            else if (!string.IsNullOrWhiteSpace(items.unit_no) && string.IsNullOrWhiteSpace(items.maxunit_no))//没有大包装
                            {
                                DataGridViewTextBoxCell dtce = new DataGridViewTextBoxCell();
                                DGItem["unit_no", DGItem.Rows.Count - 1] = dtce;
                                DGItem["unit_no", DGItem.Rows.Count - 1].Value = items.unit_no;

                                DGItem["orgUnit", DGItem.Rows.Count - 1].Value = items.unit_no;
                            }
                            else
                            {
                                DataGridViewTextBoxCell dtce = new DataGridViewTextBoxCell();
                                DGItem["unit_no", DGItem.Rows.Count - 1] = dtce;
                                DGItem["unit_no", DGItem.Rows.Count - 1].ReadOnly = true;
                            }

                            // The "small" columns describe the item in its base unit; the sale
                            // price comes from GetSalePrice rather than straight from sale_prc.
                            DGItem["small_orgprc", DGItem.Rows.Count - 1].Value = items.org_prc.ToString("0.00");
                            DGItem["small_saleprc", DGItem.Rows.Count - 1].Value = GetSalePrice(items).Value.ToString("0.00");
                            DGItem["small_vipprc", DGItem.Rows.Count - 1].Value = items.vip_prc.ToString("0.00");
                            DGItem["small_barcode", DGItem.Rows.Count - 1].Value = items.item_barcode;

                            // The stock column is filled only when the "yes" stock option is
                            // checked.
                            if (rdbYes.Checked)
                            {
                                DGItem["stock", DGItem.Rows.Count - 1].Value = items.item_stock;
                            }
                            // big_orgprc keeps the item's own big sale price, while big_saleprc
                            // takes the value from GetBigSalePrice.
                            DGItem["big_orgprc", DGItem.Rows.Count - 1].Value = items.big_saleprc.ToString("0.00");
                            DGItem["big_saleprc", DGItem.Rows.Count - 1].Value = GetBigSalePrice(items).Value.ToString("0.00");
                            DGItem["big_vipprc", DGItem.Rows.Count - 1].Value = items.big_vipprc.ToString("0.00");
                            DGItem["big_barcode", DGItem.Rows.Count - 1].Value = items.big_barcode;
                            DGItem["brand_name", DGItem.Rows.Count - 1].Value = items.brand_name;
                            DGItem["sup_name", DGItem.Rows.Count - 1].Value = items.sup_name;
                            DGItem["cust_name", DGItem.Rows.Count - 1].Value = items.cust_name;
                            DGItem["cust_no", DGItem.Rows.Count - 1].Value = items.cust_no;
                            // Uses item_qty when it is positive, otherwise the fallback. An
                            // item_qty of 0 gives 1 normally and 0 in clothing mode.
                            DGItem["ColprintNum", DGItem.Rows.Count - 1].Value = MILELOR.Utility.Utils.ToIntEx(items.item_qty) > 0 ? MILELOR.Utility.Utils.ToIntEx(items.item_qty) : MILELOR.Utility.Utils.ToIntEx(num);
                            DGItem["ColQtys", DGItem.Rows.Count - 1].Value = items.colorcm_qty;
                            DGItem["spec_vipprc", DGItem.Rows.Count - 1].Value = items.spec_vipprc;
                            DGItem["spec_vipprcOld", DGItem.Rows.Count - 1].Value = items.spec_vipprc;
                            if (isCloth)
                            {
                                FillClothInfoToGrid(items, dr, false);
                            }
                            else
                            {
                                #region
                                // Settings come back as strings and only "1" turns the rule on.
                                // For a weighed item the price is halved from the Old column, so a
                                // stored 12.00 gives 6.
                                string lableprice = BizSysParam.GetValue(((int)SysEnum.UserSetting.UnitLabel).ToString());
                                string lablevipprice = BizSysParam.GetValue(((int)SysEnum.UserSetting.UnitVipLabel).ToString());

                                if (IsWeight(items.item_id))
                                {
                                    if (lableprice == "1")
                                        DGItem["sale_prc", DGItem.Rows.Count - 1].Value = (MILELOR.Utility.Utils.ToDecimal(DGItem["sale_prcOld", DGItem.Rows.Count - 1].Value))/2;
                                    if (lablevipprice == "1")
                                    {
                                        DGItem["vip_prc", DGItem.Rows.Count - 1].Value = (MILELOR.Utility.Utils.ToDecimal(DGItem["vip_prcOld", DGItem.Rows.Count - 1].Value))/2;
                                        // The special VIP price follows the same VIP-label setting
                                        // as vip_prc and is halved from its own Old column.
                                        DGItem["spec_vipprc", DGItem.Rows.Count - 1].Value = (MILELOR.Utility.Utils.ToDecimal(DGItem["spec_vipprcOld", DGItem.Rows.Count - 1].Value))/2;
                                    }
                                }

                                // For weighed items, UnitConfig "1" or "2" replaces whatever unit
                                // cell was built above, dropdown included, with a text cell
                                // holding a fixed unit label.
                                string lblUnit = BizSysParam.GetValue(((int)SysEnum.UserSetting.UnitConfig).ToString());
                                if (lblUnit == "1" && IsWeight(items.item_id))
                                {
                                    DataGridViewTextBoxCell dtce = new DataGridViewTextBoxCell();
                                    DGItem["unit_no", DGItem.Rows.Count - 1] = dtce;
                                    DGItem["unit_no", DGItem.Rows.Count - 1].Value = "斤";
                                }
                                else if (lblUnit == "2" && IsWeight(items.item_id))
                                {
                                    DataGridViewTextBoxCell dtce = new DataGridViewTextBoxCell();
                                    DGItem["unit_no", DGItem.Rows.Count - 1] = dtce;
                                    DGItem["unit_no", DGItem.Rows.Count - 1].Value = "500g";
                                }
                                //效期天数 保质期
                                DGItem["valid_flag", DGItem.Rows.Count - 1].Value = biinfoadd?.valid_flag;
                                DGItem["valid_days", DGItem.Rows.Count - 1].Value = biinfoadd?.valid_days;
                                #endregion
                            }

                            // These memo, season and tier-price columns are copied as they are,
                            // with no formatting, unlike the main prices above.
                            DGItem["item_area", DGItem.Rows.Count - 1].Value = items.item_area;
                            DGItem["sup_no", DGItem.Rows.Count - 1].Value = items.sup_no;
                            DGItem["str_memo1", DGItem.Rows.Count - 1].Value = items.str_memo1;
                            DGItem["str_memo2", DGItem.Rows.Count - 1].Value = items.str_memo2;
                            DGItem["str_memo3", DGItem.Rows.Count - 1].Value = items.str_memo3;

                            DGItem["num_memo1", DGItem.Rows.Count - 1].Value = items.num_memo1;
                            DGItem["num_memo2", DGItem.Rows.Count - 1].Value = items.num_memo2;
                            DGItem["num_memo3", DGItem.Rows.Count - 1].Value = items.num_memo3;
                            DGItem["item_memo", DGItem.Rows.Count - 1].Value = items.item_memo;

                            DGItem["col_itemyear", DGItem.Rows.Count - 1].Value = items.item_year;
                            DGItem["col_itemsex", DGItem.Rows.Count - 1].Value = items.item_sex;
                            DGItem["col_itemseason", DGItem.Rows.Count - 1].Value = items.item_season;

                            DGItem["vip_prc2", DGItem.Rows.Count - 1].Value = items.vip_prc2;
                            DGItem["small_vipprc2", DGItem.Rows.Count - 1].Value = items.vip_prc2;
                            DGItem["big_vipprc2", DGItem.Rows.Count - 1].Value = items.big_vipprc2;

                            DGItem["vip_prc3", DGItem.Rows.Count - 1].Value = items.vip_prc3;
                            DGItem["small_vipprc3", DGItem.Rows.Count - 1].Value = items.vip_prc3;
                            DGItem["big_vipprc3", DGItem.Rows.Count - 1].Value = items.big_vipprc3;

                            DGItem["bar_qty", DGItem.Rows.Count - 1].Value = items.bar_qty;
                            DGItem["big_barqty", DGItem.Rows.Count - 1].Value = items.big_barqty;

                            // Called with the new row's index, the item id, its bar_qty and the
                            // marker "A".
                            AddItemTuple(DGItem.Rows.Count - 1, items.item_id, items.bar_qty, "A");

                            DGItem["fabric", DGItem.Rows.Count - 1].Value = items.fabric;
                            DGItem["base_fabric", DGItem.Rows.Count - 1].Value = items.base_fabric;

                            // Rows whose cls_no is the literal "特价打包" keep that text; every other
                            // class code is replaced by its class name.
                            if (items.cls_no != "特价打包")
                                DGItem["cls_no", DGItem.Rows.Count - 1].Value = cls.GetClsInfo(items.cls_no).cls_name;


                            DGItem["start_date", DGItem.Rows.Count - 1].Value = items.start_date;
                            DGItem["end_date", DGItem.Rows.Count - 1].Value = items.end_date;

                            // Runs after the clothing logic, so a stock-based count also
                            // overwrites the count FillClothInfoToGrid set. Quoted adds keep
                            // theirs.
                            if (isPrintStockNum && !isQuote)
                                DGItem["ColprintNum", DGItem.Rows.Count - 1].Value = MILELOR.Utility.Utils.ToIntEx(items.item_stock);

                            // The row starts in the big unit when the search code equals the
                            // item's big barcode and the item has both units, or when unit_type is
                            // "B" on its own.
                            if ((!string.IsNullOrWhiteSpace(items.unit_no) &&
                                !string.IsNullOrWhiteSpace(items.maxunit_no) &&
                                !string.IsNullOrEmpty(searchNum) &&
                                searchNum == items.big_barcode) ||
                                items.unit_type == "B")
                            {
                                // Only the cell value changes here; the cell type chosen earlier,
                                // dropdown or text, stays as it was.
                                DGItem["unit_no",
                                DGItem.Rows.Count - 1].Value = items.maxunit_no;
                                ChangeClsNoIndex(
                                DGItem.Rows.Count - 1, 1);
                            }
                            DGItem["item_alias", DGItem.Rows.Count - 1].Value = biinfoadd?.item_alias;
                        }
                        else
                        {
                            // An existing row changes only in clothing mode, where the item's
                            // colour/size entry is merged into that row's ColQtys.
                            if (isCloth)
                            {
                                DataGridViewRow dr = DGItem.Rows[rowindex];
                                FillClothInfoToGrid(items, dr, false);
                            }
                        }
                    }
                }
                // Totals are recomputed once after the loop, not per row.
                TotalPrint();

            }
            catch (Exception ex)
            {
                // Rows added before the exception stay in the grid, so the totals are refreshed
                // again before the error message is shown.
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
                TotalPrint();
                MILELOR.Cloud.POS.MessageBoxEx.Show("导入出错," + ex.Message);
            }



        }
        #region
        private void FillClothInfoToGrid(bi_item obj, DataGridViewRow dgRow, bool isClothImport)
        {
            // Does nothing outside clothing mode. When obj.qtys is empty the colour/size entry is
            // derived from the stock table; otherwise obj.qtys is copied as given.
            if (!isCloth) return;
            #region
            if (string.IsNullOrWhiteSpace(obj.qtys))
            {
                int softid = SysPara.softid;
                int itemid = obj.item_id;
                // One row per colour/size combination recorded for the item; the branches below
                // depend on how many rows come back.
                DataTable dt = new MILELOR.Tools.BLL.BizStock().SelectColorCm(softid, itemid);



                if (dt != null && dt.Rows.Count >= 1)
                {
                    // A single combination is appended with quantity item_qty, or 1 if that is not
                    // positive. For item 15, colour 2, size 3, barcode "AB", quantity 4, colour
                    // Red and size M this gives "15_2_3_AB:4|Red|M;". The print count is then set
                    // to 4, not added to.
                    if (dt.Rows.Count == 1)
                    {
                        DataRow dr = dt.Rows[0];
                        int qty = MILELOR.Utility.Utils.ToIntEx(obj.item_qty) > 0 ? MILELOR.Utility.Utils.ToIntEx(obj.item_qty) : 1;
                        string color_name = MILELOR.Utility.Utils.ToStringEx(dr["color_name"]);
                        string cm_name = MILELOR.Utility.Utils.ToStringEx(dr["cm_name"]);
                        int color_id = MILELOR.Utility.Utils.ToIntEx(dr["color_id"]);
                        int cm_id = MILELOR.Utility.Utils.ToIntEx(dr["cm_id"]);
                        string colorcm_bar = MILELOR.Utility.Utils.ToStringEx(dr["colorcm_bar"]);
                        string colQtysStr = dgRow.Cells["ColQtys"].Value == null ? null : dgRow.Cells["ColQtys"].Value.ToString();
                        colQtysStr = BuildColQtys(colQtysStr, string.Format("{0}_{1}_{2}_{3}:{4}|{5}|{6};", itemid, color_id, cm_id, colorcm_bar, qty, color_name, cm_name));
                        dgRow.Cells["ColQtys"].Value = colQtysStr;
                        dgRow.Cells["ColprintNum"].Value = qty;
                    }
                    else
                    {
                        // Several combinations: only the one whose colorcm_bar equals _SearchKey
                        // is used. Single quotes are doubled for the DataTable filter syntax. With
                        // zero or several matches the row is left unchanged.
                        DataRow[] drs = dt.Select("colorcm_bar='" + (this._SearchKey ?? string.Empty).Replace("'", "''") + "'");
                        if (drs.Length == 1)
                        {
                            DataRow dr = drs[0];
                            string color_name = MILELOR.Utility.Utils.ToStringEx(dr["color_name"]);
                            string cm_name = MILELOR.Utility.Utils.ToStringEx(dr["cm_name"]);
                            int color_id = MILELOR.Utility.Utils.ToIntEx(dr["color_id"]);
                            int cm_id = MILELOR.Utility.Utils.ToIntEx(dr["cm_id"]);
                            string colorcm_bar = MILELOR.Utility.Utils.ToStringEx(dr["colorcm_bar"]);
                            string colQtysStr = dgRow.Cells["ColQtys"].Value == null ? null : dgRow.Cells["ColQtys"].Value.ToString();

                            // The entry always carries quantity 1. It is added only when the
                            // identical entry is absent, and then the print count grows by one,
                            // for example 2 becomes 3; a null count counts as 0.
                            string newQtys = string.Format("{0}_{1}_{2}_{3}:1|{4}|{5};", itemid, color_id, cm_id, colorcm_bar, color_name, cm_name);
                            if (!IsExistsColQty(colQtysStr, newQtys))
                            {
                                colQtysStr = BuildColQtys(colQtysStr, newQtys);
                                dgRow.Cells["ColQtys"].Value = colQtysStr;

                                int print_qty = 0;
                                if (dgRow.Cells["ColprintNum"].Value != null)
                                {
                                    print_qty = Convert.ToInt32(dgRow.Cells["ColprintNum"].Value);
                                }
                                dgRow.Cells["ColprintNum"].Value = print_qty + 1;
                            }
                        }
                    }
                }
                else if (dt == null || dt.Rows.Count == 0)
                {


                    // No combinations: a placeholder entry with colour and size ids 0 and a code
                    // of the subno followed by six zeros. Item 15 with subno "A1" gives
                    // "15_0_0_A1000000:1|不定|无", which replaces any earlier ColQtys value.
                    string subno = obj.item_subno;

                    dgRow.Cells["ColQtys"].Value = string.Format("{0}_0_0_{1}000000:1|不定|无", itemid, subno);
                    dgRow.Cells["ColprintNum"].Value = MILELOR.Utility.Utils.ToIntEx(obj.item_qty) > 0 ? MILELOR.Utility.Utils.ToIntEx(obj.item_qty) : 1;

                }

            }
            else
            {
                // Given qtys replace the cell. An import keeps item_qty even when it is 0; other
                // adds use at least 1.
                dgRow.Cells["ColQtys"].Value = obj.qtys;
                int qty = MILELOR.Utility.Utils.ToIntEx(obj.item_qty);
                if (isClothImport)
                {
                    dgRow.Cells["ColprintNum"].Value = qty;
                }
                else
                {
                    dgRow.Cells["ColprintNum"].Value = qty > 0 ? qty : 1;
                }
            }
            #endregion
        }

        /// <summary>
        /// 判断颜色尺码是否已经存在
        /// </summary>
        private bool IsExistsColQty(string oldQtys, string newQtys)
        {
            // Empty or null existing text means nothing is present. The match is exact on the
            // whole entry, quantity and names included, so "…:4|Red|M" does not match "…:1|Red|M".
            if (string.IsNullOrEmpty(oldQtys)) return false;
            List<string> list = oldQtys.Split(';').Distinct().ToList();
            return list.Contains(newQtys.TrimEnd(';'));
        }

        /// <summary>
        /// 组织颜色处理数据格式
        /// </summary>
        private string BuildColQtys(string oldQtys, string newQtys)
        {
            // Joins with an extra ";" and drops repeated segments. Old "a;" with new "b;" becomes
            // "a;;b;", then the segments "a", "", "b" are kept, giving "a;;b". Identical entries
            // therefore collapse to one.
            if (string.IsNullOrEmpty(oldQtys)) return newQtys;
            string str = oldQtys + ";" + newQtys;
            List<string> list = str.Split(';').Distinct().ToList();
            str = string.Join(";", list);
            return str;
        }

        #endregion
        #endregion
    }
}
