/*
 * Shows a dialog where the user picks which databases and which cloud-side tables take part in
 * backup, sets a daily backup time, and saves these choices through FrmConfig.GetFrmConfigEx. On
 * load it reads the saved settings when ConfigEx.xml exists, fetches the table list from the
 * remote service, and checks the rows whose keys were saved. Clicks on the checkbox columns of the
 * two grids add or remove keys in configTableList and configDBList, and every save call passes
 * these two lists. The time picker and the three action buttons save the settings again. When the
 * user answers Yes, the action buttons set FrmMain.SDSaveUp to a mode string and close the dialog
 * with DialogResult.Yes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using MILELOR.Mobile.Model;
using MILELOR.Mobile.BLL;
using MILELOR.Utility;
using System.Drawing;
using System.Security.Cryptography;

namespace MILELOR.Mobile.Frm
{
    public class FrmBakUp : Form
    {
        private DataGridView dataGridView1;
        private DataGridViewCheckBoxColumn checkId;
        private DataGridViewTextBoxColumn tableKey;
        private DataGridViewTextBoxColumn tableName;
        private Label label5;
        private MILELOR.Food.ControlEx.ButtonEx butGetTableInfo;
        private DataGridView dataGridView2;
        private TextBox txtSoftId;
        private Label label24;
        private Panel panel1;
        private MILELOR.Food.ControlEx.ButtonEx btnZDUpFile;
        private TextBox txtTime;
        private Label label8;
        private DateTimePicker dateTimePicker1;
        private Label label2;
        private MILELOR.Food.ControlEx.ButtonEx btnUpFile;
        private DataGridViewCheckBoxColumn checkId_db;
        private DataGridViewTextBoxColumn tableKey_db;
        private DataGridViewTextBoxColumn tableName_db;
        private MILELOR.Food.ControlEx.ButtonEx btnCloseAuto;
        private GroupBox groupBox2;
        private Label label1;
        private GroupBox groupBox1;
        private Label label11;

        /// <summary>
        /// Server account, password and address from the constructor; they are only passed through
        /// to each save call.
        /// </summary>
        public string DBUser = string.Empty;
        public string DBPwd = string.Empty;
        public string DBIP = string.Empty;

        /// <summary>
        /// Database identifier passed to the license-key lookup in GetYunTableList and sent as the
        /// request's DB field.
        /// </summary>
        public string serTable = string.Empty;
        /// <summary>
        /// Holds the picker's time as HH:mm:ss, taken once when the form is first shown.
        /// </summary>
        public string timeBak = string.Empty;
        /// <summary>
        /// Base address of the remote service; GetYunTableList posts here and butGetTableInfo_Click
        /// appends /Upload/Test for its connectivity check.
        /// </summary>
        private string txtPostUrl = "http://datacenter.example:8688";

        /// <summary>
        /// Replaced by each successful GetYunTableList call, which can also leave it null; its
        /// tableInfo rows are bound to dataGridView1 and their checkId flags are set from the saved
        /// keys.
        /// </summary>
        public MILELOR.Mobile.Model.tableNameInfo tableNameInfoList = new MILELOR.Mobile.Model.tableNameInfo();
        /// <summary>
        /// Table keys the user has selected; this is the list written by every save, rebuilt from
        /// saved settings on load and toggled by dataGridView1 clicks.
        /// </summary>
        public List<string> configTableList = new List<string>();

        /// <summary>
        /// Database keys the user has selected, kept in step with the dataGridView2 checkboxes and
        /// written by every save.
        /// </summary>
        public List<string> configDBList = new List<string>();
        /// <summary>
        /// Database rows from the caller. Load sets their checkId from the saved settings and binds
        /// them to dataGridView2; the first row's tableName fills txtSoftId.
        /// </summary>
        public List<MILELOR.Mobile.Model.TableInfo> frmDBList = new List<MILELOR.Mobile.Model.TableInfo>();
        public MILELOR.Mobile.Model.tableNameInfo DBNameInfoList = new MILELOR.Mobile.Model.tableNameInfo();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only stores the arguments; the grids are filled in FrmBakUp_Load. conDBList is kept by
        /// reference, so checkId changes made on load are also seen by the caller's list.
        /// </summary>
        public FrmBakUp(string txtSvrUser, string txtSvrPwd, string txtSvrIp ,string SerTable, List<MILELOR.Mobile.Model.TableInfo> conDBList)
        {
            DBUser = txtSvrUser;
            DBPwd = txtSvrPwd;
            DBIP = txtSvrIp;
            serTable = SerTable;
            frmDBList = conDBList;
            InitializeComponent();
        }

        private void buttonEx3_Click(object sender, EventArgs e)
        {
        }

        private void cmbSerTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        private void txtClean_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The picker sits at the same location as txtTime and starts hidden; a click on the text
        /// box swaps it out for the picker and gives the picker focus.
        /// </summary>
        private void txtTime_Click(object sender, EventArgs e)
        {
            dateTimePicker1.Visible = true;
            dateTimePicker1.Focus();
            txtTime.Visible = false;
        }

        /// <summary>
        /// Writes the chosen time into txtTime as HH:mm:ss and saves all current choices at once.
        /// saveInfo and bakDate are carried over from the stored settings, so the auto-backup flag
        /// is not changed here. Setting Value in FrmBakUp_Shown also raises this handler when the
        /// new value differs, so a save can happen as soon as the form appears.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            txtTime.Text = dateTimePicker1.Value.ToString("HH:mm:ss");
            PosWebApiSrvConfig psac = new PosWebApiSrvConfig();
            if (File.Exists(Path.Combine(Tl.GetBaseDirectory, "ConfigEx.xml")))//服务器配置参数
            {
                psac = BLUitils.GetFrmServerCfgEx("1");
            }
            FrmConfig.GetFrmConfigEx(configDBList, DBUser, DBPwd, DBIP, txtSoftId.Text, configTableList, txtTime.Text, psac.saveInfo, string.IsNullOrWhiteSpace(psac.bakDate) ? "" : psac.bakDate);
        }

        /// <summary>
        /// Runs after FrmBakUp_Load, which always leaves txtTime non-empty, so the branch is
        /// normally taken. For example, "08:30:00" becomes today's date at 08:30:00 in the picker.
        /// Text that Convert.ToDateTime cannot parse throws here.
        /// </summary>
        private void FrmBakUp_Shown(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtTime.Text))
            {
                dateTimePicker1.Checked = true;
                dateTimePicker1.Value = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " " + txtTime.Text);
            }
            timeBak = dateTimePicker1.Value.ToString("HH:mm:ss");
        }

        /// <summary>
        /// Restores the saved choices in a fixed order. First it sets the visibility of
        /// btnCloseAuto from saveInfo. Next it fetches the table list and checks the saved table
        /// keys. Then it matches the saved database keys against frmDBList and binds that list.
        /// Finally it fills the time. When ConfigEx.xml is missing, psac stays a fresh object, so
        /// only the database grid, the account and the time are filled.
        /// </summary>
        private void FrmBakUp_Load(object sender, EventArgs e)
        {
            PosWebApiSrvConfig psac = new PosWebApiSrvConfig();
            if (File.Exists(Path.Combine(Tl.GetBaseDirectory, "ConfigEx.xml")))//服务器配置参数
            {
                psac = BLUitils.GetFrmServerCfgEx("0");

                // A saveInfo of "1" means automatic backup is on, so only then is the button that
                // turns it off shown.
                if (psac.saveInfo == "1")
                {
                    btnCloseAuto.Visible = true;
                }
                else
                {
                    btnCloseAuto.Visible = false;
                }

                if (!string.IsNullOrWhiteSpace(psac.tableName))
                {
                    // The saved table keys are a JSON string array. configTableList is reset so
                    // that saved keys missing from the fetched list are dropped.
                    List<string> configEdTableList = JsonHelp.ToObject<List<string>>(psac.tableName);
                    configTableList = new List<string>();
                    if (configEdTableList != null && configEdTableList.Count > 0)
                    {
                        if (!GetYunTableList())
                        {
                            // A failed fetch keeps the saved keys as they are. The database grid,
                            // account and time below are still filled.
                            configTableList.AddRange(configEdTableList);
                        }
                        else if (tableNameInfoList != null && tableNameInfoList.tableInfo != null && tableNameInfoList.tableInfo.Count > 0)
                        {
                            // Each fetched row is compared with each saved key. For example, saved
                            // [a, b, x] against rows a, b, c gives configTableList [a, b] with
                            // rows a and b checked, and x is dropped. A key saved twice is added
                            // twice.
                            foreach (MILELOR.Mobile.Model.TableInfo infoType in tableNameInfoList.tableInfo)
                            {
                                foreach (string idNow in configEdTableList)
                                {
                                    if (infoType.tableKey == idNow)
                                    {
                                        configTableList.Add(idNow);
                                        infoType.checkId = true;
                                    }
                                }
                            }
                            // Binding happens after the checkId flags are set, so the checkboxes
                            // already appear ticked. If the fetch returns no rows, the grid is
                            // left unbound and configTableList stays empty.
                            dataGridView1.DataSource = new System.ComponentModel.BindingList<MILELOR.Mobile.Model.TableInfo>(tableNameInfoList.tableInfo);
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(psac.DBList))
                {
                    // Saved database keys are matched against the caller's rows the same way as
                    // the tables. The grid binding for these rows happens further down, outside
                    // the ConfigEx.xml check.
                    List<string> configEdDBList = JsonHelp.ToObject<List<string>>(psac.DBList);
                    configDBList = new List<string>();
                    if (configEdDBList != null && configEdDBList.Count > 0)
                    {
                        if (frmDBList != null && frmDBList.Count > 0)
                        {
                            foreach (MILELOR.Mobile.Model.TableInfo infoType in frmDBList)
                            {
                                foreach (string idNow in configEdDBList)
                                {
                                    if (infoType.tableKey == idNow)
                                    {
                                        configDBList.Add(idNow);
                                        infoType.checkId = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (frmDBList != null && frmDBList.Count > 0)
            {
                // The first database row's tableName fills the read-only account box.
                // dataGridView2_CellContentClick can also fill it, but only while it is blank.
                txtSoftId.Text = frmDBList[0].tableName;
                if (DBNameInfoList == null)
                {
                    DBNameInfoList = new MILELOR.Mobile.Model.tableNameInfo();
                }
                DBNameInfoList.tableInfo = frmDBList;
                dataGridView2.DataSource = new System.ComponentModel.BindingList<MILELOR.Mobile.Model.TableInfo>(DBNameInfoList.tableInfo);
            }

            // If no time is saved, the picker's current value is used, so txtTime is never left
            // empty for FrmBakUp_Shown.
            if (!string.IsNullOrWhiteSpace(psac.bakTime))
            {
                txtTime.Text = psac.bakTime;
            }
            else
            {
                txtTime.Text = dateTimePicker1.Value.ToString("HH:mm:ss");
            }
        }

        /// <summary>
        /// Works in two steps. First it gets a version key for serTable from the business layer; a
        /// failed result or a blank key shows a prompt and returns false. Then it sends that key
        /// and serTable to the remote service. On success, oResult is cast with as, so a result of
        /// another type leaves tableNameInfoList null while still returning true. Callers therefore
        /// check for null before using the list.
        /// </summary>
        public bool GetYunTableList()
        {
            MILELOR.Mobile.Model.Result resultLicense = new DataOperationBL().TableNameByType(serTable);
            if (!resultLicense.bResult || string.IsNullOrWhiteSpace(resultLicense.key))
            {
                MessageBox.Show(resultLicense.errMsg + " 提示：请点击按钮[测试数据库链接并获取企业账号] 获取数据库信息 ");
                return false;
            }

            MILELOR.Mobile.Model.BaseRequest getYunRequest = new MILELOR.Mobile.Model.BaseRequest();
            getYunRequest.VerType = resultLicense.key;
            getYunRequest.DB = serTable;
            MILELOR.Mobile.Model.Result resultTableList = new DataOperationBL().GetYunTableList(getYunRequest, txtPostUrl);
            if (resultTableList.bResult)
            {
                tableNameInfoList = new MILELOR.Mobile.Model.tableNameInfo();
                tableNameInfoList = resultTableList.oResult as tableNameInfo;
                UtilityMessage.SendMsg(true, "表信息获取完成");
                return true;
            }
            else
            {
                MessageBox.Show(resultTableList.errMsg);
                return false;
            }
        }

        /// <summary>
        /// Maps a database name to a version key and a short type name by substring search anywhere
        /// in the name. The branches are tried in order and the first match wins; for example,
        /// "bwerp_01" returns "-6" with typeName "erp". With no match it shows a prompt and returns
        /// an empty key and an empty typeName. A null tableName throws.
        /// </summary>
        public string TableNameByType(string tableName,out string typeName)
        {
            string verTypeKey = string.Empty;
            typeName = string.Empty;
            if (tableName.IndexOf("bw9ksyv10_") > -1)
            {
                verTypeKey = (-2).ToString();
                typeName = "v10";
            }
            else if (tableName.IndexOf("bwshop_") > -1 || tableName.IndexOf("bwshopsy_") > -1 || tableName.IndexOf("bwyunsy_") > -1
                      || tableName.IndexOf("bwshopzy_") > -1 || tableName.IndexOf("bwshopgs_") > -1 || tableName.IndexOf("bwyungs_") > -1)
            { verTypeKey = (-4).ToString(); typeName = "zm"; }  //专门门店 || 专门总店 || 专门旧库
            else if (tableName.IndexOf("bwposwit_") > -1 || tableName.IndexOf("bwyunposwit_") > -1)
            { verTypeKey = (-7).ToString(); typeName = "zy"; }//专业POS V8
            else if (tableName.IndexOf("bwshopfz_") > -1 || tableName.IndexOf("bwshopmy_") > -1 || tableName.IndexOf("bwyunfz_") > -1
                || tableName.IndexOf("bwyunmy_") > -1)
            { verTypeKey = (-5).ToString(); typeName = "zmfz"; }//专卖 || 专买
            else if (tableName.IndexOf("bw9kbzpro_") > -1 || tableName.IndexOf("bwsyv7_") > -1 || tableName.IndexOf("bwsyv9_") > -1 || tableName.IndexOf("bwhbz7_") > -1
                || tableName.IndexOf("bwhzpz7_") > -1 || tableName.IndexOf("bwlyz7_") > -1 || tableName.IndexOf("bwmyz7_") > -1 || tableName.IndexOf("bwnzz7_") > -1)
            { verTypeKey = (-3).ToString(); typeName = "bratera"; }  //V6试用 || V7经典版 || V7.8 || V7.8幻彩 || V7.8拼装 || V7.8炫亮 || V7.8米绿 || V7.8柠柚
            else if (tableName.IndexOf("bw9kfzpro_") > -1)
            { verTypeKey = (-31).ToString(); typeName = "solneria"; }//V6.6.NET
            else if (tableName.IndexOf("bw9kyypro_") > -1)
            { verTypeKey = (-32).ToString(); typeName = "v6yy"; }//V6运营版
            else if (tableName.IndexOf("bwshopmall_") > -1)
            { verTypeKey = (-8).ToString(); typeName = "zd"; }//自动商城
            else if (tableName.IndexOf("bwerp_") > -1)
            { verTypeKey = (-6).ToString(); typeName = "erp"; }//ERP
            else
            {
                MessageBox.Show("提示：未找到能匹配的数据库(V6/专卖/智云)");
            }
            return verTypeKey;
        }

        /// <summary>
        /// Checks that the service answers before fetching tables. An empty reply or a reply that
        /// cannot be parsed shows a message and stops. An error flag in the reply shows its message
        /// and stops. The finally block restores the cursor on every one of these early returns.
        /// </summary>
        private void butGetTableInfo_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                string restPostData = string.Empty;
                string url = txtPostUrl + "/Upload/Test";

                restPostData = MILELOR.Utility.Post.PostSendByHeard(url, "", "", "GET", "");
                if (string.IsNullOrWhiteSpace(restPostData))
                {
                    MessageBox.Show("未链接上服务");
                    return;
                }

                try
                {
                    ResultByT<string> rBase = JsonHelp.ToObject<ResultByT<string>>(restPostData);
                    if (!rBase.b_result)
                    {
                        MessageBox.Show("提示：" + rBase.err_mag);
                        return;
                    }
                    UtilityMessage.SendMsg(true, "提示：" + rBase.data.ToStringEx());
                }
                catch (Exception ex)
                {
                    // The raw reply is shown and logged, because it was not the expected JSON
                    // result.
                    MessageBox.Show("获取相关表信息-远程返回：" + restPostData);
                    Log.WriteLog(typeof(FrmMain), "获取相关表信息-远程返回：" + restPostData);
                    Log.WriteLog(typeof(FrmMain), ex);
                    return;
                }

                {
                    if (!GetYunTableList())
                    {
                        return;
                    }
                    if (tableNameInfoList != null && tableNameInfoList.tableInfo != null && tableNameInfoList.tableInfo.Count > 0)
                    {
                        // The selection is rebuilt from the saved settings only, so checkbox
                        // clicks made earlier in this session and not yet saved are discarded.
                        configTableList = new List<string>();
                        PosWebApiSrvConfig psac = new PosWebApiSrvConfig();
                        if (File.Exists(Path.Combine(Tl.GetBaseDirectory, "ConfigEx.xml")))//服务器配置参数
                        {
                            psac = BLUitils.GetFrmServerCfgEx("0");
                            if (!string.IsNullOrWhiteSpace(psac.tableName))
                            {
                                List<string> configEdTableList = JsonHelp.ToObject<List<string>>(psac.tableName);
                                configTableList = new List<string>();
                                if (configEdTableList != null && configEdTableList.Count > 0)
                                {
                                    // Fetches the list a second time. The rows checked below, and
                                    // bound at the end, come from this second result.
                                    if (!GetYunTableList())
                                    {
                                        return;
                                    }
                                    if (tableNameInfoList != null && tableNameInfoList.tableInfo != null && tableNameInfoList.tableInfo.Count > 0)
                                    {
                                        foreach (MILELOR.Mobile.Model.TableInfo infoType in tableNameInfoList.tableInfo)
                                        {
                                            foreach (string idNow in configEdTableList)
                                            {
                                                if (infoType.tableKey == idNow)
                                                {
                                                    configTableList.Add(idNow);
                                                    infoType.checkId = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        dataGridView1.DataSource = new System.ComponentModel.BindingList<MILELOR.Mobile.Model.TableInfo>(tableNameInfoList.tableInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmBakUp), ex);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handles the checkbox column only. FormattedValue is the committed value and
        /// EditedFormattedValue is the value after this click. When they differ, the new value
        /// decides whether the key in column 1 is added or removed. When they match, the list is
        /// still brought in line with the box. The Contains checks keep each key in the list at
        /// most once.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                DataGridViewCell cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
                bool olValue = (bool)cell.FormattedValue;
                bool newValue = (bool)cell.EditedFormattedValue;

                string cell1Value = dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToStringEx();
                if (olValue != newValue)
                {
                    if (newValue)
                    {
                        if (!configTableList.Contains(cell1Value))
                        {
                            configTableList.Add(cell1Value);
                        }
                    }
                    else
                    {
                        if (configTableList.Contains(cell1Value))
                        {
                            configTableList.Remove(cell1Value);
                        }
                    }
                }
                else
                {
                    if (olValue && newValue)
                    {
                        if (!configTableList.Contains(cell1Value))
                        {
                            configTableList.Add(cell1Value);
                        }
                    }
                    if (!olValue && !newValue)
                    {
                        if (configTableList.Contains(cell1Value))
                        {
                            configTableList.Remove(cell1Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves with saveInfo "1", which turns automatic backup on, before asking anything, so the
        /// settings stay saved even if the user answers No. Yes sets SDSaveUp to "2" and closes the
        /// dialog with DialogResult.Yes; No sets it to "0".
        /// </summary>
        private void btnZDUpFile_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                {

                    PosWebApiSrvConfig psac = new PosWebApiSrvConfig();
                    if (File.Exists(Path.Combine(Tl.GetBaseDirectory, "ConfigEx.xml")))//服务器配置参数
                    {
                        psac = BLUitils.GetFrmServerCfgEx("1");
                    }

                    FrmConfig.GetFrmConfigEx(configDBList, DBUser, DBPwd, DBIP, txtSoftId.Text, configTableList,  txtTime.Text, "1", string.IsNullOrWhiteSpace(psac.bakDate) ? "" : psac.bakDate);

                    if (MessageBox.Show("保存成功，是否重启服务启动自动备份服务？注意：启动之后，安卓服务端不可退出关闭程序，退出关闭之后自动备份服务也将关闭。", "数据备份上传", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        FrmMain.SDSaveUp = "2";
                        this.DialogResult = DialogResult.Yes;
                        this.Close();
                    }
                    else
                    {
                        FrmMain.SDSaveUp = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmBakUp), ex);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Saves with the stored saveInfo, so the automatic-backup setting is unchanged, then asks
        /// whether to back up now. Yes sets SDSaveUp to "1" and closes the dialog; No sets it to
        /// "0" with the settings already saved.
        /// </summary>
        private void btnUpFile_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                {
                    PosWebApiSrvConfig psac = new PosWebApiSrvConfig();
                    if (File.Exists(Path.Combine(Tl.GetBaseDirectory, "ConfigEx.xml")))//服务器配置参数
                    {
                        PosWebApiSrvConfig psacEx = BLUitils.GetFrmServerCfgEx("1");
                        psac = BLUitils.GetFrmServerCfgEx("0");
                    }

                    FrmConfig.GetFrmConfigEx(configDBList, DBUser, DBPwd, DBIP, txtSoftId.Text, configTableList, txtTime.Text, psac.saveInfo, string.IsNullOrWhiteSpace(psac.bakDate) ? "" : psac.bakDate);

                    if (MessageBox.Show("保存成功，是否开始备份数据？", "数据备份上传", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        FrmMain.SDSaveUp = "1";
                        this.DialogResult = DialogResult.Yes;
                        this.Close();
                    }
                    else
                    {
                        FrmMain.SDSaveUp = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmBakUp), ex);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Works like the table grid handler but on configDBList. While the read-only account box
        /// is blank, it also copies column 2 of the clicked row into it.
        /// </summary>
        private void dataGridView2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                DataGridViewCell cell = dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex];
                bool olValue = (bool)cell.FormattedValue;
                bool newValue = (bool)cell.EditedFormattedValue;

                string cell1Value = dataGridView2.Rows[e.RowIndex].Cells[1].Value.ToStringEx();
                if (string.IsNullOrWhiteSpace(txtSoftId.Text))
                {
                    string cell3Value = dataGridView2.Rows[e.RowIndex].Cells[2].Value.ToStringEx();
                    if (!string.IsNullOrWhiteSpace(cell3Value)) txtSoftId.Text = cell3Value;
                }
                if (olValue != newValue)
                {
                    if (newValue)
                    {
                        if (!configDBList.Contains(cell1Value))
                        {
                            configDBList.Add(cell1Value);
                        }
                    }
                    else
                    {
                        if (configDBList.Contains(cell1Value))
                        {
                            configDBList.Remove(cell1Value);
                        }
                    }
                }
                else
                {
                    if (olValue && newValue)
                    {
                        if (!configDBList.Contains(cell1Value))
                        {
                            configDBList.Add(cell1Value);
                        }
                    }
                    if (!olValue && !newValue)
                    {
                        if (configDBList.Contains(cell1Value))
                        {
                            configDBList.Remove(cell1Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves with saveInfo "0", which turns automatic backup off. isFirst becomes "1" only when
        /// the stored settings already had saveInfo other than "1". In that case the user just gets
        /// a notice and no restart is offered. Otherwise, including when ConfigEx.xml is missing,
        /// the user is asked to restart: Yes sets SDSaveUp to "2" and closes the dialog, and No
        /// sets it to "0".
        /// </summary>
        private void btnCloseAuto_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            string isFirst = "0";
            try
            {
                PosWebApiSrvConfig psac = new PosWebApiSrvConfig();
                if (File.Exists(Path.Combine(Tl.GetBaseDirectory, "ConfigEx.xml")))//服务器配置参数
                {
                    PosWebApiSrvConfig psacEx = BLUitils.GetFrmServerCfgEx("1");
                    psac = BLUitils.GetFrmServerCfgEx("0");
                    if (psac.saveInfo != "1")
                    {
                        isFirst = "1";
                    }
                }

                FrmConfig.GetFrmConfigEx(configDBList, DBUser, DBPwd, DBIP, txtSoftId.Text, configTableList,  txtTime.Text, "0", string.IsNullOrWhiteSpace(psac.bakDate) ? "" : psac.bakDate);


                if (File.Exists(Path.Combine(Tl.GetBaseDirectory, "ConfigEx.xml")))//服务器配置参数
                {
                    PosWebApiSrvConfig psacEx = BLUitils.GetFrmServerCfgEx("1");
                    psac = BLUitils.GetFrmServerCfgEx("0");
                }

                if (isFirst == "1")
                {
                    MessageBox.Show("自动备份服务已关闭");
                }
                else
                {
                    if (MessageBox.Show("配置已修改，是否重启服务关闭自动备份服务？", "数据备份上传", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        FrmMain.SDSaveUp = "2";
                        this.DialogResult = DialogResult.Yes;
                        this.Close();
                    }
                    else
                    {
                        FrmMain.SDSaveUp = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmBakUp), ex);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. In both grids, column 0 is the checkbox bound to checkId, column 1 is
        /// tableKey and column 2 is tableName; the click handlers read cells by these indexes. The
        /// picker is placed over txtTime, starts hidden, and shows time only, with spin buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridView1 = new DataGridView();
            this.checkId = new DataGridViewCheckBoxColumn();
            this.tableKey = new DataGridViewTextBoxColumn();
            this.tableName = new DataGridViewTextBoxColumn();
            this.label5 = new Label();
            this.dataGridView2 = new DataGridView();
            this.checkId_db = new DataGridViewCheckBoxColumn();
            this.tableKey_db = new DataGridViewTextBoxColumn();
            this.tableName_db = new DataGridViewTextBoxColumn();
            this.txtSoftId = new TextBox();
            this.label24 = new Label();
            this.panel1 = new Panel();
            this.groupBox2 = new GroupBox();
            this.label1 = new Label();
            this.groupBox1 = new GroupBox();
            this.label2 = new Label();
            this.btnCloseAuto = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnUpFile = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnZDUpFile = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.label8 = new Label();
            this.butGetTableInfo = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.txtTime = new TextBox();
            this.dateTimePicker1 = new DateTimePicker();
            this.label11 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseAuto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZDUpFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butGetTableInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.checkId,
            this.tableKey,
            this.tableName});
            this.dataGridView1.Location = new Point(6, 18);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new Size(456, 203);
            this.dataGridView1.TabIndex = 83;
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // checkId
            // 
            this.checkId.DataPropertyName = "checkId";
            this.checkId.HeaderText = "选择";
            this.checkId.Name = "checkId";
            this.checkId.Resizable = DataGridViewTriState.True;
            this.checkId.SortMode = DataGridViewColumnSortMode.Automatic;
            this.checkId.Width = 55;
            // 
            // tableKey
            // 
            this.tableKey.DataPropertyName = "tableKey";
            this.tableKey.HeaderText = "表";
            this.tableKey.Name = "tableKey";
            this.tableKey.Width = 180;
            // 
            // tableName
            // 
            this.tableName.DataPropertyName = "tableName";
            this.tableName.HeaderText = "表名";
            this.tableName.Name = "tableName";
            this.tableName.Width = 155;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = SystemColors.HotTrack;
            this.label5.Location = new Point(9, 226);
            this.label5.Name = "label5";
            this.label5.Size = new Size(239, 12);
            this.label5.TabIndex = 85;
            this.label5.Text = "上传文件之前 需要先勾选相关表的展示列。";
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Columns.AddRange(new DataGridViewColumn[] {
            this.checkId_db,
            this.tableKey_db,
            this.tableName_db});
            this.dataGridView2.Location = new Point(7, 18);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.RowTemplate.Height = 23;
            this.dataGridView2.Size = new Size(453, 192);
            this.dataGridView2.TabIndex = 87;
            this.dataGridView2.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView2_CellContentClick);
            // 
            // checkId_db
            // 
            this.checkId_db.DataPropertyName = "checkId";
            this.checkId_db.HeaderText = "选择";
            this.checkId_db.Name = "checkId_db";
            this.checkId_db.Resizable = DataGridViewTriState.True;
            this.checkId_db.SortMode = DataGridViewColumnSortMode.Automatic;
            this.checkId_db.Width = 55;
            // 
            // tableKey_db
            // 
            this.tableKey_db.DataPropertyName = "tableKey";
            this.tableKey_db.HeaderText = "数据库";
            this.tableKey_db.Name = "tableKey_db";
            this.tableKey_db.Width = 200;
            // 
            // tableName_db
            // 
            this.tableName_db.DataPropertyName = "tableName";
            this.tableName_db.HeaderText = "狗号";
            this.tableName_db.Name = "tableName_db";
            this.tableName_db.Width = 130;
            // 
            // txtSoftId
            // 
            this.txtSoftId.Location = new Point(503, 76);
            this.txtSoftId.Name = "txtSoftId";
            this.txtSoftId.ReadOnly = true;
            this.txtSoftId.Size = new Size(185, 21);
            this.txtSoftId.TabIndex = 89;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label24.ForeColor = Color.Black;
            this.label24.Location = new Point(508, 44);
            this.label24.Name = "label24";
            this.label24.Size = new Size(113, 20);
            this.label24.TabIndex = 90;
            this.label24.Text = "企业账号/狗号：";
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.btnCloseAuto);
            this.panel1.Controls.Add(this.btnUpFile);
            this.panel1.Controls.Add(this.btnZDUpFile);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.butGetTableInfo);
            this.panel1.Controls.Add(this.label24);
            this.panel1.Controls.Add(this.txtSoftId);
            this.panel1.Controls.Add(this.txtTime);
            this.panel1.Controls.Add(this.dateTimePicker1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(735, 512);
            this.panel1.TabIndex = 91;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.dataGridView1);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Location = new Point(6, 244);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(471, 263);
            this.groupBox2.TabIndex = 100;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "参与云端备份的表的展示列：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = SystemColors.HotTrack;
            this.label1.Location = new Point(9, 245);
            this.label1.Name = "label1";
            this.label1.Size = new Size(281, 12);
            this.label1.TabIndex = 86;
            this.label1.Text = "列表没有记录需要点击[获取相关表信息]按钮获取。";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dataGridView2);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new Point(5, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(472, 235);
            this.groupBox1.TabIndex = 99;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "参与云端备份的数据库的展示列：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = SystemColors.HotTrack;
            this.label2.Location = new Point(7, 215);
            this.label2.Name = "label2";
            this.label2.Size = new Size(263, 12);
            this.label2.TabIndex = 96;
            this.label2.Text = "上传文件之前 需要先勾选相关数据库的展示列。";
            // 
            // btnCloseAuto
            // 
            this.btnCloseAuto.BorderColor = Color.FromArgb(254, 178, 69);
            this.btnCloseAuto.BorderType = DockStyle.None;
            this.btnCloseAuto.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Rounded;
            this.btnCloseAuto.ButtonGotColor = Color.FromArgb(252, 155, 101);
            this.btnCloseAuto.ButtonLostColor = Color.FromArgb(248, 123, 54);
            this.btnCloseAuto.ButtonText = "关闭自动备份文件";
            this.btnCloseAuto.buttonValue = null;
            this.btnCloseAuto.CornerRadius = 8;
            this.btnCloseAuto.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnCloseAuto.ForeFont = new Font("宋体", 12F);
            this.btnCloseAuto.Grp = 2;
            this.btnCloseAuto.Location = new Point(499, 391);
            this.btnCloseAuto.Name = "btnCloseAuto";
            this.btnCloseAuto.Size = new Size(185, 39);
            this.btnCloseAuto.TabIndex = 98;
            this.btnCloseAuto.TabStop = false;
            this.btnCloseAuto.TextAlign = ContentAlignment.MiddleCenter;
            this.btnCloseAuto.UseVisualStyleBackColor = false;
            this.btnCloseAuto.Click += new EventHandler(this.btnCloseAuto_Click);
            // 
            // btnUpFile
            // 
            this.btnUpFile.BorderColor = Color.FromArgb(254, 178, 69);
            this.btnUpFile.BorderType = DockStyle.None;
            this.btnUpFile.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Rounded;
            this.btnUpFile.ButtonGotColor = Color.FromArgb(252, 155, 101);
            this.btnUpFile.ButtonLostColor = Color.FromArgb(248, 123, 54);
            this.btnUpFile.ButtonText = "手动备份文件";
            this.btnUpFile.buttonValue = null;
            this.btnUpFile.CornerRadius = 8;
            this.btnUpFile.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnUpFile.ForeFont = new Font("宋体", 12F);
            this.btnUpFile.Grp = 2;
            this.btnUpFile.Location = new Point(500, 448);
            this.btnUpFile.Name = "btnUpFile";
            this.btnUpFile.Size = new Size(184, 39);
            this.btnUpFile.TabIndex = 97;
            this.btnUpFile.TabStop = false;
            this.btnUpFile.TextAlign = ContentAlignment.MiddleCenter;
            this.btnUpFile.UseVisualStyleBackColor = false;
            this.btnUpFile.Click += new EventHandler(this.btnUpFile_Click);
            // 
            // btnZDUpFile
            // 
            this.btnZDUpFile.BorderColor = Color.FromArgb(254, 178, 69);
            this.btnZDUpFile.BorderType = DockStyle.None;
            this.btnZDUpFile.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Rounded;
            this.btnZDUpFile.ButtonGotColor = Color.FromArgb(252, 155, 101);
            this.btnZDUpFile.ButtonLostColor = Color.FromArgb(248, 123, 54);
            this.btnZDUpFile.ButtonText = "第三步:启动自动备份文件";
            this.btnZDUpFile.buttonValue = null;
            this.btnZDUpFile.CornerRadius = 8;
            this.btnZDUpFile.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnZDUpFile.ForeFont = new Font("宋体", 12F);
            this.btnZDUpFile.Grp = 2;
            this.btnZDUpFile.Location = new Point(500, 338);
            this.btnZDUpFile.Name = "btnZDUpFile";
            this.btnZDUpFile.Size = new Size(212, 39);
            this.btnZDUpFile.TabIndex = 95;
            this.btnZDUpFile.TabStop = false;
            this.btnZDUpFile.TextAlign = ContentAlignment.MiddleCenter;
            this.btnZDUpFile.UseVisualStyleBackColor = false;
            this.btnZDUpFile.Click += new EventHandler(this.btnZDUpFile_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label8.ForeColor = Color.Black;
            this.label8.Location = new Point(506, 127);
            this.label8.Name = "label8";
            this.label8.Size = new Size(79, 20);
            this.label8.TabIndex = 92;
            this.label8.Text = "备份时间：";
            // 
            // butGetTableInfo
            // 
            this.butGetTableInfo.BorderColor = Color.FromArgb(254, 178, 69);
            this.butGetTableInfo.BorderType = DockStyle.None;
            this.butGetTableInfo.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Rounded;
            this.butGetTableInfo.ButtonGotColor = Color.FromArgb(252, 155, 101);
            this.butGetTableInfo.ButtonLostColor = Color.FromArgb(248, 123, 54);
            this.butGetTableInfo.ButtonText = "第二步:获取相关表信息";
            this.butGetTableInfo.buttonValue = null;
            this.butGetTableInfo.CornerRadius = 8;
            this.butGetTableInfo.ForeColor = Color.FromArgb(255, 255, 255);
            this.butGetTableInfo.ForeFont = new Font("宋体", 12F);
            this.butGetTableInfo.Grp = 2;
            this.butGetTableInfo.Location = new Point(500, 280);
            this.butGetTableInfo.Name = "butGetTableInfo";
            this.butGetTableInfo.Size = new Size(212, 39);
            this.butGetTableInfo.TabIndex = 86;
            this.butGetTableInfo.TabStop = false;
            this.butGetTableInfo.TextAlign = ContentAlignment.MiddleCenter;
            this.butGetTableInfo.UseVisualStyleBackColor = false;
            this.butGetTableInfo.Click += new EventHandler(this.butGetTableInfo_Click);
            // 
            // txtTime
            // 
            this.txtTime.Location = new Point(503, 151);
            this.txtTime.Name = "txtTime";
            this.txtTime.Size = new Size(185, 21);
            this.txtTime.TabIndex = 93;
            this.txtTime.Click += new EventHandler(this.txtTime_Click);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Checked = false;
            this.dateTimePicker1.CustomFormat = "";
            this.dateTimePicker1.Format = DateTimePickerFormat.Time;
            this.dateTimePicker1.Location = new Point(503, 151);
            this.dateTimePicker1.MinDate = new DateTime(2021, 9, 26, 0, 0, 0, 0);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ShowCheckBox = true;
            this.dateTimePicker1.ShowUpDown = true;
            this.dateTimePicker1.Size = new Size(185, 21);
            this.dateTimePicker1.TabIndex = 91;
            this.dateTimePicker1.Value = new DateTime(2021, 10, 9, 15, 0, 0, 0);
            this.dateTimePicker1.Visible = false;
            this.dateTimePicker1.ValueChanged += new EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = SystemColors.HotTrack;
            this.label11.Location = new Point(486, 182);
            this.label11.Name = "label11";
            this.label11.Size = new Size(233, 12);
            this.label11.TabIndex = 94;
            this.label11.Text = "备份时间选定之后，按此时间进行定时备份";
            // 
            // FrmBakUp
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(735, 512);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBakUp";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "数据备份上传";
            this.Load += new EventHandler(this.FrmBakUp_Load);
            this.Shown += new EventHandler(this.FrmBakUp_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseAuto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZDUpFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butGetTableInfo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
