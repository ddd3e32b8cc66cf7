/*
 * Declares a COM event sink whose OnArrival gets a Message and a by-reference CdoEventStatus that
 * the handler may change before returning.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CDO
{
    [Guid("CD000026-8B95-11D1-82DB-00C04FB1625D"), ComImport, TypeLibType((short) 4288)]
    public interface ISMTPOnArrival
    {
        [DispId(0x100), MethodImpl(MethodImplOptions.InternalCall)]
        void OnArrival([In, MarshalAs(UnmanagedType.Interface)] Message Msg, [In, Out] ref CdoEventStatus EventStatus);
    }
}
