using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Food.Moble;
using Xunit;

namespace BackEnd.Tests.FoodHandheld
{
    /// <summary>
    /// The handheld bridge (005) against the Food POS server: its export page writes the menu for the
    /// handhelds into the txt folder beside the program, in the fixed-width layout of 036's handheld exports.
    /// The window is taken as its start leaves it for company 1, branch 0001 (its Load holds the check of the
    /// stored company id, which a fresh database does not pass).
    /// </summary>
    [Collection("Food POS server")]
    public class HandheldExportTests
    {
        [Fact]
        public void TheMenuIsExportedForTheHandheldAndReadBack()
        {
            SysParam.IsCloudModel = false;
            SysParam.softId = 1;
            SysParam.BranchNo = "0001";
            SysParam.Company.Inc = "STORE"; // the store name its Load reads from MILELOR.Food.ini
            DBHelperMySQL.ExecuteSql(PubConstant.ConnectionString,
                "insert into bi_cls (softid, cls_no, cls_name) values (1, '05', 'COLD');"
                + "insert into bi_item (softid, item_id, cls_no, item_flag, item_subno, item_name, unit_no, sale_prc, item_status, sale_flag, itemcs_flag) values"
                + " (1, 5001, '05', '00', '5001', 'CUCUMBER', 'DISH', 18, '01', '1', '0'),"
                + " (1, 5003, '05', '00', '5003', 'PEANUTS', 'DISH', 20, '01', '1', '0'),"
                + " (1, 5002, '05', '00', '5002', 'COLD SET', 'SET', 48, '01', '1', '1');"
                + "insert into bi_itemcs (softid, item_id, child_id, sort_id, cs_qty) values (1, 5002, 5001, 1, 2);"
                + "insert into bi_itemcs_detail (softid, item_id, child_id, chg_id, sort_id, cs_qty) values (1, 5002, 5001, 5003, 1, 1);"
                + "insert into bi_taste (softid, taste_no, taste_name, py_code) values (1, '51', 'NO ICE', 'NI');", null);
            string folder = Path.Combine(Application.StartupPath, "txt");
            Directory.CreateDirectory(folder); // the program's folder has it (its build makes it)

            using (FrmMoble bridge = new FrmMoble())
            {
                ControlClick.Click(bridge.Controls.Find("btnAll1", true).Single());
                ControlClick.Click(bridge.Controls.Find("btnExport1", true).Single());
                Assert.Equal(7, bridge.Controls.Find("rtbExport", true).Single().Text.Split('\n').Count(l => l.EndsWith("导出完毕"))); // each table written
            }

            Assert.Contains("050000COLD      ", Lines(folder, "菜品类别表"));
            Assert.Contains("005001CUCUMBER              18.0000050000", Lines(folder, "菜品表"));
            Assert.Contains("005002COLD SET            01  48.0000", Lines(folder, "菜品套餐表"));
            Assert.Equal(new[]
            {
                "0050020100005001CUCUMBER            2        0.00DISH",
                "0050020101005003PEANUTS             1000  20.0000DISH"
            }, Lines(folder, "菜品套餐内容表").Where(l => l.StartsWith("005002")).ToArray());
            Assert.Contains("051NO ICE              NI                  ", Lines(folder, "客户要求表"));
        }

        private static string[] Lines(string folder, string table)
        {
            return File.ReadAllLines(Path.Combine(folder, table + ".TXT"), Encoding.Default);
        }
    }
}
