/*
 * Drives a scale through an OPOS scale control object and hands out one shared instance whose
 * device name is the SCALE1 constant. Initialize must run first, because it creates, opens, claims
 * and enables the control and sets the price calculation mode through DirectIO. Every other method
 * uses the control Initialize created. Readings come from a DirectIO status string split on | into
 * state, weight unit, tare and net weight, in the order of ScaleCurrentStatusIndex. Results are
 * the control's ResultCode, passed through without remapping.
 */
using System;
using System.Collections.Generic;
using POS.Devices;

namespace TalriFen
{
    namespace NORMELOR
    {
        public class NormelorScale : Scale
        {
            #region Abstract methods impl
            new public static List<string> GetAllScales()
            {
                List<string> names = new List<string>();
                names.Add("Scale1");
				
                return names;
            }

            /// <summary>
            /// scaleNo is ignored. The first call creates the instance and sets its device name,
            /// and later calls return it unchanged.
            /// </summary>
            new public static NormelorScale GetScale(int scaleNo)
            {
                if (_scale1 == null)
                {
                    _scale1 = new NormelorScale();
                    _scale1._name = SCALE1;
                }
                return _scale1;
            }

            public override int Initialize()
            {
                _scale = new OPOSScaleClass();
                // The claim, enable and mode setup happen only if Open reported 0. Otherwise the
                // Open code is returned and the device stays unclaimed.
                _scale.Open(_name);
                if (_scale.ResultCode == 0)
                {
                    // Waits up to 500 ms for exclusive access to the device.
                    _scale.ClaimDevice(500);
                    _scale.DeviceEnabled = true;

                    string direktIOData = "";
                    int direktIODataInt = 1000;
                    // DirectIO return values go to _lastRes. The method returns the control's
                    // ResultCode after the last call made.
                    _lastRes = _scale.DirectIO(17, ref direktIODataInt, ref direktIOData);
                    direktIODataInt = 3000;
                    // Labeling mode is set on every Initialize, replacing any mode chosen earlier
                    // through SetPriceCalculationMode.
                    _priceCalculationMode = SCAL_PCM_PRICE_LABELING; //default labeling scale mode
                    if(_priceCalculationMode != -1)
                    {
                        direktIOData = _priceCalculationMode.ToString();
                        _lastRes = _scale.DirectIO(18, ref direktIODataInt, ref direktIOData);
                    }
                }
                return _resultCode = _scale.ResultCode;
            }

            public override int Close()
            {
                // Before Initialize there is no control, so the stored _resultCode is returned.
                // Otherwise the result of Close is returned, and _resultCode is not updated.
                if (_scale != null)
                {
                    _scale.DeviceEnabled = false;
                    _lastRes = _scale.ReleaseDevice();
                    _lastRes = _scale.Close();
                    return _scale.ResultCode;
                }
                return _resultCode;
            }

            public override int Zero()
            {
                // Like Tare and the readers below, this needs the control created by Initialize;
                // before that, _scale is null.
                _scale.ZeroScale();
                return _resultCode = _scale.ResultCode;
            }

            public override int Tare()
            {
                int direktIODataInt = 1000;
                string direktIOData = "";
                // The DirectIO return value is discarded, and the outcome is taken from ResultCode
                // instead.
                _scale.DirectIO(2, ref direktIODataInt, ref direktIOData);
                return _resultCode = _scale.ResultCode;
            }

            public override int GetTare(out decimal tare)
            {
                // Reads the TARE field of the status string. On a reply too short to have that
                // field and a nonzero ResultCode, it gets the fallback values of
                // GetCurrentScaleStatusValue.
                tare = GetCurrentScaleStatusValue(ScaleCurrentStatusIndex.TARE);
                return _resultCode = _scale.ResultCode;
            }

            /// <summary>
            /// The status string has the form state|unit|tare|net weight. Tare is read before the
            /// extended result code is checked, and a reply with fewer than three parts gives a
            /// tare of 0.00.
            /// </summary>
            public override int GetStateWeightTare(out int state, out double weight, out decimal tare)
            {
                // Get status string
                int len = 1000;
                String strData = "";
                // Command 800 fills strData with the status string. Its return value is not used,
                // and the extended code checked below comes from this same call.
                int comRes = _scale.DirectIO(800, ref len, ref strData);

                // Parse the status string
                string[] statusParts = strData.Split('|');

                // An empty or missing tare field reads as 0.00.
                tare = (statusParts.Length < 3 || string.IsNullOrEmpty(statusParts[2])) ? 0.00M : decimal.Parse(statusParts[2]);

                // Underflow and overflow replace the reading with the fixed values -999 and 999
                // and skip the net weight field.
                if (_scale.ResultCodeExtended == WEIGHT_UNDERFLOW)
                {
                    state = (int)SCAL_STATE.S_UNDERLOAD;
                    weight = -999;
                }
                else if (_scale.ResultCodeExtended == WEIGHT_OVERFLOW)
                {
                    state = (int)SCAL_STATE.S_OVERLOAD;
                    weight = 999;
                } 
                else
                {
                   
                    // Field 3 is parsed with the current culture, and a reply with fewer than four
                    // parts throws here.
                    weight = Convert.ToDouble(statusParts[3]);
                    // The state comes from the reply only when the weight has changed since the
                    // last call; an unchanged weight is reported as S_ZERO if it is 0 and as
                    // S_STABLE otherwise. For example, readings of 1.2 and then 1.2 give the
                    // reply's state first and S_STABLE second. Because _weight starts at 0, a
                    // first reading of 0 is reported as S_ZERO.
                    if (weight == _weight)
                    {
                        state = (weight == 0) ? (int)SCAL_STATE.S_ZERO : (int)SCAL_STATE.S_STABLE;
                    }
                    else
                    {
                        _weight = weight;
                        state = Convert.ToInt32(statusParts[0]);
                    }

                }

                // Returns ResultCode without storing it in _resultCode.
                return _scale.ResultCode;
            }
            #endregion

