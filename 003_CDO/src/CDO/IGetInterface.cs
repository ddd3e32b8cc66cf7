/*
 * Declares an IUnknown-based COM interface with no dispatch identifiers, so calls bind by slot
 * position only. GetInterface and GetInterfaceInner must therefore stay in this order, and both
 * return an IDispatch object for a named interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CDO
{
    [Guid("CD0FF000-8B95-11D1-82DB-00C04FB1625D"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGetInterface
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetInterface([MarshalAs(UnmanagedType.BStr), In] string Interface);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetInterfaceInner([MarshalAs(UnmanagedType.BStr), In] string Interface);
    }
}
