/*
 * Turns the rows of the sale grid `dgvSaleDetail` into sale records and batch records, and handles
 * the form's title bar, window toggle, row deletion, member dialog and member-based re-pricing.
 * Each priced row keeps its `bi_item` in the `cs_bi_item` cell, and blank padding rows, which have
 * no item, are skipped by every loop here. `GetSaleDetail` reads form state such as `sellWay`,
 * `sheetNo`, `ydSheetNo`, `vipInfo` and `saleMan` to fill each `pos_detail`, and writes the
 * per-item points log in one batch at the end. `NewSetPricePrc` saves the priced rows, clears the
 * grid, refills it with blank rows and re-adds the items, then totals and closes the wait form.
 * `SetPricePrc` re-prices the rows in place.
 */
using MILELOR.Cloud.POS.BLL;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL.Singleton;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Drawing.Drawing2D;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Model.Static;
using System.Threading;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Device;
namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {

        /// <summary>
        /// 获取销售明细
        /// </summary>
        /// <returns></returns>
        List<pos_detail> GetSaleDetail()
        {
            // Only used as the pack size for unit type "A", so those rows always get 1.
            int n = 1;
            List<pos_detail> saleDetails = new List<pos_detail>();
            // Holds the base unit price of the current row; it is set again on every row by the
            // branch on `unit_type`.
            decimal amt;
            amt = 0;
            // These settings are read once before the loop; the first two are compared with "1",
            // the third with "0" to "3".
            string IsItemToShopGuide = BizSystem.GetValue(SysIds.PosMustInputToItem);
            string IsItemNoShopGuide = BizSystem.GetValue(SysIds.PosMustInputItemNo);
            string isItemIntegral = BizSystem.GetValue(SysIds.ItemIntegral);

            //需要记录部分积分明细
            List<pos_log> logs = new List<pos_log>();
            foreach (DataGridViewRow row in dgvSaleDetail.Rows)
            {
                // Starts true for every row and turns false only when the points setting excludes
                // this row's spec type.
                bool isItemIntegralFlag = true;
                bi_item item = (bi_item)row.Cells[cs_bi_item].Value;
                if (item == null)
                    continue;

                pos_detail sd = new pos_detail();
                // For a back sale the quantity and amount are made negative whatever sign the grid
                // holds (2 or -2 both give -2). The negated quantity is also written back to the
                // grid, so later reads of `cs_item_qty`, such as the original amount below, see
                // the negative value.
                if (sellWay == SellWay.BackSale)
                {
                    sd.sub_qty = -Math.Abs(UtilityHandler.ToDecimal(row.Cells[cs_item_qty].Value));
                    row.Cells[cs_item_qty].Value = -Math.Abs(UtilityHandler.ToDecimal(row.Cells[cs_item_qty].Value));
                    sd.real_amt = -Math.Abs(UtilityHandler.ToDecimal(row.Cells[cs_sale_amt].Value));
                }
                else
                {
                    sd.sub_qty = UtilityHandler.ToDecimal(row.Cells[cs_item_qty].Value);
                    sd.real_amt = UtilityHandler.ToDecimal(row.Cells[cs_sale_amt].Value);
                }

                // The input barcode comes first from the item's scan barcode or the grid cell, but
                // `GetScanItemInputBar` then sets it again. For unit types other than "A" or
                // empty, `big_barcode` sets it once more.
                if (string.IsNullOrEmpty(item.scan_barcode))
                {
                    sd.input_bar = UtilityHandler.ToStringEx(row.Cells[cs_barcode].Value);
                }
                else
                {
                    sd.input_bar = UtilityHandler.ToStringEx(item.scan_barcode);
                }
                //获取扫描的条码类型
                string unit_type = item.unit_type;

                sd.input_bar = FrmCommon.GetScanItemInputBar(item, unit_type);

                sd.item_id = item.item_id;
                sd.item_name = item.item_name;
                sd.item_subno = item.item_subno;
                sd.item_flag = item.item_flag;
                sd.cls_no = item.cls_no;
                sd.brand_no = item.brand_no;
                sd.item_barcode = UtilityHandler.ToStringEx(row.Cells["codeNew"].Value);
                //特价处理
                if (item.unit_type == "A" || string.IsNullOrEmpty(item.unit_type))
                {
                    amt = item.sale_prc;
                }
                else
                {
                    amt = item.big_saleprc <= 0 ? item.sale_prc * item.unit_factor : item.big_saleprc;
                    sd.input_bar = item.big_barcode;
                }
                sd.ml_amt = 0.0m;

                sd.vip_prc = item.vip_prc;
                // Items flagged "03" take the original price from the grid's `cs_org_price` cell,
                // the others use `amt`. In both cases the original amount is grid quantity times
                // that price, for example 2 × 36 = 72.
                if (item.item_flag == "03")
                {
                    sd.org_prc = UtilityHandler.ToDecimal(row.Cells[cs_org_price].Value);
                    sd.org_amt = UtilityHandler.ToDecimal(row.Cells[cs_item_qty].Value) * sd.org_prc;
                }
                else
                {
                    sd.org_prc = amt;
                    sd.org_amt = UtilityHandler.ToDecimal(row.Cells[cs_item_qty].Value) * amt;
                }
                // 判断是否修改价格
                sd.real_prc = UtilityHandler.ToDecimal(row.Cells[cs_sale_price].Value);
                //如果不是强制录入导购方式，正常录入导购，如果只强制录入导购号或导购名 则该导购方式按正常录入
                if (IsItemToShopGuide == "1" || IsItemNoShopGuide == "1")
                {
                    sd.sale_man = UtilityHandler.ToStringEx(row.Cells[cs_sale_man].Value);

                }
                else
                {
                    sd.sale_man = saleMan;
                }
                sd.sell_way = GetSell_way(UtilityHandler.ToDecimal(row.Cells[cs_sale_price].Value));
                // Reservation sales are stored under the reservation sheet number, all other sales
                // under `sheetNo`.
                sd.sheet_no = sellWay == SellWay.YYSale ? ydSheetNo : sheetNo;
                sd.sheet_sort = UtilityHandler.ToIntEx(row.Cells[cs_flow_id].Value);
                sd.softid = UtilityHandler.ToStringEx(SysPara.softid);
                sd.spec_type = UtilityHandler.ToStringEx(row.Cells[cs_spec_type].Value);
                sd.spec_sheet = UtilityHandler.ToStringEx(row.Cells["SpecSheet"].Value);
                sd.power_id = AuthOperId;
                // Only unit types "A" and "B" set `unit_no` and `unit_pack`; any other type leaves
                // them at their defaults.
                if (item.unit_type == "A")
                {
                    sd.unit_no = item.unit_no;
                    sd.unit_pack = n;
                }
                else if (item.unit_type == "B")
                {
                    sd.unit_no = item.maxunit_no;
                    sd.unit_pack = item.unit_factor;
                }

                sd.unit_type = item.unit_type;

                string spec_type = UtilityHandler.ToStringEx(row.Cells[cs_spec_type].Value);
                // No exclusion happens when the spec type is blank or the setting is "0". Setting
                // "1" excludes the largest group of codes, "2" a smaller group, and "3" only "30"
                // and "31".
                if (!string.IsNullOrWhiteSpace(spec_type) && isItemIntegral != "0")
                {
                    if (isItemIntegral == "1")
                    {
                        if (spec_type == "00" || spec_type == "30" || spec_type == "31" || spec_type == "10" || spec_type == "40" || spec_type == "50" || spec_type == "01" || spec_type == "11")
                        {
                            isItemIntegralFlag = false;
                        }
                    }
                    else if (isItemIntegral == "2")
                    {
                        if (spec_type == "00" || spec_type == "10" || spec_type == "40" || spec_type == "50" || spec_type == "01" || spec_type == "11")
                        {
                            isItemIntegralFlag = false;
                        }
                    }
                    else if (isItemIntegral == "3")
                    {
                        if (spec_type == "30" || spec_type == "31")
                        {
                            isItemIntegralFlag = false;
                        }
                    }
                }


                //会员积分率

                decimal integralT = 0;
                // Points are computed only for a member with `is_integral` "1". A rate of -1
                // passes the calculation to `BizVipInfo.GetVipIntegral`, and a result of -1
                // becomes 0. A positive rate divides the line amount by the rate.
                if (vipInfo != null && vipInfo.is_integral == "1")
                {
                    if (item.integral_rate == -1 && item.is_integral == "1" && isItemIntegralFlag)
                    {
                        integralT = BizVipInfo.GetVipIntegral(item, vipInfo, UtilityHandler.ToDecimal(row.Cells[cs_sale_amt].Value));
                        if (integralT == -1)
                        {
                            integralT = 0;
                        }
                        string str = $"商品ID：{item.item_id}，名称：{item.item_name}，货号：{item.item_subno}，积分：{integralT}";
                        logs.Add(new pos_log()
                        {
                            oper_type = UtilityHandler.ToStringEx(((int)LogType.UnKnow)),
                            item_id = item.item_id,
                            sheet_no = sheetNo,
                            oper_txt = str,
                        });

                    }
                    else if (item.integral_rate != 0 && item.integral_rate > 0 && item.is_integral == "1" && isItemIntegralFlag)
                    {
                        decimal integralRate = item.integral_rate;

                        //记录积分率为小数
                        if (integralRate > 0 && integralRate < 1)
                        {
                            bi_item itme = bizItemInfo.GetItemInfo($"{item.item_id}");
                            if (itme != null)
                                integralRate = itme.integral_rate;
                            Log.WriteLog(typeof(FrmMain2), "积分率为小数," + integralRate);
                        }

                        decimal saleAmt2 = UtilityHandler.ToDecimal(row.Cells[cs_sale_amt].Value);//订单实际的销售金额
                        // Points are the line amount divided by the rate, rounded to two places
                        // and made positive: 25.00 / 2 gives 12.50.
                        decimal integralVip = UtilityHandler.ToDecimalRound(saleAmt2 / integralRate, 2).Value;//会员获得的积分
                        integralT = Math.Abs(integralVip);
                        integralT = Math.Abs(item.integral_rate <= 0 ? 0 : integralT);

                        string str = $"商品ID：{item.item_id}，名称：{item.item_name}，货号：{item.item_subno}，积分：{integralT}";
                        logs.Add(new pos_log()
                        {
                            oper_type = UtilityHandler.ToStringEx(((int)LogType.UnKnow)),
                            oper_txt = str,
                        });
                    }
                }
                // Points carry the sign of the sale: negative for a back sale, positive otherwise.
                sd.vip_integral = sellWay == SellWay.BackSale ? -Math.Abs(integralT) : Math.Abs(integralT);
                // Resets the counter that `GetVipIntegral` increments and limits, once per row.
                calcIntegralNum = 0;
                sd.sale_memo = UtilityHandler.ToStringEx(row.Cells[cs_memo].Value);
                // The final memo is the grid's item memo, or `strReMark` when that cell is empty;
                // the `cs_memo` value set on the line before does not remain.
                sd.sale_memo = string.IsNullOrEmpty(UtilityHandler.ToStringEx(row.Cells[cs_item_memo].Value)) ? strReMark : UtilityHandler.ToStringEx(row.Cells[cs_item_memo].Value);
                sd.isDPRemard = true;
                sd.is_print = item.print_flag;
                sd.oper_date = DateTimeEx.GetNowLongDate;
                sd.item_flag = item.item_flag;
                sd.is_itemcs = item.itemcs_flag;
                // Brand and supplier names are looked up for each row; `sup_no` stores the
                // supplier name that `DalBrand` returns.
                sd.brand_name = DalBrand.GetBrandName(SysPara.softid, item.brand_no);
                sd.sup_no = DalBrand.GetSupName(SysPara.softid, item.sup_no);
                sd.pack_no = item.master_id;
                sd.item_size = item.item_size;

                //推送称重打印
                if (item.itemcs_flag == "1")
                {
                    sd.is_itemcs = "2";
                    sd.pack_no = item.master_id; //取父商品ID,防止删除子商品进行匹配
                    sd.org_amt = amt;
                }

                // The rounding difference comes from the cell that `SetPricePrc` fills when
                // rounding mode "2" is on.
                sd.round_amt = UtilityHandler.ToDecimal(row.Cells[cs_round_amt].Value);

                //记录价格修改的情况  如果是金额修改，把改价标记加在商品的备注中
                if (row.Cells["shopAttributeEx"].Value != null && UtilityHandler.ToStringEx(row.Cells["shopAttributeEx"].Value).Contains("[金额修改]"))
                {
                    sd.sale_memo += "金额修改";
                }
                sd.oper_handle = "";
                // Items from a weighing scan record that origin as JSON in `oper_handle`; all
                // others get an empty string.
                if (item.scan_source == 1)
                {
                    sd.oper_handle = JsonHelp.ToString(BLL.Singleton.BizCommonHelper.Instance.SealObject("scanWeight", UtilityHandler.ToStringEx(item.scan_source)));
                }
                saleDetails.Add(sd);
            }

            if (logs.Count > 0)
            {
                BizLog.AddLogs(logs);
            }
            return saleDetails;
        }

        private List<pos_detail_pc> GetDetailPC(string fetch_sheetNo = "")
        {
            #region 获取PC明细
            List<pos_detail_pc> detailsPC = new List<pos_detail_pc>();
            {
                foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                {
                    bi_item item = (bi_item)row.Cells[cs_bi_item].Value;
                    // Only rows with a batch number produce a batch record.
                    if (item == null || string.IsNullOrWhiteSpace(item.pcNo))
                        continue;

                    pos_detail_pc pc = new pos_detail_pc();
                    pc.sheet_no = sellWay == SellWay.YYSale ? ydSheetNo : sheetNo;
                    pc.sheet_sort = UtilityHandler.ToIntEx(row.Cells[cs_flow_id].Value);
                    pc.softid = SysPara.softid;
                    pc.pc_no = item.pcNo;
                    pc.birth_date = item.birthDate;
                    pc.valid_date = item.valid_days; //在商品处理中的Valid_Date就是valid_days
                    // Inserting at index 0 reverses grid order: rows with flow ids 1, 2 and 3 come
                    // out as 3, 2, 1.
                    detailsPC.Insert(0, pc);
                }
            }
            #endregion
            return detailsPC;
        }

        /// <summary>
        /// 单品积分的计算
        /// </summary>
        /// <param name="saleAmt"></param>
        /// <param name="integralRate"></param>
        /// <returns></returns>
        private decimal GetVipIntegral(decimal? saleAmt, decimal integralRate)
        {
            // The counter is reset to 0 for each row by `GetSaleDetail`. Calls one to five compute
            // points; the sixth call shows an error and returns 0.
            calcIntegralNum++;
            if (calcIntegralNum > 5)//计算最大5次
            {
                MessageBoxEx.Show(this, "积分计算错误，请重新结算！", "", false);
                return 0;
            }


            // Points are the amount divided by the rate, rounded to two places and made positive:
            // 30 / 4 gives 7.50.
            decimal current = Math.Abs(UtilityHandler.ToDecimalRound(UtilityHandler.ToDecimal(saleAmt) / integralRate, 2).Value);

            if (current < 0) current = 0;
            return current;
        }
        private string GetSell_way(decimal salePrice)
        {
            // Returns "B" for a back sale, "C" for a wine-seal sale at price 0, and "A" in every
            // other case.
            string str = "A";
            switch (sellWay)
            {
                case SellWay.WineSeal:
                    if (salePrice == 0)
                        str = "C";
                    else
                        str = "A";
                    break;
                case SellWay.BackSale:
                    str = "B";
                    break;
            }
            return str;
        }

        private bool isSale()
        {
            // Padding rows have no flow id, so this is true only when at least one real item row
            // exists.
            if (dgvSaleDetail != null && dgvSaleDetail.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                {
                    if (!string.IsNullOrWhiteSpace(UtilityHandler.ToStringEx(row.Cells[cs_flow_id].Value)))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 计时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrNow_Tick(object sender, EventArgs e)
        {
            // On each tick the count and clock are refreshed and focus is pulled back to the
            // barcode box.
            lblCount.Text = UtilityHandler.ToStringEx(SysPara.PayCodeCount);
            lblTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (!txtBarcode.Focused)
            {
                txtBarcode.Focus();
            }
            else
            {
                // `StartListener` runs right after and sets `isListen` from the window state, so
                // that state decides the value left at the end of the tick.
                isListen = !isChiness;
            }
            StartListener();
            // The show timer is stopped once the pay display panel is hidden.
            if (!panlPayDisplay.Visible && timerShow.Enabled)
            {
                timerShow.Stop();
                timerShow.Enabled = false;
            }
        }

        private void StartListener()
        {
            try
            {
                // Listening is on only while the form is maximized.
                isListen = WindowState == FormWindowState.Maximized;
                if (!isListen)
                {
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        #region 自定义标题栏

        private void pnlTitle2_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag.
            if (MouseButtons.Left != e.Button)
                return;
            isLeft = true;//鼠标左键按下
            Point point = PointToScreen(e.Location);
            // Stores the cursor's distance from the form's top-left corner, so the form keeps that
            // offset while it moves.
            offset = new Point(point.X - Left, point.Y - Top);
        }

        private void pnlTitle2_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Left != e.Button)
                return;
            if (isLeft)
            {
                Point point = Control.MousePosition;
                int x = point.X - offset.X;
                int y = point.Y - offset.Y;

                // Clamping keeps the form from moving above or left of the screen origin: offset
                // (10, 5) and cursor (3, 100) give location (0, 95).
                x = x < 0 ? 0 : x;
                y = y < 0 ? 0 : y;
                Location = new Point(x, y);
            }
        }

        private void pnlTitle2_MouseUp(object sender, MouseEventArgs e)
        {
            // Clearing the flag stops `MouseMove` from moving the form after the button is
            // released.
            isLeft = false;//鼠标左键弹起
        }

        private void picChangeWin_Click(object sender, EventArgs e)
        {
            try
            {
                // Maximizing turns listening on, and restoring turns it off, matching the rule in
                // `StartListener`.
                if (this.WindowState == FormWindowState.Normal)
                {
                    //最大化窗体
                    this.WindowState = FormWindowState.Maximized;
                    this.picChangeWin.BackgroundImage = ResourcesEx.Properties.Resources.还原;
                    this.picChangeWin.Update();
                    //打开钩子+窗体大小改变时同样处理
                    isListen = true;
                }
                else
                {
                    //窗体最大化时还原大小
                    this.WindowState = FormWindowState.Normal;
                    this.picChangeWin.BackgroundImage = ResourcesEx.Properties.Resources.最大化;
                    this.picChangeWin.Update();
                    // When restored, the form spans the full width of its screen but is only as
                    // tall as the title panel.
                    this.Size = new Size(Screen.GetBounds(this).Width, pnlTitle.Height);

                    isListen = false;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// 删除行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSaleDetail_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                try
                {
                    if (dgvSaleDetail.Rows.Count > 0)
                    {
                        // Padding rows have no flow id, so Delete acts only on item rows and only
                        // after authorization "AN" passes.
                        if (UtilityHandler.ToIntEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells[cs_flow_id].Value) >= 1)
                        {
                            bool isAuth = AuthOper.Authorized("AN");
                            if (!isAuth)
                            {
                                return;
                            }
                            bi_item item = (bi_item)dgvSaleDetail.SelectedRows[0].Cells[cs_bi_item].Value;
                            if (item == null)
                                return;

                            //移除监控行数据
                            RemoveFromDictWeight();

                            {
                                // The item is read before removal, so the delete log and the video
                                // message can still use its barcode and item number.
                                BizLog.AddLog(new pos_log()
                                {
                                    oper_type = UtilityHandler.ToStringEx(((int)LogType.OperDel)),
                                    sheet_no = sheetNo,
                                    item_id = item.item_id,
                                    oper_txt = "删除商品，条码为：" + item.item_barcode,
                                });
                                dgvSaleDetail.Rows.Remove(dgvSaleDetail.SelectedRows[0]);

                                DJVideo.SendVideoMsg(LogType.OperDel, "删除商品,货号(" + item.item_subno + ")", System.Windows.Forms.VisualStyles.HorizontalAlign.Center, 40);
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
            }
        }

        private void FrmMain2_Resize(object sender, EventArgs e)
        {
            try
            {
                // The three summary panels each take a quarter of the form's width.
                this.pnlQnty.Width = this.pnllastOrder.Width = this.pnlAmt.Width = this.Width / 4;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void pnlClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void pnlHide_Click(object sender, EventArgs e)
        {
            try
            {
                this.pnlButton.Visible = this.pnlButton.Enabled = false;
                // `Size` addition adds width and height separately, so the title shrinks to the
                // line panel plus the inner title panel.
                this.pnlTitle.Size = this.panelLine11.Size + this.pnlTitle2.Size;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        #region 按钮操作

        /// <summary>
        /// 会员信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVip_Click(object sender, EventArgs e)
        {
            // Member actions need authorization "A6", and they are refused when a reservation or
            // exchange sheet already has a member.
            bool isAuth = AuthOper.Authorized("A6");
            if (!isAuth)
            {
                return;
            }
            if (sellWay == SellWay.YYSale && vipInfo != null)
            {
                MessageBoxEx.Show("预订单已存在会员预付,不允许进行会员操作!");
                return;
            }

            if (sellWay == SellWay.ModifyEx && vipInfo != null)
            {
                MessageBoxEx.Show("换购单已存在会员,不允许进行会员操作!");
                return;
            }

            using (FrmVipInfo frm = new FrmVipInfo(vipInfo))
            {
                // Listening is turned off and the cancel flag is cleared before the dialog. On OK
                // the dialog's choice either cancels the member or applies the new member data.
                isListen = false;
                isCancelVip = false;
                frm.StartPosition = FormStartPosition.CenterScreen;
                DialogResult result = frm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    isCancelVip = frm.isCancelVip;
                    if (isCancelVip) CancelVipInfo();
                    else frm_GetVipNo(frm.objVipInfo);



                }
            }
        }

        /// <summary>
        /// 联网时，重新计算 分销折扣 和 会员价格
        /// </summary>
        void NewSetPricePrc()
        {
            try
            {
                //遍历销售单，保存到临时表
                GetUserItemInfoToSave();
                if (dgvSaleDetail == null || !(dgvSaleDetail.Rows.Count > 0))
                {
                    return;
                }

                System.Collections.Generic.List<vip_copyItem> vipCopyItems = new System.Collections.Generic.List<vip_copyItem>();
                //记录商品当前数量的信息
                foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                {
                    bi_item item = (bi_item)row.Cells[cs_bi_item].Value;
                    if (item == null)
                        continue;

                    vip_copyItem copyItem = new vip_copyItem();
                    copyItem.item = item;
                    copyItem.addNum = UtilityHandler.ToDecimal(row.Cells[cs_item_qty].Value);
                    copyItem.barcode = UtilityHandler.ToStringEx(row.Cells[cs_barcode].Value);
                    copyItem.saleAmt = UtilityHandler.ToDecimal(row.Cells[cs_sale_amt].Value);
                    copyItem.flowId = UtilityHandler.ToIntEx(row.Cells[cs_flow_id].Value);
                    copyItem.memo = UtilityHandler.ToStringEx(row.Cells[cs_memo].Value);
                    decimal code_price;
                    code_price = 0;
                    if (row.Cells["EditPrice"].Value != null)
                        code_price = UtilityHandler.ToDecimal(row.Cells["EditPrice"].Value);
                    copyItem.EditPrice = code_price;
                    copyItem.saleMan = UtilityHandler.ToStringEx(row.Cells[cs_sale_man].Value);
                    copyItem.saleManName = UtilityHandler.ToStringEx(row.Cells["sale_manname"].Value);
                    vipCopyItems.Add(copyItem);
                }

                //清除明细
                flowId = 1;

                dgvSaleDetail.Rows.Clear();
                // When maximized, the number of blank rows is the grid height divided by the first
                // row's height; otherwise the stored `count` is used and the current cell moves to
                // the top. Both cases then add 50 more blank rows.
                if (WindowState == FormWindowState.Maximized)
                {
                    count = dgvSaleDetail.Height / dgvSaleDetail.Rows[0].Height;
                    dgvSaleDetail.Rows.Add(count);
                }
                else
                {
                    dgvSaleDetail.Rows.Add(count);
                    dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[0].Cells[0];
                }
                dgvSaleDetail.Rows.Add(50);
                dgvSaleDetail.Update();

                //重新计算  sie.Addnum传0
                foreach (vip_copyItem objItem in vipCopyItems)
                {
                    bi_item copyItem = CopyEntity(objItem.item);
                    // Rows with a zero amount are restored as they were from their saved
                    // `UserItem` at the next flow position. All other rows go through
                    // `AddSpecDataGridRow` again with their quantity, edited price, memo and sale
                    // man, so the current member pricing applies.
                    if (objItem.saleAmt == 0)  //称重 商品重新计算金额   修正金额=0时，不也不会重新计算金额
                    {
                        UserItem usrItem = tmpUserItem.Find(t => t.Order == objItem.flowId);
                        CopyDgvData(flowId - 1, null, copyItem, usrItem); //称重信息 备注信息 取特殊信息栏
                        flowId++;
                    }
                    else
                    {
                        copyItem.haveSpec = false;
                        AddSpecDataGridRow(copyItem, copyItem.unit_type, isIntegral, false, objItem.barcode, objItem.addNum, 0, false, true, objItem.EditPrice, objItem.memo, objItem.saleMan, objItem.saleManName);
                    }
                }
                // Totals are recalculated before the wait form is closed.
                StatisTotal(false);
                //关闭等待框
                CloseWait(frmwait);

            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        public void CloseWait(FrmWait aFrmWait)
        {
            // A null wait form is a no-op.
            if (aFrmWait == null)
                return;
            try
            {
                Thread.Sleep(100);
                // When the wait form needs cross-thread access, the close call is sent through
                // this form's `Invoke`.
                if (aFrmWait.InvokeRequired)
                {
                    Invoke(new ThreadStart(delegate
                    {
                        aFrmWait.Close();//关闭等待框

                    }));
                }
                else
                {
                    aFrmWait.Close();//关闭等待框
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// 按照客户等级改价
        /// </summary>
        void SetPricePrc()
        {
            // Rounding mode "2" below uses this setting to round line amounts.
            string isMoneyRudPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
            //会员价传入“否”，再重置销售价
            bi_item item = null;
            // `item` and `code_price` live outside the loop; after it they hold the last row's
            // item and that row's edited price. They are null when the last row is a padding row,
            // and in that case `ChangeQty` is skipped.
            decimal? code_price = 0;
            foreach (DataGridViewRow row in dgvSaleDetail.Rows)
            {
                item = (bi_item)row.Cells[cs_bi_item].Value;
                if (item == null)
                    continue;
                // Rows with a zero amount keep their price and are not re-priced.
                if (UtilityHandler.ToDecimal(row.Cells[cs_sale_amt].Value) == 0)
                {
                    //说明 会员价显示1分钱 处理
                    continue;
                }
                item.is_integral = item.integral_rate != 0 ? "1" : "0";
                decimal oldSaleprc = item.sale_prc;
                // Items flagged "03" are priced from the grid's original price. Because
                // `oldSaleprc` takes the same value, the restore further down leaves `sale_prc` at
                // that original price.
                if (item.item_flag == "03")
                {
                    item.sale_prc = UtilityHandler.ToDecimal(row.Cells[cs_org_price].Value);
                    oldSaleprc = UtilityHandler.ToDecimal(row.Cells[cs_org_price].Value);
                }

                code_price = 0;
                if (row.Cells["EditPrice"].Value != null)
                    code_price = UtilityHandler.ToDecimal(row.Cells["EditPrice"].Value);

                SalePriceRet salePrice = BizPrice.GetSalePrice(item, item.unit_type, vipType, isIntegral, 0, vipInfo, code_price);
                decimal qty = UtilityHandler.ToDecimal(row.Cells[cs_item_qty].Value);

                #region 0元商品
                //0.9765625 + 0.9765625 + 0.9765625 + 0.9765625 = 3.90625
                decimal qty_amt = 0;
                // Weighed items use the price as the line amount without the quantity; other items
                // use price times quantity.
                if (item.itemcs_flag == "1")
                    qty_amt = salePrice.Price.Value;
                else
                    qty_amt = salePrice.Price.Value * qty; //0.0039062501
                //End
                #endregion

                if (isMoneyRudPriceAmt == "2")
                {
                    // The gap between the raw and rounded amount goes to `cs_round_amt`: if 10.37
                    // rounds to 10.30, the cell gets 0.07.
                    decimal newPosCount = BizPrice.GetPosdecimal(qty_amt);
                    if (newPosCount != qty_amt)//计算出来的小计 修改 表格金额
                    {
                        row.Cells[cs_round_amt].Value = qty_amt - newPosCount;
                    }
                    qty_amt = newPosCount;
                }

                //称重不允许改价
                if (item.zk_flag != "0" && !(item.itemcs_flag == "1" && salePrice.SaleType != "40"))//母商品不计算在内
                {
                    //判断会员价格是否小于原价格
                    if (salePrice.Price.Value < UtilityHandler.ToDecimal(row.Cells[cs_sale_price].Value) || isCancelVip)
                    {
                        decimal itemInPrice = 0;
                        /*根据联网、单机判断当前商品中的进价*/
                        int itemId = item.item_id;

                        // Purchase prices are looked up only for unit types "A" and "B"; other
                        // unit types compare against 0.
                        ItemPrice itemPrice = BizPrice.GetInPrice(itemId);
                        if (item.unit_type == "A")
                        {
                            itemInPrice = BizCommon.GetInPriceOfBranch("A", item.item_id, itemPrice.in_prc);
                        }
                        else if (item.unit_type == "B")
                        {
                            itemInPrice = BizCommon.GetInPriceOfBranch("B", item.item_id, itemPrice.big_inprc);
                        }
                        //会员价格小进价，则不作处理
                        if (salePrice.Price.Value < itemInPrice && item.item_flag == "00")
                        {
                            //系统参数设置低于进价销售
                            string isSalelessInPrice = BizSystem.GetValue(SysIds.lessinPrice);
                            // For items flagged "00" priced below purchase price: an empty or "0"
                            // setting blocks the row with a message, "2" asks the cashier, and "1"
                            // or any other value goes on.
                            if (string.IsNullOrEmpty(isSalelessInPrice) || isSalelessInPrice == "0")
                            {
                                MessageBoxEx.Show("商品【" + item.item_name + "】不能低于进价");
                                continue;
                            }
                            else if (isSalelessInPrice == "1")
                            {
                                // 允许低于进价，则继续计算
                            }
                            else if (isSalelessInPrice == "2")
                            {
                                DialogResult result = MessageBoxEx.Show(this, "商品【" + item.item_name + "】低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (result == DialogResult.No)
                                {
                                    continue;
                                }
                            }
                        }

                        //会员价格不低于最低价
                        if (IsLowestSalePrice(item, item.unit_type, salePrice.Price.Value))
                        {
                            continue;
                        }
                        //更换销售单价和小计和促销类型
                        row.Cells[cs_sale_price].Value = salePrice.Price.Value.ToString("0.00");
                        row.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(qty_amt);
                        row.Cells[cs_spec_type].Value = salePrice.SaleType;
                    }
                }

                //判断是否更换过积分
                if (row.Cells[cs_spec_type].Value != null && UtilityHandler.ToStringEx(row.Cells[cs_spec_type].Value) == salePrice.SaleType)
                {
                    item.is_integral = salePrice.Is_integral ? "1" : "0";
                }

                item.sale_prc = oldSaleprc;
                if (qty_amt != 0)
                {
                    //清除赠送标记(包括将商品信息/备注信息中的赠送标记)
                    if (UtilityHandler.ToStringEx(row.Cells[cs_memo].Value).Contains(cs_give_desc))
                        row.Cells[cs_memo].Value = item.sale_memo.Replace(cs_give_desc, "");

                    if (UtilityHandler.ToStringEx(row.Cells[cs_item_name].Value).Contains(cs_give_desc))
                        row.Cells[cs_item_name].Value = item.item_name;
                }
                row.Cells[cs_bi_item].Value = item;

            }

            if (item != null)
            {
                // `ChangeQty` runs once, for the last row's item only.
                ChangeQty(item, UtilityHandler.ToDecimal(code_price.Value));
            }

            //关闭等待框
            CloseWait(frmwait);
            StatisTotal(false);
        }


        #endregion

    }
}
