/*
 * Declares a COM interop view of a Windows Script Host shortcut object, which the runtime matches
 * to the COM type by its GUID as an embedded type identifier. Calls bind by vtable slot order, so
 * member position matters: setters stage values and Save writes them out.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary
{
    [Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B"), ComImport]
    [DefaultMember("FullName")]
    [TypeIdentifier]
    public interface IWshShortcut
    {
        /// <summary>
        /// DispId 0 makes FullName the default member, matching the DefaultMember attribute.
        /// </summary>
        [DispId(0)]
        string FullName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Reserves nine vtable slots so TargetPath sits on its COM slot; removing or reordering
        /// members misroutes calls.
        /// </summary>
        void _VtblGap1_9();
        [DispId(1005)]
        string TargetPath { [MethodImpl(MethodImplOptions.InternalCall), DispId(1005)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1005)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(1006)]
        int WindowStyle { [MethodImpl(MethodImplOptions.InternalCall), DispId(1006)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1006)] [param: In] set; }
        [DispId(1007)]
        string WorkingDirectory { [MethodImpl(MethodImplOptions.InternalCall), DispId(1007)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1007)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Reserves one slot so Save lands on its COM slot.
        /// </summary>
        void _VtblGap2_1();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7d1)]
        void Save();
    }
}
