/*
 * Loads the receipt font settings from TicketStyle.json beside the executable, shows them on three
 * sample labels, and writes them back on save. On load, the JSON is read into a TicketFont, and
 * any font it lacks gets a default. Each font button opens a FontDialog seeded from its label's
 * font and puts the chosen font back on that label. The labels hold the working state between load
 * and save.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.Repository;
using MILELOR.Cloud.Service;
using MILELOR.Pay;
using MILELOR.Utility;
using System;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmFontStyleSet : FrmBaseNew
    {
        /// <summary>
        /// 应用程序路径
        /// </summary>
        public string AppPath
        {
            // Takes everything before the last backslash of the executable path, e.g.
            // C:\POS\pos.exe gives C:\POS.
            get
            {
                string sfullFile = CurProc.ExeName;
                string sfullPath = sfullFile.Substring(0, sfullFile.LastIndexOf("\\"));
                return sfullPath;
            }
        }
        /// <summary>
        /// Static, so all instances share the path set by the most recent constructor.
        /// </summary>
        private static string StyleFile = string.Empty;
        public FrmFontStyleSet()
        {
            InitializeComponent();
            StyleFile = Path.Combine(AppPath, "TicketStyle.json");
        }

        private void FrmFontStyleSet_Load(object sender, EventArgs e)
        {
            Title = "字体设置";
            try
            {
                TicketFont Tfont = new TicketFont();
                // A missing file and JSON that deserializes to null both leave an empty
                // TicketFont.
                if (File.Exists(StyleFile))
                {
                    Tfont = JsonHelp.ToObject<TicketFont>(File.ReadAllText(StyleFile));
                    if (Tfont == null)
                        Tfont = new TicketFont();
                }
                // Defaults fill each slot on its own, e.g. a file holding only BigFont keeps it
                // and gets 12pt and 8.8pt defaults for the other two.
                if (Tfont.BigFont == null)
                {
                    Tfont.BigFont = new Font("宋体", 14f, FontStyle.Bold);
                }
                if (Tfont.MiddleFont == null)
                {
                    Tfont.MiddleFont = new Font("宋体", 12f, FontStyle.Bold);
                }
                if (Tfont.SmallFont == null)
                {
                    Tfont.SmallFont = new Font("宋体", 8.8f, FontStyle.Bold);
                }
                lblBigFont.Font = Tfont.BigFont;
                lblMid.Font = Tfont.MiddleFont;
                lblsmall.Font = Tfont.SmallFont;
            }
            catch (Exception ex)
            {
                // On failure the labels keep their designer fonts and nothing is shown to the
                // user.
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnBigFont_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks, so the label is updated only after the dialog closes.
            FontDialog fd = new FontDialog();
            fd.Font = lblBigFont.Font;
            fd.ShowDialog();
            lblBigFont.Font = fd.Font;
        }

        private void btnMidFont_Click(object sender, EventArgs e)
        {
            FontDialog fd = new FontDialog();
            fd.Font = lblMid.Font;
            fd.ShowDialog();
            lblMid.Font = fd.Font;
        }

        private void btnSmallFont_Click(object sender, EventArgs e)
        {
            FontDialog fd = new FontDialog();
            fd.Font = lblsmall.Font;
            fd.ShowDialog();
            lblsmall.Font = fd.Font;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The whole file is rebuilt from the three labels and overwritten on each save.
                TicketFont Tfont = new TicketFont();
                Tfont.BigFont = lblBigFont.Font;
                Tfont.MiddleFont = lblMid.Font;
                Tfont.SmallFont = lblsmall.Font;
                string style = JsonHelp.ToString(Tfont);
                File.WriteAllText(StyleFile, style);
                MessageBoxEx.Show("保存成功", "", false);
            }
            catch (Exception ex)
            {
                // Errors are both logged and shown, and the file may be left unwritten.
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show(ex.Message, "", false);

            }
        }
    }
}
