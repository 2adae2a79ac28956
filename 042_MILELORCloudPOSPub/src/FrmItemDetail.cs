using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 购物车行详情：按数量或按金额修改一行，可切换大小单位；确定时改写该行，取消时还原
    /// </summary>
    public partial class FrmItemDetail : Form
    {
        /// <summary>
        /// 0数量模式，1金额模式（取自并存回setupOpSet.NumOrAmt）
        /// </summary>
        public int numoramt;

        private UserItemNew uItem;
        private SellWay sellWay;
        private List<UserItemNew> listUserItem;
        private string vipType = string.Empty;
        private bool isIntegral;
        private vip_infoResult vipInfo;
        private string sheetNo = string.Empty;

        private string OldUnit_type;
        private string OldUnit;
        private decimal OldQty;
        private decimal OldSalePrc;
        private decimal OldAmt;

        public FrmItemDetail(UserItemNew _uItem, SellWay _sellWay, List<UserItemNew> _listUserItem, string _vipType, bool _isIntegral, vip_infoResult _vipInfo, string _sheetNo)
        {
            InitializeComponent();
            uItem = _uItem;
            sellWay = _sellWay;
            listUserItem = _listUserItem;
            vipType = _vipType;
            isIntegral = _isIntegral;
            vipInfo = _vipInfo;
            sheetNo = _sheetNo;
            OldUnit_type = uItem.unit_type;
            OldUnit = uItem.unit;
            OldQty = uItem.item_qty;
            OldSalePrc = uItem.sale_prc;
            OldAmt = uItem.sale_amt;
        }

        private void FrmItemDetail_Load(object sender, EventArgs e)
        {
            try
            {
                numoramt = SysPara.Instance.setupOpSet.NumOrAmt;
                if (numoramt == 0)
                    rdbQty.Checked = true;
                else
                    rdbAmt.Checked = true;
                bi_item itemObj = uItem.itemInfo;
                lblName.Text = itemObj == null ? "" : itemObj.item_name;
                btnUnit.Text = itemObj == null ? "" : itemObj.unit_no;
                btnUnit.Visible = itemObj != null && !string.IsNullOrEmpty(itemObj.unit_no);
                btnMaxUnit.Text = itemObj == null ? "" : itemObj.maxunit_no;
                btnMaxUnit.Visible = itemObj != null && !string.IsNullOrEmpty(itemObj.maxunit_no);
                ShowLine();
                txtNum.Focus();
                txtNum.SelectAll();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 显示单价，数量模式显示数量，金额模式显示小计（都取绝对值）
        /// </summary>
        private void ShowLine()
        {
            lblPrice.Text = Math.Abs(uItem.sale_prc).ToString("0.00");
            if (numoramt == 0)
            {
                if (uItem.itemInfo != null && (uItem.itemInfo.item_flag == "01" || uItem.itemInfo.item_flag == "02"))
                    txtNum.Text = BizCommon.FormatWeight(Math.Abs(uItem.item_qty));
                else
                    txtNum.Text = BizCommon.FormatQty(Math.Abs(uItem.item_qty));
            }
            else
            {
                txtNum.Text = BizCommon.FormatPrice(Math.Abs(uItem.sale_amt));
            }
        }

        /// <summary>
        /// 切换单位：A小单位，B大单位；按新单位重新取价
        /// </summary>
        private void SelUnit(string unitType)
        {
            if (uItem.unit_type == unitType)
                return;
            decimal price = OldSalePrc;
            if (unitType != OldUnit_type)
            {
                SalePriceRet priceRet = BizPrice.GetSalePrice(uItem.itemInfo, sheetNo, unitType, vipType, isIntegral, 0, vipInfo);
                price = priceRet == null ? 0 : Utils.ToDecimal(priceRet.Price);
            }
            uItem.unit_type = unitType;
            uItem.unit = unitType == "A" ? uItem.itemInfo.unit_no : uItem.itemInfo.maxunit_no;
            uItem.sale_prc = price;
            uItem.sale_amt = price * uItem.item_qty;
            ShowLine();
        }

        private bool ChgQty()
        {
            decimal qty = txtNum.Text.ToDecimal();
            if (uItem.itemInfo.item_flag == "01" || uItem.itemInfo.item_flag == "02")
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
            if (!FrmCommonNew.ChangQty(uItem, qty, sellWay, listUserItem))
            {
                txtNum.SelectAll();
                return false;
            }
            BizLog.AddLog(new pos_log { oper_type = 17.ToStringEx(), sheet_no = sheetNo, item_id = uItem.itemInfo.item_id, oper_txt = string.Format("修改数量为：{0}", qty) });
            BizPrice.ChangePrice(uItem, uItem.sale_prc, false);
            return true;
        }

        /// <summary>
        /// 改小计：需"BH"授权；按IsCalculatePrice由金额反算单价，否则反算数量
        /// </summary>
        private bool ChgAmt()
        {
            if (!AuthOper.Authorized("BH"))
            {
                return false;
            }
            decimal amt = BizCommon.FormatPrice(txtNum.Text.ToDecimal()).ToDecimal();
            if (amt <= 0 || uItem.item_qty == 0 || uItem.sale_prc == 0)
            {
                MessageBoxEx.Show(this, "输入不正确", "", false);
                txtNum.Focus();
                txtNum.SelectAll();
                return false;
            }
            if (SysPara.Instance.setupOpSet.IsCalculatePrice)
                uItem.sale_prc = Math.Round(amt / Math.Abs(uItem.item_qty), 2, MidpointRounding.AwayFromZero);
            else
                uItem.item_qty = Math.Round(amt / Math.Abs(uItem.sale_prc), 3, MidpointRounding.AwayFromZero);
            uItem.sale_amt = amt;
            uItem.IsChangeTotalPrice = true;
            uItem.SpecType = "30";
            BizLog.AddLog(new pos_log { oper_type = 21.ToStringEx(), item_id = uItem.itemInfo.item_id, sheet_no = sheetNo, oper_txt = "改小计为：" + amt + " ，原价：" + uItem.itemInfo.sale_prc });
            return true;
        }

        /// <summary>
        /// 取消：还原打开时的单位、价格、数量和小计
        /// </summary>
        private void Restore()
        {
            uItem.unit_type = OldUnit_type;
            uItem.unit = OldUnit;
            uItem.sale_prc = OldSalePrc;
            uItem.item_qty = OldQty;
            uItem.sale_amt = OldAmt;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            bool ok = numoramt == 0 ? ChgQty() : ChgAmt();
            if (ok)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Restore();
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnUnit_Click(object sender, EventArgs e)
        {
            SelUnit("A");
        }

        private void btnMaxUnit_Click(object sender, EventArgs e)
        {
            SelUnit("B");
        }

        private void rdbQty_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbQty.Checked)
            {
                numoramt = 0;
                ShowLine();
            }
        }

        private void rdbAmt_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbAmt.Checked)
            {
                numoramt = 1;
                ShowLine();
            }
        }

        private void FrmItemDetail_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) btnOk_Click(sender, e);
            else if (e.KeyCode == Keys.Escape) btnCancel_Click(sender, e);
        }

        private void FrmItemDetail_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The chosen mode is kept for the next time the dialog opens.
            SysPara.Instance.setupOpSet.NumOrAmt = numoramt;
        }
    }
}
