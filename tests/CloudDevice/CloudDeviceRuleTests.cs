using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using MILELOR.Cloud.POS.Device;
using Xunit;

namespace BackEnd.Tests.CloudDevice
{
    /// <summary>
    /// PricingScaleBase turns the text frames of serial scales into a weight in kilograms and a
    /// stable flag, by model; two-way weighing doubles the weight.
    /// </summary>
    public class ScaleFrameParsingTests
    {
        [Theory]
        [InlineData("麟罗-ACS-PC", "ST,GS, +1.235KG", false, "1.235", true)]
        [InlineData("麟罗-ACS-PC", "US,GS, +0.500KG", true, "1.000", false)]
        [InlineData("七华-ACS-15", "1234", false, "12.34", false)]
        [InlineData("大华-ACS-A", "1500", false, "1.5", false)]
        [InlineData("TCS-15系列收银一体机", "=52.1", false, "1.25", false)]
        [InlineData("建宇一体机", "NST  1.250T  kg", false, "1.250", true)]
        [InlineData("顶尖-PS1X", "S001.234KG", false, "1.234", true)]
        [InlineData("顶尖-PBX-OS2X", "S001.234kg00000", false, "1.234", true)]
        [InlineData("顶尖-PBX-OS2X", "U001.234kg-0000", false, "-1.234", false)]
        [InlineData("ACS-SY(VIVA)", "A02BCD01250", false, "1.25", true)]
        [InlineData("寺冈DS-782", "10ABCDE3030312E3235", false, "1.25", true)]
        public void Frame_GivesWeightAndStableFlag(string scaleName, string frame, bool isDouWeight, string kg, bool stable)
        {
            PricingScaleBase scale = new PricingScaleBase();
            // No such port here: opening fails and is only reported in scaleResult.
            scale.InitScale(scaleName, "COM99", "9600", isDouWeight);
            decimal weight = -99;
            scale.ChangeWeight += w => weight = w;

            typeof(PricingScaleBase).GetMethod("SetUpdateData", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(scale, new object[] { frame });

            Assert.Equal(decimal.Parse(kg, System.Globalization.CultureInfo.InvariantCulture), scale.deckg);
            Assert.Equal(stable, scale.bstate);
            Assert.Equal(scale.deckg, weight);
        }

        private static void Feed(PricingScaleBase scale, string frame)
        {
            typeof(PricingScaleBase).GetMethod("SetUpdateData", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(scale, new object[] { frame });
        }

        [Fact]
        public void DaHua_NewWeightAfterAStableOne_IsRead()
        {
            PricingScaleBase scale = new PricingScaleBase();
            scale.InitScale("大华-ACS-A", "COM99", "9600");
            Feed(scale, "1500");
            Feed(scale, "1500");
            Assert.True(scale.bstate);

            Feed(scale, "2000");

            Assert.Equal(2.0m, scale.deckg);
            Assert.False(scale.bstate);
        }

        [Fact]
        public void TwoWayWeighing_UnstableFrame_KeepsTheDoubledWeight()
        {
            PricingScaleBase scale = new PricingScaleBase();
            scale.InitScale("寺冈DS-782", "COM99", "9600", true);
            Feed(scale, "10ABCDE3030312E3235");
            Assert.Equal(2.50m, scale.deckg);

            // Status "0": unstable, the frame leaves the weight as it was.
            Feed(scale, "00ABCDE3030312E3235");

            Assert.Equal(2.50m, scale.deckg);
            Assert.False(scale.bstate);
        }
    }

    /// <summary>
    /// Customer-display text is padded to a column width in which a Chinese character takes two
    /// places; text wider than the column stays as it is.
    /// </summary>
    public class DisplayTextAlignmentTests
    {
        [Theory]
        [InlineData("合计", DJVDirection.Center, 10, "   合计   ")]
        [InlineData("ab中", DJVDirection.Right, 6, "ab中  ")]
        [InlineData("12.50", DJVDirection.Left, 8, "   12.50")]
        [InlineData("单价", DJVDirection.Left, 6, "  单价")]
        [InlineData("中文商品名称", DJVDirection.Right, 8, "中文商品名称")]
        public void Text_IsPaddedToTheColumn(string text, DJVDirection direction, int width, string expected)
        {
            Assert.Equal(expected, new DJVText(text, direction, width).Text);
        }
    }

    /// <summary>
    /// The PLU files written for label scales: fixed-width records for Teraoka (.scl) and
    /// comma-separated rows for DIGI.
    /// </summary>
    public class ScalePluFileTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "plu" + Guid.NewGuid().ToString("N"));

        public ScalePluFileTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private static List<EbObj> Items()
        {
            return new List<EbObj>
            {
                new EbObj { Item_SubNo = "20123", Item_name = "苹果", Item_Price = 12.35m, Item_Flag = "01", PRCode = "21", TypeCode = "3", Lable_type = "0", Weight_Unit = "4" },
                new EbObj { Item_SubNo = "9876543", Item_name = "ABCDEFGHIJ", Item_Price = 5m, Item_Flag = "02", PRCode = "22", TypeCode = "1", Lable_type = "1", Weight_Unit = "9" },
            };
        }

        [Fact]
        public void Teraoka_WritesSixDigitCodeAndCentsInFixedColumns()
        {
            Assert.True(new EBSiGang().ExportDataTop2000(Path.Combine(dir, "plu.txt"), Items()).bResult);

            string[] lines = File.ReadAllLines(Path.Combine(dir, "plu.scl"), Encoding.Default);
            Assert.Equal(new[]
            {
                "020123" + "0" + "001235" + "01" + "21" + "20123" + "000000001" + "苹果" + "@ @",
                "876543" + "1" + "000500" + "01" + "22" + "76543" + "000000001" + "ABCDEFG" + "@ @",
            }, lines);
        }

        [Fact]
        public void Digi_WritesNumberedRowsWithTheLastFiveDigits()
        {
            string file = Path.Combine(dir, "digi.csv");
            Assert.True(new EBDingJian().ExportData(file, Items()).bResult);

            Assert.Equal(new[]
            {
                "1,苹果,20123,20123,3,1235,4,21,0,1,0,0,5,0,0,0,0,0,0",
                "2,ABCDEFGHIJ,76543,76543,1,500,9,22,1,1,0,0,5,0,0,0,0,0,0",
            }, File.ReadAllLines(file, Encoding.Default));
        }

        [Fact]
        public void Digi_WritesAShortCodeWhole()
        {
            string file = Path.Combine(dir, "digi.csv");
            List<EbObj> items = Items();
            items[0].Item_SubNo = "123";
            Assert.True(new EBDingJian().ExportData(file, items).bResult);

            Assert.StartsWith("1,苹果,123,123,3,1235,", File.ReadAllLines(file, Encoding.Default)[0]);
        }
    }
}
