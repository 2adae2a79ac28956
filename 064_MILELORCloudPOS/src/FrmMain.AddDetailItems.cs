/*
 * Builds and reacts to the main sales screen's item list and a few toolbar actions. AddSaleItem
 * and AddRetItem both turn pos_detail rows into bi_item records and UserItem controls. They append
 * these to the shared listUserItem, mark each as paenEx, and refresh the grid and totals after
 * each row. The sale path resets the current sale first and stops at the first row that fails the
 * quantity check. The return path keeps existing lines, skips unknown items and makes quantities
 * and amounts negative. The paint handler overlays mode captions, and the print toggle persists
 * its choice to Config.xml.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using MILELOR.Utility;
using Bizsys = MILELOR.Cloud.POS.BLL.BizSystem;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        private void lblOpenMgr_Click(object sender, EventArgs e)
        {
            ShowMoreFrm(ChildrenFrm.OpenMgr);//开银箱

        }
        #region 事件处理
        /// <summary>
        /// 销售明细重绘事件
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="PaintEventArgs"/></param>
        private void pnlSaleDetail_Paint(object sender, PaintEventArgs e)
        {
            // Practice-checkout mode: draws a caption in a thin box, centred horizontally and
            // flush with the bottom of pnlSaleDetail. For example, a 400-pixel-wide panel and a
            // 100-pixel-wide caption give x = 150.
            if (SysPara.IsExercisePay)
            {
                string tips = "练习收银";
                // The font, brush and pen are created on every paint and disposed at the end of
                // this block, so repeated repaints do not accumulate GDI handles.
                Font font = new Font("宋体", 23, FontStyle.Regular);
                var width = e.Graphics.MeasureString(tips, font).Width;
                var height = e.Graphics.MeasureString(tips, font).Height;
                SolidBrush brush = new SolidBrush(Color.FromArgb(50, 50, 50));
                Pen bp = new Pen(brush, 1);

                // The box starts 2 pixels above the text's top edge, so the border clears the
                // glyphs. Widths and heights are floats, converted with ToIntEx for the Rectangle.
                e.Graphics.DrawRectangle(bp, new Rectangle(((pnlSaleDetail.Width - width) / 2).ToIntEx(), (pnlSaleDetail.Height - height - 2).ToIntEx(), width.ToIntEx(), height.ToIntEx()));
                e.Graphics.DrawString(tips, font, brush, new PointF((pnlSaleDetail.Width - width) / 2, pnlSaleDetail.Height - height));//float型 
                bp.Dispose();
                brush.Dispose();
                font.Dispose();
            }
            // Invoice-QR-code printing mode: draws the same style of caption. Its position is
            // computed from panelLine2's size but drawn with this paint event's Graphics.
            if (isPrintInvoinceQrCode)
            {
                string tips = "打印发票二维码";
                Font font = new Font("宋体", 23, FontStyle.Regular);
                var width = e.Graphics.MeasureString(tips, font).Width;
                var height = e.Graphics.MeasureString(tips, font).Height;
                SolidBrush brush = new SolidBrush(Color.FromArgb(50, 50, 50));
                Pen bp = new Pen(brush, 1);

                e.Graphics.DrawRectangle(bp, new Rectangle(((panelLine2.Width - width) / 2).ToIntEx(), (panelLine2.Height - height - 2).ToIntEx(), width.ToIntEx(), height.ToIntEx()));
                e.Graphics.DrawString(tips, font, brush, new PointF((panelLine2.Width - width) / 2, panelLine2.Height - height));//float型 
                bp.Dispose();
                brush.Dispose();
                font.Dispose();
            }
        }
        #endregion
        /// <summary>
        /// 切换打印状态
        /// </summary>
        /// <param name="sender"><see cref="picIsPrint"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void picIsPrint_Click(object sender, EventArgs e)
        {
            // Each direction asks for confirmation first. Answering No returns before either the
            // flag or the icon changes, and before the configuration file is touched.
            if (isprint)
            {
                DialogResult dr = MessageBoxEx.Show(this, "是否确定关闭打印！", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No) return;

                isprint = false;
                this.picIsPrint.BackgroundImage = Resources.noprintNew;
            }
            else
            {
                DialogResult dr = MessageBoxEx.Show(this, "是否确定开启打印！", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No) return;

                isprint = true;
                this.picIsPrint.BackgroundImage = Resources.printNew;
            }
            //保存系统参数设置

            try
            {
                // Persists the new print state. A missing file, or a missing print section, is
                // replaced with a default object so IsPrint can always be set. Any load or save
                // failure is only logged, so the in-memory isprint keeps its new value even if the
                // file is not updated.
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
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>
        /// 卡礼券付款
        /// </summary>
        /// <param name="sender"><see cref="btnToken"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void btnToken_Click(object sender, EventArgs e)
        {
            using (FrmGiftToken m = new FrmGiftToken())
            {
                // Listening is switched off before the authorization prompt. The gift-token dialog
                // opens only when authorization "AY" succeeds, and the using block disposes the
                // form either way.
                isListen = false;
                bool result = AuthOper.Authorized("AY", "", "");
                if (result)
                {
                    m.ShowDialog();
                }
            }
        }

        /// <summary>
        /// 添加商品
        /// </summary>
        /// <param name="lstDetails">商品</param>
        /// <param name="vip_info">会员信息</param>
        private void AddSaleItem(List<pos_detail> lstDetails, vip_infoResult vip_info)
        {
            try
            {
                // The current sale is reset before anything is added, so the incoming rows replace
                // the existing lines rather than joining them.
                ResetSale(0);
                if (panlPayDisplay.Visible) UIHelper.SetControlVisible(panlPayDisplay, false);
                vipInfo = vip_info;
                if (vipInfo != null)
                {
                    // Only the string "1" enables points accrual; any other value, including null,
                    // disables it.
                    isIntegral = vipInfo.is_integral == "1" ? true : false;
                    vipType = vipInfo.viptype_no;
                    vipNo = vipInfo.vip_no;
                    UIHelper.SetText(this.lblVipNo, vipNo);
                    // Points and balance are nullable. A missing value is shown as "0.00";
                    // otherwise it is formatted to two decimals, e.g. 12.5 becomes "12.50".
                    string vip_integral = vipInfo.vip_integral == null ? "0.00" : vipInfo.vip_integral.Value.ToString("0.00");
                    UIHelper.SetText(this.lblvipIntegral, vip_integral);
                    string spare_amt = vipInfo.spare_amt == null ? "0.00" : vipInfo.spare_amt.Value.ToString("0.00");
                    UIHelper.SetText(this.lblvipMoeny, spare_amt);
                    UIHelper.SetText(this.lblVipName, vipInfo.vip_name);
                    ShowDisplay.ShowDisVipInfo(vipInfo);
                }
                BizItemInfo bizItemInfo = new BizItemInfo();
                string IsMoneyRudPriceAmt = Bizsys.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                string moneyround = Bizsys.GetValue(SysIds.moneyround, false);
                // Stock-check mode decides below whether offline rows get a warning memo.
                string IsCheckStock = Bizsys.GetValue(SysIds.IsCheckStock, false);

                foreach (pos_detail item in lstDetails)
                {
                    bi_item dr = bizItemInfo.GetItemInfo(SysPara.softid, item.item_id.ToIntEx());

                    // Each row goes through the quantity check for SellWay.TJ. The first failure
                    // breaks the loop: rows already added stay on the screen, and the rest are not
                    // added.
                    if (Pub.FrmCommon.CheckItemQty(this, dr, item.sub_qty.ToDecimal(), SellWay.TJ))
                    {
                        string tips = string.Empty;
                        // Offline, an item with stock_flag "1" under stock-check mode "1" or "2"
                        // is still added. It is tagged with a memo explaining that real-time stock
                        // could not be fetched.
                        if (!SysPara.Net && dr.stock_flag == "1" && (IsCheckStock == "1" || IsCheckStock == "2"))
                        {
                            tips = "离线无法获取实时库存";
                        }

                        bi_item bi_item = new bi_item();
                        // The looked-up record is what gets populated; the freshly constructed
                        // instance is replaced at once. The detail row's fields then override the
                        // catalogue values.
                        bi_item = dr;
                        bi_item.master_id = item.pack_no;
                        bi_item.item_id = item.item_id.ToIntEx();
                        bi_item.item_name = item.item_name;
                        bi_item.item_barcode = item.input_bar;
                        // bi_item carries the original price, while saleItem.sale_prc below takes
                        // real_prc. With org_prc 10 and real_prc 8, the line shows a list price of
                        // 10 and a selling price of 8.
                        bi_item.sale_prc = item.org_prc.ToDecimal();
                        bi_item.unit_no = item.unit_no;
                        bi_item.vip_prc = item.vip_prc;
                        bi_item.item_size = item.item_size;
                        bi_item.brand_no = item.brand_no;
                        bi_item.item_subno = item.item_subno;
                        bi_item.org_prc = item.org_prc.ToDecimal();
                        bi_item.item_qty = item.sub_qty.ToDecimal();
                        // The item is marked for points only when the row's vip_integral is
                        // strictly positive.
                        bi_item.is_integral = item.vip_integral.ToDecimal() > 0 ? "1" : "0";
                        // itemcs_flag maps is_itemcs "2" to "1". Every other value, including
                        // blank or null, maps to "0".
                        bi_item.itemcs_flag = string.IsNullOrWhiteSpace(item.is_itemcs) ? "0" : (item.is_itemcs == "2" ? "1" : "0");
                        UserItem saleItem = new UserItem(UserItem.Style.di, bi_item, null);
                        saleItem.sale_memo = tips;
                        saleItem.IsTJDBOnlyShowMain = item.IsTJDBOnlyShowMain;
                        saleItem.SpecType = item.spec_type;
                        saleItem.SpecSheet = item.spec_sheet;
                        saleItem.sale_prc = item.real_prc.ToDecimal();
                        saleItem.is_integral = bi_item.is_integral;
                        saleItem.item_qty = bi_item.item_qty;
                        // Colour and size identifiers are copied only for the PosTrade.cao trade
                        // type.
                        if (SysPara.Trade == PosTrade.cao)
                        {

                            saleItem.colorId = item.color_id;
                            saleItem.cmId = item.cm_id;
                            saleItem.colorName = item.color_name;
                            saleItem.cmName = item.cm_name;
                        }

                        saleItem.unit = bi_item.unit_no;
                        saleItem.org_prc = bi_item.org_prc;
                        // real_amt and round_amt are formatted to two decimals by ToStringAmtEx(2)
                        // and parsed back, so the stored amounts carry that precision.
                        saleItem.sale_amt = (item.real_amt.ToStringAmtEx(2)).ToDecimal();
                        saleItem.unit_type = item.unit_type;
                        saleItem.ButtonLostColor = Color.FromArgb(242, 233, 230);
                        saleItem.ButtonGotColor = Color.FromArgb(250, 234, 200);
                        saleItem.Width = pnlSaleDetail.Width;
                        saleItem.Dock = DockStyle.Top;
                        saleItem.BorderType = DockStyle.Bottom;
                        saleItem.round_amt = item.round_amt.ToStringAmtEx(2).ToDecimal();
                        // Removing the handler before adding it guarantees exactly one
                        // saleItem_Click subscription on this control.
                        saleItem.Click -= new EventHandler(saleItem_Click);
                        saleItem.Click += new EventHandler(saleItem_Click);
                        listUserItem.Add(saleItem);
                        // The newest line becomes paenEx. The grid, status message and totals are
                        // refreshed per row, so after a break the screen still reflects the rows
                        // added so far.
                        paenEx = saleItem;
                        ReflashDataGridView();
                        UIHelper.SetText(lblMsg, this, "名称:【" + bi_item.item_name + "】条码:【" + bi_item.item_barcode + "】价格:￥:" + bi_item.sale_prc.ToString("F2"));
                        StatisTotal(true);
                    }
                    else
                    {
                        break;
                    }

                }
                // Spec runs once after the loop, including when it ended early.
                Spec();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }


        /// <summary>
        /// 退货添加商品
        /// </summary>
        /// <param name="lstDetails">商品列表</param>
        /// <param name="vip_info">会员信息</param>
        private void AddRetItem(List<pos_detail> lstDetails, vip_infoResult vip_info, string _userId)
        {
            try
            {
                // Unlike the sale path, no reset happens here, so returned rows are appended to
                // whatever lines are already present.
                if (panlPayDisplay.Visible) UIHelper.SetControlVisible(panlPayDisplay, false);
                vipInfo = vip_info;
                // The supplied user id is stored in the form's userId field alongside the member
                // information.
                userId = _userId;
                if (vipInfo != null)
                {
                    isIntegral = vipInfo.is_integral == "1" ? true : false;
                    vipType = vipInfo.viptype_no;
                    vipNo = vipInfo.vip_no;
                    UIHelper.SetText(this.lblVipNo, vipNo);
                    string vip_integral = vipInfo.vip_integral == null ? "0.00" : vipInfo.vip_integral.Value.ToString("0.00");
                    UIHelper.SetText(this.lblvipIntegral, vip_integral);
                    string spare_amt = vipInfo.spare_amt == null ? "0.00" : vipInfo.spare_amt.Value.ToString("0.00");
                    UIHelper.SetText(this.lblvipMoeny, spare_amt);
                    UIHelper.SetText(this.lblVipName, vipInfo.vip_name);
                    ShowDisplay.ShowDisVipInfo(vipInfo);
                }
                BizItemInfo bizItemInfo = new BizItemInfo();


                string IsMoneyRudPriceAmt = Bizsys.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                string moneyround = Bizsys.GetValue(SysIds.moneyround, false);
                foreach (pos_detail item in lstDetails)
                {
                    bi_item dr = null;
                    // Rows flagged IsTJDBOnlyShowMain are resolved through the spec-pack master
                    // instead of the item catalogue.
                    if (item.IsTJDBOnlyShowMain)
                    {
                        dr = bizSpecPackMaster.GetSpecPackMaster(item.item_id.ToIntEx());
                    }
                    else
                    {
                        dr = bizItemInfo.GetItemInfo(SysPara.softid, item.item_id.ToIntEx());
                    }
                    // An item that cannot be resolved is skipped silently and the loop continues.
                    // This differs from the sale path, which stops at the first failing row, and
                    // no stock or quantity check is made here.
                    if (dr == null)
                    {
                        continue;
                    }
                    bi_item bi_item = new bi_item();
                    bi_item = dr;
                    bi_item.master_id = item.pack_no;
                    bi_item.item_id = item.item_id.ToIntEx();
                    bi_item.item_name = item.item_name;
                    bi_item.item_barcode = item.input_bar;
                    bi_item.sale_prc = item.org_prc.ToDecimal();
                    bi_item.unit_no = item.unit_no;
                    bi_item.vip_prc = item.vip_prc;
                    bi_item.item_size = item.item_size;
                    bi_item.brand_no = item.brand_no;
                    bi_item.item_subno = item.item_subno;
                    bi_item.org_prc = item.org_prc.ToDecimal();
                    // The quantity is forced negative whatever its sign in the source row: both 3
                    // and -3 become -3.
                    bi_item.item_qty = -Math.Abs(item.sub_qty.ToDecimal());
                    bi_item.is_integral = item.vip_integral.ToDecimal() > 0 ? "1" : "0";
                    bi_item.itemcs_flag = string.IsNullOrWhiteSpace(item.is_itemcs) ? "0" : (item.is_itemcs == "2" ? "1" : "0");

                    UserItem saleItem = new UserItem(UserItem.Style.di, bi_item, null);
                    saleItem.IsTJDBOnlyShowMain = item.IsTJDBOnlyShowMain;
                    saleItem.SpecType = item.spec_type;
                    saleItem.SpecSheet = item.spec_sheet;
                    saleItem.sale_prc = item.real_prc.ToDecimal();
                    saleItem.is_integral = bi_item.is_integral;
                    saleItem.item_qty = bi_item.item_qty;
                    if (SysPara.Trade == PosTrade.cao)
                    {
                        saleItem.colorId = item.color_id;
                        saleItem.cmId = item.cm_id;
                        saleItem.colorName = item.color_name;
                        saleItem.cmName = item.cm_name;
                        //设置条码
                        string newBarcode = bizClothColorCm.GetClothColorCm(bi_item.item_id, item.color_id, item.cm_id);
                        newBarcode = string.IsNullOrEmpty(newBarcode) ? "" : newBarcode.Trim();
                        if (newBarcode != "")
                        {
                            bi_item.item_barcode = newBarcode;
                        }
                    }
                    saleItem.unit = bi_item.unit_no;
                    saleItem.org_prc = bi_item.org_prc;
                    // The line amount is forced negative the same way after rounding to two
                    // decimals, e.g. 25.456 becomes -25.46. round_amt keeps its original sign.
                    saleItem.sale_amt = -Math.Abs(((item.real_amt.ToStringAmtEx(2)).ToDecimal()));
                    saleItem.unit_type = item.unit_type;
                    saleItem.ButtonLostColor = Color.FromArgb(242, 233, 230);
                    saleItem.ButtonGotColor = Color.FromArgb(250, 234, 200);
                    saleItem.Width = pnlSaleDetail.Width;
                    saleItem.Dock = DockStyle.Top;
                    saleItem.BorderType = DockStyle.Bottom;
                    saleItem.round_amt = item.round_amt.ToStringAmtEx(2).ToDecimal();
                    saleItem.Click -= new EventHandler(saleItem_Click);
                    saleItem.Click += new EventHandler(saleItem_Click);
                    listUserItem.Add(saleItem);
                    paenEx = saleItem;
                    ReflashDataGridView();
                    UIHelper.SetText(lblMsg, this, "名称:【" + bi_item.item_name + "】条码:【" + bi_item.item_barcode + "】价格:￥:" + bi_item.sale_prc.ToString("F2"));
                    StatisTotal(true);
                }
            }
            catch (Exception ex)
            {
                // An exception aborts the remaining rows. Rows already appended stay on the
                // screen, and the error is only logged.
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }
    }
}
