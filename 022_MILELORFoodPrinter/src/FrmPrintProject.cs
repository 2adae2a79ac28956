/*
 * Edits kitchen-station print settings on two tabs. On load the form sets combo defaults, builds
 * and binds the style buttons in ten ticket-type panels, then queries all station records on a
 * worker thread behind a modal wait dialog. The query result is kept in cookLst, which fills both
 * grids: dgvCBList gets one row per station, and dgvList gets one row per station record. cookLst
 * is read again whenever dgvCBList is clicked, to check that station's stored format buttons.
 * Selecting a dgvList row re-queries that record and loads the rule, copies and connection
 * controls; Save maps those controls back to codes and stores them through SavePrintProject.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using System.Drawing.Printing;
using System.IO.Ports;

using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Printer.BLL;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;
using MILELOR.Food.Printer.Device;
using System.Threading;
using System.Runtime.InteropServices;

namespace MILELOR.Food.Printer
{
	/// <summary>
	/// 单据样式方案设置
	/// </summary>
	public partial class FrmPrintProject : FrmBase
	{
		/// <summary>
		/// These hold the driver name, IP and serial port last loaded from a selected row, so
		/// cmbPortType_SelectedIndexChanged can restore them when the port type changes; only
		/// dgvList_SelectionChanged assigns them.
		/// </summary>
		string print_name = string.Empty;
		string print_ip = string.Empty;
		string print_port = string.Empty;

		/// <summary>
		/// frmWait is created by BindPrintProject and closed from the worker through CloseWait;
		/// thread is the worker that runs DoQuery.
		/// </summary>
		FrmWait frmWait = null;
		Thread thread = null;

		/// <summary>
		/// The full station list from the last DoQuery; dgvCBList_Click filters it in memory, so
		/// that handler relies on a finished query.
		/// </summary>
		List<bi_cookroomParam> cookLst = null;

		/// <summary>
		/// Saving goes through this instance, while queries use static BizCookroomManage methods;
		/// bizPrint creates and binds the style buttons inside the ticket-type panels.
		/// </summary>
		BizCookroomManage bizCookroom = new BizCookroomManage();
		BizPrint bizPrint = new BizPrint();
		
		/// <summary>
		/// Native calls used only by pnlTitle_MouseDown to let the title panel move the window.
		/// </summary>
		[DllImport("user32.dll")]
		public extern static bool ReleaseCapture();

		[DllImport("user32.dll")]
		public extern static bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

		#region 窗口事件

		/// <summary>
		/// Only the designer controls are built here; all data loading waits for the Load event.
		/// </summary>
		public FrmPrintProject()
		{
			InitializeComponent();
		}
		#endregion

		#region 窗体事件
		/// <summary>
		/// Order matters: combo defaults come first, style buttons are created before they are
		/// bound, and BindPrintProject blocks in ShowDialog until the wait dialog is dismissed.
		/// DoQuery calls CloseWait only after both grids are filled, so the final direct call finds
		/// dgvList populated.
		/// </summary>
		private void FrmPrintProject_Load(object sender, EventArgs e)
		{
			// Cross-thread checks are switched off because the worker thread touches controls.
			Control.CheckForIllegalCrossThreadCalls = false;  

			// Index 1 is "一单一打", the same rule Save uses as its fallback code "2".
			cmbPrintRule.SelectedIndex = 1;
			cmbPrintCount.SelectedIndex = 0;
			cmbDataBits.SelectedIndex = 3;
			cmbPrintModel.Text = "cylevo ELRETRA325-L";
			cmbBaudRate.SelectedIndex = 0;
			cmbStopBits.SelectedIndex = 0;
			// Index 1 is "网口"; setting it raises cmbPortType_SelectedIndexChanged, which shows the
			// IP, model and cut-command controls.
			cmbPortType.SelectedIndex = 1;

			InitPrintStyleCtrl();
			BindPrintStyleCtrl();
			BindPrintProject();
			dgvList_SelectionChanged(null, null);
        }
		#endregion

    	#region 方法

		//初始化样式设置控件
		private void InitPrintStyleCtrl()
		{
			//初始化单据样式左侧样式设置控件
			//总单
			bizPrint.InitPrintStyleCtrl(pnlTotalPrint);
			//厨打单
			bizPrint.InitPrintStyleCtrl(pnlDetailPrint);
			//知会单
			bizPrint.InitPrintStyleCtrl(pnlMsgPrint);
			//移菜单
			bizPrint.InitPrintStyleCtrl(pnlTurnPrint);
			//催菜单
			bizPrint.InitPrintStyleCtrl(pnlReminderPrint);
			//退菜单
			bizPrint.InitPrintStyleCtrl(pnlReturnPrint);
			//台单
			bizPrint.InitPrintStyleCtrl(pnlDeskPrint);
			//换台单
			bizPrint.InitPrintStyleCtrl(pnlChagPrint);
			//并台单
			bizPrint.InitPrintStyleCtrl(pnlUnionPrint);
			//划菜单
			bizPrint.InitPrintStyleCtrl(pnlDishPrint);
		}

		//绑定厨打方案数据
		private void BindPrintProject()
		{
			try
			{
				// The query runs on a background thread while the wait dialog below blocks the UI.
				// The worker closes that dialog in DoQuery's finally block, so the worker is
				// started once the dialog is shown, and the dialog must not be skipped.
				thread = new Thread(delegate()
				{
					DoQuery();
					// This runs on the worker thread, so the click handler is run on the UI
					// thread through Invoke.
					this.Invoke(new ThreadStart(() => { dgvCBList_Click(null, null); }));
				});

				// A background thread does not keep the process alive if the form goes away while
				// the query is running.
				thread.IsBackground = true;
				frmWait = new FrmWait("");
				frmWait.Shown += delegate { thread.Start(); };
				frmWait.ShowDialog();
			}
			catch (Exception ex)
			{
				// This only catches failures in creating the thread or showing the dialog;
				// failures inside the query are caught in DoQuery.
				Log.WriteLog(typeof(FrmPrintProject), ex);
			}
		}

		/// <summary>
		/// 关闭进度条
		/// </summary>
		private void CloseWait()
		{
			// Guards against CloseWait running before any wait dialog has been created.
			if (frmWait == null) return;

			frmWait.CloseFrm();
		}

		/// <summary>
		/// Unchecks every BtnPrintStyle placed directly in the ten ticket-type panels; controls
		/// nested deeper are not visited.
		/// </summary>
		private void ClearStyleChecks()
		{
			Panel[] pnls = new Panel[] { pnlTotalPrint, pnlDetailPrint, pnlMsgPrint, pnlTurnPrint, pnlReminderPrint,
				pnlReturnPrint, pnlDeskPrint, pnlChagPrint, pnlUnionPrint, pnlDishPrint };
			foreach (Panel pnl in pnls)
				foreach (Control ctr in pnl.Controls)
					if (ctr is BtnPrintStyle)
						((BtnPrintStyle)ctr).Checked = false;
		}
		//查询数据
		void DoQuery()
		{
			try
			{
				// The query is filtered by soft id, branch and business type, and the result is
				// kept in the field for later clicks.
				bi_cookroomParam cookPar = new bi_cookroomParam();
				cookPar.softid = SysParam.softId;
				cookPar.branch_jg = SysParam.BranchNo;
				cookPar.bizType = BizType.BAS_COOKROOM;
				cookLst = BizCookroomManage.SelectCookroom(cookPar);
				// On a null result both grids keep their old rows; an empty list clears both
				// grids.
				if (cookLst != null)
				{
					//绑定左侧打印格式数据
					if (dgvCBList.InvokeRequired)
						dgvCBList.Invoke(new ThreadStart(() => { GetPrintStyle(cookLst); }));
					else
						GetPrintStyle(cookLst);

					//绑定右侧打印方案数据

					if (dgvList.InvokeRequired)
						dgvList.Invoke(new ThreadStart(() => { GetPrintProject(cookLst); }));
					else
						GetPrintProject(cookLst);
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(this.GetType(), ex);
			}
			finally
			{
				// Running in finally means the dialog is closed even after a failed query;
				// otherwise the UI thread would stay inside ShowDialog.
				CloseWait();
			}
		}

		/// <summary>
		/// 绑定厨打方案数据
		/// </summary>
		private void GetPrintProject(List<bi_cookroomParam> cookLst)
		{
			try
			{
				if (dgvList.Rows != null)
					dgvList.Rows.Clear();

				// Each record becomes one row, and the row's Tag holds the record. The hidden
				// columns carry the cb_no, print_style and print_no codes that selection and Save
				// read back.
				foreach (bi_cookroomParam cookPar in cookLst)
				{
					int RowIndex = dgvList.Rows.Add();
					dgvList.Rows[RowIndex].Cells["ColProjectID"].Value = cookPar.cb_no;
					dgvList.Rows[RowIndex].Cells["ColProjectName"].Value = cookPar.cb_name;
					// The visible sheet-type text comes from BizPrintType.GetDesc applied to the
					// numeric print_style.
					dgvList.Rows[RowIndex].Cells["ColSheetType"].Value = BizPrintType.GetDesc(Utils.ToIntEx(cookPar.print_style));
					dgvList.Rows[RowIndex].Cells["ColPrintStyle"].Value = cookPar.style_name;
					dgvList.Rows[RowIndex].Cells["ColSheetTypeNo"].Value = cookPar.print_style;
					dgvList.Rows[RowIndex].Cells["ColPrintNo"].Value = cookPar.print_no;
					dgvList.Rows[RowIndex].Tag = cookPar;
				}
				//设置序号
				int rowNo = 1;
				// Row headers are numbered from 1 as strings.
				foreach (DataGridViewRow Row in dgvList.Rows)
				{
					Row.HeaderCell.Value = Utils.ToStringEx(rowNo);
					rowNo++;
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(typeof(FrmPrintProject), ex);
			}
		}

        //绑定左侧厨部打印格式方案
        private void GetPrintStyle(List<bi_cookroomParam> cookLst)
        {
            try
            {
                if (dgvCBList.Rows != null)
                    dgvCBList.Rows.Clear();

                int num = 1;
                // Grouping by number, name and type yields one row per station, even though
                // cookLst holds one record per ticket type. For example, three records for one
                // station with types 21, 22 and 16 produce a single row.
                var g = from c in cookLst
                        group c by new { c.cb_no, c.cb_name, c.cb_type } into b
                        select new { b.Key };
                foreach (var t in g)
                {
                    int RowIndex = dgvCBList.Rows.Add();
                    dgvCBList.Rows[RowIndex].Cells["colSort"].Value = num;
					dgvCBList.Rows[RowIndex].Cells["colCode"].Value = t.Key.cb_no;
					dgvCBList.Rows[RowIndex].Cells["colName"].Value = t.Key.cb_name;
					dgvCBList.Rows[RowIndex].Cells["colType"].Value = t.Key.cb_type;
					// Type "1" shows 厨部; any other value, empty included, shows 划菜间.
					// dgvList_SelectionChanged uses the same rule.
					dgvCBList.Rows[RowIndex].Cells["colCls"].Value = t.Key.cb_type == "1" ? "厨部" : "划菜间";
                    num++;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintProject), ex);
            }
        }

		//绑定厨打方案下拉框
		private void BindPrintStyle(string print_style)
		{
			try
			{
				// When the result is null or empty, the previous DataSource is left on the combo.
				List<bi_printinfoParam> outList = LoadPrintStyle(print_style);

				//绑定下拉框数据
				if (outList != null && outList.Count > 0)
				{
					cmbPrintStyle.DataSource = outList;
					// ValueMember print_no lets dgvList_SelectionChanged and Save select and read
					// the format by its number.
					cmbPrintStyle.ValueMember = "print_no";
					cmbPrintStyle.DisplayMember = "print_name";
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(typeof(FrmPrintProject), ex);
			}
		}

		//加载单据样式方案
		private List<bi_printinfoParam> LoadPrintStyle(string print_style)
		{
			// Starts as an empty list, so a failed query returns an empty list rather than
			// throwing; a null from SelectPrintStyle is passed through.
			List<bi_printinfoParam> outList = new List<bi_printinfoParam>();
			try
			{
				bi_printinfoParam printPar = new bi_printinfoParam();
				printPar.softid = SysParam.softId;
				printPar.print_style = print_style;
				outList = BizCookroomManage.SelectPrintStyle(printPar);
			}
			catch (Exception ex)
			{
				Log.WriteLog(typeof(FrmPrintProject), ex);
			}
			return outList;
		}

		//绑定样式设置控件
		private void BindPrintStyleCtrl()
		{
			try
			{
				Panel pnl = pnlTotalPrint;
				List<bi_printinfoParam> outList = new List<bi_printinfoParam>();
				// These are the ten ticket-type codes, in the same order as the panels in
				// InitPrintStyleCtrl. The switch below and the one in dgvCBList_Click map each
				// code to the same panel, and the designer checkbox Tags use the same codes.
				string[] lstStyle = new string[] { "21", "22", "16", "18", "23", "20", "15", "17", "19", "25" };
				foreach (string style in lstStyle)
				{
					outList = LoadPrintStyle(style);
					switch (style)
					{
						//绑定打印总单方案下拉框和厨打单取消方案下拉框
						case "21":
							pnl = pnlTotalPrint;
							break;
						//绑定打印详细单方案下拉框
						case "22":
							pnl = pnlDetailPrint;
							break;
						//绑定打印知会单方案下拉框
						case "16":
							pnl = pnlMsgPrint;
							break;
						//绑定打印移菜单方案下拉框
						case "18":
							pnl = pnlTurnPrint;
							break;
						//绑定打印催菜单方案下拉框
						case "23":
							pnl = pnlReminderPrint;
							break;
						//绑定打印退菜单方案下拉框
						case "20":
							pnl = pnlReturnPrint;
							break;
						//绑定打印台单方案下拉框
						case "15":
							pnl = pnlDeskPrint;
							break;
						//绑定打印换台单方案下拉框
						case "17":
							pnl = pnlChagPrint;
							break;
						//绑定打印并台单方案下拉框
						case "19":
							pnl = pnlUnionPrint;
							break;
						//绑定打印划菜单方案下拉框
						case "25":
							pnl = pnlDishPrint;
							break;

						// An unmatched code would rebind the panel from the previous pass, so a
						// new code needs both an array entry and a case here and in
						// dgvCBList_Click.
						default:
							break;

					}
					bizPrint.BindPrintStyleCtrl(pnl, outList);
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(typeof(FrmPrintProject), ex);
			}
		}

		#endregion

		#region 事件
		/// <summary>
		/// Also called directly with null arguments at the end of Load.
		/// </summary>
		private void dgvList_SelectionChanged(object sender, EventArgs e)
		{
			try
			{
				if (dgvList.Rows.Count > 0)
				{
					string cb_no = Utils.ToStringEx(dgvList.CurrentRow.Cells["ColProjectID"].Value);
					string print_style = Utils.ToStringEx(dgvList.CurrentRow.Cells["ColSheetTypeNo"].Value);
					string print_no = Utils.ToStringEx(dgvList.CurrentRow.Cells["ColPrintNo"].Value);
					
					string SheetType = Utils.ToStringEx(dgvList.CurrentRow.Cells["ColSheetType"].Value);

					bi_cookroomParam Param = new bi_cookroomParam();
					Param.softid = SysParam.softId;
					Param.branch_jg = SysParam.BranchNo;
					Param.cb_no = cb_no;
					Param.print_style = print_style;
					Param.print_no = print_no;
					Param.bizType = BizType.BAS_COOKROOM;

					// The re-query is narrowed by station, ticket type and format number, and only
					// the first match is used to fill the controls.
					List<bi_cookroomParam> outList = BizCookroomManage.SelectCookroom(Param);

					if (outList != null && outList.Count > 0)
					{
						string cb_type = Utils.ToStringEx(outList[0].cb_type);
						if (cb_type == "1")
						{
							txtType.Text = "厨部";
						}
						else
						{
							txtType.Text = "划菜间";
						}
						//绑定厨打方案下拉框

						BindPrintStyle(print_style);

						txtCbno.Text = cb_no;
						cmbPrintStyle.SelectedValue = print_no; ;
						txtSheetType.Text = SheetType;
						if (Utils.ToStringEx(outList[0].cut_cmd) != "")
						{
							txtCutPaper.Text = Utils.ToStringEx(outList[0].cut_cmd);
						}
						else
						{
							txtCutPaper.Text = "";
						}
						string printrule = Utils.ToStringEx(outList[0].cookroom_rule);
						// Rule codes 1, 2 and 3 map to combo indexes 0, 1 and 2, the reverse of
						// Save's mapping. Any other code leaves the previous selection.
						switch (printrule)
						{
							case "1":
								cmbPrintRule.SelectedIndex = 0;
								break;
							case "2":
								cmbPrintRule.SelectedIndex = 1;
								break;
							case "3":
								cmbPrintRule.SelectedIndex = 2;
								break;
							default:
								break;
						}
						// For ticket type 21 the rule is forced to index 1 ("一单一打") and locked;
						// every other type unlocks it.
						if (print_style == Utils.ToStringEx(21))
						{
							cmbPrintRule.SelectedIndex = 1;
							cmbPrintRule.Enabled = false;
						}
						else
						{
							cmbPrintRule.Enabled = true;
						}
						string printcount = Utils.ToStringEx(outList[0].print_num);
						// Copy counts 1 to 4 map to indexes 0 to 3; anything else falls back to
						// one copy.
						switch (printcount)
						{
							case "1":
								cmbPrintCount.SelectedIndex = 0;
								break;
							case "2":
								cmbPrintCount.SelectedIndex = 1;
								break;
							case "3":
								cmbPrintCount.SelectedIndex = 2;
								break;
							case "4":
								cmbPrintCount.SelectedIndex = 3;
								break;
							default:
								cmbPrintCount.SelectedIndex = 0;
								break;
						}
						//连接类型
						string printport = "02";
						if (!string.IsNullOrWhiteSpace(Utils.ToStringEx(outList[0].print_type)))
						{
							printport = Utils.ToStringEx(outList[0].print_type);
						}
						// Setting SelectedIndex raises cmbPortType_SelectedIndexChanged only if
						// the index actually changes. That handler refills cmbNames from the
						// print_* fields as they stood for the previous row; the lines that follow
						// then set this row's value and update the field.
						switch (printport)
						{
							//驱动
							case "01":
								cmbPortType.SelectedIndex = 0;
								cmbNames.SelectedItem = Utils.ToStringEx(outList[0].print_name);
								print_name = Utils.ToStringEx(outList[0].print_name);
								break;
							//网口
							case "02":
								cmbPortType.SelectedIndex = 1;
								cmbNames.Text = Utils.ToStringEx(outList[0].print_id);
								print_ip = Utils.ToStringEx(outList[0].print_id);
								cmbPrintModel.Text = Utils.ToStringEx(outList[0].print_model);
								break;
							//串口
							case "03":
								// The serial branch of the handler resets data bits, baud rate and
								// stop bits to defaults, so the stored values are applied after
								// the index change.
								cmbPortType.SelectedIndex = 2;
								cmbNames.SelectedItem = Utils.ToStringEx(outList[0].print_port);
								print_port = Utils.ToStringEx(outList[0].print_port);
								//数据位
								if (Utils.ToStringEx(outList[0].databits) != "")
								{
									cmbDataBits.SelectedItem = Utils.ToStringEx(outList[0].databits);
								}
								else
								{
									cmbDataBits.SelectedItem = "8";
								}
								//波特率
								if (Utils.ToStringEx(outList[0].baud_rate) != "")
								{
									cmbBaudRate.SelectedItem = Utils.ToStringEx(outList[0].baud_rate);
								}
								else
								{
									cmbBaudRate.SelectedItem = "9600";
								}
								//停止位
								string stopbits = Utils.ToStringEx(outList[0].stopbits);
								if (stopbits != "")
								{
									// Stored stop-bit codes 0, 1 and 2 map to "1", "1.5" and "2",
									// the reverse of Save. Any other non-empty code keeps the
									// handler's default.
									switch (stopbits)
									{
										case "0":
											cmbStopBits.SelectedItem = "1";
											break;
										case "1":
											cmbStopBits.SelectedItem = "1.5";
											break;
										case "2":
											cmbStopBits.SelectedItem = "2";
											break;
									}
								}
								else
								{
									cmbStopBits.SelectedItem = "1";
								}
								break;
							default:
								break;
						}
						if (!string.IsNullOrWhiteSpace(Utils.ToStringEx(outList[0].print_line)))
						{
							// upLineCount accepts 0 to 255; a stored value outside that range
							// makes NumericUpDown throw, and the exception is logged by the catch
							// below.
							upLineCount.Value = Utils.ToDecimal(outList[0].print_line);
						}
						else
						{
							upLineCount.Value = 5;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(typeof(FrmPrintProject), ex);
			}
		}

		private void cmbPortType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Branches on the item text, so these case labels must match the designer items 驱动, 网口
			// and 串口 exactly.
			string portType = cmbPortType.SelectedItem.ToString();

			switch (portType)
			{
				//驱动类型
				case "驱动":
					lblNames.Text = "   打印机";
					cmbNames.DropDownStyle = ComboBoxStyle.DropDownList;
					cmbNames.Items.Clear();
					// Lists the printers installed on this machine, restores the remembered
					// print_name if it is present, and otherwise selects the first printer.
					foreach (string psname in PrinterSettings.InstalledPrinters)
						cmbNames.Items.Add(psname);

					if (cmbNames.Items.Count > 0)
					{
						//查询程序重新加载是否存在使用的打印机.
						if (!string.IsNullOrWhiteSpace(print_name) && cmbNames.Items.Contains(print_name))
						{
							cmbNames.Text = print_name;
						}
						else
						{
							cmbNames.SelectedIndex = 0;
						}
					}
					lblDataBits.Visible = false;
					cmbDataBits.Visible = false;
					lblBaudRate.Visible = false;
					cmbBaudRate.Visible = false;
					lblStopBits.Visible = false;
					cmbStopBits.Visible = false;
					// Hides the cut-command panel, which only the network and serial modes show.
					pnlLine.Visible = false;
					lblPrintModel.Visible = false;
					cmbPrintModel.Visible = false;
					break;
				//网口
				case "网口":
					lblNames.Text = "打印机IP";
					// DropDown style lets the user type an IP. The placeholder text set below is
					// treated as empty by Save.
					cmbNames.DropDownStyle = ComboBoxStyle.DropDown;
					cmbNames.Items.Clear();
					if (string.IsNullOrWhiteSpace(print_ip))
					{
						cmbNames.Text = "请输入IP地址";
					}
					else
					{
						cmbNames.Text = print_ip;
					}
					lblDataBits.Visible = false;
					cmbDataBits.Visible = false;
					lblBaudRate.Visible = false;
					cmbBaudRate.Visible = false;
					lblStopBits.Visible = false;
					cmbStopBits.Visible = false;
					pnlLine.Visible = true;
					lblPrintModel.Visible = true;
					cmbPrintModel.Visible = true;
					break;
				//串口
				case "串口":
					lblNames.Text = "   端口号";
					cmbNames.DropDownStyle = ComboBoxStyle.DropDownList;
					cmbNames.Items.Clear();
					// Lists the serial port names present now; a remembered port that is missing
					// falls back to the first one.
					cmbNames.Items.AddRange(SerialPort.GetPortNames());
					if (cmbNames.Items.Count > 0)
					{
						if (string.IsNullOrWhiteSpace(print_port))
						{
							cmbNames.SelectedIndex = 0;
						}
						else
						{
							//查询程序重新加载是否存在使用的打印机.
							bool isContains = cmbNames.Items.Contains(print_port);
							if (isContains)
							{
								cmbNames.Text = print_port;
							}
							else
							{
								cmbNames.SelectedIndex = 0;
							}
						}
					}

					lblDataBits.Visible = true;
					cmbDataBits.Visible = true;
					// Resets the serial settings to 8 data bits, 9600 baud and 1 stop bit;
					// dgvList_SelectionChanged applies stored values after this runs.
					cmbDataBits.SelectedIndex = 3;
					lblBaudRate.Visible = true;
					cmbBaudRate.Visible = true;
					cmbBaudRate.SelectedIndex = 0;
					lblStopBits.Visible = true;
					cmbStopBits.Visible = true;
					cmbStopBits.SelectedIndex = 0;
					pnlLine.Visible = true;
					lblPrintModel.Visible = false;
					cmbPrintModel.Visible = false;
					break;
				default:
					break;
			}
		}

		private void btnCancle_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		//设计样式按钮事件
		private void btnPrintStyle_Click(object sender, EventArgs e)
		{
			//厨打格式编号
			string print_no = Utils.ToStringEx(cmbPrintStyle.SelectedValue);
			//方案编号
			string print_style = string.Empty;

			// The ticket type comes from the current dgvList row, and the format from the combo.
			if (dgvList.Rows.Count > 0)
			{
				print_style = Utils.ToStringEx(dgvList.CurrentRow.Cells["ColSheetTypeNo"].Value);
			}

			// The style designer opens only when both a format number and a ticket type are
			// present.
			if (!string.IsNullOrWhiteSpace(print_no) && !string.IsNullOrWhiteSpace(print_style))
			{
				FrmStyleSet frm = new FrmStyleSet(print_no, print_style);
				frm.ShowDialog();
			}
		}

		//保存事件
		private void btnSave_Click(object sender, EventArgs e)
		{
			try
			{
				string cb_no = string.Empty;
				string print_style = string.Empty;
				// Save always targets the current dgvList row; an empty grid shows a message and
				// stores nothing.
				if (dgvList.Rows.Count > 0)
				{
					cb_no = Utils.ToStringEx(dgvList.CurrentRow.Cells["ColProjectID"].Value);
					print_style = Utils.ToStringEx(dgvList.CurrentRow.Cells["ColSheetTypeNo"].Value);
				}
				else
				{
					MessageBoxEx.Show(this, "厨部不存在\r\n请先在后台新建厨部档案");
					return;
				}

				BizResult result = new BizResult();
				bi_cookroomParam cookPar = new bi_cookroomParam();
				cookPar.softid = SysParam.softId;
				cookPar.branch_jg = SysParam.BranchNo;

				cookPar.cb_no = cb_no;
				cookPar.print_style = print_style;
				string printrule = Utils.ToStringEx(cmbPrintRule.SelectedItem);
				// Maps rule text to codes 1, 2 and 3; an unmatched selection stores "2".
				switch (printrule)
				{
					case "一菜一打":
						cookPar.cookroom_rule = "1";
						break;
					case "一单一打":
						cookPar.cookroom_rule = "2";
						break;
					case "一类一打":
						cookPar.cookroom_rule = "3";
						break;
					default:
						cookPar.cookroom_rule = "2";
						break;
				}

				// The format number comes from the combo's ValueMember, print_no.
				cookPar.print_no = Utils.ToStringEx(cmbPrintStyle.SelectedValue);
				string printcount = Utils.ToStringEx(cmbPrintCount.SelectedItem);
				switch (printcount)
				{
					case "1份":
						cookPar.print_num = 1;
						break;
					case "2份":
						cookPar.print_num = 2;
						break;
					case "3份":
						cookPar.print_num = 3;
						break;
					case "4份":
						cookPar.print_num = 4;
						break;
					default:
						cookPar.print_num = 1;
						break;
				}

				// Each port type fills only its own connection fields, clears the text fields of
				// the other types and sets the data-bit and stop-bit fields to -1.
				string printport = Utils.ToStringEx(cmbPortType.SelectedItem);

				switch (printport)
				{
					case "驱动":
						cookPar.print_type = "01";
						cookPar.print_name = Utils.ToStringEx(cmbNames.SelectedItem);
						cookPar.print_id = "";
						cookPar.print_port = "";
						cookPar.cut_cmd = "";
						cookPar.baud_rate = "";
						cookPar.databits = -1;
						cookPar.stopbits = -1;
						break;
					//网口
					case "网口":
						cookPar.print_type = "02";
						cookPar.print_name = "";
						// A blank entry or the untouched placeholder aborts the save before the
						// service is called, and focus returns to the IP box.
						if (string.IsNullOrWhiteSpace(cmbNames.Text) || cmbNames.Text == "请输入IP地址")
						{
							MessageBoxEx.Show(this, "打印机IP地址不能为空！");
							cmbNames.Focus();
							return;
						}
						else
						{
							cookPar.print_id = cmbNames.Text.Trim();
						}
						// The printer model is stored only in network mode.
						cookPar.print_model = Utils.ToStringEx(cmbPrintModel.SelectedItem);
						cookPar.print_port = "";
						cookPar.cut_cmd = txtCutPaper.Text.Trim();
						cookPar.baud_rate = "";
						cookPar.databits = -1;
						cookPar.stopbits = -1;
						break;
					//串口
					case "串口":
						cookPar.print_type = "03";
						cookPar.print_name = "";
						cookPar.print_id = "";
						cookPar.print_port = Utils.ToStringEx(cmbNames.SelectedItem);
						cookPar.cut_cmd = txtCutPaper.Text.Trim();
						cookPar.baud_rate = Utils.ToStringEx(cmbBaudRate.SelectedItem);
						cookPar.databits = Utils.ToIntEx(Utils.ToStringEx(cmbDataBits.SelectedItem));
						string stopbits = Utils.ToStringEx(cmbStopBits.SelectedItem);
						// Stop-bit text maps to codes 0, 1 and 2, the inverse of the mapping in
						// dgvList_SelectionChanged.
						switch (stopbits)
						{
							case "1":
								cookPar.stopbits = 0;
								break;
							case "1.5":
								cookPar.stopbits = 1;
								break;
							case "2":
								cookPar.stopbits = 2;
								break;
							default:
								break;
						}
						break;
					// With no port type selected, the record is saved as network mode using the
					// typed text, without the IP check.
					default:
						cookPar.print_type = "02";
						cookPar.print_name = "";
						cookPar.print_id = cmbNames.Text.Trim();
						cookPar.print_port = "";
						cookPar.cut_cmd = txtCutPaper.Text.Trim();
						cookPar.baud_rate = "";
						cookPar.databits = -1;
						cookPar.stopbits = -1;
						break;
				}
				cookPar.print_line = Utils.ToIntEx(upLineCount.Value);

				// On success the form shows "保存成功"; otherwise it shows the error message returned
				// by the service.
				result = bizCookroom.SavePrintProject(cookPar);
				string msgTitle = "";
				if (result.bResult)
				{
					msgTitle = "保存成功";
				}
				else
				{
					msgTitle = result.errMsg;
				}
				MessageBoxEx.Show(this, msgTitle);
			}
			catch (Exception ex)
			{
				Log.WriteLog(typeof(FrmPrintProject), ex);
			}
		}

		/// <summary>
		/// Switches to the ticket-type tab and bolds this button's font to mark it as active;
		/// btnInfoSet_Click does the reverse.
		/// </summary>
		private void btnTypeSet_Click(object sender, EventArgs e)
		{
			btnTypeSet.ForeFont = new Font("微软雅黑", 12F, FontStyle.Bold);
			btnInfoSet.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular);
			tabControl1.SelectedTab = tabType;
		}

		private void btnInfoSet_Click(object sender, EventArgs e)
		{
			btnInfoSet.ForeFont = new Font("微软雅黑", 12F, FontStyle.Bold);
			btnTypeSet.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular);
			tabControl1.SelectedTab = tabPrint;
		}

		private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				// Releases mouse capture, then sends the system message with these constants to
				// the form's own handle; any exception is ignored.
				ReleaseCapture();
				SendMessage(this.Handle, 0x0112, 0xF012, 0);
			}
			catch
			{
			}
		}

		private void dgvCBList_Click(object sender, EventArgs e)
		{
			try
			{
				// The grid is read-only, so EndEdit normally succeeds and the handler goes on.
				if (dgvCBList.EndEdit())
				{
					if (dgvCBList.Rows.Count > 0)
					{
                        string cb_no = Utils.ToStringEx(dgvCBList.CurrentRow.Cells["colCode"].Value);
                        string cb_type = Utils.ToStringEx(dgvCBList.CurrentRow.Cells["colType"].Value);
                        // Type "1" shows the kitchen tab page and "2" shows the pass-station page;
                        // other types leave the page unchanged.
                        switch (cb_type)
                        {
                            case "1":
                                // When called from the worker through this.Invoke, the handler
                                // already runs on the UI thread, so the direct branch is taken.
                                if (tabControl2.InvokeRequired)
                                {
                                    tabControl2.Invoke(new ThreadStart(() => { tabControl2.SelectedTab = tabPage1; }));

                                }
                                else
                                {
                                    tabControl2.SelectedTab = tabPage1;
                                }
                                break;
                            case "2":
                                if (tabControl2.InvokeRequired)
                                {
                                    tabControl2.Invoke(new ThreadStart(() => { tabControl2.SelectedTab = tabPage2; }));
                                }
                                else
                                {
                                    tabControl2.SelectedTab = tabPage2;
                                }
                                break;
                            default:

                                break;

                        }
                        // All style buttons are cleared, then the selected station's stored rows
                        // are grouped by ticket type. For each group, the style button whose value
                        // equals the stored print_no is checked inside that ticket type's panel.
                        ClearStyleChecks();
                        var g = from c in cookLst
								where c.cb_no == cb_no
								group c by new { c.cb_no, c.print_style } into b
								select new { b.Key };
						// Starts at the total-ticket panel, and an unmatched code reuses the panel
						// from the previous group.
						Control.ControlCollection ctrC = pnlTotalPrint.Controls;
						foreach (var t in g)
						{
							string cbno = t.Key.cb_no;
							string style = t.Key.print_style;
							//根据厨部编号、方案查询
							List<bi_cookroomParam> cookExt = cookLst.Where(p => p.cb_no == cbno && p.print_style.Contains(style)).ToList();
							switch (style)
							{
								case "21":
									ctrC = pnlTotalPrint.Controls;
									break;
								case "22":
									ctrC = pnlDetailPrint.Controls;
									break;
								case "16":
									ctrC = pnlMsgPrint.Controls;
									break;
								case "18":
									ctrC = pnlTurnPrint.Controls;
									break;
								case "23":
									ctrC = pnlReminderPrint.Controls;
									break;
								case "20":
									ctrC = pnlReturnPrint.Controls;
									break;
								case "15":
									ctrC = pnlDeskPrint.Controls;
									break;
								case "17":
									ctrC = pnlChagPrint.Controls;
									break;
								case "19":
									ctrC = pnlUnionPrint.Controls;
									break;
                                case "25":
                                    ctrC = pnlDishPrint.Controls;
                                    break;
                                default:
									break;
							}
							foreach (bi_cookroomParam cl in cookExt)
							{
								foreach (Control ctr in ctrC)
								{
									if (ctr is BtnPrintStyle)
									{
										// A button is checked when its ButtonValue equals the
										// record's print_no.
										if (((BtnPrintStyle)ctr).ButtonValue == cl.print_no)
										{
											((BtnPrintStyle)ctr).Checked = true;
										}
									}
								}
							}
						}
					}

                }
			}
			catch (Exception ex)
			{
				Log.WriteLog(typeof(FrmPrintProject), ex);
			}
		}

		private void btnSaveType_Click(object sender, EventArgs e)
		{
			string cb_no = string.Empty;
			string print_style = string.Empty;
			string cb_type = string.Empty;
			try
			{
				// A row must exist in dgvCBList; an empty grid shows the same message as Save and
				// returns.
				if (dgvCBList.Rows.Count > 0)
				{
					cb_no = Utils.ToStringEx(dgvCBList.CurrentRow.Cells["colCode"].Value);
					cb_type = Utils.ToStringEx(dgvCBList.CurrentRow.Cells["colType"].Value);
				}
				else
				{
					MessageBoxEx.Show(this, "厨部不存在\r\n请先在后台新建厨部档案");
					return;
				}
				// Reloads everything through BindPrintProject: the wait dialog, DoQuery, both
				// grids and the dgvCBList_Click pass.
				BindPrintProject();
			}
			catch (Exception ex)
			{
				Log.WriteLog(typeof(FrmPrintProject), ex);
			}
		}
		#endregion

    }
}
