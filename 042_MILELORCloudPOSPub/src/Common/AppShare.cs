/*
 * Holds one lazily created shared object that, on first request, builds a download-parameter
 * object from the SysPara settings and hands back that same object on every later read.
 */
namespace MILELOR.Cloud.POS.Pub.Common
{
    public class AppShare
    {
        private static AppShare instance;
        MILELOR.Cloud.POS.Transfer.Model.DownDataParam _downDataParam;

        public static AppShare Instance
        {
            get
            {
                // Created on first access, so every later call returns the same object.
                if (instance == null)
                    instance = new AppShare();

                return instance;
            }
        }

        /// <summary>
        /// Private, so callers can reach the object only through Instance.
        /// </summary>
        private AppShare()
        {
            
        }

        public MILELOR.Cloud.POS.Transfer.Model.DownDataParam downDataParam
        {
            get
            {
                // Built once from the SysPara values current at that moment, so later changes to
                // those settings do not reach the cached object.
                if (_downDataParam == null)
                {
                    _downDataParam = new MILELOR.Cloud.POS.Transfer.Model.DownDataParam()
                    {
                        srvAddr = MILELOR.Cloud.POS.Model.SysPara.svrAddr,
                        appKey = MILELOR.Cloud.POS.Model.SysPara.Key,
                        branchNo = MILELOR.Cloud.POS.Model.SysPara.BranchNo,
                        softId = MILELOR.Cloud.POS.Model.SysPara.softid.ToString()
                    };
                    // These names go into listExclude only during the first build, so repeated
                    // reads never add them twice.
                    _downDataParam.listExclude.Add("bi_item_status");
                    _downDataParam.listExclude.Add("bi_item_status_bak");
                }

                return _downDataParam;
            }
        }
    }
}
