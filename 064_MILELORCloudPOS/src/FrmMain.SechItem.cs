using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        #region 搜索商品
        /// <summary>
        /// 查找显示商品 (003 FrmMain.SechItemAndDiscount's SechItem(string, decimal), another version of this class, in
        /// the form FrmMain's callers use: the key, and the flags of the item grid's search, come in a
        /// bi_itemparam). The items found are shown in the item grid; a single one is added to the
        /// sale; isSearch tells whether any was found.
        /// </summary>
        private void SechItem(bi_itemparam search, decimal price = 0, bool isSale = false, bool isZoreCode = false, bool isScanCode = false, bool isPYM = false, bool isPYMRealTimeQuery = false)
        {
            try
            {
                isSearch = false;
                string sechkey = search.sechkey;
                // Every new search starts again from the first result page. itemInfo_PrePage and
                // itemInfo_NextPage move on from here.
                indexPage = 1;

                bool errBarcode = false;

                decimal? salePrice = 0.00M;
                string operType;
                if (string.IsNullOrEmpty(sechkey))
                {
                    lblMsg.Text = "没有输入搜索关键字";
                    return;
                }
                operType = "amt";
                // A scale label is read as FrmMain2 and FrmMainNew read it (ScaleJF); one that does not read says why.
                BizResultPlus<ScalageJFModel> scale = bizScalageCode.ScaleJF(search);
                if (!scale.bResult && scale.Single.scanSource == 1)
                {
                    MessageBoxEx.Show(this, scale.errMsg, "", false);
                    return;
                }
                // itemParam is kept in a field because the page handlers reuse it and change only
                // pageIndex.
                itemParam = new bi_itemparam()
                {
                    pageIndex = indexPage,
                    sechkey = sechkey,
                    queryType = queryType,
                    PYMitemCls = search.PYMitemCls,
                    IsPYMSeach = search.IsPYMSeach
                };
                TableLayoutPanelEx panel = pnlItemDetail.Controls.OfType<TableLayoutPanelEx>().FirstOrDefault();
                if (panel == null) return;
                itemInfo.SetDefaultItem(panel);
                itemInfo.BindItemDataNew(panel, itemParam, scale.Single, price, salePrice, operType, isSale, isPYM || search.IsPYMSeach);
                UserItem[] found = panel.Controls.OfType<UserItem>().ToArray();
                isSearch = found.Length > 0;
                // A single hit is added straight to the sale only when real-time query is off. In
                // real-time mode the list just shows the matches while typing continues.
                if (found.Length == 1 && !SysPara.Instance.setupOpSet.IsRealTimeQuery)
                {
                    itemInfo_ItemInfoChange(found[0], new SaleItemParam { isClick = !errBarcode && !itemParam.isScalage, searchKey = sechkey, tmpKey = sechkey, scanSource = itemParam.scan_source, barCodeMsg = scale.Single.barCodeType, isJF = itemParam.isJF, IsScanAmt = itemParam.IsScanAmt });
                }
                else if (found.Length == 0 && sechkey != "000000")
                {
                    // In real-time query mode, zero hits is normal while a key is still being
                    // typed, so no message or create prompt is shown.
                    if (SysPara.Instance.setupOpSet.IsRealTimeQuery)
                    {
                        return;
                    }

                    if (errBarcode)
                    {
                        MessageBoxEx.Show(this, "没有此商品", true);
                        return;
                    }
                    //增加是否允许销售新商品配置
                    string CanSellNoCodeItem = BizSystem.GetValue("CanSellNoCodeItem");
                    //是否连续扫描数字
                    string key = sechkey;
                    bool isNum = true;
                    // Only a key that starts with "0" and has no decimal point counts as a code,
                    // not a price. For example "012" is a code, while "0.5" and "12" stay numeric.
                    if (key.Substring(0, 1) == "0" && key.IndexOf('.') == -1)
                    {
                        isNum = false;
                    }
                    decimal keyPrice = UtilityHandler.ToDecimal(key);
                    // A short number with at most 5 characters and a value above 0 and up to 100
                    // is sold as a no-code item at that price. It re-searches with "000000", and
                    // the else-if above skips the zero-hit branch for that key, so the recursion
                    // cannot loop.
                    if (CanSellNoCodeItem == "1" && isNum && sechkey.Length <= 5 && keyPrice > 0 && keyPrice <= 100)
                    {
                        price = keyPrice;
                        SechItem(new bi_itemparam() { sechkey = "000000" }, price);
                        txtBarcode.Text = "";
                    }
                    else
                    {
                        // Listening is switched off before any modal dialog, so scanner input is
                        // not taken while the prompt is open.
                        isListen = false;
                        string CanSellCreateItem = BizSystem.GetValue("CanSellCreateItem");
                        if (CanSellCreateItem == "1")
                        {
                            DialogResult dr;
                            dr = MessageBoxEx.Show(this, "没有此商品是否新建？", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            if (dr == DialogResult.Yes)
                            {
                                // Creating goods needs its own authorization, separate from the
                                // discount check.
                                bool flag = AuthOper.Authorized("BJ");
                                if (!flag)
                                    return;
                                // New goods can only be created while online. Offline, the till
                                // just reports that it cannot.
                                if (SysPara.Net)
                                {
                                    FrmNewItemInfo frm = new FrmNewItemInfo(sechkey);
                                    Point location = PointToScreen(btnMore.Location);
                                    location.X += 434;
                                    location.Y -= frm.Height / 2;
                                    frm.Location = location;
                                    frm.TopMost = true;
                                    frm.StartPosition = FormStartPosition.CenterScreen;
                                    if (frm.ShowDialog() == DialogResult.OK)
                                    {
                                        // The class list is rebound from the first top-level page
                                        // so a newly created class shows. The search is then
                                        // repeated so the new goods get added.
                                        itemCls.BindItemCls(penItemCls, new bi_clsparam() { parentNo = "0", pageIndex = 1 });
                                        LoadItemCls();
                                        SechItem(search);
                                    }
                                }
                                else
                                {
                                    MessageBoxEx.Show(this, "断网模式下无法新建商品", "", false);
                                }
                            }
                            else
                            {
                                LoadItemCls();
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show(this, "没有此商品", true);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                Log.WriteLog(typeof(FrmMain), e);
            }
        }

        /// <summary>
        /// 查找商品 from the scan box: bResult and B tell whether the key found an item.
        /// </summary>
        private BizResult SechItem(SechItemParam param)
        {
            BizResult br = new BizResult();
            SechItem(param.bi_Itemparam, param.price, param.isSale, param.isZoreCode, param.isScanCode);
            br.bResult = br.B = isSearch;
            return br;
        }
        #endregion
    }
}
