/*
 * Carries one version string per named module, plus a list of individual files. Each file in that
 * list is paired with its own version.
 */
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    public class UpdateObj
    {
        public string sMainVer { get;  set; }
        public string sMainFoodVer { get;  set; }
        public string sMainPrintVer { get; set; }
        public string sMainSelfVer { get; set; }
        public string sMainProduceVer { get; set; }
        public string sMainClothingVer { get; set; }
        public string sMainFarmVer { get; set; }
        public string sMainMotherInfantVer { get; set; }
        public string sMainWeightVer { get; set; }
        public string sMainXHLVer { get; set; }
        public string sUpSoftVer { get;  set; }
        public string sMainJSVer { get;  set; }
        /// <summary>
        /// Not initialised, so this list stays null until assigned.
        /// </summary>
        public List<UpDateFiles> ListFiles { get;  set; }
    }

}
