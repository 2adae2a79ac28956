/*
 * Reads the running executable's assembly version as a string, falling back to a fixed default
 * whenever it cannot be read.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
namespace MILELOR.Food.POS.BLL
{
    public class BizUpdateApp
    {

        #region 取自身程序版本
        public static string BizGetLocalVer()
        {
            string localVer = "1.0.0.1";
            try
            {
                string exePath = Application.ExecutablePath;
                // Loads the assembly from the executable's own file path so its version number can
                // be read.
                Assembly localAssbly = Assembly.LoadFile(exePath);
                AssemblyName localname = localAssbly.GetName();
                localVer = localname.Version.ToString();

                if (string.IsNullOrEmpty(localVer))
                {
                    localVer = "1.0.0.1";
                } 
            }
            catch (Exception ex)
            {
                // Any failure is logged rather than thrown, and the default version set above is
                // returned.
                Log.WriteLog(typeof(BizUpdateApp), ex);
            }

            return localVer;
        }
        #endregion

    }
}
