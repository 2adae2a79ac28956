/*
 * Handles adding a product to the current sale from the POS main form, whether the product is
 * chosen from a category page, the on-screen keyboard, the calculator or AI-code recognition.
 * Click handlers clear the barcode box when real-time query is on, then pass flags to one of two
 * itemInfo_ItemInfoChange overloads, which run the same pipeline under the objAddItem lock. The
 * pipeline checks that a receipt is open and the product may be sold, then may reprice it by AI
 * code. Clothing trades resolve a colour and size through HasCmColor, BindItemColorCm and
 * GetItemColorCm before itemInfo_FZ; other trades go to itemInfo_LS. Afterwards the pinyin
 * keyboard panel may be closed or cleared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.Service;
using MILELOR.DBUtility;
using MILELOR.Model;
using MILELOR.Pay;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase

    {
        /// <summary>
        /// Handles a subcategory button: its Tag is the category code, paging restarts at 1, and
        /// the first TableLayoutPanelEx in pnlItemDetail is reset and refilled for that category.
        /// </summary>
        private void itemSubCls_ItemClsChange(object sender, EventArgs e)
        {
            indexPage = 1;
            bi_itemparam queryModel = new bi_itemparam() { pageIndex = indexPage, itemCls = UtilityHandler.TryStr((sender as BtnState).Tag) };
            // A probe model without queryType is checked first; when isChangeQuerParam reports
            // true the grid is left untouched.
            if (isChangeQuerParam(queryModel)) return;

            ControlEx.TableLayoutPanelEx itemClsControl = pnlItemDetail.Controls.OfType<ControlEx.TableLayoutPanelEx>().FirstOrDefault();

            if (itemClsControl == null) return;

            itemInfo.SetDefaultItem(itemClsControl);
            
            // The shared itemParam field is replaced here, with the current queryType, so later
            // page loads keep this category and query type.
            itemParam = new bi_itemparam() { pageIndex = indexPage, itemCls = UtilityHandler.TryStr((sender as BtnState).Tag), queryType = this.queryType };
            
            itemInfo.BindItemDataNew(itemClsControl, itemParam, 0, 0, "", false, false, false, false, false, 0, false);

            // Clears any partially scanned code so it does not carry over into the new category.
            scanBarcode = string.Empty;
        }

        /// <summary>
        /// 点击商品后(键盘，子类，点击，扫描枪)
        /// </summary>
        /// <param name="sender"></param>
        private void ItemInfo_ClickItemChange(object sender)
        {
            // With real-time query on, the barcode box acts as a live filter, so it is emptied
            // once a product is picked.
            if (SysPara.Instance.setupOpSet.IsRealTimeQuery)
            {
                txtBarcode.Text = "";
            }
            // Relies on the defaults of the longer overload: isAIClick true, isAutoItem false,
            // isAI false, and empty search and scan keys.
            itemInfo_ItemInfoChange(sender, null, true, "", "");

        }

        /// <summary>
        /// 点击商品后(计算器，组合启用输入法)
        /// </summary>
        /// <param name="sender"></param>

        private void ItemInfo_ClickItemChange(object sender, EventArgs e)
        {
            if (SysPara.Instance.setupOpSet.IsRealTimeQuery)
            {
                txtBarcode.SetText("");
            }
            // A null EventArgs marks an automatic add: isAutoItem becomes true and isAIClick
            // false, so SetUserItemByAI makes no price change on that path.
            if (e == null)
                itemInfo_ItemInfoChange(sender, e, true, "", "", false, true);
            else
                itemInfo_ItemInfoChange(sender, e, true, "", "", false, false);
        }

        /// <summary>
        /// 点击商品后(计算器，组合启用输入法,AI码销售)
        /// </summary>
        /// <param name="sender"></param>
        private void ItemInfo_ClickItemChange_AI(object sender, EventArgs e)
        {
            if (SysPara.Instance.setupOpSet.IsRealTimeQuery)
            {
                txtBarcode.SetText("");
            }
            // Same as the calculator handler, except the last argument isAI is true, so the
            // clothing and retail paths are told this is an AI-code sale.
            if (e == null)
                itemInfo_ItemInfoChange(sender, e, true, "", "",false, true, true);
            else
                itemInfo_ItemInfoChange(sender, e, true, "", "",false, false, true);
        }

        /// <summary>
        /// Checks that every product listed under item_id as a pack has at least one colour/size
        /// row. The result is true when none lacks rows, including when the pack list is null or
        /// empty. errMsg gets the bracketed names of the products that lack rows, one per line. On
        /// an exception the error is logged and the method returns false with an empty errMsg.
        /// </summary>
        public bool HasCmColor(int item_id, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            List<string> itemNoNames = new List<string>();
            try
            {
                //获取专柜
                BizSpecPackDetail bizSpecParck = new BizSpecPackDetail();
                //获取专柜里的商品
                List<bi_item> itemArray = bizSpecParck.GetPackDetailModels(item_id);
                if (itemArray != null && itemArray.Count > 0)
                {
                    foreach (bi_item ite in itemArray)
                    {
                        // Uses the shared bizClothColorCm field rather than a new instance; each
                        // pack member causes one lookup.
                        List<bi_itemcolorcm> itemcolorcmLst = bizClothColorCm.GetItemcolorcm(ite.item_id);
                        if (itemcolorcmLst == null || itemcolorcmLst.Count == 0)
                        {
                            itemNoNames.Add("[" + ite.item_name + "]");
                        }
                    }
                }
                result = itemNoNames?.Count == 0;
                errMsg = string.Join(Environment.NewLine, itemNoNames);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// Overload driven by a SaleItemParam: it reads isAIClick, tmpKey, searchKey, isClick and
        /// IsAI from it. On the non-clothing path it writes bItemFlag and isWeight into the
        /// caller's object before passing it on.
        /// </summary>
        private void itemInfo_ItemInfoChange(MILELOR.Cloud.POS.ControlEx.UserItem uItem, SaleItemParam param)
        {
            try
            {
                //上锁销售台数过快有问题
                Monitor.Enter(objAddItem);
                //1、判断是否选取小票号
                if (!CheckBeforeItemInfoChange()) return;

                // Only sale_flag "1" is sellable; any other value, including null, is refused with
                // a message.
                if (uItem.itemInfo.sale_flag != "1")
                {
                    MessageBoxEx.Show(this, "【" + uItem.itemInfo.item_name + "】商品不允许销售");
                    return;
                }

                SetUserItemByAI(uItem, param.isAIClick);
                // Records the raw scanned code on the product before it is added.
                uItem.itemInfo.scan_barcode = param.tmpKey;

                string[] itemFlagArray = new string[] { "01", "02", "03" };//01称重商品,02条码称重，03打印条码
                // True for ordinary products, false for weighed, barcode-weighed or
                // printed-barcode items (flags 01, 02, 03).
                bool bItemFlag = !itemFlagArray.Contains(uItem.itemInfo.item_flag);
                #region 服装
                //服装另外处理
                if (SysPara.Trade == PosTrade.ClothShoes)
                {
                    // Clothing lines are refused up front when no price is found, before any
                    // colour/size work.
                    if (!CheckClothItem(uItem)) return;

                    bi_itemcolorcm itemcolorcm = null;
                    // itemcs_flag "1" marks a product that is sold without picking a colour or
                    // size. The pack check must pass, and then a placeholder colour "不定" and size
                    // "无" with ids 0 and codes "000" is built.
                    if (uItem.itemInfo.itemcs_flag == "1")
                    {                        
                        string errMsg = string.Empty;
                        if (!HasCmColor(uItem.itemInfo.item_id, out errMsg))
                        {
                            MessageBoxEx.Show(this, errMsg + Environment.NewLine + "颜色尺码全部停用,不能销售！");
                            return;
                        }


                        // The bar is the subcode followed by two "000" blocks; for subno "1234"
                        // this gives "1234000000". The placeholder record below uses ItemSubno for
                        // its own bar.
                        uItem.itemInfo.colorcm_bar = uItem.itemInfo.item_subno + "000" + "000";
                        uItem.itemInfo.color_id = 0;
                        uItem.itemInfo.color_name = "不定";
                        uItem.itemInfo.cm_id = 0;
                        uItem.itemInfo.cm_name = "无";
                        itemcolorcm = new bi_itemcolorcm();
                        itemcolorcm.cm_id = 0;
                        itemcolorcm.cm_name = "无";
                        itemcolorcm.cm_no = "000";
                        itemcolorcm.colorcm_bar = uItem.itemInfo.ItemSubno + "000" + "000";
                        itemcolorcm.color_id = 0;
                        itemcolorcm.color_name = "不定";
                        itemcolorcm.color_no = "000";
                        itemcolorcm.item_id = uItem.itemInfo.item_id;
                        itemcolorcm.item_qty = 1;
                        itemcolorcm.softid = SysPara.softid;
                    }
                    else
                    {
                        // Otherwise the colour/size comes from the scanned bar, a single match or
                        // the selection dialog. A null result means nothing is added.
                        itemcolorcm = BindItemColorCm(uItem, param.searchKey);
                    }


                    if (itemcolorcm != null)
                    {
                        //点击和扫描使用参数
                        itemInfo_FZ(uItem, bItemFlag, itemcolorcm, param.isClick, false, param.IsAI);
                        // The bar is cleared after the line is added because GetItemColorCm trusts
                        // any non-empty colorcm_bar as an already scanned choice; leaving it would
                        // skip selection on the next click of this product.
                        uItem.itemInfo.colorcm_bar = string.Empty;
                    }

                }
                else
                {
                    // Weight handling applies to flags 01 and 02 only; printed-barcode items (03)
                    // are neither ordinary nor weighed.
                    bool isWeight = (uItem.itemInfo.item_flag == "01" || uItem.itemInfo.item_flag == "02");
                    param.bItemFlag = bItemFlag;
                    param.isWeight = isWeight;
                    itemInfo_LS(uItem, param);
                }
                #endregion

                //按下OK关盘
                if (this.pnlPYM.Visible && keyboardPYM1.chkIsAutoClose.Checked)
                {
                    UIHelper.SetControlVisible(this.pnlPYM, false);
                    UIHelper.SetControlVisible(this.keyboardPYM1, false);
                    UIHelper.SetText(this.keyboardPYM1.textBox1, "");
                }
                //按下OK清空
                if (this.pnlPYM.Visible && keyboardPYM1.chkIsClear.Checked)
                {
                    keyboardPYM1.textBox1.Focus();
                    UIHelper.SetText(this.keyboardPYM1.textBox1, "");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
            finally
            {
                Monitor.Exit(objAddItem);
            }
        }

        /// <summary>
        /// Event-style overload: sender must be a UserItem, because the cast throws otherwise and
        /// the catch only logs it. It runs the same checks and clothing branch as the SaleItemParam
        /// overload.
        /// </summary>
        private void itemInfo_ItemInfoChange(object sender, EventArgs e, bool isClick = true, string searchKey =  "", string tmpKey= "",bool isAIClick = true, bool isAutoItem = false, bool isAI = false)
        {
            try
            {
                //上锁销售台数过快有问题
                Monitor.Enter(objAddItem);
                //1、判断是否选取小票号
                if (!CheckBeforeItemInfoChange()) return;

                UserItem uItem = (MILELOR.Cloud.POS.ControlEx.UserItem)sender;
                if (uItem.itemInfo.sale_flag != "1")
                {
                    MessageBoxEx.Show(this, "【" + uItem.itemInfo.item_name + "】商品不允许销售");
                    return;
                }

                SetUserItemByAI(uItem, isAIClick);
                uItem.itemInfo.scan_barcode = tmpKey;

                string[] itemFlagArray = new string[] { "01","02","03" };//01称重商品,02条码称重，03打印条码
                bool bItemFlag = !itemFlagArray.Contains(uItem.itemInfo.item_flag);

                #region 服装
                //服装另外处理
                if (SysPara.Trade == PosTrade.ClothShoes)
                {
                    if (!CheckClothItem(uItem)) return;

                    bi_itemcolorcm itemcolorcm = null;
                    if (uItem.itemInfo.itemcs_flag == "1")
                    {
                        string errMsg = string.Empty;
                        if (!HasCmColor(uItem.itemInfo.item_id, out errMsg))
                        {
                            MessageBoxEx.Show(this, errMsg + Environment.NewLine + "颜色尺码全部停用,不能销售！");
                            return;
                        }

                        uItem.itemInfo.colorcm_bar = uItem.itemInfo.item_subno + "000" + "000";
                        uItem.itemInfo.color_id = 0;
                        uItem.itemInfo.color_name = "不定";
                        uItem.itemInfo.cm_id = 0;
                        uItem.itemInfo.cm_name = "无";
                        itemcolorcm = new bi_itemcolorcm();
                        itemcolorcm.cm_id = 0;
                        itemcolorcm.cm_name = "无";
                        itemcolorcm.cm_no = "000";
                        itemcolorcm.colorcm_bar = uItem.itemInfo.ItemSubno + "000" + "000";
                        itemcolorcm.color_id = 0;
                        itemcolorcm.color_name = "不定";
                        itemcolorcm.color_no = "000";
                        itemcolorcm.item_id = uItem.itemInfo.item_id;
                        itemcolorcm.item_qty = 1;
                        itemcolorcm.softid = SysPara.softid;
                    }
                    else
                    {
                        itemcolorcm = BindItemColorCm(uItem, searchKey);
                    }


                    if (itemcolorcm != null)
                    {
                        //点击和扫描使用参数
                        itemInfo_FZ(uItem, bItemFlag, itemcolorcm, isClick, false,isAI);
                        uItem.itemInfo.colorcm_bar = string.Empty;
                    }

                }
                else
                {
                    bool isWeight = (uItem.itemInfo.item_flag == "01" || uItem.itemInfo.item_flag == "02");

                    // Builds a fresh SaleItemParam holding only these five values; searchKey and
                    // tmpKey are used only on the clothing path and in scan_barcode.
                    var param = new SaleItemParam();
                    param.bItemFlag = bItemFlag;
                    param.isClick = isClick;
                    param.isWeight = isWeight;
                    param.isAutoItem = isAutoItem;
                    param.IsAI = isAI;

                    itemInfo_LS(uItem, param);
                }
                #endregion

                //按下OK关盘
                if (this.pnlPYM.Visible && keyboardPYM1.chkIsAutoClose.Checked)
                {
                    UIHelper.SetControlVisible(this.pnlPYM, false);
                    UIHelper.SetControlVisible(this.keyboardPYM1, false);
                    UIHelper.SetText(this.keyboardPYM1.textBox1, "");
                }
                //按下OK清空
                if (this.pnlPYM.Visible && keyboardPYM1.chkIsClear.Checked)
                {
                    keyboardPYM1.textBox1.Focus();
                    UIHelper.SetText(this.keyboardPYM1.textBox1, "");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
            finally
            {
                Monitor.Exit(objAddItem);
            }
        }

        /// <summary>
        /// Ensures a receipt exists: if DealNo is blank the DealNow form is shown, and the add goes
        /// ahead only if a number is set afterwards. Adds are also refused during a whole-receipt
        /// return (SyXSRet with isNoPayRet).
        /// </summary>
        private bool CheckBeforeItemInfoChange()
        {
            if (String.IsNullOrWhiteSpace(SysPara.DealNo))
            {
                ShowMoreFrm(ChildrenFrm.DealNow);
                if (String.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    return false;
                }
            }
            if (sellWay == SellWay.SyXSRet && isNoPayRet)
            {
                MessageBoxEx.Show(this, "按单退货不允许添加商品！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reprices a product from its AI code only when all of these hold: a click-triggered AI
        /// request, the AI code-type option on, the retail trade, and a product marked IsAI.
        /// </summary>
        private void SetUserItemByAI(UserItem uItem, bool isAIClick)
        {
            if (uItem != null && uItem.itemInfo != null && isAIClick)
            {//点击就识别
                if (SysPara.Instance.setupOpSet.IsAIChoiceCodeType && SysPara.Trade == PosTrade.Retail && uItem.IsAI)
                {
                    // The subcode is preferred as the lookup key; the main barcode is used only
                    // when the subcode is blank or whitespace.
                    string priceListCode = String.IsNullOrWhiteSpace(uItem.itemInfo.item_subno) ? uItem.itemInfo.item_barcode : uItem.itemInfo.item_subno;
                    bi_item item = SechItemAIByChoiceCodeType(priceListCode);
                    if (item != null)
                    {//AI码识别商品找到了
                        // A returned item with id 0 counts as not found and leaves the product
                        // unchanged.
                        if (item.item_id == 0) return;
                        uItem.sale_prc = item.sale_prc;
                        uItem.unit = item.unit_no;
                        uItem.unit_type = item.unit_type;
                        //如果是称重。数量
                        if (uItem.itemInfo.item_flag == "01")
                        {
                            uItem.item_qty = Utils.ToDecimal(this.ucpnlWegiht.lblWeight.Text);
                            uItem.itemInfo.item_qty = Utils.ToDecimal(this.ucpnlWegiht.lblWeight.Text);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works out the sale price of a clothing product for the current sheet, member type,
        /// points setting and quantity in the scan area. It refuses the add when the price is 0,
        /// unless the product is a printed-barcode item (03).
        /// </summary>
        private bool CheckClothItem(UserItem uItem)
        {
            //1、查找扫品区域的数量
            decimal qtyValue = GetMSQty(uItem);
            CalcuParam itemparam = new CalcuParam()
            {
                sheetNo = sheetNo,
                item = uItem.itemInfo,
                unitType = uItem.unit_type,
                viptype_no = vipType,
                isIntegral = isIntegral,
                qtyValue = qtyValue,
                vipInfo = vipInfo,
                isEighteen = false,
                EditPrice = 0
            };

            SalePriceRet SalePrice = BizPrice.GetSalePrice(itemparam);
            if (SalePrice.Price.Value == 0 && uItem.itemInfo.item_flag != "03")
            {
                MessageBoxEx.Show(this, "价格未录入,不能销售！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 绑定服装颜色和尺码信息
        /// </summary>
        /// <param name="uItem"></param>
        /// <param name="searchKey">搜索关键字</param>
        private bi_itemcolorcm BindItemColorCm(MILELOR.Cloud.POS.ControlEx.UserItem uItem, string searchKey)
        {
            bi_itemcolorcm singleResult = null;
            var result = GetItemColorCm(uItem, searchKey);
            if (result == null) return null;
            singleResult = result.Single;
            if (singleResult == null && result.bResult)
            {
                MessageBoxEx.Show(this, "颜色尺码全部停用,不能销售！");
                return null;
            }
            else if (!result.bResult)
            {
                return null;
            }

            uItem.colorId = uItem.itemInfo.color_id = singleResult.color_id;
            uItem.colorName = uItem.itemInfo.color_name = singleResult.color_name;
            uItem.cmId = uItem.itemInfo.cm_id = singleResult.cm_id;
            uItem.cmName = uItem.itemInfo.cm_name = singleResult.cm_name;
            uItem.colorcmBar = uItem.itemInfo.colorcm_bar = singleResult.colorcm_bar;
            return singleResult;
        }

        /// <summary>
        /// Resolves a colour/size in one of three ways. An existing colorcm_bar from a scan is used
        /// as is. A single matching row is taken without asking. With several rows the operator
        /// picks in FrmColorCm. It returns null when the product has no rows, and bResult false
        /// when the dialog is not confirmed.
        /// </summary>
        private BizResultPlus<bi_itemcolorcm> GetItemColorCm(MILELOR.Cloud.POS.ControlEx.UserItem uItem, string searchKey)
        {
            BizResultPlus<bi_itemcolorcm> result = new BizResultPlus<bi_itemcolorcm>();
            result.bResult = false;
            //扫条码时添加颜色尺码
            if (!string.IsNullOrWhiteSpace(uItem.itemInfo.colorcm_bar))
            {
                result.Single = new bi_itemcolorcm()
                {
                    color_id = uItem.itemInfo.color_id,
                    color_name = uItem.itemInfo.color_name,
                    cm_id = uItem.itemInfo.cm_id,
                    cm_name = uItem.itemInfo.cm_name,
                    colorcm_bar = uItem.itemInfo.colorcm_bar
                };
                result.bResult = true;
                return result;
            }

            int item_id = uItem.itemInfo.item_id;
            int softid = SysPara.softid;
            BizClothColorCm clothColorCm = new BizClothColorCm();
            DataTable itemColorCmDt = clothColorCm.SelectColorCm(softid, item_id, searchKey);
            if (itemColorCmDt == null || itemColorCmDt.Rows.Count <= 0) return null;//没有颜色尺码

            if (itemColorCmDt.Rows.Count == 1)
            {
                bi_itemcolorcm singleResult = new bi_itemcolorcm();
                DataRow row = itemColorCmDt.Rows[0];
                singleResult.color_id = Utils.ToIntEx(row["color_id"]);
                singleResult.color_name = Utils.ToStringEx(row["color_name"]);
                singleResult.cm_id = Utils.ToIntEx(row["cm_id"]);
                singleResult.cm_name = Utils.ToStringEx(row["cm_name"]);
                // The bar is read through a row filter on this soft id, product and the chosen
                // colour and size ids. If no row matches, colorcm_bar stays unset.
                var rows = itemColorCmDt.Select(string.Format("softid ={0} and item_id={1} and color_id={2} and cm_id={3}", softid, item_id, singleResult.color_id, singleResult.cm_id));
                if (rows != null && rows.Length > 0)
                {
                    DataRow colorRow = rows[0];
                    singleResult.colorcm_bar = Utils.ToStringEx(colorRow["colorcm_bar"]);

                }
                result.Single = singleResult;
                result.bResult = true;
                return result;
            }
            // The dialog is disposed when the using block ends; it lists the rows already loaded
            // and gets the current sell mode.
            using (FrmColorCm frm = new FrmColorCm(item_id, itemColorCmDt, sellWay))
            {
                // Places the dialog to the right of the sale detail and tool panels and below the
                // title and category strips. For example, a title at screen point (100,50), widths
                // 400 and 80, and heights 60 and 90 give (580,200). It is sized like panel1.
                var pSheetTitle = this.PointToScreen(pnlTitle.Location);
                pSheetTitle.X += pnlSaleDetail.Size.Width + pnlTool.Size.Width;
                pSheetTitle.Y += pnlTitle.Size.Height + penItemCls.Size.Height;
                frm.Location = pSheetTitle;
                frm.Size = panel1.Size;
                frm.TopMost = true;
                frm.StartPosition = FormStartPosition.Manual;
                // Any result other than OK, such as closing the window, counts as no selection.
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    result.Single = null;
                    result.bResult = false;
                    return result;
                }
                else
                {
                    result.Single = new bi_itemcolorcm()
                    {
                        color_id = frm.color_id,
                        color_name = frm.color_name,
                        cm_id = frm.cm_id,
                        cm_name = frm.cm_name,
                        colorcm_bar = frm.colorcmbar
                    };
                    result.bResult = true;
                    return result;
                }
            }

        }
    }
}
