/*
 * Declares a nested value type with two fields, each marshalled as a 4-byte unsigned integer, for
 * exchange with native Win32 code.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Food
{
    public partial class FrmMainMilkTea : Form
    {
#region WIN32 API Structs

        public struct LASTINPUTINFO
        {
            /// <summary>
            /// The int is marshalled as unsigned, so the native side sees it without a sign.
            /// </summary>
            [MarshalAs(UnmanagedType.U4)] public int cbSize;

            [MarshalAs(UnmanagedType.U4)] public UInt32 dwTime;
        }

#endregion
    }
}
