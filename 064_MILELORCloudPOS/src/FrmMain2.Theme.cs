/*
 * Applies the configured colour theme and the trade-specific branding to the main sales form, and
 * checks items returned for a given item id against their GetItemcolorcm records. LoadTheme looks
 * up a theme by name from ThemeHelper and copies its title, tool-key and bottom-bar colours onto
 * the form's panels, labels, buttons and sale grid. LoadCompanyInfo picks the logo and window icon
 * from SysPara.Trade, then lets an OEM PNG replace the logo. HasCmColor queries pack details and
 * per-item records through BLL classes and reports the item names that have none. Each method
 * catches its own exceptions and writes them to Log, so a failure stops that method's remaining
 * steps without reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ResourcesEx.Properties;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        /// <summary>
        /// Colours are read in a fixed order: title first, then tool keys, then the bottom bar.
        /// Each section is skipped when its theme node is null, and a missing theme or an unmatched
        /// name leaves every control with its current colours.
        /// </summary>
        private void LoadTheme()
        {
            try
            {
                string themeName = SysPara.Instance.setupOpSet.ThemeName;
                // An empty configured name falls back to the built-in default theme name, so a
                // setup without a saved choice can still match an entry in the theme list.
                if (Utils.ToStringEx(themeName, true) == "")
                {
                    themeName = "默认样式";
                }
                Theme theme = ThemeHelper.Instance;
                if (theme != null)
                {
                    // Find returns the first entry whose Name matches exactly. A null Themes list
                    // yields null through the null-conditional operator, as does no match, and
                    // either way the method ends with nothing changed.
                    ThemeItem themeItem = theme.Themes?.Find(p => p.Name == themeName);
                    if (themeItem != null)
                    {
                        // These four components are reused by every colour block below, each block
                        // overwriting them before building its Color. Color.FromArgb throws
                        // ArgumentException when a component is outside 0 to 255, for example red
                        // = 300; the catch then logs it, and the colours from earlier blocks stay
                        // applied.
                        int alpha = 0;
                        int red = 0;
                        int green = 0;
                        int blue = 0;
                        POSTheme posTheme = themeItem.Theme;
                        if (posTheme != null)
                        {
                            if (posTheme.Title != null)
                            {
                                alpha = posTheme.Title.BackColor.alpha;
                                red = posTheme.Title.BackColor.red;
                                green = posTheme.Title.BackColor.green;
                                blue = posTheme.Title.BackColor.blue;
                                // The title back colour goes to every colour property of the
                                // panel, including ForeColor, so the panel keeps one flat colour
                                // whatever its focus state.
                                pnlTitle2.LostColor = Color.FromArgb(alpha, red, green, blue);
                                pnlTitle2.BackColor = Color.FromArgb(alpha, red, green, blue);
                                pnlTitle2.BorderColor = Color.FromArgb(alpha, red, green, blue);
                                pnlTitle2.GotColor = Color.FromArgb(alpha, red, green, blue);
                                pnlTitle2.ForeColor = Color.FromArgb(alpha, red, green, blue);

                                // OfType only walks the panel's direct children, so labels nested
                                // in another container inside the panel are not recoloured.
                                foreach (Label l in pnlTitle2.Controls.OfType<Label>())
                                {
                                    l.BackColor = Color.FromArgb(alpha, red, green, blue);
                                }

                                //表格样式
                                dgvSaleDetail.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(alpha, red, green, blue);
                                // RowTemplate only shapes rows the grid creates afterwards, so
                                // this has to run before sale lines are added. Selected rows then
                                // show the title colour with white text.
                                dgvSaleDetail.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.White;

                                // The title fore colour is read after the back colour and is
                                // applied only to the labels, not to the panel itself.
                                alpha = posTheme.Title.ForeColor.alpha;
                                red = posTheme.Title.ForeColor.red;
                                green = posTheme.Title.ForeColor.green;
                                blue = posTheme.Title.ForeColor.blue;
                                foreach (Label l in pnlTitle2.Controls.OfType<Label>())
                                {
                                    l.ForeColor = Color.FromArgb(alpha, red, green, blue);
                                }
                            }

                            if (posTheme.KeyBoard != null)
                            {
                                // A missing Tools node skips the whole key area, but the
                                // bottom-bar block below still runs.
                                if (posTheme.KeyBoard.Tools != null)
                                {
                                    alpha = posTheme.KeyBoard.Tools.BackColor.alpha;
                                    red = posTheme.KeyBoard.Tools.BackColor.red;
                                    green = posTheme.KeyBoard.Tools.BackColor.green;
                                    blue = posTheme.KeyBoard.Tools.BackColor.blue;

                                    //工具功能栏底部边框
                                    panelLine11.LostColor = Color.FromArgb(alpha, red, green, blue);
                                    panelLine11.BackColor = Color.FromArgb(alpha, red, green, blue);
                                    panelLine11.BorderColor = Color.FromArgb(alpha, red, green, blue); ;
                                    panelLine11.GotColor = Color.FromArgb(alpha, red, green, blue);
                                    panelLine11.ForeColor = Color.FromArgb(alpha, red, green, blue);
                                    pnlButton.LostColor = Color.FromArgb(alpha, red, green, blue);
                                    pnlButton.BackColor = Color.FromArgb(alpha, red, green, blue);
                                    pnlButton.BorderColor = Color.FromArgb(alpha, red, green, blue);
                                    pnlButton.GotColor = Color.FromArgb(alpha, red, green, blue);
                                    pnlButton.ForeColor = Color.FromArgb(alpha, red, green, blue);
                                    //功能按键
                                    foreach (BtnImage bt in pnlButton.Controls.OfType<BtnImage>())
                                    {
                                        // Keys get the tool back colour for their resting, border
                                        // and fore colours. Their selected state is set separately
                                        // from GotColor further down.
                                        bt.BackColor = Color.FromArgb(alpha, red, green, blue);
                                        bt.LostColor = Color.FromArgb(alpha, red, green, blue);
                                        bt.BorderColor = Color.FromArgb(alpha, red, green, blue);
                                        bt.ForeColor = Color.FromArgb(alpha, red, green, blue);
                                    }

                                    // The caption colour goes to FontColor, while ForeColor keeps
                                    // the back colour set just above.
                                    alpha = posTheme.KeyBoard.Tools.ForeColor.alpha;
                                    red = posTheme.KeyBoard.Tools.ForeColor.red;
                                    green = posTheme.KeyBoard.Tools.ForeColor.green;
                                    blue = posTheme.KeyBoard.Tools.ForeColor.blue;
                                    //功能按钮文字颜色
                                    foreach (BtnImage b in pnlButton.Controls.OfType<BtnImage>())
                                    {
                                        b.FontColor = Color.FromArgb(alpha, red, green, blue);
                                    }

                                    // The theme's GotColor replaces the back colour for the
                                    // selected state only, which lets a chosen key stand out from
                                    // the rest.
                                    alpha = posTheme.KeyBoard.Tools.GotColor.alpha;
                                    red = posTheme.KeyBoard.Tools.GotColor.red;
                                    green = posTheme.KeyBoard.Tools.GotColor.green;
                                    blue = posTheme.KeyBoard.Tools.GotColor.blue;
                                    //功能按钮选中颜色
                                    foreach (BtnImage b in pnlButton.Controls.OfType<BtnImage>())
                                    {
                                        b.GotColor = Color.FromArgb(alpha, red, green, blue);
                                    }

                                }
                                //底栏颜色
                                if (posTheme.KeyBoard.BottomBackColor != null)
                                {
                                    // One bottom colour is shared by the quantity, amount,
                                    // last-order and VIP panels, by panel1, and by every colour
                                    // state of the query-type button, so the bar reads as a single
                                    // strip.
                                    alpha = posTheme.KeyBoard.BottomBackColor.alpha;
                                    red = posTheme.KeyBoard.BottomBackColor.red;
                                    green = posTheme.KeyBoard.BottomBackColor.green;
                                    blue = posTheme.KeyBoard.BottomBackColor.blue;
                                    pnlQnty.LostColor = Color.FromArgb(alpha, red, green, blue);
                                    pnlQnty.BackColor = Color.FromArgb(alpha, red, green, blue);
                                    pnlQnty.BorderColor = Color.FromArgb(alpha, red, green, blue);
                                    pnlQnty.GotColor = Color.FromArgb(alpha, red, green, blue);
                                    pnlQnty.ForeColor = Color.FromArgb(alpha, red, green, blue);
                                    pnlAmt.LostColor = Color.FromArgb(alpha, red, green, blue);
                                    pnlAmt.BackColor = Color.FromArgb(alpha, red, green, blue);
                                    pnlAmt.BorderColor = Color.FromArgb(alpha, red, green, blue);
                                    pnlAmt.GotColor = Color.FromArgb(alpha, red, green, blue);
                                    pnlAmt.ForeColor = Color.FromArgb(alpha, red, green, blue);
                                    pnllastOrder.LostColor = Color.FromArgb(alpha, red, green, blue);
                                    pnllastOrder.BackColor = Color.FromArgb(alpha, red, green, blue);
                                    pnllastOrder.BorderColor = Color.FromArgb(alpha, red, green, blue);
                                    pnllastOrder.GotColor = Color.FromArgb(alpha, red, green, blue);
                                    pnllastOrder.ForeColor = Color.FromArgb(alpha, red, green, blue);
                                    pnlVip.LostColor = Color.FromArgb(alpha, red, green, blue);
                                    pnlVip.BackColor = Color.FromArgb(alpha, red, green, blue);
                                    pnlVip.BorderColor = Color.FromArgb(alpha, red, green, blue);
                                    pnlVip.GotColor = Color.FromArgb(alpha, red, green, blue);
                                    pnlVip.ForeColor = Color.FromArgb(alpha, red, green, blue);
                                    panel1.BackColor = Color.FromArgb(alpha, red, green, blue);
                                    btnQueryType.BackColor = Color.FromArgb(alpha, red, green, blue);
                                    btnQueryType.EnterColor = Color.FromArgb(alpha, red, green, blue);
                                    btnQueryType.ButtonGotColor = Color.FromArgb(alpha, red, green, blue);
                                    btnQueryType.ButtonLostColor = Color.FromArgb(alpha, red, green, blue);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // GetType() logs under the runtime type of the form.
                Log.WriteLog(GetType(), ex);
            }
        }
        /// <summary>
        /// Trade values not listed here leave the logo and icon the form already has.
        /// </summary>
        private void LoadCompanyInfo()
        {
            try
            {
                if (SysPara.Trade == PosTrade.lingshou)
                {
                    picLog.BackgroundImage = Resources.head3;
                    this.Icon = Resources.LogoLS;
                }
                else if (SysPara.Trade == PosTrade.Garment)
                {
                    picLog.BackgroundImage = Resources.clothlog;
                    this.Icon = Resources.logoFZ;
                }
                else if (SysPara.Trade == PosTrade.nongzi)
                {
                    picLog.BackgroundImage = Resources.farmlognew;
                    this.Icon = Resources.LogoNZ;
                }
                else if (SysPara.Trade == PosTrade.zhy)
                {
                    this.Icon = Resources.zhylogo;
                    picLog.BackgroundImage = Resources.zhysale;
                }
                else if (SysPara.Trade == PosTrade.dBaby) {
                    this.Icon = Resources.dBaby;
                    picLog.BackgroundImage = Resources.dBabysale;
                }

                // The OEM check runs after the trade choice, so a PNG named after the product name
                // in the application folder replaces only the logo. For example, ProName "ABC"
                // gives AppPath\ABC.png. The icon keeps the trade's value, and when the file is
                // absent the trade logo stays.
                if (SysPara.Oem)
                {
                    string pngPath = System.IO.Path.Combine(Xml.AppPath, SysPara.Company.ProName + ".png");
                    if (System.IO.File.Exists(pngPath))
                        picLog.BackgroundImage = Image.FromFile(pngPath);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }

        /// <summary>
        /// 商品前规格是否全部存在颜色尺码
        /// </summary>
        /// <param name="item_id"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool HasCmColor(int item_id, out string errMsg)
        {
            // flag starts false, so an exception caught below makes the method answer false, and
            // errMsg stays empty because it is only filled after the loop.
            bool flag = false;
            errMsg = string.Empty;
            List<string> list = new List<string>();
            try
            {
                BizClothColorCm itemClothColorCm = new BizClothColorCm();
                BizSpecPackDetail specpackdetail = new BizSpecPackDetail();
                // Each item returned for item_id is checked on its own. A null or empty result
                // leaves the list empty, and the method then returns true.
                List<bi_item> colorList = specpackdetail.GetPackDetailModels(item_id);
                if (colorList?.Count > 0)
                {
                    foreach (bi_item col in colorList)
                    {
                        // An item whose GetItemcolorcm result is null or empty is recorded by its
                        // name in brackets.
                        List<bi_itemcolorcm> cm = itemClothColorCm.GetItemcolorcm(col.item_id);
                        if (cm == null || cm.Count == 0)
                        {
                            list.Add("[" + col.item_name + "]");
                        }
                    }
                }
                // Worked example: pack items A, B and C, where only B and C have no records, give
                // false and errMsg "[B]", a newline, then "[C]". With all three covered the result
                // is true and the message is empty.
                flag = list?.Count == 0;
                errMsg = string.Join(Environment.NewLine, list);

            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return flag;
        }
    }
}
