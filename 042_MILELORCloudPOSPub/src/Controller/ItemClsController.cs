using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Data;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub.Controller
{
    /// <summary>
    /// 商品类别控制器：把大类、小类分页填入分类台里画好的标签（DrawUCControl.DrawCateforyControl）。
    /// </summary>
    public class ItemClsController
    {
        /// <summary>
        /// 大类页数
        /// </summary>
        public event Action<int> ClsMaxPageCount;
        /// <summary>
        /// 小类页数
        /// </summary>
        public event Action<int> ClsMinPageCount;

        private DalItemCls dalItemCls = new DalItemCls();
        /// <summary>
        /// 上次读出的类别（按上级类别），翻页时不再读库
        /// </summary>
        private DataTable maxClsTable = null;
        private DataTable minClsTable = null;
        private string minParentNo = null;

        /// <summary>
        /// 绑定大类
        /// </summary>
        /// <param name="panel">分类台</param>
        /// <param name="pageIndex">页码，从1开始</param>
        /// <param name="pageSize">每页个数（分类台的标签数）</param>
        /// <param name="IsRefresh">重新从数据库读取</param>
        public void BandMaxItemCls(Panel panel, int pageIndex, int pageSize, bool IsRefresh = false)
        {
            if (IsRefresh || maxClsTable == null)
                maxClsTable = GetClsTable("0");
            BandCls(panel, maxClsTable, pageIndex, pageSize, ClsMaxPageCount);
        }

        /// <summary>
        /// 绑定小类
        /// </summary>
        /// <param name="panel">分类台</param>
        /// <param name="pageIndex">页码，从1开始</param>
        /// <param name="pageSize">每页个数</param>
        /// <param name="parentNo">所属大类</param>
        /// <param name="IsRefresh">重新从数据库读取</param>
        public void BandMinItemCls(Panel panel, int pageIndex, int pageSize, string parentNo, bool IsRefresh = false)
        {
            if (IsRefresh || minClsTable == null || minParentNo != parentNo)
            {
                minClsTable = GetClsTable(parentNo);
                minParentNo = parentNo;
            }
            BandCls(panel, minClsTable, pageIndex, pageSize, ClsMinPageCount);
        }

        private DataTable GetClsTable(string parentNo)
        {
            bi_clsparam param = new bi_clsparam();
            param.parentNo = parentNo;
            param.sortid = SysPara.softid;
            param.pageIndex = 1;
            param.pageSize = int.MaxValue;
            return dalItemCls.GetListNewBySort(param, false) ?? new DataTable();
        }

        private void BandCls(Panel panel, DataTable dt, int pageIndex, int pageSize, Action<int> pageCount)
        {
            if (pageSize <= 0) return;
            int count = dt.Rows.Count;
            pageCount?.Invoke(count % pageSize == 0 ? count / pageSize : count / pageSize + 1);
            if (pageIndex < 1) pageIndex = 1;
            int start = (pageIndex - 1) * pageSize;
            panel.Invoke(new System.Threading.ThreadStart(() =>
            {
                int i = 0;
                foreach (Control ctrl in panel.Controls)
                {
                    int row = start + i;
                    if (row < count)
                    {
                        DataRow dr = dt.Rows[row];
                        ctrl.Tag = Utils.ToStringEx(dr["cls_no"]);
                        ctrl.Text = Utils.ToStringEx(dr["cls_name"]);
                        ctrl.Visible = true;
                    }
                    else
                    {
                        ctrl.Tag = null;
                        ctrl.Text = string.Empty;
                        ctrl.Visible = false;
                    }
                    i++;
                }
            }));
        }
    }
}
