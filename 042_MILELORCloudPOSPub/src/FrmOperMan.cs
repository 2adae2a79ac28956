/*
 * Lets the cashier pick a sales operator from a paged grid of buttons, 36 per page in rows of six,
 * loaded through BizSysOper for the branch given to the constructor. Typing an id and pressing
 * Enter filters the list, and clearing the box reloads it. Choosing a button, or a search that has
 * exactly one match in total, stores the id, name and sys_operResult in the public properties and
 * closes with DialogResult.OK. The Load handler reads a system setting into sys_val, and when it
 * is "1", Escape with nothing chosen falls back to the previous item's operator. PageIndex,
 * pageSize and rowCount are shared by the loader and the pager callbacks, so paging works from the
 * page count of the last load.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmSaleMan : FrmBaseNew
    {
        /// <summary>
        /// The setter clamps to at least 1, so setting 0 or decrementing below page 1 yields 1.
        /// </summary>
        private int PageIndex
        {
            get
            {
                return _pageIndex;
            }
            set
            {
                _pageIndex = value < 1 ? 1 : value;
            }
        }
        private int _pageIndex = 1;
        BizSysOper bizOper = new BizSysOper();
        private string saleMan_Name = string.Empty;
        private string saleMan_No = string.Empty;
        private string sys_val = string.Empty;
        private string branchNo = "0000";
        /// <summary>
        /// Total number of matches reported by the last load that returned rows.
        /// </summary>
        private int rowCount = 0;
        /// <summary>
        /// Despite its name this holds the number of pages, not rows per page; it starts at 1.
        /// </summary>
        private int pageSize = 1;
        /// <param name="_saleMan_Name">上个商品经手人姓名</param>
        /// <param name="_saleMan_No">上个商品经手人编号</param>
        public FrmSaleMan(string _saleMan_Name = "", string _saleMan_No = "", string _branchNo = "0000")
        {
            // The previous item's operator is used only for the Escape fallback and the hint
            // label, and only when sys_val is "1".
            saleMan_Name = _saleMan_Name;
            saleMan_No = _saleMan_No;
            branchNo = _branchNo;
            InitializeComponent();
        }

        /// <summary>
        /// The fallback needs all of these: sys_val "1", no operator chosen yet, and a non-blank
        /// previous id and name. On that path Sys_OperResult is not assigned, so callers should
        /// read saleMan and saleManName.
        /// </summary>
        private void btnEsc_Click(object sender, EventArgs e)
        {
            //如果系统必须输入营业员且说明在选择营业员的时候按ESC 但这时没有输入营业员编号。默认该商品上个营业员
            if (sys_val == "1" && string.IsNullOrWhiteSpace(saleMan) && string.IsNullOrWhiteSpace(saleManName) && !string.IsNullOrWhiteSpace(saleMan_No) && !string.IsNullOrWhiteSpace(saleMan_Name))
            {
                saleMan = saleMan_No;
                saleManName = saleMan_Name;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                // Any other case closes without choosing an operator.
                Close();
                DialogResult = DialogResult.Cancel;
            }
        }

        private void txtSaleMan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Each new search starts again at page 1; non-blank text is sent as the sUserId
                // filter, while blank text loads the whole branch list.
                PageIndex = 1;
                if (!string.IsNullOrWhiteSpace(txtSaleMan.Text))
                    LoadSaleManLst(new UserInfo()
                    {
                        iSoftid = SysPara.softid,
                        sBranch_no = branchNo,
                        sUserId = txtSaleMan.Text,
                    });
                else
                {
                    LoadSaleManLst(new UserInfo()
                    {
                        iSoftid = SysPara.softid,
                        sBranch_no = branchNo,
                    });
                }
            }
        }

        /// <summary>
        /// 经手人
        /// </summary>
        public string saleMan { get; private set; }


        /// <summary>
        /// 经手人姓名
        /// </summary>
        public string saleManName { get; private set; }


        /// <summary>
        /// sys_oper经手人返回信息
        /// </summary>
        public sys_operResult Sys_OperResult { get; private set; }

        private void FrmOperMan_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    // Escape anywhere on the form runs the same logic as the cancel button; the
                    // null event args are never read there.
                    btnEsc_Click(sender, null);
                    break;
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            //调用软键盘软键盘
            ShowNumKeyBorard(txtSaleMan);
        }

        private void ShowNumKeyBorard(System.Windows.Forms.TextBox txtbox)
        {
            // At most one numeric keyboard is open at a time: if a form named FrmNumKeyBoard is
            // already in Application.OpenForms, no new one is created. The new one is shown owned
            // by this form and writes into the given box.
            if (Application.OpenForms["FrmNumKeyBoard"] == null)
            {
                FrmNumKeyBoard myKeyBoard = new FrmNumKeyBoard(txtbox);
                myKeyBoard.Show(this);
            }
        }

        private void FrmOperMan_Load(object sender, EventArgs e)
        {
            // If the branch has exactly one operator in total, this first load selects it and
            // closes the dialog with OK straight from Load.
            LoadSaleManLst(new UserInfo()
            {
                iSoftid = SysPara.softid,
                sBranch_no = branchNo,
                pageIndex = PageIndex,
            });
            //获取系统参数，录入商品时是否必须输入营业员是否默认为上个商品参数 （0：不输入默认为上个商品 1：必须输入）
            sys_val = BizSystem.GetValue(SysIds.PosMustInputItemNo);
            //营业员编号不为空且必须输入营业员默认上个商品营业员
            if (sys_val == "1")
            {
                if (!string.IsNullOrWhiteSpace(saleMan_Name))
                {
                    // With previous name "A" and id "07" the label reads "上个商品营业员：A，编号：07" and the
                    // red Escape hint is shown.
                    lblLastSaleMan.Text = string.Format("上个商品营业员：{0}，编号：{1}", saleMan_Name, saleMan_No);
                    lbltips.Visible = true;
                }
                else
                {
                    lblLastSaleMan.Text = "";
                    lbltips.Visible = false;
                }
            }
            else
            {
                lblLastSaleMan.Text = "";
                lbltips.Visible = false;
            }
        }

        /// <summary>
        /// Rebuilds the button grid for one page. Any exception is logged and swallowed, which can
        /// leave the list already cleared and empty.
        /// </summary>
        private void LoadSaleManLst(UserInfo userInfo)
        {
            try
            {
                userInfo.pageSize = 36;  //每页显示36条信息
                DataTable dt = bizOper.GetSaleManLst(userInfo);
                int left = 12;
                int top = 31;
                int c = 0;
                // Walks backwards because disposing a control removes it from its parent's
                // Controls, which would shift the indexes of a forward loop.
                for (int i = grpLst.Controls.Count - 1; i >= 0; i--)
                    grpLst.Controls[i].Dispose();
                grpLst.Controls.Clear();
                uImgItemPage.Visible = false;
                Bntex bt = null;
                // With no rows the list is left empty and the pager hidden, and rowCount and
                // pageSize keep their previous values.
                if (dt != null && dt.Rows.Count > 0)
                {
                    rowCount = bizOper.GetSaleManLstTotal(userInfo);
                    // Page count is rounded up: 37 rows at 36 per page give 37/36 = 1 with
                    // remainder 1, so 2 pages, while 72 rows give exactly 2.
                    pageSize = (rowCount % userInfo.pageSize == 0) ? rowCount / userInfo.pageSize : rowCount / userInfo.pageSize + 1;
                    // Auto-select needs a single match across the whole query, not just one row on
                    // this page: the last page of 37 rows holds one row but still shows a button.
                    if (dt.Rows.Count == 1 && rowCount == 1)
                    {
                        saleMan = Utils.ToStringEx(dt.Rows[0]["oper_id"], false);
                        saleManName = Utils.ToStringEx(dt.Rows[0]["oper_name"], false);
                        Sys_OperResult = new sys_operResult()
                        {
                            oper_id = saleMan,
                            oper_name = saleManName
                        };
                        DialogResult = DialogResult.OK;                        
                        Close();
                        return;
                    }

                    foreach (DataRow dr in dt.Rows)
                    {
                        // A new row starts at c = 6, 12 and so on, and top advances by 73, which
                        // is the 60-pixel button plus spacing. Across a row left takes the values
                        // 12, 140, 268, 396, 524 and 652.
                        if (c != 0 && c % 6 == 0)
                        {
                            left = 12;
                            top += 69 + 4;
                        }
                        // Name carries oper_id and Tag carries the sys_operResult;
                        // btnSaleMan_Click reads both back.
                        bt = new Bntex()
                        {
                            Name = Utils.ToStringEx(dr["oper_id"], false),
                            ButtonText = string.Format("[{0}]{1}", dr["oper_id"], dr["oper_name"]),
                            Size = new System.Drawing.Size(113, 60),
                            ButtonLostColor = System.Drawing.Color.FromArgb(10, 148, 255),
                            BorderColor = System.Drawing.Color.Transparent,
                            Location = new System.Drawing.Point(left, top),
                            ButtonGotColor = System.Drawing.Color.FromArgb(25, 171, 224),
                        };
                        bt.Tag = new sys_operResult()
                        {
                            oper_id = Utils.ToStringEx(dr["oper_id"], false),
                            oper_name = Utils.ToStringEx(dr["oper_name"], false)
                        };
                        bt.Click += new EventHandler(btnSaleMan_Click);
                        grpLst.Controls.Add(bt);
                        left += 113 + 15;
                        c++;
                    }
                    // The pager is shown only when the total exceeds one page, and it is given the
                    // page count and the current page.
                    if (rowCount > userInfo.pageSize)
                    {
                        uImgItemPage.Visible = true;
                        uImgItemPage.ImgCount = pageSize;
                        uImgItemPage.ImgIndex = PageIndex;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSaleMan), ex);
            }
        }

        private void btnSaleMan_Click(object sender, EventArgs e)
        {
            //经手人
            saleMan = Utils.ToStringEx(((Bntex)sender).Name, false);
            sys_operResult operResult = ((Bntex)sender).Tag as sys_operResult;
            if (operResult != null)
            {
                Sys_OperResult = operResult;
                saleManName = operResult.oper_name;//经手人姓名
            }
            else
            {
                // If the Tag is not a sys_operResult, its text is taken as the name and
                // Sys_OperResult keeps its earlier value.
                saleManName = Utils.ToStringEx(((Bntex)sender).Tag, false);//经手人姓名
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void txtSaleMan_TextChanged(object sender, EventArgs e)
        {
            //清空搜索框重新加载列表
            if (string.IsNullOrWhiteSpace(txtSaleMan.Text))
            {
                PageIndex = 1;
                LoadSaleManLst(new UserInfo()
                {
                    iSoftid = SysPara.softid,
                    sBranch_no = branchNo,
                });
            }
        }

        private void uImgItemPage_ImgPagePre()
        {
            // Moving back only happens above page 1, and the current text filter is sent again so
            // paging stays within the search results.
            if (PageIndex > 1)
            {
                PageIndex--;
                if (!string.IsNullOrWhiteSpace(txtSaleMan.Text))
                    LoadSaleManLst(new UserInfo()
                    {
                        iSoftid = SysPara.softid,
                        sBranch_no = branchNo,
                        sUserId = txtSaleMan.Text,
                        pageIndex = PageIndex,
                    });
                else
                {
                    LoadSaleManLst(new UserInfo()
                    {
                        iSoftid = SysPara.softid,
                        sBranch_no = branchNo,
                        pageIndex = PageIndex,
                    });
                }
            }
        }

        private void uImgItemPage_ImgPgeNext()
        {
            // Moving forward stops once PageIndex equals the page count computed by the last load.
            if (PageIndex != pageSize)
            {
                PageIndex += 1;
                if (!string.IsNullOrWhiteSpace(txtSaleMan.Text))
                    LoadSaleManLst(new UserInfo()
                    {
                        iSoftid = SysPara.softid,
                        sBranch_no = branchNo,
                        sUserId = txtSaleMan.Text,
                        pageIndex = PageIndex,
                    });
                else
                {
                    LoadSaleManLst(new UserInfo()
                    {
                        iSoftid = SysPara.softid,
                        sBranch_no = branchNo,
                        pageIndex = PageIndex,
                    });
                }
            }
        }
    }
}
