/*
 * Declares the COM interface through which managed code reads and writes a tab stop's type and
 * float position, and calls Clear, all on the PowerPoint object behind it. Each member is marked
 * InternalCall/Runtime, so the runtime forwards the call to that object through COM. Application
 * and Parent let callers walk back up the object model.
 */
namespace PowerPoint
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must equal the COM interface ID. Members are bound to vtable slots in declaration
    /// order, so reordering, inserting or removing members misroutes every call after the change.
    /// </summary>
    [ComImport, Guid("91493494-5A91-11CF-8700-00AA0060263B"), TypeLibType((short) 0x10c0)]
    public interface TabStop
    {
        [DispId(0x7d1)]
        Application Application { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x7d2)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d2)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x7d3)]
        PowerPoint.PpTabStopType Type { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d3)] [param: In] set; }
        [DispId(0x7d4)]
        float Position { [DispId(0x7d4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x7d4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x7d5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clear();
    }
}
