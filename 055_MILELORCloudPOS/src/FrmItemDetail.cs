/*
 * Lets the cashier edit one sale line (uItem) by quantity or by amount, and switch it between unit
 * "A" and unit "B". Load fills the labels, takes snapshots for Esc, wires the numeric keypad,
 * starts an optional stock lookup on a background thread and loads the item's pictures. Enter,
 * from the keyboard or the keypad, goes to ChgQty or ChgAmt depending on the radio buttons. Esc
 * restores the snapshots and re-applies the original unit before closing. SelUnit reprices the
 * line through BizPrice. FormClosing saves the chosen mode and, for InVslip sales, forces the
 * line's quantity and amount negative.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.Singleton;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using BizCommonHelper = MILELOR.Cloud.POS.BLL.BizCommonHelper;

namespace MILELOR.Cloud.POS
{
    public partial class FrmItemDetail : FrmBase
    {
        /// <summary>
        /// Mode flag: 0 for quantity entry, 1 for amount entry. Load reads it from setupOpSet, the
        /// radio handlers keep it current, and FormClosing writes the radio state back.
        /// </summary>
        public int numoramt;
        /// <summary>
        /// Zero-based position in listpicpath of the picture on screen. It starts at 0 to match
        /// listpicpath[0] shown in Load and is handed to FrmBigPic.
        /// </summary>
        int imgIndex;

        #region 属性

        /// <summary>
        /// Unit the line had when the dialog opened. It is set only in the constructor, so SelUnit
        /// compares against it to decide whether a fresh price lookup is needed.
        /// </summary>
        string unit_type = "A";

        /// <summary>
        /// 会员卡号
        /// </summary>
        string vipNo = string.Empty;

        /// <summary>
        /// 会员是否启用积分
        /// </summary>
        bool isIntegral;

        /// <summary>
        /// 销售小票单号
        /// </summary>
        string sheet_no = string.Empty;

        /// <summary>
        /// Load fills the Old* fields once for the Esc path. itemQty and itemAmt are refreshed by
        /// CheckQty and CheckAmt and shown again when the mode changes. salePrc is the price
        /// SelUnit last applied and shows in lblprice.
        /// </summary>
        string OldUnit_type;
        decimal itemQty;
        decimal OldQty;
        decimal salePrc;
        decimal OldSalePrc;
        decimal itemAmt;
        decimal OldAmt;

        #endregion
        /// <summary>
        /// uItem is dereferenced before InitializeComponent, so it must not be null. OldSalePrc
        /// records the price at opening, which SelUnit reuses when toggling units without a lookup.
        /// </summary>
        public FrmItemDetail(UserItem _uItem, SellWay _sellWay, string _vipNo = "", bool _isIntegral = false, vip_infoResult _vipInfo = null, string _sheet_no = "")
        {

            this.uItem = _uItem;
            vipNo = _vipNo;
            this.isIntegral = _isIntegral;
            this.sellWay = _sellWay;
            this.unit_type = this.uItem.unit_type;
            OldSalePrc = _uItem.sale_prc;
            vipInfo = _vipInfo;
            sheet_no = _sheet_no;
            InitializeComponent();
        }


        /// <summary>
        /// Handler for the hidden corner picture. It commits the typed quantity, and the form stays
        /// open whenever ChgQty returns false.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (!ChgQty())
            {
                
            }
            
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Order matters here: the mode and texts are set first, the form is shown so focus can
        /// land, snapshots are taken, and only then do the item-dependent parts run.
        /// </summary>
        private void FrmItemDetail_Load(object sender, EventArgs e)
        {
            try
            {
                // Dragging the title panel moves the borderless form through the MoveForm handler.
                pnlTitle.MouseDown += new MouseEventHandler(this.MoveForm);
                numoramt = this.setupSet.setupOpSet.NumOrAmt;
                if (numoramt == 0)
                    rdbQty.Checked = true;
                else
                    rdbAmt.Checked = true;
                lblname.Text = "";
                // The absolute value is shown because FormClosing stores InVslip lines as negative
                // numbers.
                lblprice.Text =Math.Abs(uItem.sale_prc).ToString("0.00");
                txtNum.AutoSize = false;
                txtNum.Height = 40;
                // In quantity mode, lines with item_flag "01" or "02" use weight formatting and
                // others use quantity formatting.
                if (numoramt == 0)
                {
                    if (uItem ?. itemInfo ?. item_flag == "01" || uItem ?. itemInfo ?. item_flag == "02")
                        txtNum.Text = BizCommon.FormatWeight(Math.Abs(uItem.item_qty));
                    else
                        txtNum.Text = BizCommon.FormatQty(Math.Abs(uItem.item_qty));
                    // SelUnit runs before the unit buttons can be hidden further down, so its
                    // visibility guards pass here. It also validates the freshly formatted text
                    // through CheckQty.
                    SelUnit(this.uItem.unit_type);
                }
                else
                {
                    txtNum.Text = BizCommon.FormatPrice(Math.Abs(uItem.sale_amt));
                }
               
                    // Focus only takes effect on a visible control, so the form is shown before
                    // focusing and selecting the text box.
                    this.Show();
                    txtNum.Focus();
                    txtNum.SelectAll();
                    // The snapshots use the same formatting as the text box, so a later Esc
                    // restores exactly what was first displayed.
                    if (uItem ?. itemInfo ?. item_flag == "01"||uItem ?. itemInfo ?. item_flag == "02")
                        itemQty = BizCommon.FormatWeight(Math.Abs(uItem.item_qty)).ToDecimal();
                    else
                        itemQty = BizCommon.FormatQty(Math.Abs(uItem.item_qty)).ToDecimal();
                    OldQty = itemQty;
                    itemAmt = BizCommon.FormatPrice(Math.Abs(uItem.sale_amt)).ToDecimal();
                    OldAmt = itemAmt;
                    OldUnit_type = uItem.unit_type;
                    // The keypad types into txtNum and reports "Enter" or "Esc" through BackRet.
                    numerKeyBoard1.txtbox = txtNum;
                    numerKeyBoard1.backRet += BackRet;

            
                    BizItemInfo biziteminfo = new BizItemInfo();
                    bi_item itemObj = uItem.itemInfo;

                    // Without item info the names, unit buttons, stock and pictures are skipped.
                    // lblload then stays visible, and lblPriceUnit is not repositioned here.
                    if (itemObj == null) return;


                    // An empty unit code hides its button, and SelUnit then refuses that unit.
                    if (!string.IsNullOrEmpty(itemObj.unit_no))
                    {
                        bntunit.ButtonText = itemObj.unit_no;
                    } else
                    {
                        bntunit.Visible = false;
                    }
                    if (!string.IsNullOrEmpty(itemObj.maxunit_no))
                    {
                         bntMaxunit.ButtonText = itemObj.maxunit_no;
                    }  else
                    {
                        bntMaxunit.Visible = false;
                    }
                    
                    
                    lblname.Text = itemObj.item_name;

                    // Stock is shown only when SysPara.Net is set and the IsShowStock setting is
                    // "1". The lookup runs on a background thread so the dialog does not wait for
                    // it, and any exception is only logged.
                    string value = BizSystem.GetValue(SysIds.IsShowStock, false);
                    if (SysPara.Net && value == "1")
                    {
                        lblStockName.Visible = true;
                        lblStockNum.Visible = true;
                        System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(delegate
                        {
                            try
                            {
                                // For item_flag "05" the stock is read for the id returned by
                                // GetItemMasterId instead of the item's own id.
                                if (itemObj.item_flag == "05")
                                {
                                    SetButtonStock(biziteminfo.GetItemMasterId(itemObj.item_id));
                                }
                                else
                                {
                                    SetButtonStock(itemObj.item_id);
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.Error(ex);
                            }
                        }));
                        thread.IsBackground = true;
                        thread.Start();
                    }
                    else
                    {
                        lblStockName.Visible = false;
                        lblStockNum.Visible = false;
                    }

                    BizItemInfo picInfo = new BizItemInfo();
                    string itemCode = itemObj.item_id.ToStringEx();
                    // The pager appears only when there is more than one picture. Its ImgIndex is
                    // set to 1 while the form's imgIndex stays 0.
                    listpicpath = picInfo.GetLocalPicPath(itemCode);

                    if (listpicpath!=null&&listpicpath.Count>0)
                    {
                        if (listpicpath.Count>1)
                        {
                            uImgItemPage.Visible = true;
                            uImgItemPage.ImgCount = listpicpath.Count;
                            uImgItemPage.ImgIndex = 1;
                        }
                        BizItemInfo.ShowItemPic(this.picItemPIC, listpicpath[0]);
                    }
                    lblload.Visible = false;

                // lblprice is AutoSize, so its width follows its text. The currency label is
                // placed right after its current right edge.
                lblPriceUnit.Location = new Point(lblprice.Location.X + lblprice.Width, lblprice.Location.Y);
                
                
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Keypad counterpart of FrmItemDetail_KeyDown. On Esc, a negative entry blocks closing.
        /// Otherwise the snapshot is written back for the active mode, the original unit is
        /// re-applied through SelUnit, and the form closes without DialogResult.OK.
        /// </summary>
        private void BackRet(string value)
        {
            if (value == "Enter")
            {
                if (rdbQty.Checked)
                {
                    ChgQty();
                }
                else
                {
                    ChgAmt();
                }
            }
            else if (value == "Esc")
            {
                if (rdbQty.Checked)
                {
                    if (!CheckQty())
                        return;
                    uItem.item_qty = OldQty;
                }
                else
                {
                    if (!CheckAmt())
                        return;
                    uItem.sale_amt = OldAmt;
                }
                SelUnit(OldUnit_type);
                Close();
            }
        }

        //参数验证
        bool CheckQty()
        {
            // itemQty is overwritten before the check, even when the value is then rejected. Zero
            // passes; only a negative entry fails, and it resets the text to the line's absolute
            // quantity.
            bool resulet = false;
            itemQty = txtNum.Text.ToDecimal();
            if (itemQty < 0)
            {
                MessageBoxEx.Show(this, "数量不正确", "", false);
                txtNum.Text = Math.Abs(uItem.item_qty).ToStringEx();
                txtNum.Focus();
                txtNum.SelectAll();
            }
            else
            {
                resulet = true;
            }
            return resulet;
        }

        //参数验证
        bool CheckAmt()
        {
            // Same rule for amounts: itemAmt is always overwritten, zero passes, and a negative
            // entry is replaced by the line's absolute amount.
            bool resulet = false;
            itemAmt = txtNum.Text.ToDecimal();
            if (itemAmt < 0)
            {
                MessageBoxEx.Show(this, "金额不正确", "", false);
                txtNum.Text = Math.Abs(uItem.sale_amt).ToStringEx();
                txtNum.Focus();
                txtNum.SelectAll();
            }
            else
            {
                resulet = true;
            }
            return resulet;
        }

        /// <summary>
        /// Returns true only after the line was changed, logged and repriced; the form is closed in
        /// that case.
        /// </summary>
        bool ChgQty()
        {
            //如果是扫描的商品且是称重商品不允许手动修改数量
            if ((uItem.itemInfo?.item_flag == "01" || uItem.itemInfo?.item_flag == "05") && uItem.itemInfo?.scan_source == 1 && BizCommonHelper.Instance.GetCZItemUpdateQty())
            {
                MessageBoxEx.Show(this, "扫描的称重商品不允许手动修改数量！", "", false);
                return false;
            }
            try
            {
                // The sign is dropped and the value is rounded with the same formatter as the
                // display before checking. For example, "-2" becomes 2 and passes, while anything
                // that formats to 0 is rejected.
                decimal qty = txtNum.Text.ToDecimal();
                
                if (uItem ?. itemInfo ?. item_flag == "01" || uItem ?. itemInfo ?. item_flag == "02")
                    qty = BizCommon.FormatWeight(Math.Abs(qty)).ToDecimal();
                else
                    qty = BizCommon.FormatQty(Math.Abs(qty)).ToDecimal();
                if (qty <= 0)
                {
                    MessageBoxEx.Show(this, "数量不正确", "", false);
                    txtNum.Focus();
                    txtNum.SelectAll();
                    return false;
                }

                // When the quantity is lowered and ChangQty refuses, OldQty goes back into both
                // the text box and the line. When it is raised, a refusal only reselects the text.
                if (qty < uItem.item_qty)
                {
                    bool result = FrmCommon.ChangQty(uItem, qty, sellWay);
                    if (result)
                    {
                        var resultChang = FrmCommon.ChangQty(uItem, qty, sellWay);
                        if(!resultChang)
                        {
                            txtNum.SelectAll();
                            return false;
                        }
                    }
                    else
                    {
                        txtNum.Text = OldQty.ToString();
                        uItem.item_qty = OldQty;
                        txtNum.SelectAll();
                        return false;
                    }
                }
                else
                {
                    var resultChang = FrmCommon.ChangQty(uItem, qty, sellWay);
                    if (!resultChang)
                    {
                        txtNum.SelectAll();
                        return false;
                    }                    
                }

                // The change is logged against the receipt number. ChangePrice then re-applies the
                // current price so the line total follows the new quantity. DialogResult.OK tells
                // the caller the edit was committed.
                pos_log log = new pos_log();
                log.oper_type = 17.ToStringEx();
                log.sheet_no = sheet_no;
                log.item_id = uItem.itemInfo.item_id;
                log.oper_txt = string.Format("修改数量为：{0}", qty);
                BizLog.AddLog(log);
                BizPrice.ChangePrice(uItem, uItem.sale_prc, false);
                this.DialogResult = DialogResult.OK;
                this.Close();
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Amount edits need the "BH" authorization first. The entry is rounded by FormatPrice and
        /// must be above zero. If ChangAmtNew refuses, OldAmt is restored. On success SpecType
        /// becomes "30" and the log records the new subtotal next to the item's sale_prc.
        /// </summary>
        bool ChgAmt()
        {
            try
            {
                if (!AuthOper.Authorized("BH"))
                {
                    return false;
                }
                decimal amt = BizCommon.FormatPrice(txtNum.Text.ToDecimal()).ToDecimal();
                if (amt > 0)
                {
                    bool result = FrmCommon.ChangAmtNew(uItem, amt, sellWay);
                    if (!result)
                    {
                        txtNum.Text = BizCommon.FormatPrice(OldAmt);
                        uItem.sale_amt = OldAmt;
                        txtNum.SelectAll();
                        return false;
                    }
                    uItem.SpecType = "30";
                    pos_log log = new pos_log();
                    log.oper_type = 21.ToStringEx();
                    log.item_id = uItem.itemInfo.item_id;
                    log.sheet_no = sheet_no;
                    log.oper_txt = "改小计为：" + amt + " ，原价：" + uItem.itemInfo.sale_prc;
                    BizLog.AddLog(log);
                }
                else
                {
                    MessageBoxEx.Show(this, "输入不正确", "", false);
                    txtNum.Focus();
                    txtNum.SelectAll();
                    return false;
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// type is read from the line at key time, so Left and Right both toggle "A" and "B"
        /// relative to the current unit. The toggle works only in quantity mode, matching the
        /// disabled unit buttons in amount mode. Enter and Escape behave as in BackRet.
        /// </summary>
        private void FrmItemDetail_KeyDown(object sender, KeyEventArgs e)
        {
            string type = uItem.unit_type;
            if (e.KeyCode == Keys.Enter)
            {
                if (rdbQty.Checked)
                {
                    ChgQty();
                }
                else
                {
                    ChgAmt();
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                if (rdbQty.Checked)
                {
                    if (!CheckQty())
                        return;
                    uItem.item_qty = OldQty;
                }
                else
                {
                    if (!CheckAmt())
                        return;
                    uItem.sale_amt = OldAmt;
                }
                SelUnit(OldUnit_type);
                Close();

            }
            else if (e.KeyCode == Keys.Right)
            {
                if (rdbQty.Checked)
                {
                    type = (type == "A" ? "B" : "A");
                    SelUnit(type);
                }
            }
            else if (e.KeyCode == Keys.Left)
            {
                if (rdbQty.Checked)
                {
                    type = (type == "A" ? "B" : "A");
                    SelUnit(type);
                }
            }
        }

        /// <summary>
        /// Requests the unit "A" price; SelUnit ignores it if bntunit was hidden in Load.
        /// </summary>
        private void bntunit_Click(object sender, EventArgs e)
        {
            SelUnit("A");
        }

        /// <summary>
        /// Requests the unit "B" price; SelUnit also ignores it when unit_factor is not positive.
        /// </summary>
        private void bntMaxunit_Click(object sender, EventArgs e)
        {
            SelUnit("B");
        }

        /// <summary>
        /// 单位选择
        /// </summary>
        void SelUnit(string type)
        {
            // A negative entry or a hidden unit button stops the switch before anything changes.
            // qty is used only to build the total passed to the below-cost check.
            try
            {
                if (!CheckQty())
                {
                    return;
                }
                decimal qty = txtNum.Text.ToDecimal();
                if (type == "A" && bntunit.Visible == false)
                {
                    return;
                }
                if (type == "B" && bntMaxunit.Visible == false)
                {
                    return;
                }
                // Price choice for "A": if the line opened in "B", a fresh price is fetched with
                // the member number and points flag. Otherwise OldSalePrc is used when the line
                // currently sits in "B", else the current sale_prc. Example: opened in "A" at
                // 5.00, switched to "B", then back: no lookup runs and 5.00 is reused.
                if (type == "A")
                {
                    smallPrice = new SalePriceRet();
                    smallPrice.bResult = true;
                    uItem.is_integral = isIntegral ? "1" : "0";
                    if (unit_type == "B")
                    {
                        ///重新取最小单位的价格
                        var priceInfo = BizPrice.GetSalePrice(uItem.itemInfo, type, vipNo, isIntegral, 0, vipInfo);
                        smallPrice.Price = priceInfo.Price;
                        uItem.is_integral = priceInfo.Is_integral ? "1" : "0";
                    }
                    else
                    {
                        smallPrice.Price = uItem.unit_type == "B" ? OldSalePrc : uItem.sale_prc;
                    }

                    var newAmt = smallPrice.Price * qty;

                    // The below-cost check is skipped for InVslip sales and when itemcs_flag is
                    // "1". Its outcome only blocks or prompts when item_flag is "00": a failed
                    // result stops the switch, and any message asks Yes/No, where No stops it.
                    if (sellWay != SellWay.InVslip && uItem.itemInfo.itemcs_flag != "1")
                    {
                        var reCheckResult = BizPrice.SalePriceLessInPrice(uItem.itemInfo.item_id, uItem.itemInfo.in_prc, type, smallPrice, newAmt.Value);
                        if (!reCheckResult.bResult && uItem.itemInfo.item_flag == "00")
                        {
                            MessageBoxEx.Show(reCheckResult.errMsg, "", false);
                            return;
                        }

                        if (!string.IsNullOrEmpty(reCheckResult.errMsg) && uItem.itemInfo.item_flag == "00")
                        {
                            var dResult = MessageBoxEx.Show(this, reCheckResult.errMsg,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1, false);
                            if (dResult == DialogResult.No)
                            {
                                return;
                            }
                        }
                    }

                    // The unit is committed before the price, and org_prc takes the branch price
                    // when GetBranchPrice succeeds. The highlight colours mark the chosen button.
                    uItem.unit_type = type;
                    this.salePrc = smallPrice.Price.Value;
                    uItem.unit = uItem.itemInfo.unit_no;
                    if (string.IsNullOrWhiteSpace(smallPrice.SaleType) && unit_type == type)
                    {
                        uItem.SpecType = uItem.SpecType;
                    }
                    else
                    {
                        uItem.SpecType = smallPrice.SaleType;
                    }

                    uItem.SpecSheet = smallPrice.SaleSheet_no;

                    var itemResult = BizPrice.GetBranchPrice(uItem.itemInfo, "AS");
                    if (itemResult.bResult)
                    {
                        uItem.itemInfo.sale_prc = itemResult.Price.Value;
                    }
                    uItem.org_prc = uItem.itemInfo.sale_prc;
                    BizPrice.ChangePrice(uItem, smallPrice.Price.Value, false);
                    bntMaxunit.ButtonLostColor = Color.FromArgb(128, 128, 128);
                    bntunit.ButtonLostColor = Color.FromArgb(13, 202, 220);


                    // IsChangeTotalPrice is set when ChangePrice left a sale_prc different from
                    // the chosen price.
                    if (uItem.sale_prc != smallPrice.Price.Value)
                    {
                        uItem.IsChangeTotalPrice = true;
                    }
                }
                else if (type == "B" && uItem.itemInfo.unit_factor > 0)
                {
                    bigPrice = new SalePriceRet();
                    bigPrice.bResult = true;
                    uItem.is_integral = isIntegral ? "1" : "0";
                    if (unit_type == "A")
                    {
                        var priceInfo = BizPrice.GetSalePrice(uItem.itemInfo, type, vipNo, isIntegral, 0, vipInfo);
                        bigPrice.Price = priceInfo.Price;
                        uItem.is_integral = priceInfo.Is_integral ? "1" : "0";
                    }
                    else
                    {
                        if (uItem.unit_type == "A")
                        {
                            bigPrice.Price = OldSalePrc;
                        }
                        else
                        {
                            bigPrice.Price = uItem.sale_prc;
                        }
                    }
                    var newAmt = bigPrice.Price * qty;
                    if (sellWay != SellWay.InVslip && uItem.itemInfo.itemcs_flag != "1")
                    {
                        var reCheckResult = BizPrice.SalePriceLessInPrice(uItem.itemInfo.item_id, uItem.itemInfo.big_inprc, type, bigPrice, newAmt.Value);
                        if (!reCheckResult.bResult && uItem.itemInfo.item_flag == "00")
                        {
                            MessageBoxEx.Show(reCheckResult.errMsg, "", false);
                            return;
                        }

                        if (!string.IsNullOrEmpty(reCheckResult.errMsg) && uItem.itemInfo.item_flag == "00")
                        {
                            var dResult = MessageBoxEx.Show(this, reCheckResult.errMsg,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1, false);

                            if (dResult == DialogResult.No)
                            {
                                return;
                            }
                        }
                    }

                    uItem.unit_type = type;
                    this.salePrc = bigPrice.Price.Value;
                    uItem.unit = uItem.itemInfo.maxunit_no;
                    if (string.IsNullOrWhiteSpace(bigPrice.SaleType) && unit_type == type)
                    {
                        uItem.SpecType = uItem.SpecType;
                    }
                    else
                    {
                        uItem.SpecType = bigPrice.SaleType;
                    }
                    uItem.SpecSheet = bigPrice.SaleSheet_no;
                    var itemResult = BizPrice.GetBranchPrice(uItem.itemInfo, "BS");
                    if (itemResult.bResult)
                    {
                        uItem.itemInfo.big_saleprc = itemResult.Price.Value;
                    }
                    uItem.org_prc = uItem.itemInfo.big_saleprc;
                    // unit_factor is reloaded from GetItemInfo before ChangePrice, so repricing
                    // uses the stored factor rather than the one in memory.
                    BizItemInfo itemBiz = new BizItemInfo();
                    bi_item tempItemObj = itemBiz.GetItemInfo(uItem.itemInfo.item_id.ToStringEx());
                    uItem.itemInfo.unit_factor = tempItemObj.unit_factor;
                    BizPrice.ChangePrice(uItem, bigPrice.Price.Value, false);
                    bntunit.ButtonLostColor = Color.FromArgb(128, 128, 128);
                    bntMaxunit.ButtonLostColor = Color.FromArgb(13, 202, 220);


                    if (uItem.sale_prc != bigPrice.Price.Value)
                    {
                        uItem.IsChangeTotalPrice = true;
                    }
                }


                // When PosMainStyle is not 0, every entry in FrmMain2.listUserItem with the same
                // Order gets type as its unit.
                if (AppPara.PosMainStyle != 0)
                {
                    foreach (var item in FrmMain2.listUserItem)
                    {
                        if (item.Order == uItem.Order)
                        {
                            item.unit_type = type;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            // An early return above skips this refresh, while a caught exception still reaches it.
            lblprice.Text = salePrc.ToString("F2");
            lblPriceUnit.Location = new Point(lblprice.Location.X + lblprice.Width, lblprice.Location.Y);
        }

        /// <summary>
        /// Runs on every close, including Esc. An exception while saving the mode is logged and
        /// does not block closing.
        /// </summary>
        private void FrmItemDetail_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                this.setupSet.setupOpSet.NumOrAmt = rdbQty.Checked ? 0 : 1;
                this.setupSet.Save();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            // Lines in InVslip sales are stored negative whatever was typed, which is why Load and
            // the check methods work with absolute values.
            if (sellWay == SellWay.InVslip)
            {
                uItem.sale_amt = -Math.Abs(uItem.sale_amt);
                uItem.item_qty = -Math.Abs(uItem.item_qty);
            }
        }

        /// <summary>
        /// Opens the large viewer at the picture currently shown.
        /// </summary>
        private void picItemPIC_Click(object sender, EventArgs e)
        {
            if (listpicpath!=null&&listpicpath.Count>0)
            {
                FrmBigPic frmBigPic = new FrmBigPic(listpicpath, imgIndex);
                frmBigPic.ShowDialog();
            }
        }

        /// <summary>
        /// Stops at the first picture. The index is copied into a local so the task loads the
        /// picture chosen by this click, even if later clicks move imgIndex.
        /// </summary>
        private void uImgItemPage_ImgPagePre()
        {
            if (imgIndex > 0)
            {
                imgIndex--;
                int index = imgIndex;
                Task task = new Task(() => {
                    BizItemInfo.ShowItemPic(this.picItemPIC, listpicpath[index]);
                });
                task.Start();
            }
        }

        /// <summary>
        /// Stops at the last picture. The pager is made visible only when listpicpath holds more
        /// than one entry.
        /// </summary>
        private void uImgItemPage_ImgPgeNext()
        {
            if (imgIndex < (listpicpath.Count - 1))
            {
                imgIndex++;
                int index = imgIndex;
                Task task = new Task(() => {
                    BizItemInfo.ShowItemPic(this.picItemPIC, listpicpath[index]);
                });
                task.Start();
            }
        }

        /// <summary>
        /// 获取库存显示
        /// </summary>
        void SetButtonStock(int itemId)
        {
            decimal stockNum = 0;

            BizStock bizStock = new BizStock();

            Result result;

            //辅柜机编码
            string ch_pc = this.uItem.itemInfo.pcNo;

            //如果有辅柜机编号就说明使用的辅柜机库存 反之用本机库存
            if (!string.IsNullOrWhiteSpace(ch_pc))
            {
                result = bizStock.GetSerStockNumFZ(itemId, ch_pc);
            }
            else
            {
                result = bizStock.GetSerStockNum(itemId.ToStringEx());
            }


            if (result.bResult)
            {
                stockNum = UtilityHandler.ToDecimal(result.oResult);
            }
            // Invoke moves the label update onto the UI thread. The cast truncates toward zero at
            // two decimals, for example 12.349 × 100 = 1234.9 → 1234 → 12.34.
            Invoke(new System.Threading.ThreadStart(delegate
            {
                lblStockNum.Text = ((decimal)(int)(stockNum * 100) / 100).ToString("0..##");
            }));
        }

        /// <summary>
        /// The sale line being edited. UserItem is a class (its members are assigned inside a
        /// foreach), so every change made here is seen directly by the caller.
        /// </summary>
        public UserItem uItem;
        /// <summary>
        /// Price results built anew on each SelUnit call for unit "B" and unit "A" respectively.
        /// </summary>
        public SalePriceRet bigPrice = null;
        public SalePriceRet smallPrice = null;
        vip_infoResult vipInfo;

        /// <summary>
        /// Null until Load reaches the picture lookup; picItemPIC_Click checks this before opening
        /// the viewer.
        /// </summary>
        List<PicPath> listpicpath;
        SellWay sellWay;

        /// <summary>
        /// Entering quantity mode re-enables the unit buttons and shows itemQty. Text typed in
        /// amount mode that CheckAmt has not read yet is replaced.
        /// </summary>
        private void rdbQty_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbQty.Checked)
            {
                bntunit.Enabled = bntMaxunit.Enabled = true;
                numoramt = 0;
                lblNum.Text = "数量：";
                txtNum.HintText = "请输入数量";
                if (uItem ?. itemInfo ?. item_flag == "01" || uItem ?. itemInfo ?. item_flag == "02")
                    txtNum.Text = BizCommon.FormatWeight(itemQty);
                else
                    txtNum.Text = BizCommon.FormatQty(itemQty);

            }
        }
        /// <summary>
        /// Entering amount mode disables the unit buttons, so the unit cannot change while an
        /// amount is being typed, and shows itemAmt formatted as a price.
        /// </summary>
        private void rdbAmt_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbAmt.Checked)
            {
                bntunit.Enabled = bntMaxunit.Enabled = false;
                numoramt = 1;
                lblNum.Text = "金额：";
                txtNum.HintText = "请输入金额";
                txtNum.Text = BizCommon.FormatPrice(itemAmt);
            }
        }
    }
}
