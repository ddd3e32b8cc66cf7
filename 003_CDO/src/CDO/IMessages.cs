/*
 * Wraps a COM collection of Message objects with an indexer, Count, deletion and enumeration.
 * Inheriting IEnumerable lets foreach walk it, because GetEnumerator's custom marshaler turns the
 * COM enumerator into a .NET IEnumerator.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CDO
{
    [ComImport, TypeLibType((short) 4288), Guid("CD000025-8B95-11D1-82DB-00C04FB1625D")]
    public interface IMessages : IEnumerable
    {
        /// <summary>
        /// DispId 0 makes the indexer the collection's default member, so late-bound callers can
        /// reach it without naming it.
        /// </summary>
        [DispId(0)]
        Message this[int Index] { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; }
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Delete([In] int Index);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteAll();
        [TypeLibFunc((short) 1), DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        /// <summary>
        /// A parameterized property accessor exposed as a method: var is marshaled as a VARIANT,
        /// and the name comes back as a BSTR.
        /// </summary>
        [SpecialName, DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_FileName([MarshalAs(UnmanagedType.Struct)] object var);
    }
}
