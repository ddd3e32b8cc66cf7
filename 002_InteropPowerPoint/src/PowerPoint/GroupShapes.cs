/*
 * Exposes a COM-imported collection of Shape objects with a count, indexed lookup and enumeration.
 * Unlike Fonts, it extends IEnumerable directly rather than Collection, so only GetEnumerator is
 * redeclared.
 */
namespace PowerPoint
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;

    [DefaultMember("Item"), Guid("9149347B-5A91-11CF-8700-00AA0060263B"), TypeLibType((short) 0x1080)]
    [ComImport]
    public interface GroupShapes : IEnumerable
    {
        [DispId(0x7d1)]
        object Application { [DispId(0x7d1)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x7d2)]
        int Creator { [DispId(0x7d2)] get; }
        [DispId(1)]
        object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(1)] get; }
        /// <summary>
        /// Count uses DispId 2 here, not the 11 used in Fonts, because each interface's dispatch
        /// ids are its own.
        /// </summary>
        [DispId(2)]
        int Count { [DispId(2)] get; }
        /// <summary>
        /// The index is sent as a VARIANT, and the COM server decides what it matches and how an
        /// out-of-range index fails.
        /// </summary>
        [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)]
        PowerPoint.Shape Item([In, MarshalAs(UnmanagedType.Struct)] object index);
        /// <summary>
        /// Redeclared with new so that the COM enumerator, converted by the custom marshaler, backs
        /// foreach over the collection.
        /// </summary>
        [TypeLibFunc((short) 0x400), DispId(-4)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
