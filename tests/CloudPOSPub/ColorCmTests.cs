using System.Linq;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CloudPOSPub
{
    /// <summary>
    /// FrmSetColAndCm's two lists on a Down.pos the test makes: the chosen list holds only the ids
    /// it was given, the list to pick from holds this shop's other colours and sizes (never id 0).
    /// </summary>
    [Collection("PosData")]
    public class ColorCmTests : PosDataTest
    {
        [Fact]
        public void ChosenAndRemainingLists_SplitOnTheGivenIds()
        {
            SysPara.softid = 7;
            Exec(DbOperate.Down,
                "create table bi_color(softid int, color_id int, color_no varchar(40), color_name varchar(50), color_sort int)",
                "insert into bi_color values(7,0,'00','none',0),(7,1,'01','red',2),(7,2,'02','blue',1),(7,3,'03','green',3),(8,4,'04','grey',0)",
                "create table bi_cm(softid int, cm_id int, cm_no varchar(40), cm_name varchar(50), cm_sort int)",
                "insert into bi_cm values(7,0,'00','none',0),(7,5,'S','S',1),(7,6,'M','M',2)");
            BizClothColorCm biz = new BizClothColorCm();

            Assert.Equal("1,3", string.Join(",", biz.GetColorList("1,3", 2).Select(c => c.color_id)));
            Assert.Equal("2", string.Join(",", biz.GetColorList("1,3", 1).Select(c => c.color_id)));
            Assert.Equal("5,6", string.Join(",", biz.GetCmList("", 1).Select(c => c.cm_id)));
            Assert.Equal("M", biz.GetCmList("6", 2).Single().cm_name);
        }
    }
}
