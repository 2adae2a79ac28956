/*
 * Lets the user pick a table's sale sheet number from a list loaded from the server and hands it
 * back to the caller. On load and on refresh, GetDeskRoom_StatusList replaces m_lstRoomStatus with
 * the server result, and BindDeskStatusData shows one page of it, newest open_time first.
 * PageIndexW and PageCountW are shared by the paging buttons and the page label. Confirming, by
 * the OK button or a double-click, raises EventResulSheetNo with the selected row's sheet number,
 * stores it in m_sheet_no and sets DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.ResourcesEx.Properties;
using MILELOR.SrvProxy;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
	public class FrmVipIntegralConSale : FormBase
	{
		public FrmVipIntegralConSale()
		{
			this.InitializeComponent();
		}

		public PosSaleParam m_posSaleCon { get; set; }

		public event Action<PosSaleParam> EventResulPosSaleInfo;

		public event Action<string> EventResulSheetNo;

		private void FrmVipIntegralConSale_Load(object sender, EventArgs e)
		{
			// Only the designer columns are shown, each bound through its DataPropertyName.
			// m_sheet_no is cleared after the first fetch, so it stays null unless a later OK
			// succeeds.
			this.dataGridView1.AutoGenerateColumns = false;
			this.lblRefresh_Click(null, null);
			this.m_sheet_no = null;
		}

		private void butPreviousPageW_Click(object sender, EventArgs e)
		{
			// The index is changed first and then clamped back to 1, so going below page 1 shows a
			// message and keeps the grid as it is.
			this.PageIndexW--;
			if (this.PageIndexW < 1)
			{
				this.PageIndexW = 1;
				MessageBoxEx.Show("当前已经是最小页！");
				return;
			}
			this.BindDeskStatusData(this.PageIndexW);
		}

		private void ButNextPageW_Click(object sender, EventArgs e)
		{
			// Same clamp at the upper end: going past PageCountW resets the index to the last page
			// without rebinding.
			this.PageIndexW++;
			if (this.PageIndexW > this.PageCountW)
			{
				this.PageIndexW = this.PageCountW;
				MessageBoxEx.Show("当前已经是最大页！");
				return;
			}
			this.BindDeskStatusData(this.PageIndexW);
		}

		private void PageNumberShowW()
		{
			// Invoke runs the update on the label's UI thread, which needs the label's handle to
			// exist already.
			this.labelEx5.Invoke(new ThreadStart(delegate
			{
				if (this.PageCountW == 0)
				{
					this.labelEx5.Text = 0.ToString() + "/" + this.PageCountW.ToString();
					return;
				}
				this.labelEx5.Text = this.PageIndexW.ToString() + "/" + this.PageCountW.ToString();
			}));
		}

		private void BindDeskStatusData(int PageIndex)
		{
			if (this.m_lstRoomStatus != null && this.m_lstRoomStatus.Count > 0)
			{
				// Rounds up, so a partial last page still counts: for example 15 rows with
				// PageSize 7 gives Ceiling(2.14), which is 3 pages.
				this.PageCountW = Convert.ToInt32(Math.Ceiling((double)this.m_lstRoomStatus.Count / Convert.ToDouble(this.PageSize)));
				this.PageNumberShowW();
				// Sorts newest open_time first, then skips (PageIndex - 1) * PageSize rows and
				// takes PageSize. With 15 rows, page 3 skips 14 and shows the single oldest row.
				List<bi_deskroom_statusParam> list = (from x in (from x in this.m_lstRoomStatus
				orderby x.open_time descending
				select x).Skip((PageIndex - 1) * this.PageSize)
				select x).Take(this.PageSize).ToList<bi_deskroom_statusParam>();
				this.dataGridView1.DataSource = null;
				this.dataGridView1.DataSource = list;
				return;
			}
			// With no cached rows the grid is emptied, and the page label and PageCountW are not
			// touched.
			this.dataGridView1.DataSource = null;
		}

		private void labelEx2_Click(object sender, EventArgs e)
		{
			// The search button and the Enter key both go back to page 1 of the cached list; the
			// text box's text is not read here.
			this.PageIndexW = 1;
			this.BindDeskStatusData(this.PageIndexW);
		}

		private void txtDesk_noW_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.labelEx2_Click(null, null);
			}
		}

		private void txtDesk_noW_Leave(object sender, EventArgs e)
		{
			// While the form is hidden, focus changes are ignored. A blank box gets the grey
			// placeholder text back.
			if (!base.Visible)
			{
				return;
			}
			TextBoxEx textBoxEx = (TextBoxEx)sender;
			if (string.IsNullOrEmpty(textBoxEx.Text.Trim()))
			{
				textBoxEx.ForeColor = Color.FromArgb(183, 181, 180);
				textBoxEx.Text = "桌台号";
			}
		}

		private void txtDesk_noW_Enter(object sender, EventArgs e)
		{
			if (!base.Visible)
			{
				return;
			}
			TextBoxEx textBoxEx = (TextBoxEx)sender;
			// Only the exact placeholder is cleared, so text the user typed stays when the box
			// gains focus again.
			if (textBoxEx.Text == "桌台号")
			{
				textBoxEx.Text = string.Empty;
			}
			textBoxEx.ForeColor = Color.Black;
		}

		private void buttonForImage1_Click(object sender, EventArgs e)
		{
			// Blocks the UI thread for 300 ms. Then a press acts as a toggle: it closes an open
			// keyboard form, or else opens one for txtDesk_noW.
			Thread.Sleep(300);
			if (!this.FrmKeyBorad())
			{
				ShowKeyBorard.ShowKeyborad(this, this.txtDesk_noW, 0, 8);
			}
		}

		private void lblRefresh_Click(object sender, EventArgs e)
		{
			this.PageIndexW = 1;
			this.GetDeskRoom_StatusList();
			this.BindDeskStatusData(this.PageIndexW);
		}

		public bool FrmNumKeyBoardClose()
		{
			// Looks the form up by its Name in Application.OpenForms. Returns true only when such
			// a form was open and has been closed.
			if (Application.OpenForms["FrmNumKeyBoard"] != null)
			{
				Application.OpenForms["FrmNumKeyBoard"].Close();
				return true;
			}
			return false;
		}

		public bool FrmKeyBorad()
		{
			if (Application.OpenForms["FrmKeyBorad"] != null)
			{
				Application.OpenForms["FrmKeyBorad"].Close();
				return true;
			}
			return false;
		}

		public void GetDeskRoom_StatusList()
		{
			bi_deskroom_statusParam bi_deskroom_statusParam = new bi_deskroom_statusParam();
			try
			{
				this.m_lstRoomStatus = null;
				bi_deskroom_statusParam.softid = SysParam.softId;
				bi_deskroom_statusParam.iPageIndex = -1;
				bi_deskroom_statusParam.iPageSize = -1;
				bi_deskroom_statusParam.bizType = BizType.Sale_RetailingOrderBrowse;
				bi_deskroom_statusParam.branch_jg = SysParam.BranchNo;
				PageQueryResult<bi_deskroom_statusParam> pageQueryResult = PosProxy.WebRequestQuery<bi_deskroom_statusParam>(pubQueryModel.GetDeskRoomStatus, bi_deskroom_statusParam);
				if (pageQueryResult != null && pageQueryResult.LstResult != null && pageQueryResult.LstResult.Count >= 0)
				{
					List<bi_deskroom_statusParam> lstResult = pageQueryResult.LstResult;
					if (lstResult != null && lstResult.Count > 0)
					{
						// The list was cleared before the query, so an empty or failed result
						// leaves no tables to show.
						this.m_lstRoomStatus = lstResult.FindAll((bi_deskroom_statusParam x) => x.desk_status != "" || x.desk_status != string.Empty);
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and not shown; the grid then shows no rows.
				Log.WriteLog(base.GetType(), ex);
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			this.dataGridView1.EndEdit();
			// With no current row, nothing happens and DialogResult stays unchanged.
			if (this.dataGridView1.CurrentRow == null)
			{
				return;
			}
			try
			{
				// Reads the cell through the column Name "sheet_no" set in InitializeComponent. A
				// null cell value throws here, and the catch then sets Cancel.
				string text = this.dataGridView1.CurrentRow.Cells["sheet_no"].Value.ToString();
				if (this.EventResulSheetNo != null)
				{
					// Subscribers get the sheet number before DialogResult is set.
					this.EventResulSheetNo(text);
				}
				this.m_sheet_no = text;
				base.DialogResult = DialogResult.OK;
				PageQueryResult<PosSaleParam> sale = this.bizsale.GetSale(SysParam.softId, text);
			}
			catch (Exception)
			{
				base.DialogResult = DialogResult.Cancel;
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			base.Close();
		}

		private void dataGridView1_DoubleClick(object sender, EventArgs e)
		{
			this.btnOk_Click(null, null);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
			this.panelEx1 = new PanelEx(this.components);
			this.panelEx6 = new PanelEx(this.components);
			this.btnClosefrm = new ButtonEx(this.components);
			this.btnOk = new ButtonEx(this.components);
			this.labelEx5 = new LabelEx(this.components);
			this.ButNextPageW = new ButtonEx(this.components);
			this.butPreviousPageW = new ButtonEx(this.components);
			this.panelEx3 = new PanelEx(this.components);
			this.dataGridView1 = new DataGridView();
			this.sheet_no = new DataGridViewTextBoxColumn();
			this.dr_name = new DataGridViewTextBoxColumn();
			this.people_nums = new DataGridViewTextBoxColumn();
			this.open_time = new DataGridViewTextBoxColumn();
			this.Column1 = new DataGridViewTextBoxColumn();
			this.panelEx2 = new PanelEx(this.components);
			this.panelEx4 = new PanelEx(this.components);
			this.buttonForImage1 = new ButtonForImage();
			this.panelEx5 = new PanelEx(this.components);
			this.txtDesk_noW = new TextBoxEx(this.components);
			this.labelEx2 = new LabelEx(this.components);
			this.lblRefreshW = new LabelEx(this.components);
			this.pnlTitle.SuspendLayout();
			this.panelEx1.SuspendLayout();
			this.panelEx6.SuspendLayout();
			this.btnClosefrm.BeginInit();
			this.btnOk.BeginInit();
			this.ButNextPageW.BeginInit();
			this.butPreviousPageW.BeginInit();
			this.panelEx3.SuspendLayout();
			((ISupportInitialize)this.dataGridView1).BeginInit();
			this.panelEx2.SuspendLayout();
			this.panelEx4.SuspendLayout();
			this.panelEx5.SuspendLayout();
			base.SuspendLayout();
			this.pnlTitle.Size = new Size(689, 47);
			this.btnClose.Location = new Point(653, 0);
			this.lblTitle.Size = new Size(88, 25);
			this.lblTitle.Text = "桌台查询";
			this.panelEx1.BackColor = Color.FromArgb(253, 254, 255);
			this.panelEx1.BorderColor = Color.FromArgb(165, 172, 181);
			this.panelEx1.BorderType = DockStyle.None;
			this.panelEx1.Controls.Add(this.panelEx6);
			this.panelEx1.Controls.Add(this.panelEx3);
			this.panelEx1.Controls.Add(this.panelEx2);
			this.panelEx1.Dock = DockStyle.Fill;
			this.panelEx1.Location = new Point(2, 49);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new Size(689, 628);
			this.panelEx1.TabIndex = 1;
			this.panelEx6.BackColor = Color.White;
			this.panelEx6.BorderColor = Color.FromArgb(165, 172, 181);
			this.panelEx6.BorderType = DockStyle.None;
			this.panelEx6.Controls.Add(this.btnClosefrm);
			this.panelEx6.Controls.Add(this.btnOk);
			this.panelEx6.Controls.Add(this.labelEx5);
			this.panelEx6.Controls.Add(this.ButNextPageW);
			this.panelEx6.Controls.Add(this.butPreviousPageW);
			this.panelEx6.Dock = DockStyle.Bottom;
			this.panelEx6.Location = new Point(0, 536);
			this.panelEx6.Name = "panelEx6";
			this.panelEx6.Size = new Size(689, 92);
			this.panelEx6.TabIndex = 8;
			this.btnClosefrm.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnClosefrm.BorderColor = Color.FromArgb(254, 178, 69);
			this.btnClosefrm.BorderType = DockStyle.None;
			this.btnClosefrm.BtnStyle = ButtonEx.ButtonStyle.DefaultCancel;
			this.btnClosefrm.ButtonGotColor = Color.FromArgb(252, 155, 101);
			this.btnClosefrm.ButtonLostColor = Color.FromArgb(248, 123, 54);
			this.btnClosefrm.ButtonText = "取消";
			this.btnClosefrm.buttonValue = null;
			this.btnClosefrm.CornerRadius = 8;
			this.btnClosefrm.ForeColor = Color.FromArgb(255, 255, 255);
			this.btnClosefrm.ForeFont = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btnClosefrm.Grp = 2;
			this.btnClosefrm.Location = new Point(555, 21);
			this.btnClosefrm.Name = "btnClosefrm";
			this.btnClosefrm.Size = new Size(94, 50);
			this.btnClosefrm.TabIndex = 39;
			this.btnClosefrm.TabStop = false;
			this.btnClosefrm.TextAlign = ContentAlignment.MiddleCenter;
			this.btnClosefrm.UseVisualStyleBackColor = false;
			this.btnClosefrm.Click += this.btnClose_Click;
			this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOk.BorderColor = Color.FromArgb(220, 218, 218);
			this.btnOk.BorderType = DockStyle.None;
			this.btnOk.BtnStyle = ButtonEx.ButtonStyle.DefaultFrist;
			this.btnOk.ButtonGotColor = Color.FromArgb(104, 164, 245);
			this.btnOk.ButtonLostColor = Color.FromArgb(60, 125, 214);
			this.btnOk.ButtonText = "确定关联";
			this.btnOk.buttonValue = null;
			this.btnOk.CornerRadius = 8;
			this.btnOk.ForeColor = Color.FromArgb(255, 255, 255);
			this.btnOk.ForeFont = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btnOk.Grp = 2;
			this.btnOk.Location = new Point(417, 21);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new Size(94, 50);
			this.btnOk.TabIndex = 38;
			this.btnOk.TabStop = false;
			this.btnOk.TextAlign = ContentAlignment.MiddleCenter;
			this.btnOk.UseVisualStyleBackColor = false;
			this.btnOk.Click += this.btnOk_Click;
			this.labelEx5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.labelEx5.BackColor = Color.Transparent;
			this.labelEx5.BorderColor = Color.FromArgb(165, 172, 181);
			this.labelEx5.BorderType = DockStyle.None;
			this.labelEx5.Location = new Point(122, 35);
			this.labelEx5.Name = "labelEx5";
			this.labelEx5.Size = new Size(69, 21);
			this.labelEx5.TabIndex = 37;
			this.labelEx5.Text = "0/0";
			this.labelEx5.TextAlign = ContentAlignment.MiddleCenter;
			this.ButNextPageW.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.ButNextPageW.BorderColor = Color.FromArgb(254, 178, 69);
			this.ButNextPageW.BorderType = DockStyle.None;
			this.ButNextPageW.BtnStyle = ButtonEx.ButtonStyle.Green;
			this.ButNextPageW.ButtonGotColor = Color.FromArgb(238, 117, 31);
			this.ButNextPageW.ButtonLostColor = Color.FromArgb(243, 136, 61);
			this.ButNextPageW.ButtonText = "下一页";
			this.ButNextPageW.buttonValue = null;
			this.ButNextPageW.CornerRadius = 8;
			this.ButNextPageW.ForeColor = Color.FromArgb(255, 255, 255);
			this.ButNextPageW.ForeFont = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.ButNextPageW.Grp = 2;
			this.ButNextPageW.Location = new Point(194, 20);
			this.ButNextPageW.Name = "ButNextPageW";
			this.ButNextPageW.Size = new Size(94, 50);
			this.ButNextPageW.TabIndex = 36;
			this.ButNextPageW.TabStop = false;
			this.ButNextPageW.TextAlign = ContentAlignment.MiddleCenter;
			this.ButNextPageW.UseVisualStyleBackColor = false;
			this.ButNextPageW.Click += this.ButNextPageW_Click;
			this.butPreviousPageW.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.butPreviousPageW.BorderColor = Color.FromArgb(254, 178, 69);
			this.butPreviousPageW.BorderType = DockStyle.None;
			this.butPreviousPageW.BtnStyle = ButtonEx.ButtonStyle.Green;
			this.butPreviousPageW.ButtonGotColor = Color.FromArgb(238, 117, 31);
			this.butPreviousPageW.ButtonLostColor = Color.FromArgb(243, 136, 61);
			this.butPreviousPageW.ButtonText = "上一页";
			this.butPreviousPageW.buttonValue = null;
			this.butPreviousPageW.CornerRadius = 8;
			this.butPreviousPageW.ForeColor = Color.FromArgb(255, 255, 255);
			this.butPreviousPageW.ForeFont = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.butPreviousPageW.Grp = 2;
			this.butPreviousPageW.Location = new Point(23, 20);
			this.butPreviousPageW.Name = "butPreviousPageW";
			this.butPreviousPageW.Size = new Size(94, 50);
			this.butPreviousPageW.TabIndex = 35;
			this.butPreviousPageW.TabStop = false;
			this.butPreviousPageW.TextAlign = ContentAlignment.MiddleCenter;
			this.butPreviousPageW.UseVisualStyleBackColor = false;
			this.butPreviousPageW.Click += this.butPreviousPageW_Click;
			this.panelEx3.BorderColor = Color.FromArgb(165, 172, 181);
			this.panelEx3.BorderType = DockStyle.None;
			this.panelEx3.Controls.Add(this.dataGridView1);
			this.panelEx3.Dock = DockStyle.Fill;
			this.panelEx3.Location = new Point(0, 85);
			this.panelEx3.Name = "panelEx3";
			this.panelEx3.Size = new Size(689, 543);
			this.panelEx3.TabIndex = 1;
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeColumns = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.BackgroundColor = Color.White;
			this.dataGridView1.BorderStyle = BorderStyle.None;
			this.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
			this.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle.BackColor = Color.FromArgb(252, 228, 216);
			dataGridViewCellStyle.Font = new Font("微软雅黑", 12f);
			dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
			this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
			this.dataGridView1.ColumnHeadersHeight = 36;
			this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridView1.Columns.AddRange(new DataGridViewColumn[]
			{
				this.sheet_no,
				this.dr_name,
				this.people_nums,
				this.open_time,
				this.Column1
			});
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = Color.White;
			dataGridViewCellStyle2.Font = new Font("微软雅黑", 12f);
			dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridView1.Dock = DockStyle.Fill;
			this.dataGridView1.EnableHeadersVisualStyles = false;
			this.dataGridView1.GridColor = Color.FromArgb(249, 249, 249);
			this.dataGridView1.Location = new Point(0, 0);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.RowTemplate.Height = 52;
			this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new Size(689, 543);
			this.dataGridView1.TabIndex = 5;
			this.dataGridView1.DoubleClick += this.dataGridView1_DoubleClick;
			this.sheet_no.DataPropertyName = "sheet_no";
			this.sheet_no.HeaderText = "单号";
			this.sheet_no.Name = "sheet_no";
			this.sheet_no.ReadOnly = true;
			this.sheet_no.Resizable = DataGridViewTriState.False;
			this.sheet_no.Width = 250;
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.dr_name.DefaultCellStyle = dataGridViewCellStyle3;
			this.dr_name.DataPropertyName = "dr_no";
			this.dr_name.HeaderText = "桌台号";
			this.dr_name.Name = "dr_name";
			this.dr_name.ReadOnly = true;
			this.dr_name.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.dr_name.Width = 80;
			this.people_nums.DataPropertyName = "people_nums";
			this.people_nums.HeaderText = "总人数";
			this.people_nums.Name = "people_nums";
			this.people_nums.ReadOnly = true;
			this.people_nums.Resizable = DataGridViewTriState.False;
			this.people_nums.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.people_nums.Width = 80;
			this.open_time.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.open_time.DataPropertyName = "open_time";
			dataGridViewCellStyle5.Format = "F";
			dataGridViewCellStyle5.NullValue = null;
			this.open_time.DefaultCellStyle = dataGridViewCellStyle5;
			this.open_time.HeaderText = "开台时间";
			this.open_time.Name = "open_time";
			this.open_time.ReadOnly = true;
			this.open_time.Resizable = DataGridViewTriState.False;
			this.open_time.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.open_time.Width = 78;
			this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.Column1.HeaderText = "";
			this.Column1.Name = "Column1";
			this.Column1.ReadOnly = true;
			this.panelEx2.BackColor = Color.FromArgb(253, 254, 255);
			this.panelEx2.BorderColor = Color.FromArgb(165, 172, 181);
			this.panelEx2.BorderType = DockStyle.None;
			this.panelEx2.Controls.Add(this.panelEx4);
			this.panelEx2.Dock = DockStyle.Top;
			this.panelEx2.Location = new Point(0, 0);
			this.panelEx2.Name = "panelEx2";
			this.panelEx2.Size = new Size(689, 85);
			this.panelEx2.TabIndex = 0;
			this.panelEx4.BackColor = Color.White;
			this.panelEx4.BorderColor = Color.FromArgb(165, 172, 181);
			this.panelEx4.BorderType = DockStyle.None;
			this.panelEx4.Controls.Add(this.buttonForImage1);
			this.panelEx4.Controls.Add(this.panelEx5);
			this.panelEx4.Controls.Add(this.lblRefreshW);
			this.panelEx4.Dock = DockStyle.Top;
			this.panelEx4.Location = new Point(0, 0);
			this.panelEx4.Name = "panelEx4";
			this.panelEx4.Size = new Size(689, 87);
			this.panelEx4.TabIndex = 2;
			this.buttonForImage1.BackImage = (Image)Resources.keyword;
			this.buttonForImage1.BorderColor = Color.Transparent;
			this.buttonForImage1.BorderType = DockStyle.None;
			this.buttonForImage1.ButtonText = "";
			this.buttonForImage1.CornerRadius = 8;
			this.buttonForImage1.FontColor = Color.Transparent;
			this.buttonForImage1.ForeColor = Color.Transparent;
			this.buttonForImage1.GotColor = Color.Transparent;
			this.buttonForImage1.Grp = 1;
			this.buttonForImage1.ImageDock = DockStyle.None;
			this.buttonForImage1.Location = new Point(280, 23);
			this.buttonForImage1.LostColor = Color.Transparent;
			this.buttonForImage1.Name = "buttonForImage1";
			this.buttonForImage1.Size = new Size(48, 38);
			this.buttonForImage1.TabIndex = 177;
			this.buttonForImage1.TextFont = new Font("黑体", 11f);
			this.buttonForImage1.Click += this.buttonForImage1_Click;
			this.panelEx5.BackgroundImage = Resources.搜索框;
			this.panelEx5.BorderColor = Color.Transparent;
			this.panelEx5.BorderType = DockStyle.None;
			this.panelEx5.Controls.Add(this.txtDesk_noW);
			this.panelEx5.Controls.Add(this.labelEx2);
			this.panelEx5.Location = new Point(13, 21);
			this.panelEx5.Name = "panelEx5";
			this.panelEx5.Size = new Size(264, 43);
			this.panelEx5.TabIndex = 176;
			this.txtDesk_noW.BackColor = Color.FromArgb(243, 242, 242);
			this.txtDesk_noW.BorderStyle = BorderStyle.None;
			this.txtDesk_noW.EnterToTab = false;
			this.txtDesk_noW.Font = new Font("微软雅黑", 14f);
			this.txtDesk_noW.ForeColor = Color.FromArgb(183, 181, 180);
			this.txtDesk_noW.Location = new Point(14, 9);
			this.txtDesk_noW.Name = "txtDesk_noW";
			this.txtDesk_noW.Size = new Size(196, 25);
			this.txtDesk_noW.TabIndex = 3;
			this.txtDesk_noW.Text = "桌台号";
			this.txtDesk_noW.Enter += this.txtDesk_noW_Enter;
			this.txtDesk_noW.KeyDown += this.txtDesk_noW_KeyDown;
			this.txtDesk_noW.Leave += this.txtDesk_noW_Leave;
			this.labelEx2.BackColor = Color.Transparent;
			this.labelEx2.BorderColor = Color.Transparent;
			this.labelEx2.BorderType = DockStyle.None;
			this.labelEx2.ForeColor = Color.FromArgb(249, 181, 74);
			this.labelEx2.Image = Resources.搜索;
			this.labelEx2.Location = new Point(218, 4);
			this.labelEx2.Name = "labelEx2";
			this.labelEx2.Size = new Size(42, 35);
			this.labelEx2.TabIndex = 1;
			this.labelEx2.Click += this.labelEx2_Click;
			this.lblRefreshW.BackColor = Color.Transparent;
			this.lblRefreshW.BorderColor = Color.FromArgb(165, 172, 181);
			this.lblRefreshW.BorderType = DockStyle.None;
			this.lblRefreshW.Image = Resources.刷新;
			this.lblRefreshW.Location = new Point(354, 20);
			this.lblRefreshW.Name = "lblRefreshW";
			this.lblRefreshW.Size = new Size(85, 43);
			this.lblRefreshW.TabIndex = 175;
			this.lblRefreshW.Click += this.lblRefresh_Click;
			base.AutoScaleDimensions = new SizeF(10f, 21f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(229, 229, 229);
			base.ClientSize = new Size(693, 679);
			base.Controls.Add(this.panelEx1);
			this.Font = new Font("微软雅黑", 12f);
			base.Margin = new Padding(5);
			base.Name = "FrmVipIntegralConSale";
			this.Text = "桌台查询";
			base.Load += this.FrmVipIntegralConSale_Load;
			base.Controls.SetChildIndex(this.pnlTitle, 0);
			base.Controls.SetChildIndex(this.panelEx1, 0);
			this.pnlTitle.ResumeLayout(false);
			this.pnlTitle.PerformLayout();
			this.panelEx1.ResumeLayout(false);
			this.panelEx6.ResumeLayout(false);
			this.btnClosefrm.EndInit();
			this.btnOk.EndInit();
			this.ButNextPageW.EndInit();
			this.butPreviousPageW.EndInit();
			this.panelEx3.ResumeLayout(false);
			((ISupportInitialize)this.dataGridView1).EndInit();
			this.panelEx2.ResumeLayout(false);
			this.panelEx4.ResumeLayout(false);
			this.panelEx5.ResumeLayout(false);
			this.panelEx5.PerformLayout();
			base.ResumeLayout(false);
		}

		private PanelEx panelEx1;

		private PanelEx panelEx2;

		private PanelEx panelEx3;

		private PanelEx panelEx6;

		private ButtonEx btnClosefrm;

		private ButtonEx btnOk;

		private LabelEx labelEx5;

		private ButtonEx ButNextPageW;

		private ButtonEx butPreviousPageW;

		private PanelEx panelEx4;

		private ButtonForImage buttonForImage1;

		private PanelEx panelEx5;

		private TextBoxEx txtDesk_noW;

		private LabelEx labelEx2;

		private LabelEx lblRefreshW;

		private DataGridView dataGridView1;

		private BizSale bizsale = new BizSale();

		public int PageIndexW = 1;

		private int PageCountW = 1;

		/// <summary>
		/// Number of grid rows per page used by BindDeskStatusData.
		/// </summary>
		private int PageSize = 7;

		private bool FindClose = false;

		/// <summary>
		/// Null until a fetch returns at least one row, and reset to null at the start of every
		/// fetch.
		/// </summary>
		public List<bi_deskroom_statusParam> m_lstRoomStatus = null;

		public string m_sheet_no = null;

		private IContainer components = null;

		private DataGridViewTextBoxColumn sheet_no;

		private DataGridViewTextBoxColumn dr_name;

		private DataGridViewTextBoxColumn people_nums;

		private DataGridViewTextBoxColumn open_time;

		private DataGridViewTextBoxColumn Column1;
	}
}
