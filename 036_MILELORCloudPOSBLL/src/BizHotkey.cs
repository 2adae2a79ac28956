/*
 * Passes POS hot-key and download-master requests through to DalHotkey, filling in SysPara.softid
 * where the caller gives only a down_id. GetHotkey is the one read that converts its rows, turning
 * the DataTable from DalHotkey into pos_down_hotKey models.
 */
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Cloud.POS.BLL
{
    public class BizHotkey
    {
        /// <summary>
        /// One DalHotkey is created with each BizHotkey and shared by all its methods.
        /// </summary>
        private DalHotkey hotKey = new DalHotkey();
        #region hotKey

        /// <summary>
        ///获取热键
        /// </summary>
        public List<pos_down_hotKey> GetHotkey(int down_id = 0)
        {
            // down_id defaults to 0 and is passed to DalHotkey as given, alongside SysPara.softid.
            return DataRowToModel(hotKey.GetHotKey(SysPara.softid, down_id));
        }

        /// <summary>
        /// 更新热键
        /// </summary>
        public void UpdateHotkey(List<pos_down_hotKey> hotkeys)
        {
            hotKey.UpdateHotkey(hotkeys);
        }

        public void DelHotKey(int down_id = 0)
        {
            hotKey.DelHotKey(SysPara.softid, down_id);
        }

        public bool Exists(int softid, int down_id)
        {
            // Takes softid from the caller rather than SysPara.softid, so it can check any
            // software id.
            return hotKey.Exists(softid, down_id);
        }

        private List<pos_down_hotKey> DataRowToModel(DataTable dts)
        {
            var item = new List<pos_down_hotKey>();
            pos_down_hotKey model = null;
            // A null table yields an empty list rather than null.
            if (dts != null)
            {
                foreach (DataRow row in dts.Rows)
                {
                    model = new pos_down_hotKey();
                    model.softid = row["softid"].ToIntEx();
                    model.item_id = row["item_id"].ToIntEx();
                    model.hot_key = row["hot_key"].ToStringEx();
                    model.date_type = row["date_type"].ToStringEx();
                    // DateTime.Now is passed to ToDateTime as its fallback argument, and .Value
                    // unwraps the nullable result.
                    model.val_date = row["val_date"].ToDateTime(DateTime.Now).Value;
                    item.Add(model);
                }
            }

            return item;
        }

        public DataTable GetDownMaster(int softid)
        {
            return hotKey.GetDownMaster(softid);
        }

        public bool AddDownMaster(pos_down_master model)
        {
            return hotKey.AddDownMaster(model);
        }

        public bool DelDownMaster(int down_id)
        {
            // Scoped to SysPara.softid, unlike GetDownMaster, which takes softid from the caller.
            return hotKey.DelDownMaster(SysPara.softid, down_id);
        }
        #endregion
    }
}
