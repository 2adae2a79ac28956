using System;
using System.Collections.Generic;
using System.IO;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.CloudDAL
{
    /// <summary>
    /// Item hotkeys per download terminal in Up.pos (the shipped PosData.rar), kept by 035's DalHotkey.
    /// </summary>
    [Collection("PosData")]
    public class DalHotkeyTests : PosDataTest
    {
        [Fact]
        public void UpdateHotkey_ChangesOnlyThatTerminalsKey()
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            DalHotkey dal = new DalHotkey();
            dal.UpdateHotkey(new List<pos_down_hotKey>
            {
                new pos_down_hotKey { softid = 1, item_id = 5, hot_key = "F1", date_type = "0", val_date = DateTime.Today, down_id = 1 },
                new pos_down_hotKey { softid = 1, item_id = 5, hot_key = "F2", date_type = "0", val_date = DateTime.Today, down_id = 2 }
            });

            dal.UpdateHotkey(new List<pos_down_hotKey> { new pos_down_hotKey { softid = 1, item_id = 5, hot_key = "F3", down_id = 1 } });

            Assert.Equal("F3", Column(dal.GetHotKey(1, 1), "hot_key"));
            Assert.Equal("F2", Column(dal.GetHotKey(1, 2), "hot_key"));
        }
    }
}
