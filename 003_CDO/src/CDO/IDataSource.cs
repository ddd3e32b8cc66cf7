/*
 * Binds a data source interface that loads and saves an object's content, either to another COM
 * object or to a URL using ADODB options. Calls go through the runtime to the COM object.
 * Declaration order is the interface's slot order, so reordering members would send calls to the
 * wrong method.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ADODB;

namespace CDO
{
    [ComImport, Guid("CD000029-8B95-11D1-82DB-00C04FB1625D"), TypeLibType((short) 4288)]
    public interface IDataSource
    {
        /// <summary>
        /// Source is passed as a raw IUnknown pointer, and InterfaceName is a BSTR naming which of
        /// its interfaces to use. OpenObject takes the same pair for reading.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xfb)]
        void SaveToObject([MarshalAs(UnmanagedType.IUnknown), In] object Source, [MarshalAs(UnmanagedType.BStr), In] string InterfaceName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xfc)]
        void OpenObject([MarshalAs(UnmanagedType.IUnknown), In] object Source, [MarshalAs(UnmanagedType.BStr), In] string InterfaceName);
        /// <summary>
        /// SaveTo, Open and SaveToContainer share one parameter shape: a BSTR URL, an optional
        /// connection marshaled as IDispatch, ADODB mode and option enums, and optional BSTR user
        /// name and password.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xfd)]
        void SaveTo([MarshalAs(UnmanagedType.BStr), In] string SourceURL, [MarshalAs(UnmanagedType.IDispatch), In, IDispatchConstant, Optional] object ActiveConnection, [In, Optional] ConnectModeEnum Mode, [In, Optional] RecordCreateOptionsEnum CreateOptions, [In, Optional] RecordOpenOptionsEnum Options, [Optional, MarshalAs(UnmanagedType.BStr), In] string UserName, [Optional, MarshalAs(UnmanagedType.BStr), In] string Password);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xfe)]
        void Open([MarshalAs(UnmanagedType.BStr), In] string SourceURL, [MarshalAs(UnmanagedType.IDispatch), In, IDispatchConstant, Optional] object ActiveConnection, [In, Optional] ConnectModeEnum Mode, [In, Optional] RecordCreateOptionsEnum CreateOptions, [In, Optional] RecordOpenOptionsEnum Options, [Optional, MarshalAs(UnmanagedType.BStr), In] string UserName, [Optional, MarshalAs(UnmanagedType.BStr), In] string Password);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xff)]
        void Save();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x100)]
        void SaveToContainer([MarshalAs(UnmanagedType.BStr), In] string ContainerURL, [MarshalAs(UnmanagedType.IDispatch), IDispatchConstant, In, Optional] object ActiveConnection, [In, Optional] ConnectModeEnum Mode, [In, Optional] RecordCreateOptionsEnum CreateOptions, [In, Optional] RecordOpenOptionsEnum Options, [Optional, MarshalAs(UnmanagedType.BStr), In] string UserName, [In, Optional, MarshalAs(UnmanagedType.BStr)] string Password);
    }
}
