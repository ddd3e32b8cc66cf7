/*
 * Declares a COM event sink for OnPostFinal, under DispId 0x100, with the same Message and
 * by-reference CdoEventStatus shape as the other posting sinks.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CDO
{
    [TypeLibType((short) 4288), Guid("CD000028-8B95-11D1-82DB-00C04FB1625D"), ComImport]
    public interface INNTPOnPostFinal
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x100)]
        void OnPostFinal([In, MarshalAs(UnmanagedType.Interface)] Message Msg, [Out, In] ref CdoEventStatus EventStatus);
    }
}
