/*
 * Fills a combo box with the member card types for a soft id and adds a "*" entry labelled as all.
 */
namespace MILELOR.Tools.BLL
{
    using MILELOR.Tools.DAL;
    using System.Data;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// 会员管理
    /// </summary>
    public class BizVipInfo
    {
        /// <summary>
        /// 选择会员卡种类
        /// </summary>
        public void SelectVipType(int softid, ComboBox cmb)
        {
            DalVipType bll = new DalVipType();
            DataTable dt = bll.GetVipType(softid);

            // The extra row goes at the end of the table, and the later SelectedValue of "*" picks
            // it by default.
            DataRow row = dt.NewRow();
            row["viptype_no"] = "*";
            row["viptype_name"] = "全部";
            dt.Rows.Add(row);

            // Binding runs through Invoke so the control is updated on its owning thread.
            cmb.Invoke(new ThreadStart(delegate
            {
                cmb.ValueMember = "viptype_no";
                cmb.DisplayMember = "viptype_name";
                cmb.DataSource = dt;
                cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            }));
            cmb.SelectedValue = "*";
        }
    }
}
