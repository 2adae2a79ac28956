/*
 * Lays this form out for the height of the screen it sits on, sets its fonts, closes a wait dialog
 * from any thread, redraws the preview panel when a checkbox changes, and disposes the form's
 * components. The layout handler picks one of two height bands and sets fixed sizes and positions
 * for the form, its panels, its grid and its buttons. Both bands take their fonts from
 * ResizedFont, which reuses a font that already matches. Each path through the handler ends by
 * repainting pnlShow.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.Printer.BLL;
using MILELOR.Food.Model;
using MILELOR.Food.Printer.Device;
using MILELOR.Food.ControlEx;
using MILELOR.Utility;

namespace MILELOR.Food.Printer
{
    public partial class FrmPosStyleSet : FrmBase
    {
        /// <summary>
        /// Closes the wait dialog on this form's thread, through Invoke when the caller is on
        /// another thread. Any exception is logged and swallowed, so callers never see a failure.
        /// </summary>
        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                if (frmwait.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        if (frmwait != null)
                        {
                            frmwait.Close();
                        }
                    }));
                }
                else
                {
                    if (frmwait != null)
                    {
                        frmwait.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #region 界面自适应
        /// <summary>
        /// Screens up to 600 pixels high get the 800x600 layout, and screens of 601 to 800 get
        /// 1024x800. Taller screens keep their layout and only get a repaint. Setting Height and
        /// Width here can raise this handler again, but the second pass lands in the same band and
        /// sets the same values.
        /// </summary>
        private void FrmPosStyleSet_SizeChanged(object sender, EventArgs e)
        {
            int screenheight = Screen.FromControl(this).Bounds.Height;
            int screenWidth = Screen.FromControl(this).Bounds.Width;

            if (screenheight <= 600)
            {
                this.pnlLeft.Width = 160;
                this.grpShow.Width = 200;
                grpTitle.Height = 120;
                grpDetail.Height = 120;
                grpbottom.Height = 120;

                this.Height = 600;
                this.Width = 800;
                // The grid needs at least three columns, or this indexer throws.
                dgvList.Columns[1].Width = 60;
                dgvList.Columns[2].Width = 60;
                // A new Font is created from the current family only when the size differs, so only
                // the size changes and the family is kept.
                dgvList.Font = ResizedFont(dgvList.Font, 8);
                // Each row of buttons starts at x = 3, and each next button starts at the previous
                // left edge plus its width plus a gap. In this band butDownload is at 3 + 70 + 5 =
                // 78 and btnDle is at 66 + 60 + 3 = 129.
                panelEx2.Left = 3;
                
                #region 按钮

                butUpload.Width = 70;
                butUpload.ForeFont = ResizedFont(butUpload.ForeFont, 6);
                butUpload.Location = new System.Drawing.Point(3, butUpload.Location.Y);

                butDownload.Width = 70;
                butDownload.ForeFont = ResizedFont(butDownload.ForeFont, 6);
                butDownload.Location = new System.Drawing.Point(78, butDownload.Location.Y);

                btnInport.Width = 80;
                btnInport.ForeFont = ResizedFont(btnInport.ForeFont, 6);
                btnInport.Location = new System.Drawing.Point(3, btnInport.Location.Y);

                btnReset.Width = 80;
                btnReset.ForeFont = ResizedFont(btnReset.ForeFont, 6);
                btnReset.Location = new System.Drawing.Point(86, btnReset.Location.Y);

                btnNew.Width = 60;
                btnNew.ForeFont = ResizedFont(btnNew.ForeFont, 6);
                btnNew.Location = new System.Drawing.Point(3, btnNew.Location.Y);

                btnSave.Width = 60;
                btnSave.ForeFont = ResizedFont(btnSave.ForeFont, 6);
                btnSave.Location = new System.Drawing.Point(66, btnSave.Location.Y);

                btnDle.Width = 60;
                btnDle.ForeFont = ResizedFont(btnDle.ForeFont, 6);
                btnDle.Location = new System.Drawing.Point(129, btnDle.Location.Y);
                #endregion
            }
            else if (600 < screenheight && screenheight <= 800)
            {
                this.pnlLeft.Width = 260;
                this.grpShow.Width = 300;
                grpTitle.Height = 180;
                grpDetail.Height = 180;
                grpbottom.Height = 180;

                this.Height = 800;
                this.Width = 1024;
                dgvList.Columns[1].Width = 100;
                dgvList.Columns[2].Width = 100;
                dgvList.Font = ResizedFont(dgvList.Font, 9);
                panelEx2.Left = 3;
                 
                #region 按钮

                butUpload.Width = 80;
                butUpload.ForeFont = ResizedFont(butUpload.ForeFont, 8);
                butUpload.Location = new System.Drawing.Point(3, butUpload.Location.Y);

                butDownload.Width = 80;
                butDownload.ForeFont = ResizedFont(butDownload.ForeFont, 8);
                // With 80-pixel buttons, butDownload is at 3 + 80 + 5 = 88, and btnReset follows a
                // 100-pixel btnInport at 3 + 100 + 3 = 106.
                butDownload.Location = new System.Drawing.Point(88, butDownload.Location.Y);

                btnInport.Width = 100;
                btnInport.ForeFont = ResizedFont(btnInport.ForeFont, 8);
                btnInport.Location = new System.Drawing.Point(3, btnInport.Location.Y);

                btnReset.Width = 100;
                btnReset.ForeFont = ResizedFont(btnReset.ForeFont, 8);
                btnReset.Location = new System.Drawing.Point(106, btnReset.Location.Y);

                btnNew.Width = 80;
                btnNew.ForeFont = ResizedFont(btnNew.ForeFont, 8);
                btnNew.Location = new System.Drawing.Point(3, btnNew.Location.Y);

                btnSave.Width =  80;
                btnSave.ForeFont = ResizedFont(btnSave.ForeFont, 8);
                btnSave.Location = new System.Drawing.Point(86, btnSave.Location.Y);

                btnDle.Width = 80;
                btnDle.ForeFont = ResizedFont(btnDle.ForeFont, 8);
                btnDle.Location = new System.Drawing.Point(169, btnDle.Location.Y);
                
                #endregion
            }
            this.pnlShow.Refresh();
        }

        /// <summary>
        /// Returns the same instance only when the font already has this size, Regular style and
        /// Point units. Otherwise it builds a new font from the same family, which is always
        /// Regular and in points, so a bold font comes back regular.
        /// </summary>
        private static System.Drawing.Font ResizedFont(System.Drawing.Font font, float size)
        {
            if (font.Size == size && font.Style == System.Drawing.FontStyle.Regular && font.Unit == System.Drawing.GraphicsUnit.Point)
            {
                return font;
            }
            return new System.Drawing.Font(font.FontFamily, size);
        }
        #endregion

        private void chkSomeColNameQty_CheckedChanged(object sender, EventArgs e)
        {
            // When isRefresh is false the checkbox change is kept but the preview is not redrawn.
            if (isRefresh == true)
            {
                this.pnlShow.Refresh();
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on an explicit Dispose, not from
            // the finalizer. The base call runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
