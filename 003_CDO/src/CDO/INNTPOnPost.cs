/*
 * Declares a COM event sink whose OnPost receives a Message and a by-reference CdoEventStatus, so
 * the implementer's changes to the status reach the caller.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CDO
{
    [ComImport, Guid("CD000027-8B95-11D1-82DB-00C04FB1625D"), TypeLibType((short) 4288)]
    public interface INNTPOnPost
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x100)]
        void OnPost([In, MarshalAs(UnmanagedType.Interface)] Message Msg, [In, Out] ref CdoEventStatus EventStatus);
    }
}
