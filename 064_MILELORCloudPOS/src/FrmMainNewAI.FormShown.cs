/*
 * Covers part of the main form's behaviour: hiding pnlPYM from any thread, sizing the footer
 * buttons and item panels once the form is shown, clearing and re-running AI recognition, painting
 * a rotated caption on the AI area, and opening the about dialog. FrmMainNew_Shown sets the height
 * of pnlAIItemDetail, which pnlAIItemDetail_Paint then uses to centre its caption. The Invalidate
 * call at the end of the layout makes the caption redraw at the new size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.DrawControl;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainNewAI : FrmBase
    {
        #region 点击事件

        private void KeyBroadPYMClose_Click(object sender, EventArgs e)
        {
            // Visible must be set on the thread that owns the panel, so a call from another thread
            // is marshalled through Invoke.
            if (this.pnlPYM.InvokeRequired)
            {
                this.pnlPYM.Invoke(new System.Threading.ThreadStart(() =>
                {
                    pnlPYM.Visible = false;
                }));
            }
            else
            {
                pnlPYM.Visible = false;
            }
        }

        #endregion 点击事件

        #region 界面加载

        private void FrmMainNew_Shown(object sender, EventArgs e)
        {
            try
            {
                Screen varScreen = Screen.FromControl(this);
                SH = varScreen.Bounds.Height;
                SW = varScreen.Bounds.Width;
                // The footer is split into tenths, so a 1200 px wide panel gives 120 px per
                // button.
                int buttonWidth = pnlFootBtn.Width / 10;
                Log.WriteDebug(typeof(FrmMainNewAI), string.Format("pnlFootBtn宽度：{0}", pnlFootBtn.Width));
                List<int> lstWith = new List<int>();
                // On screens wider than 1024 px, ButtonForImageEx buttons take exactly one tenth
                // of the footer. A ButtonForImage takes what is left after six tenths and a 200 px
                // margin.
                if (SW > 1024)
                {
                    foreach (Control btn in pnlFootBtn.Controls)
                    {
                        if (btn is ButtonForImageEx)
                        {
                            ButtonForImageEx btnImg = (ButtonForImageEx)btn;
                            btnImg.Width = buttonWidth;
                            lstWith.Add(btnImg.Width);
                        }
                        else if (btn is ButtonForImage)
                        {
                            ButtonForImage btnImg = (ButtonForImage)btn;
                            if (buttonWidth < 85)
                            {
                                // For footers narrower than 850 px: at 600 px, 600-360-200=40
                                // gives 200. At 400 px, 400-240-200=-40 falls back to three
                                // tenths, 120.
                                btnImg.Width = pnlFootBtn.Width - buttonWidth * 6 - 200 < 0 ? buttonWidth * 3 : 200;
                            }
                            else
                            {
                                // At 1200 px, 1200-720-200=280 becomes the width. A negative
                                // remainder falls back to 300.
                                btnImg.Width = pnlFootBtn.Width - buttonWidth * 6 - 200 < 0 ? 300 : pnlFootBtn.Width - buttonWidth * 6 - 200;
                            }
                            lstWith.Add(btnImg.Width);
                        }
                    }
                }
                else
                {
                    foreach (Control btn in pnlFootBtn.Controls)
                    {
                        if (btn is ButtonForImageEx)
                        {
                            ButtonForImageEx btnImg = (ButtonForImageEx)btn;
                            // On narrower screens, each tenth-width button is kept at least 60 px
                            // wide.
                            btnImg.Width = buttonWidth < 60 ? 60 : buttonWidth;
                            lstWith.Add(btnImg.Width);
                        }
                        else if (btn is ButtonForImage)
                        {
                            ButtonForImage btnImg = (ButtonForImage)btn;
                            // Same remainder rule with a 100 px margin: at 1000 px,
                            // 1000-600-100=300. A negative remainder gives 150.
                            btnImg.Width = pnlFootBtn.Width - buttonWidth * 6 - 100 < 0 ? 150 : pnlFootBtn.Width - buttonWidth * 6 - 100;
                            lstWith.Add(btnImg.Width);
                        }
                    }
                }

                // pnlPY copies the width of the first sized button in control order. It falls back
                // to 95 px when the footer holds neither button type.
                if (lstWith != null && lstWith.Count > 0)
                    this.pnlPY.Width = lstWith[0];
                else
                    this.pnlPY.Width = 95;

                // 40 px of pnlItemLst is reserved, and the rest is split 2:1. For example, a
                // height of 640 gives 400 for the detail panel and 200 for the AI panel.
                int iHeight = this.pnlItemLst.Height - 40;
                pnlItemDetail.Height = iHeight * 2 / 3;
                pnlAIItemDetail.Height = iHeight / 3;

                pnlAIItemDetail.Invalidate();
            }
            catch (Exception)
            {
            }
        }

        #endregion 界面加载

        #region AI

        private void ReAI_Click(object sender, EventArgs e)
        {
            // Runs only when there are recognised items and SysPara.IsAIInit is 1. Each item's id
            // is removed through BizAI.delete before AI() runs again, and any failure is logged
            // instead of rethrown.
            if (AIItem.Count > 0 && SysPara.IsAIInit == 1)
            {
                try
                {
                    foreach (UserItemNew item in AIItem)
                    {
                        BizAI.delete(item.itemInfo.item_id);
                    }
                    AI();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMainAI), ex);
                }
            }
        }

        #endregion AI

        #region AI识别区

        private void pnlAIItemDetail_Paint(object sender, PaintEventArgs e)
        {
            string png_text = "AI识别区";
            Font png_font = new Font("微软雅黑", 23);
            float wordWidth = e.Graphics.MeasureString(png_text, png_font).Width;
            float wordHeight = e.Graphics.MeasureString(png_text, png_font).Height;
            SolidBrush penBrush = new SolidBrush(Color.FromArgb(50, 50, 50));
            Pen pen = new Pen(penBrush, 1);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // Translating to the offset, rotating by -45 degrees and translating back makes the
            // rotation pivot about that point rather than the panel origin. The caption is then
            // drawn centred in the client rectangle.
            e.Graphics.TranslateTransform((pnlAIItemDetail.Width - wordWidth) / 2, (pnlAIItemDetail.Height - wordHeight) / 2);
            e.Graphics.RotateTransform(-45);//旋转45度
            e.Graphics.TranslateTransform(((pnlAIItemDetail.Width - wordWidth) / 2) * -1, ((pnlAIItemDetail.Height - wordHeight) / 2) * -1);
            StringFormat pngStringFormat = new StringFormat();
            pngStringFormat.Alignment = StringAlignment.Center;
            pngStringFormat.LineAlignment = StringAlignment.Center;
            SolidBrush textBrush = new SolidBrush(Color.LightGray);
            e.Graphics.DrawString(png_text, png_font, textBrush, pnlAIItemDetail.ClientRectangle, pngStringFormat);
            textBrush.Dispose();
            pngStringFormat.Dispose();
            pen.Dispose();
            penBrush.Dispose();
            png_font.Dispose();
        }

        #endregion AI识别区

        #region 托盘菜单

        private void ntfMenu_Click(object sender, EventArgs e)
        {
            // A tray menu click does the same as picChangeWin_Click.
            picChangeWin_Click(sender, e);
        }

        #endregion 托盘菜单

        #region 关于

        private void btnAbout_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog after the modal ShowDialog returns.
            using (FrmAbout frm = new FrmAbout())
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
            }
        }

        #endregion 关于

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, not from a finalizer, before the
            // base form cleans up.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
