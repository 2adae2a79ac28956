/*
 * Lets a cashier change the quantity of the selected cart row in the card-sale control, and also
 * handles the control's key forwarding, the empty-cart hint painting and disposal. updateQty runs
 * a chain of checks, asks for the new quantity in a dialog, and applies it in one of two ways: it
 * either removes the row and adds it again through AddSpecSaleItem, or changes the quantity in
 * place. It then logs the change, updates the customer display and recalculates the totals.
 * listUserItem and pnlSaleDetail hold the same rows and are changed together. The
 * isPrintInvoinceQrCode flag links the Paint and ControlAdded handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.Pub.DrawControl;
using System.Drawing;
using MILELOR.Cloud.Service;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.DAL;
using static MILELOR.Cloud.POS.BLL.BizReceiveMoney;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    /// <summary>
    /// 卡购物用户控件
    /// </summary>
    public partial class USaleCard : UserControl
    {
        #region 方法
        #region 修改数量
        /// <summary>
        /// 修改数量
        /// </summary>
        public void updateQty()
        {
            try
            {
                #region 验证
                // The cart must have at least one row, and one of them must be selected, before
                // any authorization or dialog is shown.
                if (listUserItem.Count <= 0)
                {
                    if (this.ShowMsg != null) ShowMsg("购物车无商品,无法执行修改数量操作！");
                    return;
                }
                UserItemNew itemSelected = GetCheckedItem();
                if (itemSelected == null)
                {
                    if (this.ShowMsg != null) ShowMsg("请选择要修改数量的商品！");
                    return;
                }
                if (itemSelected != null)
                {

                    // If authorization fails, the method returns without a message, because any
                    // prompt is left to Authorized.
                    bool isShHis = AuthOper.Authorized("A0", "", "");
                    if (!isShHis)
                    {
                        return;
                    }

                    // A row whose zkm is set cannot have its quantity changed.
                    if (itemSelected.zkm != null)
                    {

                        if (this.ShowMsg != null) ShowMsg("已使用折扣码，无法修改数量！");
                        return;
                    }
                }
                #endregion

                #region 验证
                // itemQty stays 0 unless the dialog confirms with Yes, so cancelling the dialog or
                // entering 0 both leave the cart unchanged.
                decimal itemQty = new decimal();
                using (FrmItemEdit frmItemEdit = new FrmItemEdit(OperType.录入数量, null, ""))
                {
                    isListen = false;
                    frmItemEdit.TopMost = true;
                    frmItemEdit.StartPosition = FormStartPosition.CenterScreen;
                    if (frmItemEdit.ShowDialog() != DialogResult.Yes) return;
                    itemQty = frmItemEdit.Result;
                }

                if (itemQty != 0M)
                {
                    if (itemSelected.itemInfo.itemcs_flag == "1")
                    {
                        if (this.ShowMsg != null) ShowMsg("零售特价打包不允许修改数量！");
                        return;
                    }
                    if (FrmShowMsg(itemSelected))
                    {
                        return;
                    }

                    // Only large positive values are confirmed. For example, 12000 shows a Yes/No
                    // prompt whose default button is No, so pressing Enter cancels.
                    if (itemQty > 10000)
                    {
                        if (MessageBoxEx.Show(Frm, "修改销售数量大于1万是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) == DialogResult.No)
                        {
                            return;
                        }
                    }

                    // For a return by original sheet, absolute values are compared with the row's
                    // itemInfo.item_qty. For example, an original quantity of -3 with an entry of
                    // 5 is rejected, because 5 > 3.
                    if (sellWay == SellWay.NoSaleRet && isNoPayRet && Math.Abs(itemQty) > Math.Abs(itemSelected.itemInfo.item_qty))
                    {
                        if (this.ShowMsg != null) ShowMsg("按单退货数量不能大于原销售数量！");
                        return;
                    }

                    // The price lookup and any re-add work on a copy, so the selected row's
                    // itemInfo is not changed by these edits.
                    bi_item itemInfo = CopyEntity<bi_item>(itemSelected.itemInfo);
                    SalePriceRet isp = BizPrice.GetSalePrice(itemInfo, sheetNo, itemSelected.unit_type, vipType, isIntegral, 0, vipInfo, 0, false);
                    // The row is rebuilt only when the quantity grows in absolute terms, the price
                    // result has Limit_Type 1 with a positive Limit_Qty, and the item has specs.
                    // All other cases change the quantity in place.
                    if (Math.Abs(itemQty) > Math.Abs(itemSelected.item_qty) && isp.Limit_Type == 1 && isp.Limit_Qty > 0
                        && itemSelected.itemInfo.haveSpec)//货架按规格
                    {
                        //规格删除原记录，重新按规格填写
                        bool isScanWeight = itemSelected.scanWeight;
                        // The row's current sale price, remark, salesman and edited price are
                        // saved before the row is removed, so the re-added rows carry them over.
                        // An EditPrice of 0 is passed on as 0.
                        itemInfo.sale_oldPrc = itemSelected.sale_prc;
                        itemInfo.haveSpec = false;
                        decimal imp = 0M;
                        if (itemSelected.EditPrice != 0)
                        {
                            imp = itemSelected.EditPrice;
                        }
                        string item_demo = itemSelected.item_demo;
                        string itemSaleman = itemSelected.SaleMan;
                        // The row is removed from both the panel and the list so the two stay in
                        // step before AddSpecSaleItem adds the new rows.
                        pnlSaleDetail.Controls.Remove(itemSelected);
                        listUserItem.Remove(itemSelected);
                        itemInfo.item_qty = itemQty;
                        AddSpecSaleItem(itemInfo, itemSelected.unit_type, this.sellWay, false, itemInfo.item_qty, itemSelected.itemcolorcm, isScanWeight,
                            false, false, imp, item_demo, itemSaleman, false);
                    }
                    else
                    {
                        // If IsMSPromote returns false, the method stops and nothing is changed.
                        if (!IsMSPromote(itemSelected))
                        {
                            return;
                        }

                        //将商品数量转为十进制数
                        string item_pois = itemSelected.itemInfo.poison_flag;
                        // A null or empty flag becomes "0", and a flag that is only whitespace
                        // trims to "" and is then set to "0" on the next line.
                        item_pois = string.IsNullOrEmpty(item_pois) ? "0" : item_pois.Trim();
                        if (item_pois == "") item_pois = "0";
                        // poisonQty grows by the difference from the row's quantity before
                        // ChangQty runs. For example, going from 2 to 5 adds 3, and going from 5
                        // to 2 adds -3.
                        if (sellWay == SellWay.NoPaySale && SysPara.Trade == PosTrade.药品零售 && item_pois != "0")
                            poisonQty += itemQty - itemSelected.item_qty;

                        FrmCommonNew.ChangQty(itemSelected, itemQty, sellWay, listUserItem);
                        ChangeQty(itemSelected, true);
                    }

                    // The log entry is written after either branch and records the entered
                    // quantity.
                    BizLog.AddLog(new pos_log() { oper_type = ((int)Model.Static.LogOperType.update).ToStringEx(), sheet_no = sheetNo, item_id = itemSelected.itemInfo.item_id, oper_txt = "修改数量为：" + itemQty.ToString() });
                    //更新会屏显示
                    if (SysPara.Instance.setupVideoSet.IsVideo)
                    {
                        DJVideo dJVideo = new DJVideo();
                        string content = "将商品,货号(" + itemSelected.itemInfo.item_subno + ")数量改为:" + itemQty;
                        // The customer display text is padded to a width of 40 before it is sent.
                        content = dJVideo.PaddingCenter(content, 40);
                        List<string> contentList = new List<string>();
                        contentList.Add(content);
                        dJVideo.SendVideoMsg(((int)Model.Static.LogOperType.update).ToStringEx(), contentList);
                    }
                    // Totals are recalculated after the row has changed.
                    StatisTotal(true);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception is logged by its message only and not rethrown, so the cart stays
                // in whatever state it reached.
                Log.WriteLog(typeof(USaleCard), ex.Message);
            }
        }
        #endregion

        #region 绘制支付界面相关方法

        /// <summary>
        /// USaleCard按键事件：统一按键监听
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void USaleCard_KeyDown(object sender, KeyEventArgs e)
        {
            // Key presses are forwarded to KD only if a handler is attached; otherwise they are
            // ignored here.
            if (this.KD != null)
            {
                this.KD(sender, e);
            }
        }

        /// <summary>
        /// 驱动打印发票二维码显示设置,给pnlSaleDetail.Paint赋值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlSaleDetail_Paint(object sender, PaintEventArgs e)
        {
            //驱动打印发票二维码
            if (this.isPrintInvoinceQrCode)
            {
                // The hint is drawn only while the flag is set and the panel has no rows.
                if (pnlSaleDetail.Controls == null || pnlSaleDetail.Controls.Count == 0)
                {
                    string drawString = "打印发票二维码";
                    using (Font drawFont = new Font("宋体", 23))
                    using (SolidBrush drawBrush = new SolidBrush(Color.FromArgb(50, 50, 50)))
                    using (Pen drawPen = new Pen(drawBrush, 1))
                    {
                    System.Drawing.SizeF sizef = e.Graphics.MeasureString(drawString, drawFont);
                    float mon_Widht = sizef.Width;
                    float mon_Height = sizef.Height;
                    // The text and its box are centred horizontally and placed at one third of the
                    // free height. For example, with a 400×300 panel and 200×30 text, x = 100 and
                    // the text top is 90. The box top is taken from (300-30-2)/3, about 89.
                    e.Graphics.DrawRectangle(drawPen,
                        new Rectangle(((pnlSaleDetail.Width - mon_Widht) / 2).ToIntEx(), (pnlSaleDetail.Height - mon_Height - 2).ToIntEx() / 3, mon_Widht.ToIntEx(), mon_Height.ToIntEx()));
                    e.Graphics.DrawString(
                        drawString
                        , drawFont, drawBrush, new PointF((pnlSaleDetail.Width - mon_Widht) / 2, (pnlSaleDetail.Height - mon_Height) / 3));
                    }
                }
            }
        }

        /// <summary>
        /// pnlSaleDetail控件移除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlSaleDetail_ControlRemoved(object sender, ControlEventArgs e)
        {
        }

        /// <summary>
        /// 驱动打印发票二维码,pnlSaleDetail控件添加，开始驱动打印发票二维码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlSaleDetail_ControlAdded(object sender, ControlEventArgs e)
        {
            // The first row added to the panel clears the flag. Refresh then repaints the panel at
            // once, so the hint disappears.
            if (this.isPrintInvoinceQrCode)
            {
                this.isPrintInvoinceQrCode = false;
                this.pnlSaleDetail.Refresh();
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed designer components are disposed only when disposing is true. base.Dispose
            // always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
