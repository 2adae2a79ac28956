/*
 * Lets the user build a set of remarks for an item: it merges system codes and tastes into one
 * list, shows it page by page in pnlDetail through BizTaste, and keeps the chosen remarks in a
 * key-to-name dictionary that is drawn as buttons in pnlAddInfo. On Load the form first asks the
 * SetRemarkEvent handler for the remarks already chosen, so a handler must be attached before the
 * form is shown. Grid clicks and manual entry add remarks, and clicking a remark button removes
 * it. OK hands the dictionary to ResultRemark and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.Threading;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 单注
    /// </summary>
    public partial class FrmRemark : FormBase
    {
        /// <summary>
        /// Draws the taste grid into pnlDetail and raises TasteClick and NextPage, both wired up in
        /// Load.
        /// </summary>
        BizTaste biz = new BizTaste();

        /// <summary>
        /// Items per grid page, set in Load as rows × columns − 1 from PosConfig; for example, 4
        /// rows × 5 columns gives 19.
        /// </summary>
        int iPageSize = 0;
        /// <summary>
        /// Backs every page: system codes of type "9" come first, then the tastes returned by
        /// QueryListTaste.
        /// </summary>
        List<bi_tasteParam> m_ListTasteParam = new List<bi_tasteParam>();

        //传值
        Dictionary<string, string> remarks = null;

        /// <summary>
        /// The handler returns the remarks already chosen, or null for none.
        /// </summary>
        public delegate Dictionary<string, string> SetRemarkEventHandler();

        /// <summary>
        /// 单注单点击
        /// </summary>
        public event Action<Dictionary<string, string>> ResultRemark;

        /// <summary>
        /// 注册
        /// </summary>
        public event SetRemarkEventHandler SetRemarkEvent;

        public FrmRemark()
        {
            InitializeComponent();
        }

        private void FrmRemark_Load(object sender, EventArgs e)
        {
            try
            {
                // Both handlers are attached before BindItem so that clicks and page requests from
                // the first page reach this form.
                biz.TasteClick += new Action<object, EventArgs>(bizTaste_ItemClick);
                biz.NextPage += new Action<int>(bizTaste_TastePage);
                //初始化子项目
                biz.InitItem(pnlDetail);
                //加载做法内容

                loadTasteParamDate();
                iPageSize = PosConfig.PosInstance.tasteSetup.iRow * PosConfig.PosInstance.tasteSetup.iCol - 1;
                List<bi_tasteParam> listTaste = this.GoPage(1, iPageSize);
                biz.BindItem(pnlDetail, listTaste, m_ListTasteParam.Count);

                if (pnlAddInfo.Controls != null)
                    pnlAddInfo.Controls.Clear();

                // The returned dictionary becomes the working set itself. Each entry is redrawn
                // with vali false, which skips both the duplicate check and the Add because the
                // entry is already in remarks.
                remarks = SetRemarkEvent();
                if (remarks != null)
                {
                    foreach (KeyValuePair<string, string> temp in remarks)
                    {
                        bi_tasteParam tasteParam = new bi_tasteParam();
                        tasteParam.taste_no = temp.Key;
                        tasteParam.taste_name = temp.Value;
                        AddTaste(tasteParam, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmRemark), ex);
            }
        }
        #region 加载做法信息


        /// <summary>
        /// A failure is logged, and the list keeps whatever was appended before it.
        /// </summary>
        private void loadTasteParamDate()
        {
            bi_tasteParam det = new bi_tasteParam();
            try
            {
                PageQueryResult<sys_codeParam> result = BizSysCode.GetSysCodeValue(SysParam.softId, "9",1);
                // Only page 1 of the system codes is read.
                if (result.iPageSize > 0)
                {
                    List<sys_codeParam> lstResult = result.LstResult;
                    if (lstResult != null && lstResult.Count > 0)
                    {
                        foreach (var d in lstResult)
                        {
                            bi_tasteParam temp = new bi_tasteParam
                            {
                                taste_no = d.code_no,
                                taste_name = d.code_value,
                                add_range = 0
                            };
                            m_ListTasteParam.Add(temp);
                        }
                    }
                }

                List<bi_tasteParam> list = biz.QueryListTaste(SysParam.softId, "01", 1);
                m_ListTasteParam.AddRange(list);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLL.BizTaste), ex);
            }
        }

        private void bizTaste_TastePage(int obj)
        {
            List<bi_tasteParam> listTaste = this.GoPage(obj, iPageSize);
            biz.BindItem(pnlDetail, listTaste, m_ListTasteParam.Count);
        }

        private List<bi_tasteParam> GoPage(int PageIndex, int iPageSize)
        {
            if (m_ListTasteParam != null && m_ListTasteParam.Count > 0)
            {
                // Page 2 with size 19 skips 19 items and takes items 20–38; a page past the end
                // gives an empty list.
                var pagedList = m_ListTasteParam.Skip((PageIndex - 1) * iPageSize).Take(iPageSize).ToList();
                return pagedList;
            }
            return new List<bi_tasteParam>();
        }

      
        #endregion

        private void bizTaste_ItemClick(object sender, EventArgs e)
        {
            //选中做法
            bi_tasteParam tasteParam = ((UserItem)sender).Taste;
            // Uses the default vali true, so a remark whose name is already chosen is ignored.
            AddTaste(tasteParam);
        }

        /// <summary>
        /// The first remark creates the dictionary. Otherwise, with vali set, a remark with a name
        /// already present is ignored (names are compared, not keys), and an existing key makes Add
        /// throw, which is caught and logged without a redraw. Every call that gets past these
        /// checks rebuilds all the remark buttons from remarks.
        /// </summary>
        public void AddTaste(bi_tasteParam taste, bool vali = true)
        {
            try
            {
                if (remarks == null && taste != null)
                {
                    remarks = new Dictionary<string, string>();
                    remarks.Add(taste.taste_no, taste.taste_name);
                }
                else
                {
                    if (vali)
                    {
                        foreach (var item in remarks)
                        {
                            if (taste.taste_name == item.Value)
                                return;
                        }
                        remarks.Add(taste.taste_no, taste.taste_name);
                    }
                }

                int startPoint_x = 5;
                int startPoint_y = 2;

                // The old buttons are collected before Clear because Clear only detaches them, and
                // they are disposed with their fonts afterwards.
                List<ButtonEx> oldButtons = pnlAddInfo.Controls.OfType<ButtonEx>().ToList();
                pnlAddInfo.Controls.Clear();
                foreach (ButtonEx oldButton in oldButtons)
                    DisposeButton(oldButton);
                foreach (var re in remarks)
                {
                    ButtonEx btn_TypeInfo = new ButtonEx();
                    btn_TypeInfo.BtnStyle = ButtonEx.ButtonStyle.Orange;
                    btn_TypeInfo.ButtonGotColor = Color.FromArgb(72, 133, 215);
                    btn_TypeInfo.ButtonLostColor = Color.FromArgb(104, 164, 245);
                    btn_TypeInfo.BorderType= DockStyle.Fill;
                    btn_TypeInfo.ForeFont = new Font("宋体",10F);
                    btn_TypeInfo.ForeColor = Color.Black;
                    btn_TypeInfo.ButtonText = re.Value;
                    // The key is kept in Tag so bizTaste_EscTaste can find which entry to drop.
                    btn_TypeInfo.Tag = re.Key;
                    btn_TypeInfo.CornerRadius = 8;
                    btn_TypeInfo.Location = new Point(startPoint_x, startPoint_y);
                    btn_TypeInfo.Click += new EventHandler(bizTaste_EscTaste);
                    btn_TypeInfo.Height = pnlAddInfo.Height - 4;
                    // Each button is pnlAddInfo.Width / 10 − 1 wide, so 634 gives 62 and x runs 5,
                    // 67, 129…; ten buttons fit in the panel.
                    startPoint_x += btn_TypeInfo.Width = pnlAddInfo.Width / 10 - 1;
                    pnlAddInfo.Controls.Add(btn_TypeInfo);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmTaste), ex);
            }
        }

        /// <summary>
        /// ForeFont is read before Dispose because each remark button owns the Font created for it
        /// in AddTaste.
        /// </summary>
        private void DisposeButton(ButtonEx btn)
        {
            var btnFont = btn.ForeFont;
            btn.Dispose();
            if (btnFont != null)
                btnFont.Dispose();
        }


        public void bizTaste_EscTaste(object sender, EventArgs e)
        {
            try
            {
                // The sender is detached first so the redraws below do not dispose it while its
                // own Click is still running; its disposal is queued with BeginInvoke until the
                // handler returns.
                pnlAddInfo.Controls.Remove((ButtonEx)sender);
                List<KeyValuePair<string, string>> temp = remarks.Where(p => p.Key != ((ButtonEx)sender).Tag.ToStringEx()).ToList();
                // remarks stays non-null but empty, so each AddTaste below takes the vali branch
                // and re-adds its entry, redrawing the panel once per remaining remark.
                remarks.Clear();
                if (temp != null && temp.Count > 0)
                {
                    foreach (var item in temp)
                    {
                        bi_tasteParam tasteParam = new bi_tasteParam();
                        tasteParam.taste_no = item.Key;
                        tasteParam.taste_name = item.Value;
                        AddTaste(tasteParam);
                    }
                }
                ButtonEx escButton = (ButtonEx)sender;
                this.BeginInvoke(new Action(() => DisposeButton(escButton)));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmTaste), ex);
            }
        }


        /// <summary>
        /// Closes without raising ResultRemark.
        /// </summary>
        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // remarks is still null here if the handler returned null and nothing was picked.
            if (ResultRemark != null)
            {
                ResultRemark(remarks);
            }
            List<ButtonEx> shownButtons = pnlAddInfo.Controls.OfType<ButtonEx>().ToList();
            pnlAddInfo.Controls.Clear();
            foreach (ButtonEx shownButton in shownButtons)
                DisposeButton(shownButton);
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void btnTasteAdd_Click(object sender, EventArgs e)
        {
            bi_tasteParam tasteParam = new bi_tasteParam();
            // Every manual remark uses the key "A00", so a second one while another is selected
            // fails in Dictionary.Add and is only logged. Empty text is still added, with an empty
            // name.
            tasteParam.taste_no = "A00";
            tasteParam.taste_name = txtSelfAdd.Text.Trim();
            AddTaste(tasteParam);
        }

        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            // This blocks the UI thread for 300 ms before the keyboard is toggled.
            Thread.Sleep(300);

            // Works as a toggle: an open keyboard is closed and not shown again.
            if (FrmKeyBorad())
                return;

            ShowKeyBorard.ShowKeyborad(this, txtSelfAdd, 0, 8);
        }

        public bool FrmKeyBorad()
        {
            // The keyboard is found by form name in Application.OpenForms.
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();

                return true;
            }
            else
                return false;
        }
    }
}
