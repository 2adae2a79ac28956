using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Food.POS.Base
{
    /// <summary>
    /// The categories this terminal hides from its menu (FrmSetup's category button): every category is listed,
    /// those hidden now are ticked, and saving replaces the stored set with the ticked ones.
    /// </summary>
    public partial class FrmSetItemCls : FormBase
    {
        BizCls bizCls = new BizCls();
        List<bi_clsParam> allCls = new List<bi_clsParam>();

        public FrmSetItemCls()
        {
            InitializeComponent();
        }

        private void FrmSetItemCls_Load(object sender, EventArgs e)
        {
            allCls = bizCls.GetItemCls() ?? new List<bi_clsParam>();
            List<bi_clsParam> hidden = bizCls.GetHiddenItemCls() ?? new List<bi_clsParam>();
            foreach (bi_clsParam cls in allCls)
            {
                lstCls.Items.Add(cls.cls_name, hidden.Exists(x => x.cls_no == cls.cls_no));
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            List<bi_clsParam> hidden = lstCls.CheckedIndices.Cast<int>().Select(i => allCls[i]).ToList();
            if (bizCls.DeleteddenItemCls() && (hidden.Count == 0 || bizCls.AddddenItemCls(hidden)))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBoxEx.Show("保存失败");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