            #region Public methods

            /// <summary>
            /// Stores the mode and sends it as text through DirectIO 18. A later Initialize resets
            /// the device to labeling mode.
            /// </summary>
            public int SetPriceCalculationMode(int priceCalMode)
            {
                int direktIODataInt = 3000;
                string direktIOData = "";
                _priceCalculationMode = priceCalMode;
                direktIOData = priceCalMode.ToString();
                _scale.DirectIO(18, ref direktIODataInt, ref direktIOData);
                return _scale.ResultCode;
            }

            private string GetCurrentScaleStatus()
            {
                int direktIODataInt = 1000;
                string direktIOData = "";
                _lastRes = _scale.DirectIO(800, ref direktIODataInt, ref direktIOData);
                return direktIOData;
            }

            private decimal GetCurrentScaleStatusValue(ScaleCurrentStatusIndex idx)
            {

                String scaleStatus = GetCurrentScaleStatus();
                decimal ret = 0.00M;
                // Parse the status string
                //Формат: Статус| Единица за тарата| Тара| Нето
                string[] statusParts = scaleStatus.Split('|');

                int index = (int)idx;
                // index + 1 <= Length means the field exists; for example, TARE (2) needs at least
                // three parts.
                if (index + 1 <= statusParts.Length)
                {
                    // An empty field reads as 0.00. A non-numeric field throws from
                    // Convert.ToDecimal, which uses the current culture.
                    ret = string.IsNullOrEmpty(statusParts[index]) ? 0.00M : Convert.ToDecimal(statusParts[index]);
                }
                else
                {
                    // Fallbacks for a missing field: with ResultCode 0 the value stays 0.00.
                    // Otherwise, an underflow or overflow extended code is returned as the number
                    // itself, and any other error gives UNDERLOAD_INFO_VALUE (-999).
                    if (_scale.ResultCode != 0)
                    {
                        if (_scale.ResultCodeExtended == WEIGHT_UNDERFLOW
                            || _scale.ResultCodeExtended == WEIGHT_OVERFLOW)
                        {
                            ret = _scale.ResultCodeExtended;
                        }
                        else
                        {
                            ret = UNDERLOAD_INFO_VALUE;
                        }
                    }
                }
                return ret;
            }

            public decimal GetCurrentWeight()
            {
                decimal retWeight = 0.000M;
                retWeight = GetCurrentScaleStatusValue(ScaleCurrentStatusIndex.NET_WEIGHT);
                return retWeight;
            }

            public decimal GetCurrentWeightUnit()
            {
                decimal retWeight = 0.000M;
                retWeight = GetCurrentScaleStatusValue(ScaleCurrentStatusIndex.WEIGHT_UNIT);
                return retWeight;
            }

            public int GetCurrentScaleState()
            {
                string direktIOData = "";
                int direktIODataInt = 1000;
                _lastRes = _scale.DirectIO(9, ref direktIODataInt, ref direktIOData);
                // Returns the integer filled in by DirectIO 9, not a result code; the call's own
                // outcome is kept only in _lastRes.
                return direktIODataInt;
            }

            public bool IsWeightStable()
            {
                bool result = false;
                int sate = (int)GetCurrentScaleStatusValue(ScaleCurrentStatusIndex.STATE);
                // Every state other than S_MOVING counts as stable, including the fallback values
                // of a short reply.
                if (sate != (int)SCAL_STATE.S_MOVING)
                {
                    result = true;
                }
                return result;
            }
            #endregion

            #region Fields

            private OPOSScale _scale;
            public enum ScaleCurrentStatusIndex { STATE = 0, WEIGHT_UNIT = 1, TARE = 2, NET_WEIGHT = 3 };
            private int _lastRes;
            public static readonly decimal UNDERLOAD_INFO_VALUE = -999.0000M;
            private static NormelorScale _scale1;
            string _name;
            /// <summary>
            /// The last net weight GetStateWeightTare saw; it is compared with the next reading to
            /// decide whether the weight is unchanged.
            /// </summary>
            double _weight;

            #endregion

            #region Constants
            public const int PARAMETER_ERROR = 0xFF;

            public const int BIZ_OPOS_OK = 0xF0;
            public const int BIZ_OPOS_EXCEPTION = 0xFE;

            public const int WEIGHT_UNDERFLOW = 0x00002729;
            public const int WEIGHT_OVERFLOW = 0x00002728;

            private const string SCALE1 = "BizerbaScale1";

            public const int SCAL_PCM_SELF_SERVICE = 0;
            public const int SCAL_PCM_PRICE_LABELING = 1;
            public const int SCAL_PCM_OPERATOR = 2;
            #endregion

            #region ctors
            private NormelorScale()
            {
            }
            #endregion

            #region Private vars
            /// <summary>
            /// -1 means no mode has been set yet; Initialize replaces it with labeling mode.
            /// </summary>
            private int _priceCalculationMode = -1;
            #endregion
        }
    }
}
