/*
 * Wraps the COM font collection as an extension of Collection. It redeclares the inherited members
 * with new so that the imported vtable keeps their slots, and adds typed Item lookup and a Replace
 * call. foreach over a Fonts instance goes through GetEnumerator.
 */
namespace PowerPoint
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;

    [DefaultMember("Item"), TypeLibType((short) 0x1080), Guid("91493467-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    public interface Fonts : Collection
    {
        /// <summary>
        /// DispId -4 is the standard COM new-enum id; the custom marshaler turns the returned COM
        /// enumerator into an IEnumerator.
        /// </summary>
        [DispId(-4), TypeLibFunc((short) 1)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [TypeLibFunc((short) 1), DispId(10)] [return: MarshalAs(UnmanagedType.Struct)]
        new object _Index([In] int index);
        [DispId(11)]
        new int Count { [DispId(11)] get; }
        [DispId(0x7d1)]
        PowerPoint.Application Application { [DispId(0x7d1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x7d2)]
        object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(0x7d2)] get; }
        /// <summary>
        /// DispId 0 makes Item the default member. The index goes out as a VARIANT, so any boxed
        /// value is passed and the server decides what it matches.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0)]
        PowerPoint.Font Item([In, MarshalAs(UnmanagedType.Struct)] object index);
        /// <summary>
        /// Both font names are sent as BSTR with no managed check.
        /// </summary>
        [DispId(0x7d3)]
        void Replace([In, MarshalAs(UnmanagedType.BStr)] string Original, [In, MarshalAs(UnmanagedType.BStr)] string Replacement);
    }
}
