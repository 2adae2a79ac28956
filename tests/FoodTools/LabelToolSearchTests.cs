using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BackEnd.Tests.FoodPOSServer;
using MILELOR.DBUtility;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Tools;
using MySql.Data.MySqlClient;
using Xunit;

namespace BackEnd.Tests.FoodTools
{
    /// <summary>
    /// The label tool (047) against the Food POS server, at the address of the tool's own posSrv setting: an
    /// item searched for by its name is listed from the server's database, ready for its label.
    /// </summary>
    [Collection("Food POS server")]
    public class LabelToolSearchTests
    {
        [Fact]
        public void ItemSearch_ListsTheServersItem()
        {
            Configuration toolConfig = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MILELOR.Food.Tools.exe.config") }, ConfigurationUserLevel.None);
            FoodPosServer.SetAppSetting("posSrv", toolConfig.AppSettings.Settings["posSrv"].Value);
            SysParam.IsCloudModel = false;
            SysParam.softId = 1;
            DBHelperMySQL.ExecuteSql(PubConstant.ConnectionString,
                "insert into bi_item (softid, item_id, item_subno, item_name, item_flag, item_status, sale_flag, print_lable, unit_no, unit_factor, sale_prc) values (1, 47001, '47001', @item_name, '00', '01', '1', '1', 'PC', 1, 12.5);",
                new[] { new MySqlParameter("@item_name", "LABELDISH") });

            using (FrmPrintbarCode tool = new FrmPrintbarCode())
            {
                // The search waits in its wait dialog until the worker closes it.
                tool.Show();
                tool.Controls.Find("txtSechKey", true)[0].Text = "LABELDISH";
                ((Button)tool.Controls.Find("btnSech", true)[0]).PerformClick();

                DataGridView items = (DataGridView)tool.Controls.Find("DGItem", true)[0];
                Assert.Equal(1, items.Rows.Count);
                Assert.Equal(new object[] { 47001, "LABELDISH", "12.50" }, new[] { items["item_id", 0].Value, items["item_name", 0].Value, items["sale_prc", 0].Value });
                tool.Close();
            }
        }
    }
}
