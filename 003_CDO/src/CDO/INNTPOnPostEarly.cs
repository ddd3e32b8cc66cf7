/*
 * Declares a COM event sink for OnPostEarly. EventStatus is passed in and out by reference, so a
 * status set by the handler is returned.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CDO
{
    [Guid("CD000033-8B95-11D1-82DB-00C04FB1625D"), ComImport, TypeLibType((short) 4288)]
    public interface INNTPOnPostEarly
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x100)]
        void OnPostEarly([In, MarshalAs(UnmanagedType.Interface)] Message Msg, [In, Out] ref CdoEventStatus EventStatus);
    }
}
