using System;
using System.Collections;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 下拉选择：列出一组对象（按 displayMember 显示），确定后 obj 为所选对象，DialogResult 为 OK。
    /// </summary>
    public partial class FrmComboBox : FrmBaseNew
    {
        /// <summary>
        /// 所选对象
        /// </summary>
        public object obj { get; private set; }

        public FrmComboBox(string title)
        {
            InitializeComponent();
            this.Text = title;
            if (this.lblTitle != null) this.lblTitle.Text = title;
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="dataSource">对象集合</param>
        /// <param name="displayMember">显示的属性名</param>
        /// <param name="selectedIndex">默认选中项，-1 为不选</param>
        public void BandDataSource(IList dataSource, string displayMember, int selectedIndex)
        {
            this.cboData.DisplayMember = displayMember;
            this.cboData.DataSource = dataSource;
            if (selectedIndex < this.cboData.Items.Count) this.cboData.SelectedIndex = selectedIndex;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.KeyEnter();
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void KeyEnter()
        {
            if (this.cboData.SelectedItem == null) return;
            this.obj = this.cboData.SelectedItem;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
