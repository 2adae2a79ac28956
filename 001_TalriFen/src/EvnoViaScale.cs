/*
 * Reads and controls a scale through ScalesSDK.dll and hands out one shared instance. Initialize
 * opens com1. After that, each weighing call fetches a comma-separated reply through OPO_GetResult
 * and reads fields by position: field 1 is a status letter, field 2 a zero marker, field 4 the net
 * weight and field 5 the tare. Every driver call turns the driver's 1 into 0 and any other result
 * into 1, so the driver's own failure codes are not passed on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Globalization;
using POS.Devices;

namespace TalriFen
{
    namespace EVNOVIA
    {
        internal class EvnoViaScale : Scale
        {
             #region OPOS wrapper

             [DllImport("ScalesSDK.dll",
                 EntryPoint = "OPO_Open")]
             public static extern int OPO_Open(string port);

             [DllImport("ScalesSDK.dll",
                 EntryPoint = "OPO_Close")]
             public static extern int OPO_Close();

             [DllImport("ScalesSDK.dll",
                 EntryPoint = "OPO_GetResult")]
             public static extern int OPO_GetResult(StringBuilder weightInfo);

             [DllImport("ScalesSDK.dll",
                 EntryPoint = "OPO_Tare")]
             public static extern int OPO_Tare();

             [DllImport("ScalesSDK.dll",
                 EntryPoint = "OPO_PreTare")]
             public static extern int OPO_PreTare();

             [DllImport("ScalesSDK.dll",
                EntryPoint = "OPO_Zero")]
             public static extern int OPO_Zero();

             [DllImport("ScalesSDK.dll",
                EntryPoint = "OPO_SetAutoMode")]
             public static extern int OPO_SetAutoMode();           
             #endregion
            #region Private vars
             /// <summary>
             /// Created on first request and returned for every scale number.
             /// </summary>
             private static EvnoViaScale _scale1;
            #endregion

            #region Public methods
             new public static List<string> GetAllScales()
             {
                 List<string> names = new List<string>();
                 names.Add("Scale1");
                 return names;
             }

             new public static EvnoViaScale GetScale(int scaleNo)
             {
                 if (_scale1 == null)
                 {
                     _scale1 = new EvnoViaScale();
                 }
                 return _scale1;
             }
            #endregion
            #region ctor
             private EvnoViaScale()
            {
            }
            #endregion //ctor
            #region Device impl
            public override int Initialize()
            {
                // The port name is fixed to com1; nothing here lets the caller choose another
                // port.
                _resultCode = OPO_Open("com1");
                // A driver result of 1 becomes 0 and every other value becomes 1. _resultCode
                // keeps that 1, not the driver's own value.
                return _resultCode = (1 == _resultCode ? 0 : 1);
            }

            public override int Close()
            {
                _resultCode = OPO_Close();
                return _resultCode = (1 == _resultCode ? 0 : 1);
            }
            #endregion
            #region Scale impl

            /// <summary>
            /// A single OPO_GetResult call supplies state, net weight and tare together. The result
            /// code is checked before parsing, so a failed read returns its code without parsing.
            /// </summary>
            public override int GetStateWeightTare(out int state, out double netWeight, out decimal tare)
            {
                StringBuilder scaleResult = new StringBuilder();
                _resultCode = OPO_GetResult(scaleResult);

                if (1 != _resultCode)
                {
                    // The out parameters must still be assigned on a failed read, so state, weight
                    // and tare are all set to zero.
                    state = (int)SCAL_STATE.S_ZERO;
                    netWeight = 0;
                    tare = 0;
                    return _resultCode = 1;
                }

                state = ParseWeightInfo(scaleResult, out netWeight, out tare);

                // At this point _resultCode is known to be 1, so this line always returns 0.
                return _resultCode = (1 == _resultCode ? 0 : 1);
            }

            private int ParseWeightInfo(StringBuilder weightInfo, out double netWeight, out decimal tare)
            {
                // The state defaults to S_ZERO, and it stays S_ZERO when the status letter is
                // something other than S, F or U.
                int scaleState = (int)SCAL_STATE.S_ZERO;
                netWeight = 0;
                tare = 0;

                string npl = weightInfo.ToString();

                // The reply needs at least six fields; a shorter reply makes the indexing below
                // throw.
                string[] components = npl.Split(',');

                // The reply is parsed with the invariant culture, independent of the machine's locale.
                netWeight = Double.Parse(components[4], CultureInfo.InvariantCulture);

                // The zero marker in field 2 takes priority over the status letter. For example,
                // x,S,ok,x,1.250,0.100 gives S_STABLE with weight 1.25 and tare 0.100, while the
                // same reply with ->0<- in field 2 gives S_ZERO.
                if (components[2] == "->0<-")
                {
                    scaleState = (int)SCAL_STATE.S_ZERO;
                }
                else
                {
                    if ("S" == components[1])
                    {
                        scaleState = (int)SCAL_STATE.S_STABLE;
                    }
                    else if ("F" == components[1])
                    {
                        // For F, the sign of the weight decides the state: -0.5 is reported as
                        // underload, and 0 or 12.0 as overload.
                        scaleState = netWeight < 0 ? (int)SCAL_STATE.S_UNDERLOAD : (int)SCAL_STATE.S_OVERLOAD;
                    }
                    else if ("U" == components[1])
                    {
                        scaleState = (int)SCAL_STATE.S_UNDERLOAD;
                    }
                }
                // Tare is parsed into a decimal, so its digits are kept exactly; it is read after
                // the state is decided, using the same invariant culture.
                tare = Decimal.Parse(components[5], CultureInfo.InvariantCulture);

                return scaleState;
            }
            

            public override int Zero()
            {
                _resultCode = OPO_Zero();
                return _resultCode = (1 == _resultCode ? 0 : 1);
            }

            public override int Tare()
            {
                _resultCode = OPO_Tare();
                return _resultCode = (1 == _resultCode ? 0 : 1);
            }

            #endregion
            #region OLD Scale impl
            /// <summary>
            /// Reads field 5 of a fresh OPO_GetResult reply, the same field GetStateWeightTare uses
            /// for tare. Each call queries the driver again.
            /// </summary>
            public override int GetTare(out decimal tare)
            {
                StringBuilder scaleResult = new StringBuilder();
                _resultCode = OPO_GetResult(scaleResult);

                if (1 != _resultCode)
                {
                    tare = 0;
                    return _resultCode = 1;
                }

                string npl = scaleResult.ToString();

                string[] components = npl.Split(',');

                tare = Decimal.Parse(components[5], CultureInfo.InvariantCulture);

                return _resultCode = (1 == _resultCode ? 0 : 1);
            }
            #endregion
        }
    }
}
