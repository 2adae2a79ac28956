/*
 * Runs the main POS form's work for holding and retrieving sales, returning (cancelling) an opened
 * desk, switching the window between full screen and a title-bar strip, and polling for pending
 * scan orders and service calls. A hold starts in FetchSale, which builds a PosSaleParam from the
 * cart and passes it to SaveFetchSheet; that method moves every row onto a hold sheet number and
 * sends it through bizSale.QuickPay. A retrieved hold comes back through frm_SetFetchSale, which
 * calls AddFetchSaleItem once per item and AddFetchSaleDetailItem for set-meal children, and each
 * call rebuilds the whole cart panel from listUserItemFood. The methods share the form's sale
 * state (sheetNo, deskInfo, posSale, vipInfo, the remark fields and the paenEx control).
 * RetDeskSale, FetchSale and SaveFetchSheet end by resetting that state and taking a fresh sheet
 * number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using MILELOR.Food.POS.BLL;
using System.Threading;
using MILELOR.Food.POS.Base;
using MILELOR.Food.Model;
using MILELOR.Food.ControlEx;
using System.Drawing;
using static MILELOR.Food.POS.Base.FrmCommon;
using MILELOR.Food.POS.ServiceModel;
using MILELOR.Food.POS.Pay;
using MILELOR.Food.POS.Device;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// POS主界面
    /// 包括购物车，单品选择，桌台选择，会员卡选择
    /// </summary>
    public partial class FrmMain : Form
    {
        /// <summary>
        /// 购物车额外分页回调方法
        /// </summary>
        /// <param name="indexPage"></param>
        /// <param name="pageSize"></param>
        private void uCtrlShoppingCart_EventResultPageSize(int indexPage, int pageSize)
        {
            // Stores the cart's total page count. An index of 0 or one beyond the count is clamped
            // to the last page: indexPage 5 with pageSize 3 gives "3/3 翻页". With pageSize 0 the
            // button reads "0/0 翻页".
            this.pageSize = pageSize;
            if (indexPage == 0 || indexPage > pageSize)
            {
                indexPage = pageSize;
            }
            saleIndexPage = indexPage;
            btnSalePage.ButtonText = string.Format("{0}/{1} 翻页", saleIndexPage, pageSize);
        }

        private void uCtrlShoppingCar_ItemClick(object sender, EventArgs e)
        {
            // Forwards the cart row click to the sale control, so both controls react to the same
            // selection.
            uCtrlSale.ShoppingCarItem_ItemClick(sender, e);
        }

        /// <summary>
        /// 最大化还原事件
        /// </summary>
        /// <param name="sender">事件触发对象</param>
        /// <param name="e">参数</param>
        private void btnChangeWin_Click(object sender, EventArgs e)
        {
            FrmKeyBorad();
            // Normal state here is the collapsed title-bar strip made by the else branch, so this
            // branch expands to full screen. It does not set btnSale or btnPay itself.
            if (WindowState == FormWindowState.Normal)
            {
                btnDesk.Visible = true;
                SetMainButton();
                btnService.Visible = btnWinLock.Visible = btnScanCodeOrder.Visible = btnQueryOrder.Visible = btnManager.Visible = true;
                WindowState = FormWindowState.Maximized;
                btnChangeWin.BackImage = MILELOR.Food.POS.ResourcesEx.Properties.Resources.最大化;
                btnChangeWin.Update();
            }
            else
            {
                btnSale.Visible = btnDesk.Visible = btnWinLock.Visible = btnPay.Visible = false;
                btnService.Visible = btnScanCodeOrder.Visible = btnQueryOrder.Visible = btnManager.Visible = false;
                WindowState = FormWindowState.Normal;
                btnChangeWin.BackImage = MILELOR.Food.POS.ResourcesEx.Properties.Resources.还原;
                btnChangeWin.Update();
                // Set after WindowState becomes Normal, so the size applies to the restored
                // window: a strip as wide as the screen this form is on and only as tall as
                // pnlTitle.
                Size = new Size(Screen.GetBounds(this).Width, pnlTitle.Height);
            }
        }

        /// <summary>
        /// 退桌现场
        /// </summary>
        /// <param name="roleTag">当前操作</param>
        private void RetDeskSale(string roleTag)
        {
            BizResult result = new BizResult();
            // IsNew() returning true leads to the final else branch, which refuses the return
            // because the cart still has items not yet sent to the kitchen.
            if (!uCtrlShoppingCart.IsNew())
            {
                uFoodLst = uCtrlShoppingCart.GetSaleLst;
                // Checks run in a fixed order. The two confirmation prompts (deposit paid, points
                // used) come before the hard refusals (desk paid, payment rows present, deposits),
                // so the user may confirm and still be refused.
                if (deskInfo == null)
                {
                    MessageBoxEx.Show("请先选择桌台");
                    return;
                }
                if (deskInfo.earnest_amt > 0)
                {
                    string str = string.Format("当前桌台已交定金：" + deskInfo.earnest_amt.ToString() + "，！\n\r是否继续退台！");
                    DialogResult r1 = MessageBoxEx.ShowQuestion(str);
                    if (r1 != DialogResult.OK)
                        return;
                }
                // A cart line with SpecType "40" triggers the warning that points used are not
                // given back.
                if (uFoodLst.Exists(x => x.SpecType == "40"))
                {
                    string str1 = string.Format("退台操作，使用的积分不返还！\n\r是否继续！");
                    DialogResult r2 = MessageBoxEx.ShowQuestion(str1);
                    if (r2 != DialogResult.OK)
                        return;
                }
                if (deskInfo.desk_status == "FD")
                {
                    MessageBoxEx.Show("该单已经付款，不能退台！");
                    return;
                }
                // posSale is the form-level sale object from earlier operations. Any payment row
                // on it blocks the return, even if the desk status is not "FD".
                if (posSale.posPays != null && posSale.posPays.Count > 0)
                {
                    MessageBoxEx.Show("该单已经存在付款记录，不能退台！");
                    return;

                }
                
                pos_deposit temp = new pos_deposit();
                temp.bizType = BizType.DEPOSIT;
                temp.softid = SysParam.softId;
                temp.sheet_no = deskInfo.sheet_no;
                // Looks up deposits recorded against the desk's sheet number. A null result or an
                // empty list skips both deposit checks.
                PageQueryResult<pos_deposit> pageDeposit = new BizPosDeposit().GetListPos_Deposit(temp);
                if (pageDeposit != null && pageDeposit.LstResult != null && pageDeposit.LstResult.Count > 0)
                {
                    // A deposit of type "30" with a non-empty sheet_no blocks the return on its
                    // own, before the amounts are summed.
                    pos_deposit dep = pageDeposit.LstResult.Find(x => x.deposit_type == "30");
                    if (dep != null && dep.sheet_no.Length > 0)
                    {
                        MessageBoxEx.Show("该单已经使用押金付款，不能退台！");
                        return;
                    }
                    // Sums every deposit row whatever its type, so rows of 100 and -100 total 0
                    // and let the return go ahead.
                    decimal depositAmount = pageDeposit.LstResult.Sum(x => x.deposit_amt);
                    if (depositAmount > 0)
                    {
                        MessageBoxEx.Show("还存在押金，请先处理押金再退台！");
                        return;
                    }
                }
                    // RetDesk shows the return dialog for the cart lines. The returned power_id is
                    // written to the operation log, and IsRetDesk and retMeno carry the user's
                    // confirmation and reason.
                    string power_id = frmItemOpt.RetDesk(uFoodLst, roleTag, sheetNo);
                    if (frmItemOpt.IsRetDesk)
                    {
                        string retMeno = frmItemOpt.retMeno;
                        // The master uses the form's sheetNo, while the log entry below uses
                        // deskInfo.sheet_no.
                        result = bizSale.RetDeskSale(new PosSaleParam()
                        {
                            master = new pos_master
                            {
                                sheet_no = sheetNo,
                                softid = SysParam.softId,
                                ret_memo = retMeno,
                                branch_jg = SysParam.BranchNo,
                                dr_no = deskInfo.dr_no,
                                oper_id = SysParam.operId,
                                oper_date = DateTime.Now
                            }
                        });
                        if (!result.bResult)
                        {
                            MessageBoxEx.Show(result.errMsg);
                        }
                        else
                        {
                            MessageBoxEx.Show("退台成功！");
                            BizLog.AddOperLog(new pos_log
                            {
                                oper_type = Utils.ToStringEx((int)OperType.RETURN),
                                sheet_no = deskInfo.sheet_no,
                                power_id = power_id,
                                oper_txt = "退台桌号：" + deskInfo.dr_no + "，退台原因：" + retMeno
                            });
                            // After a successful return the sale is cleared and the left sale view
                            // is shown again.
                            ResetSale();
                            mainShowStatus = MainShowStatus.LEFTSALE;
                            MainShow();
                            SetMainButton();
                            // The desk list is rebound for the same desk number, and deskInfo is
                            // re-read from the control so it does not keep the pre-return status.
                            uCtrlDesk.BindDeskRoom(deskInfo.dr_no);
                            deskInfo = uCtrlDesk.GetSelectedDesk();
                        }
                    }
            }
            else
            {
                MessageBoxEx.Show("有未落单出品，不能退台！");
                return;
            }
        }

        /// <summary>
        /// 接现场
        /// </summary>
        private void FetchSale()
        {
            // A shift (DealNo) must be open before a sale can be held or retrieved.
            if (string.IsNullOrWhiteSpace(SysParam.DealNo))
            {
                MessageBoxEx.Show("还未当班，不能挂单！");
                return;
            }
            // IsSale() chooses the direction: with a current sale the cart is saved as a hold, and
            // otherwise the retrieval dialog opens.
            if (IsSale())
            {
                posSale = new PosSaleParam();
                posSale.master = GetSaleMaster();
                List<pos_detailtaste> tempList = null;
                // GetSaleDetail returns the detail rows and fills tempList through ref with the
                // taste rows, which are then attached as posTastes.
                posSale.details = uCtrlShoppingCart.GetSaleDetail(sheetNo, deskNo, vipInfo, zdvipInfo,ref tempList);
                posSale.posTastes = tempList;
                posSale.isNew = isNewOrder;
                posSale.softid = SysParam.softId;
                posSale.sheetNo = sheetNo;
                posSale.BranchNo = SysParam.BranchNo;
                posSale.IsSave = true;

                //判断挂单时是否需要输入单号
                string inFetchInputNo = BizSystem.GetValue("posInFetchInputNo");
                // When the setting "posInFetchInputNo" is "1", the user types the hold number.
                // Cancelling or entering an empty number saves nothing. With any other value a
                // number is generated in SaveFetchSheet.
                if (inFetchInputNo == "1")
                {
                    MILELOR.Food.POS.FrmDelivery.FrmFetchSheetNo frm = new MILELOR.Food.POS.FrmDelivery.FrmFetchSheetNo();
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        if (!string.IsNullOrEmpty(frm.fetch_no))
                        {
                            SaveFetchSheet(posSale, frm.fetch_no);
                        }
                    }
                }
                else
                {
                    SaveFetchSheet(posSale);
                }             
            }
            else
            {
                using (MILELOR.Food.POS.FrmDelivery.FrmFetchSale frm = new MILELOR.Food.POS.FrmDelivery.FrmFetchSale())
                {
                    // Centres the dialog on the primary screen by hand. For a 1920x1080 screen and
                    // an 800x600 form, the location is (560, 240). StartPosition must be Manual,
                    // or Windows Forms ignores Location.
                    Point p = new Point();
                    Rectangle rec = Screen.PrimaryScreen.Bounds;
                    p.X = rec.Width / 2 - frm.Width / 2;
                    p.Y = rec.Height / 2 - frm.Height / 2;
                    frm.Location = p;
                    frm.StartPosition = FormStartPosition.Manual;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
 
                    }
                }
            }
        }

        private void SaveFetchSheet(PosSaleParam posSale, string fetch_sheetNo="")
        {
            try
            {
                BizResult result = new BizResult();
                result.bResult = false;

                // The default empty argument means "generate one", so both callers end up in the
                // same numbering path.
                if (string.IsNullOrEmpty(fetch_sheetNo))
                {
                    fetch_sheetNo = BizCommon.GetFetchSheetNo();
                }
                // sheet_type becomes "31" and drsheet_no keeps the sale's own sheet number, so the
                // hold stays linked to the sheet it came from.
                posSale.master.sheet_no = fetch_sheetNo;
                posSale.master.sheet_type = "31";
                posSale.master.drsheet_no = sheetNo;
                posSale.sheetNo = fetch_sheetNo;
                List<pos_detailtaste> posTastes = posSale.posTastes;
                List<pos_detail> details = posSale.details;
                // Every detail row and every nested child row is restamped with the hold number
                // and marked isNew, so they are saved as new rows under the hold sheet.
                for (int i = 0; i < details.Count; i++)
                {
                    details[i].sheet_no = fetch_sheetNo;
                    details[i].isNew = true;
                    if (details[i].posDetails != null && details[i].posDetails.Count > 0)
                    {
                        for (int k = 0; k < details[i].posDetails.Count; k++)
                        {
                            details[i].posDetails[k].sheet_no = fetch_sheetNo;
                            details[i].posDetails[k].isNew = true;
                        }
                    }
                }
                // posTastes must not be null, because Count is read here. Any exception in this
                // method is caught and only shown in a message box.
                for (int i = 0; i < posTastes.Count; i++)
                {
                    posTastes[i].sheet_no = fetch_sheetNo;
                }
                // An empty cart returns quietly after the restamping, and nothing is sent.
                if (details.Count == 0)
                {
                    return;
                }
                result = bizSale.QuickPay(posSale);
                if (result.bResult)
                {
                    // On success the sale is cleared and a new sheet number is taken.
                    ResetSale();
                    BizSheetNo bizSheetNo = new BizSheetNo();
                    string lastSheetNo = BizCommon.GetSheetNo().sheetNo;
                    // AddDateSheetNo runs before GetSaleSheetNo only when BizCommon.GetSheetNo
                    // still returns the sheet number just held.
                    if (lastSheetNo == sheetNo)
                    {
                        bizSheetNo.AddDateSheetNo();
                        GetSaleSheetNo();
                    }
                    else
                    {
                        GetSaleSheetNo();
                    }

                    BizLog.AddOperLog(new pos_log
                    {
                        oper_type = Utils.ToStringEx((int)OperType.FETCH),
                        sheet_no = fetch_sheetNo,
                        oper_txt = "挂单"
                    });
                }
                else
                {
                    MessageBoxEx.Show(result.errMsg);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(ex.Message);
            }
        }

        private void frm_SetFetchSale(List<bi_itemParam> listItem, string FetchSaleno, vip_infoParam vipObj, string sale_man, string org_sheet, string desk_no)
        {
            try
            {
                // deskNo is always replaced. sheetNo and the header labels change only when
                // sale_man is non-blank and org_sheet is exactly 17 characters long.
                deskNo = desk_no;
                string checkStock = BizSystem.GetValue("IsCheckStock");
                if (!string.IsNullOrWhiteSpace(sale_man))
                {
                    if (!string.IsNullOrWhiteSpace(org_sheet) && org_sheet.Length == 17)
                    {
                        sheetNo = org_sheet;
                        // Reads deskInfo.open_time, so deskInfo must be set on this path, or the
                        // catch below reports "取单错误".
                        lblOpenTime.Text = Convert.ToDateTime(deskInfo.open_time).ToString("开台时间:MM月dd日HH:mm");
                        Utils.SetText(lblSheetNo, org_sheet);
                    }
                }
                // vipObj must not be null, because the next line reads viptype_no from it.
                vipInfo = vipObj;
                vipType = vipObj.viptype_no;
                Invoke(new ThreadStart(() =>
                {
                    
                }));
                List<pos_bi_item> lstCheckStock = new List<pos_bi_item>();
                // The foreach casts each bi_itemParam element to pos_bi_item.
                foreach (pos_bi_item item in listItem)
                {
                    // Items are held back only when stock checking is on ("IsCheckStock" is "1"),
                    // the item has stock_flag "1" and the terminal is online (SysParam.Net). All
                    // other items are added to the cart on the UI thread through Invoke.
                    if (checkStock == "1" && item.stock_flag == "1" && SysParam.Net)
                    {
                        lstCheckStock.Add(item);
                    }
                    else
                    {

                        Invoke(new ThreadStart(() =>
                        {
                            // This control is used only for the set-meal test, the PrimaryId and
                            // the child call below. AddFetchSaleItem builds its own control for
                            // the cart.
                            UserItemFood userItemFood = new UserItemFood(UserItemFood.Style.ONLYADD, item);
                            if (userItemFood.itemInfo.itemcs_flag == "1" && userItemFood.itemInfo.isPrimary)//套菜
                                userItemFood.PrimaryId = Utils.ToStringEx(Guid.NewGuid()).Replace("-", "");

                            
                            if (AddFetchSaleItem(item, isIntegral, userItemFood.PrimaryId))
                            {
                                {

                                    // Parses the item memo "key,value;key,value" into remarks and
                                    // strReMark. For example, "a,b;x,y,z" gives keys "a" and "x,y"
                                    // with values "b" and "z", and strReMark "b;z;". Each entry
                                    // needs a comma and a distinct key, or Substring or
                                    // Dictionary.Add throws.
                                    memo = item.item_memo;
                                    if (!string.IsNullOrWhiteSpace(memo))
                                    {
                                        string[] arrMemo = memo.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                        remarks = new Dictionary<string, string>();
                                        strReMark = string.Empty;
                                        foreach (string str in arrMemo)
                                        {
                                            int index = str.LastIndexOf(',');
                                            remarks.Add(str.Substring(0, index), str.Substring(index + 1));
                                            strReMark += str.Substring(index + 1) + ";";
                                        }
                                    }
                                }
                                // Children are added only after the head line succeeds. An empty
                                // primaryId is passed so that AddFetchSaleDetailItem takes the
                                // head's id.
                                if (userItemFood.itemInfo.itemcs_flag == "1" && item.detailcs != null)
                                    AddFetchSaleDetailItem(userItemFood, item.detailcs, isIntegral, string.Empty);


                            }
                        }));
                    }
                }
                // This runs once, after every item has been handled, and keeps the hold when every
                // item was set aside for the stock check.
                if (lstCheckStock.Count < listItem.Count)
                    bizSale.DelFetch(FetchSaleno);

                // The retrieval is logged even when every item was held back for the stock check.
                BizLog.AddOperLog(new pos_log
                {
                    oper_type = Utils.ToStringEx((int)OperType.RECEIVE),
                    sheet_no = FetchSaleno,
                    oper_txt = "取单"
                });               

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
                MessageBoxEx.Show("取单错误！");
            }
        }

        private void frm_SetFetchSale1(PosSaleParam posParam, string FetchSaleno, vip_infoParam vipObj, string sale_man, string org_sheet, string desk_no)
        {
            try
            {
                deskNo = desk_no;
                string checkStock = BizSystem.GetValue("IsCheckStock");
                // Unlike frm_SetFetchSale, this path restores the sheet number without requiring a
                // sale_man.
                if (!string.IsNullOrWhiteSpace(org_sheet) && org_sheet.Length == 17)
                {
                    sheetNo = org_sheet;
                    lblOpenTime.Text = Convert.ToDateTime(deskInfo.open_time).ToString("开台时间:MM月dd日HH:mm");
                    Utils.SetText(lblSheetNo, org_sheet);
                }
                vipInfo = vipObj;
                vipType = vipObj.viptype_no;
                Invoke(new ThreadStart(() =>
                {

                }));
                // The cart control loads the held details itself from FetchSaleno, so no per-item
                // rebuild happens here.
                uCtrlShoppingCart.LoadingSaleDetail(FetchSaleno);
                BizLog.AddOperLog(new pos_log
                {
                    oper_type = Utils.ToStringEx((int)OperType.RECEIVE),
                    sheet_no = FetchSaleno,
                    oper_txt = "取单"
                });
                // The hold is deleted only after loading and logging succeed. An exception earlier
                // jumps to the catch and leaves the hold in place.
                bizSale.DelFetch(FetchSaleno);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
                MessageBoxEx.Show("取单错误！");
            }
        }

        private bool AddFetchSaleItem(pos_bi_item item, bool is_Integral, string sPrimaryId, string itemcs = "0")
        {
            try
            {
                string unit_type = item.unit_type;
                string moneyRoundPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt");
                string moneyround = BizSystem.GetValue("moneyround");
                // paenEx is a form field, so each call replaces it with the control for the item
                // being added.
                paenEx = new UserItemFood(UserItemFood.Style.ONLYADD, item);
                paenEx.PrimaryId = sPrimaryId;
                List<bi_tasteParam> tasteInfo = new List<bi_tasteParam>();

                if (item.detailtaste != null && item.detailtaste.Count > 0)
                {
                    foreach (pos_detailtaste taste in item.detailtaste)
                    {
                        bi_tasteParam taste1 = new bi_tasteParam();
                        taste1.softid = taste.softid;
                        taste1.taste_no = taste.taste_no;
                        taste1.taste_name = taste.taste_name;
                        taste1.taste_sort = taste.sheet_sort;
                        taste1.taste_type = taste.taste_type;
                        taste1.qty_dou = taste.qty_dou;
                        // For per-quantity tastes (qty_dou "1") on fetched rows, the stored
                        // add_range is turned into a per-unit amount: 6 over gd_qty 3 gives 2, and
                        // a gd_qty of 0 divides by 1. The source taste is changed in place, so
                        // converting the same taste again divides it again.
                        if (taste.qty_dou == "1" && taste.isFetch)
                            taste.add_range /= (item.gd_qty == 0 ? 1 : item.gd_qty);
                        taste1.add_range = Utils.ToDecimal(taste.add_range);
                        tasteInfo.Add(taste1);
                    }
                }
                paenEx.tasteInfos = tasteInfo;
                // real_prc and real_amt must have values. A null makes .Value throw, and the catch
                // returns false.
                paenEx.sale_prc = item.real_prc.Value;
                paenEx.sale_amt = item.real_amt.Value;
                paenEx.ShowItemCsPri = LocalConfig.ShowcsPri;
                paenEx.SpecSheet = item.spec_sheet;
                paenEx.SpecType = item.spec_type;
                paenEx.is_integral = is_Integral;
                // Set-meal children (itemcs "1") show gd_qty, the total child quantity. Other
                // lines show item_qty.
                if (itemcs == "1")
                    paenEx.item_qty = item.gd_qty;
                else
                    paenEx.item_qty = item.item_qty;
                // Unit type "A" uses the basic unit, and any other type uses the large unit.
                paenEx.unit = unit_type == "A" ? item.unit_no : item.maxunit_no;
                paenEx.unit_type = unit_type;
                paenEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                //更新界面显示
                paenEx.Width = pnlSaleDetail.Width;
                paenEx.Dock = DockStyle.Top;
                paenEx.BorderType = DockStyle.Bottom;
                listUserItemFood.Add(paenEx);

                // The whole panel is rebuilt for every added item. Controls are added from the end
                // of the list, so with Dock Top the list appears in listUserItemFood order from
                // top to bottom.
                pnlSaleDetail.Controls.Clear();
                int scroll = 1;
                for (int i = 0; i < listUserItemFood.Count; i++)
                {
                    if (listUserItemFood[i].itemInfo.itemcs_flag == "0" ||
                        listUserItemFood[i].itemInfo.itemcs_flag == "1" && listUserItemFood[i].itemInfo.isPrimary)
                    {
                        scroll++;
                    }                   
                    listUserItemFood[i].Checked = false;
                    pnlSaleDetail.Controls.Add(listUserItemFood[listUserItemFood.Count - i - 1]);
                }
                // Checks only the last line that is a plain item (flag "0") or a set-meal head.
                // For [A, head B, child c1, child c2], B is checked, and child lines are never
                // checked.
                for (int i = 0; i < listUserItemFood.Count; i++)
                {
                    if (listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "0" ||
                        listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "1" && listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.isPrimary)
                    {

                        listUserItemFood[listUserItemFood.Count - 1 - i].Checked = true;
                        break;
                    }
                }
                uCtrlShoppingCart.RefreshSaleLst(uFoodLst, saleIndexPage);               
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
                return false;
            }
            // The catch above returns false, so callers can tell that an item failed.
            return true;
        }

        private void AddFetchSaleDetailItem(UserItemFood itemFood, List<pos_detailcs> itemcsList, bool isIntegral, string primaryId)
        {
            try
            {
                // Decides the shared set-meal id. If the head has no id, a new one is made and
                // overrides the argument. Otherwise a blank argument takes the head's id, and a
                // non-blank argument is kept.
                if (string.IsNullOrWhiteSpace(itemFood.PrimaryId))
                {
                    primaryId = Utils.ToStringEx(Guid.NewGuid()).Replace("-", "");
                    itemFood.PrimaryId = primaryId;
                }
                else if (string.IsNullOrWhiteSpace(primaryId))
                {
                    primaryId = itemFood.PrimaryId;
                }
                pos_bi_item item = null;
                foreach (pos_detailcs data in itemcsList)
                {
                    // Each child is looked up in the item master by child_id for its flag, barcode
                    // and memo. The price fields come from the set-meal row instead.
                    bi_itemParam itemParam = (new BizItem()).GetItemInfo(data.child_id);
                    item = new pos_bi_item();
                    item.sale_prc = Utils.ToDecimal(data.add_range);
                    // The child's price is its surcharge (add_range). With add_range 2 and cs_qty
                    // 3, real_amt is 6.
                    item.real_amt = Utils.ToDecimal(data.add_range) * data.cs_qty;
                    item.real_prc = Utils.ToDecimal(data.add_range);
                    item.item_name = data.child_name;
                    item.main_id = itemFood.itemInfo.item_id;
                    // item_qty is the child quantity per set: cs_qty 4 under a head quantity of 2
                    // gives 2, and a head quantity of 0 divides by 1. gd_qty keeps the total of 4,
                    // which is what the cart line shows.
                    item.item_qty = Utils.ToDecimal(data.cs_qty) / (itemFood.itemInfo.item_qty == 0 ? 1 : itemFood.itemInfo.item_qty);
                    item.gd_qty = Utils.ToDecimal(data.cs_qty);
                    item.item_flag = itemParam.item_flag;
                    item.item_barcode = itemParam.item_barcode;
                    item.isPrimary = false;
                    item.itemcs_flag = "1";
                    item.item_id = data.child_id;
                    item.child_id = data.chg_id;
                    item.item_subno = data.item_subno;
                    // add_pri is set to "1" only for children that carry a surcharge.
                    if (data.add_range != 0) item.add_pri = "1";
                    item.detailtaste = data.detailTastes;
                    item.item_memo = itemParam.item_memo;
                   
                    // Passing "1" makes AddFetchSaleItem display gd_qty. Every child repeats the
                    // full panel rebuild, and the Update call repaints the panel after each one.
                    AddFetchSaleItem(item, isIntegral, primaryId, "1");
                    pnlSaleDetail.Update();
                }

            }
            catch (Exception ex)
            {
                // A failure is logged without a message box and stops the remaining children.
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>
        /// 自动清理微信订单
        /// </summary>
        private void AutomaticOrderDelete()
        {
            // Calls the delete routines of both the scan-order and the service-call business
            // objects, in that order.
            bizwx.Delte();
            bizservice.Delete();
        }

        /// <summary>
        /// 获取未处理数量
        /// </summary>
        private void GetUntreated()
        {
            try
            {
                // Meant to be polled. All label changes are marshalled to the UI thread through
                // Invoke.
                BizResult result = bizwx.GetUntreated();
                if (result.bResult)
                {
                    lblUntreated.Invoke(new ThreadStart(() =>
                    {
                        if (Utils.ToIntEx(result.oResult) > 0)
                        {
                            {
                                lblUntreated.Visible = true;
                                lblUntreated.Text = Utils.ToStringEx(result.oResult);
                                if (PosConfig.PosInstance.setupOpSet.VoicePlay)
                                {
                                    // The voice-announcement thread is started only once, on the
                                    // first pending order while thjh is null, and runs as a
                                    // background thread.
                                    if (thjh == null)
                                    {
                                        thjh = new Thread(new ThreadStart(SetUp.VoiceAnnouncements));
                                        thjh.IsBackground = true;
                                        thjh.Start();
                                    }
                                    if (PosConfig.PosInstance.setupOpSet.AutomaticOrder)
                                    {
                                        // In auto-accept mode an announcement is queued on every
                                        // poll with pending orders.
                                        SetUp.list.Add("您有新的扫码订单,已为您自动接单");
                                    }
                                    else
                                    {
                                        string Message = "您有新的扫码订单,请及时处理";
                                        // In manual mode the reminder is queued only while fewer
                                        // than two copies are waiting. With two already queued,
                                        // nothing is added.
                                        if (SetUp.list != null && SetUp.list.Contains(Message))
                                        {
                                            List<string> strings;
                                            strings = SetUp.list.FindAll(s =>
                                                s.Contains(Message));
                                            if (strings.Count < 2)
                                                SetUp.list.Add(Message);
                                        }
                                        else SetUp.list.Add(Message);
                                    }
                                }
                                // Auto-accept runs whether or not voice is enabled, and only when
                                // the delegate has a handler. It passes the trimmed sheet number,
                                // or "" when there is none.
                                if (PosConfig.PosInstance.setupOpSet.AutomaticOrder)
                                {
                                    if (MILELOR.Food.Model.Static.StaticDelegate._AutomaticOrderDlg != null)
                                    {
                                        string str = String.IsNullOrEmpty(sheetNo) ? "" : sheetNo.Trim();
                                        MILELOR.Food.Model.Static.StaticDelegate._AutomaticOrderDlg(true, str);

                                        //发送消息给Socket服务器
                                        if (SysParam.IsCloudModel)
                                        {
                                            // In cloud mode the socket server also receives
                                            // "SaveOrder:" followed by the untrimmed sheetNo.
                                            BizSocketServer.Instance.Send("SaveOrder:" + sheetNo) ;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            lblUntreated.Visible = false;
                        }
                    }));
                }
                // Shows the number of service calls with is_handle "0" and hides the label when
                // there are none or the list is null.
                var bizresult = bizservice.GetAllInfo();
                if (bizresult.bResult)
                {
                    lblService.Invoke(new ThreadStart(() =>
                    {
                        if (bizresult.LstResult != null)
                        {
                            var lst = bizresult.LstResult.FindAll(x => x.is_handle == "0");
                            if (lst != null && lst.Count > 0)
                            {
                                lblService.Visible = true;
                               
                                lblService.Text = lst.Count().ToString();
                            }
                            else
                            {       
                            lblService.Visible = false;
                            }
                        }
                        else
                        {
                            lblService.Visible = false;
                        }
                    }));
                }
            }
            catch (Exception)
            {

            }
        }
       
    }
}
