using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.DesignatedDishes.BLL;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DesignatedDishes
{
    /// <summary>
    /// Table filter of the desk view (筛选), written from its caller FrmDesk: a dining area (the
    /// room types DeskManager reads) and a table state; "-1" stands for all. The states are the
    /// ones FrmDesk colours: 1 occupied, 2 held (起叫), 3 hurried (催菜).
    /// </summary>
    public class FrmScreen : Form
    {
        public bool Find = false;
        public string RegionId = "-1";
        public string RegionName = "全部";
        public string Static = "-1";
        public string StaticName = "全部";
        private ComboBox cmbRegion;
        private ComboBox cmbStatic;
        private Button btnOK;
        private Button btnCancel;

        public FrmScreen(string regionId, string staticValue)
        {
            this.RegionId = regionId;
            this.Static = staticValue;
            this.Text = "筛选";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new System.Drawing.Size(300, 120);
            this.Controls.Add(new Label() { Text = "区域", Left = 20, Top = 18, Width = 50 });
            this.Controls.Add(new Label() { Text = "状态", Left = 20, Top = 48, Width = 50 });
            cmbRegion = new ComboBox() { Left = 80, Top = 15, Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            cmbStatic = new ComboBox() { Left = 80, Top = 45, Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            btnOK = new Button() { Text = "确定", Left = 110, Top = 80, Width = 80 };
            btnCancel = new Button() { Text = "取消", Left = 200, Top = 80, Width = 80 };
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.Add(cmbRegion);
            this.Controls.Add(cmbStatic);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.Load += new EventHandler(FrmScreen_Load);
        }

        private void FrmScreen_Load(object sender, EventArgs e)
        {
            try
            {
                List<ComboboxCls> regions = new List<ComboboxCls>();
                regions.Add(new ComboboxCls("-1", "全部"));
                PageQueryResult<bi_deskroom_typeParam> result = new DeskManager().GetPageLst();
                if (result.bResult && result.LstResult != null)
                {
                    foreach (bi_deskroom_typeParam type in result.LstResult)
                        regions.Add(new ComboboxCls(type.drtype_no, type.drtype_name));
                }
                cmbRegion.DataSource = regions;
                cmbRegion.DisplayMember = "Value";
                cmbRegion.ValueMember = "Key";
                cmbRegion.SelectedValue = RegionId;

                List<ComboboxCls> states = new List<ComboboxCls>();
                states.Add(new ComboboxCls("-1", "全部"));
                states.Add(new ComboboxCls("1", "占用"));
                states.Add(new ComboboxCls("2", "起叫"));
                states.Add(new ComboboxCls("3", "催菜"));
                cmbStatic.DataSource = states;
                cmbStatic.DisplayMember = "Value";
                cmbStatic.ValueMember = "Key";
                cmbStatic.SelectedValue = Static;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            RegionId = Utils.ToStringEx(cmbRegion.SelectedValue);
            RegionName = cmbRegion.Text;
            Static = Utils.ToStringEx(cmbStatic.SelectedValue);
            StaticName = cmbStatic.Text;
            Find = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
