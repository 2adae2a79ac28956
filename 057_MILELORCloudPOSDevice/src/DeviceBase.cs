/*
 * Gives device classes a static shortcut to the SetupSet singleton and decides whether a
 * configured scale name is read continuously. The name must match one of four fixed entries
 * exactly and case-sensitively; null or any other name gives false.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Device
{
    public class DeviceBase
    {
        protected static SetupSet setupSet
        {
            get { return SetupSet.Instance; }
        }
    }

    public class ScaleNames
    {
        public const string MtArivaS = "托利多Ariva-S";
        public const string MtAcsSyViva = "托利多ACS-SY(VIVA)";
        /// <summary>
        /// 是否为连续读取重量的秤
        /// </summary>
        /// <param name="scaleName"></param>
        /// <returns></returns>
        public static bool IsContinueWeightScales(string scaleName)
        {
            string[] lst = { "大华ACS-A", "PBX-OS2系列", "PBX-OS2X", ScaleNames.MtArivaS };

            return lst.Any(x => x.Equals(scaleName));
        }
    }
}
