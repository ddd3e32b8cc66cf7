/*
 * Declares the COM collection of tab stops. Items are fetched by int index through Item, which is
 * also the default member, and new stops are created through Add from a PpTabStopType and a float
 * position. DefaultSpacing is a readable and writable float on the collection itself. The members
 * marked new restate the base collection members so they keep their slots at the start of this
 * interface's vtable, ahead of the members specific to tab stops.
 */
namespace PowerPoint
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// DefaultMember("Item") pairs with the DispId 0 on Item, so late-bound callers can index the
    /// collection without naming Item.
    /// </summary>
    [ComImport, TypeLibType((short) 0x10c0), Guid("91493493-5A91-11CF-8700-00AA0060263B"), DefaultMember("Item")]
    public interface TabStops : Collection
    {
        /// <summary>
        /// DispId -4 is the standard enumeration DISPID. The custom marshaler wraps the returned
        /// COM enumerator as an IEnumerator, which lets foreach work over the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4), TypeLibFunc((short) 1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [DispId(11)]
        new int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)] get; }
        /// <summary>
        /// Returns a VARIANT marshalled as object, so callers must cast the result themselves. Item
        /// returns a typed TabStop instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10), TypeLibFunc((short) 1)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object _Index([In] int index);
        [DispId(0x7d1)]
        new Application Application { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x7d2)]
        new object Parent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d2)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TabStop Item([In] int index);
        [DispId(0x7d3)]
        float DefaultSpacing { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d3)] get; [DispId(0x7d3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// Returns the TabStop that was created, so the caller can adjust it further without
        /// looking it up by index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d4)]
        TabStop Add([In] PpTabStopType Type, [In] float Position);
    }
}
