/*
 * Declares the COM interface for a table. The grid is reached through Columns and Rows, and single
 * cells through Cell with a row and a column number. The text direction can be read and written
 * through TableDirection, and MergeBorders is a hidden call that takes no arguments. Like the
 * other interfaces, it is bound by vtable order, so its member order must stay as declared.
 */
namespace PowerPoint
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("914934C3-5A91-11CF-8700-00AA0060263B"), TypeLibType((short) 0x10c0)]
    public interface Table
    {
        [DispId(0x7d1)]
        Application Application { [DispId(0x7d1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x7d2)]
        object Parent { [DispId(0x7d2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x7d3)]
        Columns Columns { [DispId(0x7d3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x7d4)]
        Rows Rows { [DispId(0x7d4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Row comes before Column. Swapping two int arguments here compiles without error but
        /// addresses a different cell.
        /// </summary>
        [DispId(0x7d5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Cell Cell([In] int Row, [In] int Column);
        [DispId(0x7d6)]
        PowerPoint.PpDirection TableDirection { [DispId(0x7d6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d6)] [param: In] set; }
        /// <summary>
        /// The TypeLibFunc flag hides this method from type-library browsers, but it stays callable
        /// and keeps its vtable slot.
        /// </summary>
        [DispId(0x7d7), TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MergeBorders();
    }
}
