using System.IO;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Enum;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.CloudModel
{
    /// <summary>EnumHelper.GetEnumDesc reads the Description attribute of an enum member.</summary>
    public class EnumDescTests
    {
        [Theory]
        [InlineData(ErrorCode.Ok, "正确")]
        [InlineData(AuthType.PosSale, "前台收银")]
        [InlineData(PosTrade.Farm, "Farm")]
        [InlineData(AuthType.打开钱箱, "开钱箱")]
        public void GetEnumDesc_IsTheDescriptionOrElseTheName(System.Enum value, string expected)
        {
            Assert.Equal(expected, EnumHelper.GetEnumDesc(value));
        }
    }

    /// <summary>
    /// With no Config.xml, the settings come from the newest backup in XmlBak that has every
    /// section; a newer one that lacks a section is passed over.
    /// </summary>
    [Collection("PosData")]
    public class SysParaBackupTests
    {
        [Fact]
        public void Instance_GivesTheSettingsOfTheNewestWholeBackup()
        {
            string config = Path.Combine(Xml.AppPath, "Config.xml");
            string bakDir = Path.Combine(Xml.AppPath, "XmlBak");
            string whole = "Config_99999999999998.xml";
            string broken = "Config_99999999999999.xml";
            try
            {
                SetupSet setup = new SetupSet { setupMoneyBox = new SetupMoneyBox(), setupOpSet = new SetupOpSet(), setupPrintPageSet = new SetupPrintPageSet { NameWidth = 12 },
                    setupPrintSet = new SetupPrintSet(), SelScaleShow = new SelScaleSet(), setupFoodSet = new SetupFoodSet(), setupVideoSet = new SetupVideoSet(), setupPrintTitleSet = new SetupPrintTitleSet() };
                Assert.True(Xml.SaveConfig(setup, bakDir, whole));
                setup.setupOpSet = null;
                setup.setupPrintPageSet.NameWidth = 14;
                Assert.True(Xml.SaveConfig(setup, bakDir, broken));
                File.Delete(config);

                SetupSet got = SysPara.Instance;

                Assert.Equal(12, got.setupPrintPageSet.NameWidth);
                Assert.NotNull(got.setupOpSet);
            }
            finally
            {
                File.Delete(config);
                File.Delete(Path.Combine(bakDir, whole));
                File.Delete(Path.Combine(bakDir, broken));
            }
        }
    }

    /// <summary>
    /// The till's shortcut keys: a shortcut file that cannot be read gives the default keys, as a
    /// missing one does.
    /// </summary>
    [Collection("PosData")]
    public class ShutDataTests
    {
        [Fact]
        public void LoadShut_AnUnreadableFileGivesTheDefaultKeys()
        {
            string old = File.Exists(ShutData.ShutFile) ? File.ReadAllText(ShutData.ShutFile) : null;
            try
            {
                File.WriteAllText(ShutData.ShutFile, "[{\"Use\":");
                ShutData.ShutLst.Clear();

                ShutData.LoadShut();

                Assert.Contains(ShutData.ShutLst, p => p.Use == "Vip" && p.KeyValue == 118);
            }
            finally
            {
                if (old == null) File.Delete(ShutData.ShutFile); else File.WriteAllText(ShutData.ShutFile, old);
                ShutData.ShutLst.Clear();
            }
        }
    }

    /// <summary>
    /// The built-in theme, used when there is no Theme.json: the title bar's and the key buttons'
    /// text colours are opaque, so their text shows.
    /// </summary>
    [Collection("PosData")]
    public class ThemeHelperTests
    {
        [Fact]
        public void Instance_WithoutAThemeFileGivesOpaqueTextColours()
        {
            string file = Path.Combine(Xml.AppPath, "Theme.json");
            string old = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                File.Delete(file);
                ThemeHelper.RefreshSetup();

                POSTheme theme = ThemeHelper.Instance.Themes[0].Theme;

                Assert.Equal(255, theme.Title.ForeColor.alpha);
                Assert.Equal(255, theme.KeyBoard.Tools.ForeColor.alpha);
            }
            finally
            {
                if (old == null) File.Delete(file); else File.WriteAllText(file, old);
                ThemeHelper.RefreshSetup();
            }
        }
    }

    /// <summary>CommonStatic rounds quantities and prices to the configured number of places.</summary>
    public class CommonStaticFormatTests
    {
        [Theory]
        [InlineData(1.235, false, 1.24)]
        [InlineData(-1.235, false, -1.24)]
        [InlineData(1.2345, true, 1.235)]
        public void FormatNum_WeighedItemsUseTheWeightPlaces(double num, bool isWeightItem, double expected)
        {
            decimal old = CommonStatic.ClientWeightQtyNum;
            CommonStatic.ClientWeightQtyNum = 3;
            try
            {
                Assert.Equal((decimal)expected, ((decimal)num).FormatNum(isWeightItem));
            }
            finally
            {
                CommonStatic.ClientWeightQtyNum = old;
            }
        }

        [Fact]
        public void FormatPrice_RoundsToTheBackItemPricePlaces()
        {
            Assert.Equal(10.00m, 9.995m.FormatPrice());
        }
    }

    /// <summary>OrderItemControl.Price and Num follow the gift, discount and return flags.</summary>
    public class OrderItemControlTests
    {
        [Theory]
        [InlineData(false, 0, false, 12.50)]
        [InlineData(true, 0, false, 0)]
        [InlineData(false, 0.85, false, 10.63)]
        [InlineData(false, 0, true, 8.80)]
        public void Price_FollowsGiftWholeOrderDiscountAndResultGive(bool give, double discount, bool resultGive, double expected)
        {
            var line = new OrderItemControl
            {
                _Price = 12.50m,
                Give = give,
                WholeOrderDiscount = (decimal)discount,
                IsResultGive = resultGive,
                MarkUpPrice = 8.80m
            };
            Assert.Equal((decimal)expected, line.Price);
        }

        [Fact]
        public void Num_OfAReturnIsAlwaysNegative()
        {
            var line = new OrderItemControl { ReturnGoods = true };
            line.Num = 2;
            Assert.Equal(-2m, line.Num);
        }
    }
}
