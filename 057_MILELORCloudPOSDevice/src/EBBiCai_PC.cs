/*
 * Keeps one TalriFen Scale in a static field and exposes open, close, zero, tare and weight reads
 * over it. OpenByDll must run before the others do anything. While no scale is open, Clear and
 * Tare return an empty string, CloseByDll returns true and GetWeightByDll returns false. Opening
 * again closes the previous scale, and every call works on whichever instance the field holds at
 * that moment.
 */
namespace MILELOR.Cloud.POS.Device
{
    using TalriFen;
    using MILELOR.Utility;
    using System;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Static wrapper around one shared TalriFen Scale; every method reads or replaces the
    /// single _scale field.
    /// </summary>
    public class EBBiCai_PC
    {
        private static Scale _scale = null;

        public static string Clear()
        {
            if (_scale != null)
            {
                _scale.Zero();

                // An empty string means success and any other value is the nonzero ResultCode as
                // text, so callers test for empty rather than for zero; Tare follows the same
                // convention.
                return _scale.ResultCode == 0 ? "" : _scale.ResultCode.ToString();
            }
            else
                return "";
        }

        public static string Tare()
        {
            if (_scale != null)
            {
                _scale.Tare();

                return _scale.ResultCode == 0 ? "" : _scale.ResultCode.ToString();
            }
            else
                return "";
        }
        

        public static bool OpenByDll(string CommName, int BaudRate)
        {
            if(_scale != null)
            {
                CloseByDll();
            }

            int tmp = 1;

            // The scale is chosen from the device list: each name is uppercased with SCALE
            // removed, and the smallest resulting string is parsed, so SCALE2 and Scale1 give 1.
            // The minimum is taken by text, so 10 sorts before 2, and if the text doesn't parse
            // TryParse leaves tmp at 0.
            int.TryParse(DevicesControler.GetAllScales().Select(p => p = p.ToUpper().Replace("SCALE", "")).Min(), out tmp);

            _scale = DevicesControler.GetScale(tmp);

            _scale.Initialize();

            return _scale.ResultCode==0;
        }

        public static bool CloseByDll()
        {
            if (_scale != null)
            {
                int RetClose = _scale.Close();

                // The field is cleared even when Close fails, so a later OpenByDll starts fresh,
                // and the failure shows only in the returned false.
                _scale = null;

                return RetClose == 0;
            }
            else
            {
                return true;
            }
        }


        public static bool GetWeightByDll(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            bool iRes = false;

            try
            {
                if (_scale != null)
                {
                    double iWeight;
                    int istatus;
                    decimal dec;

                    _scale.GetStateWeightTare(out istatus, out iWeight, out dec);

                    Log.WriteDebug(typeof(EBBiCai_PC), "返回数据state" + istatus + "tmpweight:" + iWeight + "tare:" + dec);

                    StringBuilder sb = new StringBuilder();
                    // On a nonzero ResultCode, errMsg gets the code and ResultString, bstate
                    // becomes false and weight keeps its old value, so the method returns false.
                    if (_scale.ResultCode != 0)
                    {
                        sb.Append("错误码：");
                        sb.Append(_scale.ResultCode);
                        sb.Append(";错误信息：");
                        sb.Append(_scale.ResultString);

                        errMsg = sb.ToString();

                        bstate = false;
                    }
                    else
                    {
                        sb.Append(istatus);
                        sb.Append(",");
                        sb.Append(iWeight);
                        sb.Append(",");
                        sb.Append(dec);

                        // Joins status and weight into text and splits it again; a culture whose
                        // decimal separator is a comma would split the weight into extra pieces,
                        // so the weight is taken from the numeric value instead of sRet[1].
                        String[] sRet = sb.ToString().Split(',');
                        // A reading of status 0, weight 1.25 and tare 0 builds "0,1.25,0", which
                        // gives bstate true and weight 1.25 with a true return.
                        bstate = sRet[0] == "0" ? true : false;
                        weight = Convert.ToDecimal(iWeight);
                        iRes = true;
                    }
                }
                else
                {
                    // Without an open scale, errMsg is left as the caller passed it.
                    bstate = false;
                    return iRes;
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                Log.WriteLog(typeof(EBBiCai_PC),ex);
                iRes = false;
            }

            return iRes;
        }
    }
}
