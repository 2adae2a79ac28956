/*
 * Reads the IsCloudModel app setting and records a true value in SysParam.IsCloudModel, returning
 * that flag.
 */
using System.Configuration;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.RowNumber
{
   public  class BizCommon
    {
       /// <summary>
       /// 获取是否是云端模式
       /// </summary>
       /// <returns></returns>
       public static bool IsCloudModel()
       {
           try
           {
              string value = ConfigurationManager.AppSettings["IsCloudModel"];
              // A missing key converts to false; this code only sets the flag to true, never
              // resets it.
              if(System.Convert.ToBoolean(value))
                  SysParam.IsCloudModel = true;
              return SysParam.IsCloudModel;
           }
           catch (System.Exception e)
           {
               // Text that is not a boolean is logged, and the flag keeps its current value.
               Log.WriteLog(typeof (BizCommon), e);
           }
           return SysParam.IsCloudModel;
       }
    }
}
