using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 服装颜色尺码业务逻辑层
    /// </summary>
    public class BizClothColorCm
    {
        /// <summary>
        /// 获得颜色列表：modetype 1 不含 ids 中的颜色，2 只含 ids 中的颜色
        /// </summary>
        public List<bi_color> GetColorList(string ids, int modetype)
        {
            List<bi_color> lis = new List<bi_color>();
            try
            {
                DataTable dt = new DalColorCm().GetColorList(SysPara.softid, ids, modetype);
                if (dt?.Rows?.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        lis.Add(new bi_color()
                        {
                            softid = Utils.ToIntEx(dr["softid"]),
                            color_id = Utils.ToIntEx(dr["color_id"]),
                            color_no = Utils.ToStringEx(dr["color_no"]),
                            color_name = Utils.ToStringEx(dr["color_name"]),
                            color_sort = Utils.ToIntEx(dr["color_sort"])
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizClothColorCm), ex);
            }
            return lis;
        }

        /// <summary>
        /// 商品的颜色尺码 (the shown ones; a searchkey that is an attached bar code of the item narrows them to its colour and size)
        /// </summary>
        public DataTable SelectColorCm(int softid, int itemId, string searchkey = "")
        {
            return new DalColorCm().SelectColorCm(softid, itemId, searchkey);
        }

        /// <summary>
        /// 获得尺码列表：modetype 1 不含 ids 中的尺码，2 只含 ids 中的尺码
        /// </summary>
        public List<bi_cm> GetCmList(string ids, int modetype)
        {
            List<bi_cm> lis = new List<bi_cm>();
            try
            {
                DataTable dt = new DalColorCm().GetCmList(SysPara.softid, ids, modetype);
                if (dt?.Rows?.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        lis.Add(new bi_cm()
                        {
                            cm_id = Utils.ToIntEx(dr["cm_id"]),
                            cm_no = Utils.ToStringEx(dr["cm_no"]),
                            cm_name = Utils.ToStringEx(dr["cm_name"])
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizClothColorCm), ex);
            }
            return lis;
        }

        #region 颜色尺码选择 (003 FrmColorCm) and the sale screens' colour/size look-ups

        /// <summary>
        /// 点击颜色 / 尺码按钮
        /// </summary>
        public event Action<object, EventArgs> ColorChange;
        public event Action<object, EventArgs> CmChange;
        /// <summary>
        /// 颜色 / 尺码的页数（每次绑定后）
        /// </summary>
        public event Action<int> ItemColorPageSize;
        public event Action<int> ItemCmPageSize;

        private const int btnWidth = 100;
        private const int btnHeight = 50;
        private const int btnGap = 4;

        /// <summary>
        /// 商品的颜色数
        /// </summary>
        public int GetColorCount(bi_itemcolorcmparam param)
        {
            if (param.sortid == 0) param.sortid = SysPara.softid;
            return new DalColorCm().GetColorCount(param);
        }

        /// <summary>
        /// 商品的尺码数
        /// </summary>
        public int GetCmCount(bi_itemcolorcmparam param)
        {
            if (param.sortid == 0) param.sortid = SysPara.softid;
            return new DalColorCm().GetCmCount(param);
        }

        /// <summary>
        /// 分页显示商品的颜色（param.cmId 给出时只显示有该尺码的颜色）；isStock（只显示有库存的）：本地没有库存数据，不按它筛选
        /// </summary>
        public void BindColor(Control pnl, bi_itemcolorcmparam param, bool isStock)
        {
            try
            {
                if (param.sortid == 0) param.sortid = SysPara.softid;
                param.pageSize = GetBtnPageSize(pnl);
                DataTable dt = new DalColorCm().GetColorList(param);
                int total = GetColorCount(param);
                ItemColorPageSize?.Invoke(total % param.pageSize == 0 ? total / param.pageSize : total / param.pageSize + 1);
                BindButtons(pnl, dt, "color_id", "color_name", param.colorId, (sender, e) => ColorChange?.Invoke(sender, e));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizClothColorCm), ex);
            }
        }

        /// <summary>
        /// 分页显示商品的尺码（param.colorId 给出时只显示有该颜色的尺码）
        /// </summary>
        public void BindCm(Control pnl, bi_itemcolorcmparam param, bool isStock)
        {
            try
            {
                if (param.sortid == 0) param.sortid = SysPara.softid;
                param.pageSize = GetBtnPageSize(pnl);
                DataTable dt = new DalColorCm().GetCmList(param);
                int total = GetCmCount(param);
                ItemCmPageSize?.Invoke(total % param.pageSize == 0 ? total / param.pageSize : total / param.pageSize + 1);
                BindButtons(pnl, dt, "cm_id", "cm_name", param.cmId, (sender, e) => CmChange?.Invoke(sender, e));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizClothColorCm), ex);
            }
        }

        private int GetBtnPageSize(Control pnl)
        {
            int cols = Math.Max(1, (pnl.Width - btnGap) / (btnWidth + btnGap));
            int rows = Math.Max(1, (pnl.Height - btnGap) / (btnHeight + btnGap));
            return cols * rows;
        }

        /// <summary>
        /// 每行一个按钮：Name 为编号，Tag 为名称；点击的按钮选中，同组其他按钮取消
        /// </summary>
        private void BindButtons(Control pnl, DataTable dt, string idCol, string nameCol, int? checkedId, Action<object, EventArgs> change)
        {
            int cols = Math.Max(1, (pnl.Width - btnGap) / (btnWidth + btnGap));
            pnl.Controls.Clear();
            int i = 0;
            foreach (DataRow dr in dt.Rows)
            {
                BtnStateEx btn = new BtnStateEx();
                btn.Name = Utils.ToStringEx(dr[idCol]);
                btn.Tag = Utils.ToStringEx(dr[nameCol]);
                btn.ButtonText = Utils.ToStringEx(dr[nameCol]);
                btn.Size = new Size(btnWidth, btnHeight);
                btn.Location = new Point(btnGap + i % cols * (btnWidth + btnGap), btnGap + i / cols * (btnHeight + btnGap));
                btn.Checked = checkedId.HasValue && checkedId.Value == Utils.ToIntEx(dr[idCol]);
                btn.Click += (sender, e) =>
                {
                    foreach (BtnStateEx other in pnl.Controls.OfType<BtnStateEx>())
                        other.Checked = other == sender;
                    change(sender, e);
                };
                pnl.Controls.Add(btn);
                i++;
            }
        }

        /// <summary>
        /// 商品的全部颜色尺码
        /// </summary>
        public List<bi_itemcolorcm> GetItemcolorcm(int item_id)
        {
            List<bi_itemcolorcm> lis = new List<bi_itemcolorcm>();
            try
            {
                DataTable dt = new DalColorCm().GetItemcolorcm(SysPara.softid, item_id);
                foreach (DataRow dr in dt.Rows)
                {
                    lis.Add(new bi_itemcolorcm()
                    {
                        softid = SysPara.softid,
                        item_id = Utils.ToIntEx(dr["item_id"]),
                        colorcm_bar = Utils.ToStringEx(dr["colorcm_bar"]),
                        cm_id = Utils.ToIntEx(dr["cm_id"]),
                        cm_no = Utils.ToStringEx(dr["cm_no"]),
                        cm_name = Utils.ToStringEx(dr["cm_name"]),
                        color_id = Utils.ToIntEx(dr["color_id"]),
                        color_no = Utils.ToStringEx(dr["color_no"]),
                        color_name = Utils.ToStringEx(dr["color_name"])
                    });
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizClothColorCm), ex);
            }
            return lis;
        }

        /// <summary>
        /// 商品某颜色尺码的条码
        /// </summary>
        public string GetClothColorCm(int itemId, int colorId, int cmId)
        {
            return new DalColorCm().GetClothColorCm(SysPara.softid, itemId, colorId, cmId);
        }

        #endregion
    }
}
