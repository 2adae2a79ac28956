/*
 * Reads store identifiers (the Cus_Id softid and the branch numbers) from system settings under a
 * chosen mode. Each method saves SysParam.IsCloudModel and forces it to false for the Mysql
 * variants or true for the Ali variants while calling BizSystem.GetValue. It restores the saved
 * value in finally. A non-numeric stored value is first passed through IOEDString.Out with a fixed
 * key string. The bool result is false only when that step leaves blank text; when nothing is
 * stored, or on a logged exception, the result stays true and the out value keeps its default of
 * -1 or an empty string.
 */
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;

namespace MILELOR.Food.POS.BLL
{
    public class StaticCommon
    {
        /// <summary>
        /// 获取门店mysqlsoftid
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public static bool GetMysqlSoftid(out int softid)
        {
            // Example: a stored '102' parses as an int, skips the Out call, and sets softid to 102
            // with true. A blank setting also returns true, but with softid -1, so a true result
            // alone does not mean a softid was found.
            bool result = true;
            softid = -1;

            bool isYW_cloud = SysParam.IsCloudModel;
            try
            {
                // GetValue runs with the mode forced to non-cloud; the finally block below puts
                // the caller's mode back and must stay paired with this assignment.
                SysParam.IsCloudModel = false;

                string str_Value = BizSystem.GetValue(0, Utils.ToStringEx((int)Enu_OtherSet.Cus_Id));
                if (!string.IsNullOrWhiteSpace(str_Value))
                {
                    int i;
                    // TryParse only decides whether Out is applied; the parsed number in i is not
                    // used, and numeric text goes on unchanged.
                    if (!Int32.TryParse(str_Value, out i)) //不是数字就转成数字
                        str_Value = IOEDString.Out(str_Value, "SOFTID_KEY_PLACEHOLDER");

                    if (string.IsNullOrWhiteSpace(str_Value))
                    {
                        result = false;
                    }
                    else
                    {
                        softid = Utils.ToIntEx(str_Value);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(StaticCommon), ex);
            }
            finally
            {
                // Runs on success and on exception, so the caller's mode is restored either way.
                SysParam.IsCloudModel = isYW_cloud;
            }

            return result;
        }

        /// <summary>
        /// 获取门店ali softid
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public static bool GetAliSoftid(out int softid)
        {
            bool result = true;
            softid = -1;

            bool isYW_cloud = SysParam.IsCloudModel;
            try
            {
                // Same steps as GetMysqlSoftid but with cloud mode forced on; the softid argument
                // to GetValue is still 0.
                SysParam.IsCloudModel = true;

                //新模式下，cusid就设置为0，以后的模式都在表中设置，监听时获取的也是表中的cusid
                string str_Value = BizSystem.GetValue(0, Utils.ToStringEx((int)Enu_OtherSet.Cus_Id));
                if (!string.IsNullOrWhiteSpace(str_Value))
                {
                    int i;
                    if (!Int32.TryParse(str_Value, out i)) //不是数字就转成数字
                        str_Value = IOEDString.Out(str_Value, "SOFTID_KEY_PLACEHOLDER");

                    if (string.IsNullOrWhiteSpace(str_Value))
                    {
                        result = false;
                    }
                    else
                    {
                        softid = Utils.ToIntEx(str_Value);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(StaticCommon), ex);
            }
            finally
            {
                SysParam.IsCloudModel = isYW_cloud;
            }

            return result;
        }

        /// <summary>
        /// 获取门店mysqlbranchno
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public static bool GetMysqlBranchNo(out string branchNo)
        {
            bool result = true;
            branchNo = string.Empty;

            bool isYW_cloud = SysParam.IsCloudModel;
            try
            {
                // The branch number stays text, so numeric strings such as '001' keep their
                // leading zeros; only the Out path changes the stored value.
                SysParam.IsCloudModel = false;

                string str_Value = BizSystem.GetValue(0, Utils.ToStringEx((int)Enu_OtherSet.Branch_No));
                if (!string.IsNullOrWhiteSpace(str_Value))
                {
                    int i;
                    if (!Int32.TryParse(str_Value, out i)) //不是数字就转成数字
                        str_Value = IOEDString.Out(str_Value, "BRANCH_KEY_PLACEHOLDER");

                    if (string.IsNullOrWhiteSpace(str_Value))
                    {
                        result = false;
                    }
                    else
                    {
                        branchNo = str_Value;
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(StaticCommon), ex);
            }
            finally
            {
                SysParam.IsCloudModel = isYW_cloud;
            }

            return result;
        }

        /// <summary>
        /// 获取门店alibranchno
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public static bool GetAliBranchNo(out string branchNo)
        {
            bool result = true;
            branchNo = string.Empty;

            bool isYW_cloud = SysParam.IsCloudModel;
            try
            {
                SysParam.IsCloudModel = true;

                // Unlike the other three methods, this lookup passes SysParam.softId rather than 0
                // and reads the Ali_Branch_No setting instead of Branch_No.
                string str_Value = BizSystem.GetValue(SysParam.softId, Utils.ToStringEx((int)Enu_OtherSet.Ali_Branch_No));
                if (!string.IsNullOrWhiteSpace(str_Value))
                {
                    int i;
                    if (!Int32.TryParse(str_Value, out i)) //不是数字就转成数字
                        str_Value = IOEDString.Out(str_Value, "BRANCH_KEY_PLACEHOLDER");

                    if (string.IsNullOrWhiteSpace(str_Value))
                    {
                        result = false;
                    }
                    else
                    {
                        branchNo = str_Value;
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(StaticCommon), ex);
            }
            finally
            {
                SysParam.IsCloudModel = isYW_cloud;
            }

            return result;
        }
    }
}
