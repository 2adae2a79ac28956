/*
 * Returns the version of the running executable by loading its assembly from disk and reading its
 * name, logging any exception and returning a fixed fallback instead.
 */
using System;

namespace MILELOR.Utility
{
    public class VersionEx
    {
        /// <summary>
        /// 获取本地版本
        /// </summary>
        public static string BizGetLocalVer()
        {
            // Returned unchanged if any step below throws.
            string localVer = "1.0.0.1";
            try
            {
                string exeFile = System.Windows.Forms.Application.ExecutablePath;
                System.Reflection.Assembly finalAssembly = System.Reflection.Assembly.LoadFile(exeFile);
                System.Reflection.AssemblyName assemblyName = finalAssembly.GetName();
                Version finalVersion = assemblyName.Version;
                // Gives the four-part form, for example 2.3.0.5.
                localVer = finalVersion.ToString();
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(VersionEx), exp);
            }
            return localVer;
        }
    }
}
