/*
 * Declares a COM interface with one call, GetMessages, which returns an IMessages collection;
 * DirName is optional and passed as a BSTR.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CDO
{
    [ComImport, Guid("CD000024-8B95-11D1-82DB-00C04FB1625D"), TypeLibType((short) 4288)]
    public interface IDropDirectory
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(200)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMessages GetMessages([MarshalAs(UnmanagedType.BStr), In, Optional] string DirName);
    }
}
