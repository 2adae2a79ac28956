using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.JS
{
    /// <summary>
    /// The window dispatcher of 043's milk-tea sale screen (in no part; written from its callers, as
    /// 019's FrmMainMilkTea has it): each ShowWindow opens its window, checked first by CheckShowWind. The more-functions panel
    /// (FrmMoreFood) and the pay panel (FrmPay) cover the dish area until they send the screen back
    /// (Main); the other windows hand their result to the screen's own handlers (frmRemark_*,
    /// frmDiscount_*, frmChange_*, frmDetail_*, trlTaste_*, frmItemSize_*, freeOrder_*).
    /// </summary>
    public partial class FrmMainMilkTea : Form
    {
        /// <summary>
        /// The panel now covering the dish area (FrmMoreFood, FrmPay or the size list), or null.
        /// </summary>
        private Control showPanel = null;

        /// <summary>
        /// As FrmBase's (042): the login sets TopLevel before ShowDialog, which Mono refuses on a
        /// form whose handle exists; setting the value it already has does nothing, as in .NET.
        /// </summary>
        public new bool TopLevel
        {
            get { return base.TopLevel; }
            set { if (base.TopLevel != value) base.TopLevel = value; }
        }

        private bool ShowFrom(ShowWindow action, object obj = null, string context = null)
        {
            try
            {
                Result check = CheckShowWind(action);
                if (!check.bResult)
                {
                    MessageBoxEx.Show(this, check.errMsg, "", false);
                    return false;
                }
                switch (action)
                {
                    case ShowWindow.More:
                        FrmMoreFood more = new FrmMoreFood();
                        more.Button_Click += trlMore_Button_Click;
                        ShowPanel(more);
                        break;
                    case ShowWindow.OtherPayWay:
                        FrmPay pay = new FrmPay(dPaidTotal, sheetNo, vipInfo == null ? string.Empty : vipInfo.vip_no, GetPayInfos(), sellWay, vipInfo, tokenList);
                        pay.ResultPay += frmPay_ResultPay;
                        pay.ResultOtherPay += frmPay_ResultPayWay;
                        pay.Button_Click += trlMore_Button_Click;
                        ShowPanel(pay);
                        break;
                    case ShowWindow.FrmPayClose:
                    case ShowWindow.FrmPayTypeClose:
                    case ShowWindow.Main:
                        ShowPanel(null);
                        break;
                    case ShowWindow.ItemSize:
                        PanelLine sizes = new PanelLine();
                        BizItemSize bizSize = new BizItemSize();
                        bizSize.ItemSizeChange += (s, e) =>
                        {
                            ShowPanel(null);
                            frmItemSize_ResultItemSizeInfo(((UserItemFood)s).itemInfo);
                        };
                        ShowPanel(sizes);
                        bizSize.BindItemSize(sizes, (List<bi_item>)obj);
                        break;
                    case ShowWindow.Taste:
                        ShowTaste();
                        break;
                    case ShowWindow.Remark:
                        Dictionary<string, string> remarks = frmRemark_SetRemarkEvent();
                        using (FrmRemark frm = new FrmRemark(remarks == null ? string.Empty : string.Join(";", remarks.Values)))
                        {
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            if (frm.ShowDialog(this) != DialogResult.OK) return false;
                            Dictionary<string, string> result = new Dictionary<string, string>();
                            foreach (string r in frm.strReMark.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                            {
                                result[r] = r;
                            }
                            frmRemark_ResultRemark(result);
                        }
                        break;
                    case ShowWindow.Discount:
                    case ShowWindow.AllDiscount:
                        using (FrmItemEdit frm = new FrmItemEdit(OperType.Price))
                        {
                            frm.Text = action == ShowWindow.Discount ? "折扣(%)" : "整单折扣(%)";
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            if (frm.ShowDialog() != DialogResult.Yes) return false;
                            frmDiscount_SetDiscountValue(new DiscountParam()
                            {
                                disWay = "discountRate",
                                disValue = frm.Result,
                                disType = action == ShowWindow.Discount ? "discount" : "alldiscount",
                                isdisCancel = frm.Result == 100
                            });
                        }
                        break;
                    case ShowWindow.FreeOrder:
                        using (FrmItemEdit frm = new FrmItemEdit(OperType.InAmt, dPaidTotal))
                        {
                            frm.Text = "免单金额";
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            if (frm.ShowDialog() != DialogResult.Yes) return false;
                            freeOrder_ResultFreeAmt(frm.Result);
                        }
                        break;
                    case ShowWindow.Give:
                        return MessageBoxEx.Show(this, "确定赠送选中的菜品吗？", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                    case ShowWindow.ChangeFood:
                        ChangeParam change = frmChange_GetChangeEvent();
                        List<bi_item> items = bizDetail.GetDetailcsModels(new bi_detailcsparam() { softid = SysPara.softid, itemId = change.ItemId, child_id = change.ChildId, salePrice = change.salePrice, pageIndex = 1, pageSize = 100 });
                        bi_item chosen = (bi_item)PickFrom("换菜", items, "item_name");
                        if (chosen == null) return false;
                        frmChange_GetChangeItem(ShowWindow.ChangeFood, chosen, 1, chosen.sale_prc);
                        break;
                    case ShowWindow.Detailcs:
                        List<bi_item> menus = bizDetail.GetcsModels(new bi_detailcsparam() { softid = SysPara.softid, pageIndex = 1, pageSize = 100 });
                        bi_item menu = (bi_item)PickFrom("菜谱", menus, "item_name");
                        if (menu == null) return false;
                        frmDetail_GetSaleLst(ShowWindow.Detailcs, false, new List<UserItemFood>() { new UserItemFood(UserItemFood.Style.Sale, menu) });
                        break;
                    case ShowWindow.TempItemName:
                        string name = InputText("菜品改名", tmpctrl.itemInfo.item_name);
                        if (string.IsNullOrWhiteSpace(name)) return false;
                        tmpctrl.itemInfo.item_name = name;
                        tmpctrl.tmpitem_flag = "1";
                        tmpctrl.Refresh();
                        break;
                    case ShowWindow.deskNo:
                        string desk = InputText("桌号", deskNo);
                        if (desk == null) return false;
                        deskNo = desk;
                        break;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
                return false;
            }
        }

        /// <summary>
        /// Puts a panel over the dish area and the entry area below it, the whole of pnlMain (null takes it away): the
        /// panels are made taller than the dish area (FrmPay 539, FrmMoreFood's grid of function buttons).
        /// </summary>
        private void ShowPanel(Control panel)
        {
            if (showPanel != null)
            {
                pnlMain.Controls.Remove(showPanel);
                showPanel.Dispose();
            }
            showPanel = panel;
            if (panel == null) return;
            panel.Location = pnlItemCls.Location;
            panel.Size = pnlMain.Size;
            pnlMain.Controls.Add(panel);
            panel.BringToFront();
        }

        /// <summary>
        /// 口味做法: the flavours of the checked dish, those it has ticked.
        /// </summary>
        private void ShowTaste()
        {
            UserItemFood line = null;
            foreach (Control c in pnlSaleDetail.Controls)
            {
                if (c is UserItemFood && ((UserItemFood)c).Checked) line = (UserItemFood)c;
            }
            List<bi_taste> tastes = new BizTaste().GetModels(line.itemInfo.item_id);
            List<bi_taste> had = GetTaste() ?? new List<bi_taste>();
            using (Form frm = new Form())
            {
                CheckedListBox lst = new CheckedListBox() { Dock = DockStyle.Fill, CheckOnClick = true };
                foreach (bi_taste t in tastes)
                {
                    lst.Items.Add(t.taste_name + (t.add_range != 0 ? " +" + t.add_range.ToString("0.00") : ""), had.Exists(h => h.taste_no == t.taste_no));
                }
                Button ok = new Button() { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                frm.Controls.Add(lst);
                frm.Controls.Add(ok);
                frm.AcceptButton = ok;
                frm.Text = "口味做法";
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.Size = new Size(320, 400);
                if (frm.ShowDialog(this) != DialogResult.OK) return;
                List<bi_taste> chosen = new List<bi_taste>();
                foreach (int i in lst.CheckedIndices) chosen.Add(tastes[i]);
                trlTaste_ResultTasteInfo(chosen);
            }
        }

        /// <summary>
        /// A line of text from the cashier (null when cancelled).
        /// </summary>
        private string InputText(string title, string text)
        {
            using (Form frm = new Form())
            {
                TextBox txt = new TextBox() { Dock = DockStyle.Top, Text = text };
                Button ok = new Button() { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                frm.Controls.Add(txt);
                frm.Controls.Add(ok);
                frm.AcceptButton = ok;
                frm.Text = title;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.Size = new Size(320, 110);
                return frm.ShowDialog(this) == DialogResult.OK ? txt.Text.Trim() : null;
            }
        }

        /// <summary>
        /// One of the given objects, chosen in the Cloud screens' chooser (null when cancelled).
        /// </summary>
        private object PickFrom(string title, System.Collections.IList list, string display)
        {
            if (list == null || list.Count == 0)
            {
                MessageBoxEx.Show(this, "没有可选的" + title, "", false);
                return null;
            }
            using (FrmComboBox frm = new FrmComboBox(title))
            {
                frm.BandDataSource(list, display, 0);
                frm.StartPosition = FormStartPosition.CenterScreen;
                return frm.ShowDialog(this) == DialogResult.OK ? frm.obj : null;
            }
        }
    }
}
