/*
 * Declares a COM collection of named string tags. A value is read through Item by name, written
 * through Add, and removed through Delete. Because each tag is also held at an int index, Name and
 * Value let callers walk the tags from 0 up to Count, and the enumerator does the same through
 * foreach. AddBinary and BinaryValue are hidden members that take a name and a file path or return
 * an int. The members marked new come first so they keep the base collection's vtable slots.
 */
namespace PowerPoint
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("914934B9-5A91-11CF-8700-00AA0060263B"), TypeLibType((short) 0x10c0), DefaultMember("Item"), ComImport]
    public interface Tags : Collection
    {
        [DispId(-4), TypeLibFunc((short) 1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10), TypeLibFunc((short) 1)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object _Index([In] int index);
        [DispId(11)]
        new int Count { [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x7d1)]
        new Application Application { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x7d2)]
        new object Parent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d2)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Item is the default member (DispId 0), but unlike the tab-stop collection it takes a
        /// string name, not an int index. Both the key and the result cross as BSTRs.
        /// </summary>
        [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Item([In, MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// Both the name and the value are passed as BSTRs. The call returns nothing, so to confirm
        /// the result callers must read the tag back through Item.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d3)]
        void Add([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Value);
        [DispId(0x7d4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Delete([In, MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// The second argument is a file path string, not the data itself, so the PowerPoint
        /// process must be able to open that path.
        /// </summary>
        [DispId(0x7d5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40)]
        void AddBinary([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string FilePath);
        [TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d6)]
        int BinaryValue([In, MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// Name and Value take the same int index, so calling them with one index gives the key and
        /// value of a single tag, and the key can then be passed to Item or Delete.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d7)]
        string Name([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Value([In] int index);
    }
}
