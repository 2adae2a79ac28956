/*
 * Holds two version strings, a local one and one to skip.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class VersionSetup
    {
        public string LocalVer { get;  set; }
        public string SkipVer { get;  set; }
    }
}
