/*
 * Declares the COM configuration interface for .NET. Load fills the configuration from a
 * CdoConfigSource, with a URL as an optional BSTR. GetInterface returns another named interface as
 * an IDispatch object.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CDO
{
    [Guid("CD000022-8B95-11D1-82DB-00C04FB1625D"), ComImport, DefaultMember("Fields"), TypeLibType((short) 4288)]
    public interface IConfiguration
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x32)]
        void Load([In] CdoConfigSource LoadFrom, [Optional, MarshalAs(UnmanagedType.BStr), In] string URL);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(160)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetInterface([In, MarshalAs(UnmanagedType.BStr)] string Interface);
    }
}
