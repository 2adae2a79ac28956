/*
 * Lets the user pick tastes and cooking methods, either for one dish or from the general list, and
 * hands the chosen set back to the caller. On Load the BizTaste events are wired, the type and
 * item panels are filled, and any tastes passed to the constructor are added. Each pick goes
 * through AddTaste into the shared TasteInfo list, and the chips in pnlAddTasteInfo plus the total
 * in lblPrice are rebuilt from that list. Clicking a chip removes that taste. OK raises
 * ResultTasteInfo with the list and the dish id; Cancel or Escape closes without raising it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Base;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 口味做法
    /// </summary>
    public partial class FrmTaste : FormBase
    {
        /// <summary>
        /// Tastes selected before the form opened. They are replayed through AddTaste on Load, and
        /// a null value skips that step.
        /// </summary>
        List<bi_tasteParam> tastelist = null;

        /// <summary>
        /// When greater than zero, every list query goes to BizItemTaste with this dish id.
        /// Otherwise BizTaste loads the general taste list.
        /// </summary>
        int item_id = -1;
        public FrmTaste(List<bi_tasteParam> _tastelist, int item_id = -1)
        {
            InitializeComponent();
            tastelist = _tastelist;
            this.item_id = item_id;
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Current taste category, starting at "01". It is replaced by the Tag of a clicked type
        /// button, and the paging and reset handlers reuse it.
        /// </summary>
        string taste_type = "01";//口味类型

        BizTaste biz = new BizTaste();
        BizItemTaste bizItem = new BizItemTaste();

        /// <summary>
        /// Raised only from btnOk_Click. It receives the TasteInfo list object itself, not a copy,
        /// along with item_id.
        /// </summary>
        public event Action<List<bi_tasteParam>, int> ResultTasteInfo;

        /// <summary>
        /// Selected tastes in chip display order. AddTaste keeps the list free of duplicate
        /// taste_name values.
        /// </summary>
        List<bi_tasteParam> TasteInfo = new List<bi_tasteParam>();

        private void btnOk_Click(object sender, EventArgs e)
        {

            if (ResultTasteInfo != null)
            {
                ResultTasteInfo(TasteInfo, item_id);
            }
            // The chips are cleared before closing, but TasteInfo is left as is, so the list
            // handed to subscribers stays intact.
            pnlAddTasteInfo.Controls.Clear();
            this.Close();
        }
        /// <summary>
        /// 做法手动添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTasteAdd_Click(object sender, EventArgs e)
        {

            // An entry with taste_no "-5" already in the list blocks a second one, which the
            // message describes as the handwritten entry.
            bi_tasteParam tastex = TasteInfo.Find(x => x.taste_no == "-5");
            if (tastex != null)
            {
                MessageBoxEx.Show("手写做法只能存在一个，不能设置多个！");
                return;
            }
            // The chip count equals TasteInfo.Count after each rebuild, so this caps the selection
            // at 10.
            if (pnlAddTasteInfo.Controls.Count >= 10)
            {
                MessageBoxEx.Show("口味、做法最多选择10种");
                return;
            }
            // The dialog reports its result through ResultTaste, which goes to AddTaste. The
            // dialog is disposed once ShowDialog returns.
            FrmTasteAdd f = new FrmTasteAdd();
            f.ResultTaste += new Action<bi_tasteParam>(trlTaste_ResultTaste);
            f.ShowDialog();
            f.Dispose();

        }


        public void trlTaste_ResultTaste(bi_tasteParam taste)
        {
            AddTaste(taste);
        }

        private void FrmTaste_Load(object sender, EventArgs e)
        {
            // The handlers are attached before the panels are filled, so the buttons created by
            // InitItem and InitType report back to this form.
            biz.BtnTypeClick += BtnType_Click;
            biz.TasteClick += bizTaste_ItemClick;
            biz.NextPage += bizTaste_TastePage;

            biz.InitItem(pnlTasteDetail);

            biz.InitType(pnlType);
            // This branch appears in every query handler. A dish id switches to that dish's own
            // taste list, and the query starts at page 1.
            if (item_id > 0)
                bizItem.Select(pnlTasteDetail, SysParam.softId, item_id, 1, taste_type);
            else
                biz.Select(pnlTasteDetail, SysParam.softId, taste_type, 1);

            if (tastelist != null)
            {
                foreach (var ltaste in tastelist)
                {
                    AddTaste(ltaste);
                }
            }
        }

        private void BtnType_Click(object sender, EventArgs e)
        {
            // The type button's Tag carries the category code, and the list goes back to page 1.
            taste_type = ((BtnState)sender).Tag.ToStringEx();
            if (item_id > 0)
                bizItem.Select(pnlTasteDetail, SysParam.softId, item_id, 1, taste_type);
            else
                biz.Select(pnlTasteDetail, SysParam.softId, taste_type, 1);
        }

        /// <summary>
        /// This and the type handler reset to page 1; paging and these buttons use the dish's own
        /// list when a dish id was given.
        /// </summary>
        private void btnZuofa_Click(object sender, EventArgs e)
        {
            if (item_id > 0)
                bizItem.Select(pnlTasteDetail, SysParam.softId, item_id, 1, taste_type);
            else
                biz.Select(pnlTasteDetail, SysParam.softId, taste_type, 1);
        }

        /// <summary>
        /// obj is the page number requested by BizTaste, and the current taste_type is kept.
        /// </summary>
        private void bizTaste_TastePage(int obj)
        {
            if (item_id > 0)
                bizItem.Select(pnlTasteDetail, SysParam.softId, item_id, obj, taste_type);
            else
                biz.Select(pnlTasteDetail, SysParam.softId, taste_type, obj);
        }
        /// <summary>
        /// 口味、做法选中事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bizTaste_ItemClick(object sender, EventArgs e)
        {
            // The limit is checked here and in the handwritten path only. AddTaste itself does not
            // enforce it, so tastes preset by the constructor are never capped.
            if (pnlAddTasteInfo.Controls.Count >= 10)
            {
                MessageBoxEx.Show("口味、做法最多选择10种");
                return;
            }

            bi_tasteParam taste = ((UserItem)sender).Taste;
            if (taste != null)
                AddTaste(taste);
        }
        /// <summary>
        /// 选中口味做法
        /// </summary>
        /// <param name="taste"></param>
        public void AddTaste(bi_tasteParam taste)
        {
            try
            {
                // org_range is copied from add_range on every call, including the re-adds done
                // during removal.
                taste.org_range = taste.add_range;
                if (TasteInfo.Count <= 0 && taste != null)
                {
                    TasteInfo.Add(taste);
                }
                else
                {
                    // A taste whose name is already selected is ignored without a redraw.
                    for (int i = 0; i < TasteInfo.Count; i++)
                    {
                        if (taste.taste_name == TasteInfo[i].taste_name)
                            return;
                    }
                    TasteInfo.Add(taste);
                }
                int left = 5;
                int top = 2;

                decimal? tprice = 0.0m;
                // Every chip is rebuilt from TasteInfo. The old chips and the fonts each one was
                // given are disposed so they do not pile up.
                var oldChips = pnlAddTasteInfo.Controls.Cast<Control>().ToList();
                pnlAddTasteInfo.Controls.Clear();
                foreach (var old in oldChips)
                {
                    ButtonEx oldBtn = old as ButtonEx;
                    Font oldFont = oldBtn != null ? oldBtn.ForeFont : null;
                    old.Dispose();
                    if (oldFont != null) oldFont.Dispose();
                }
                foreach (var ptaste in TasteInfo)
                {
                    ButtonEx ex = new ButtonEx();
                    ex.BtnStyle = ButtonEx.ButtonStyle.PngButton;
                    ex.ButtonGotColor = Color.FromArgb(72, 133, 215);
                    ex.ButtonLostColor = Color.FromArgb(104, 164, 245);
                    ex.BorderType = System.Windows.Forms.DockStyle.Fill;
                    ex.ForeFont = new Font("宋体", 10f);
                    ex.ForeColor = Color.Black;
                    // Example: a taste named "Spicy" with add_range 2 shows as "Spicy(2.00)".
                    ex.ButtonText = ptaste.taste_name + "(" + ptaste.add_range.ToStrForMat("0.00") + ")";
                    // The taste_no in Tag is what bizTaste_EscTaste matches on when the chip is
                    // clicked.
                    ex.Tag = ptaste.taste_no;
                    ex.CornerRadius = 8;
                    ex.Location = new Point(left, top);
                    ex.Click += bizTaste_EscTaste;
                    ex.Height = pnlAddTasteInfo.Height - 4;
                    // The width is a tenth of the panel minus 1. For a 624-wide panel that is 61,
                    // so chips sit at x=5, 66, 127 and so on, and ten of them end at 615.
                    left += ex.Width = pnlAddTasteInfo.Width / 10 - 1;
                    pnlAddTasteInfo.Controls.Add(ex);
                    // The running total of add_range values is shown after each chip, so the label
                    // ends up with the full sum.
                    tprice = tprice + ptaste.add_range;
                    lblPrice.Text = tprice.ToStrForMat("0.00");

                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmTaste), ex);
            }
        }

        /// <summary>
        /// 清除已经选的的口味
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void bizTaste_EscTaste(object sender,EventArgs e)
        {
            try
            {
                pnlAddTasteInfo.Controls.Remove((ButtonEx)sender);
                
                // Every entry with the clicked chip's taste_no is dropped. TasteInfo is then
                // emptied and refilled through AddTaste, which rebuilds the chips and the total.
                var tasteInfoList = TasteInfo.Where(p => p.taste_no != ((ButtonEx)sender).Tag.ToStringEx()).ToList();
                TasteInfo.Clear();
                if (tasteInfoList != null && tasteInfoList.Count > 0)
                {
                    foreach (var ptaste in tasteInfoList)
                    {
                        AddTaste(ptaste);
                    }
                }
                else
                    lblPrice.Text="0.00";
            }
            catch(Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmTaste), ex);
            }
            
        }

        private void btnKouwei_Click(object sender, EventArgs e)
        {
            if (item_id > 0)
                bizItem.Select(pnlTasteDetail, SysParam.softId, item_id, 1, taste_type);
            else
                biz.Select(pnlTasteDetail, SysParam.softId, taste_type, 1);
        }

        /// <summary>
        /// Enter acts as OK and Escape as Cancel.
        /// </summary>
        private void FrmTaste_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnOk_Click(sender,e);

            if (e.KeyCode == Keys.Escape)
                btnEsc_Click(sender,e);
        }

    }
}
