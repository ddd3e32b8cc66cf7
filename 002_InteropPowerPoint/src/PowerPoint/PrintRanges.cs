/*
 * Declares the COM collection of PrintRange objects reached through PrintOptions.Ranges. Add
 * creates ranges, Item or enumeration reads them, ClearAll removes them all at once and
 * PrintRange.Delete removes one.
 */
namespace PowerPoint {
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Reflection;
    
    
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("9149345E-5A91-11CF-8700-00AA0060263B")]
    [DefaultMember("Item")]
    public interface PrintRanges : Collection {
        
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f" +
            "11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// This is redeclared with new for the same reason as GetEnumerator: base-interface members
        /// are not carried into this interface's COM layout.
        /// </summary>
        [DispId(10)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object _Index([In()] int index);
        
        [DispId(11)]
        int Count {
            [DispId(11)]
            get;
        }

        /// <summary>
        /// Start and End are passed to PowerPoint unchecked, so nothing here stops Start from
        /// exceeding End.
        /// </summary>
        [DispId(2001)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PrintRange Add([In()] int Start, [In()] int End);

        [DispId(2002)]
        Application Application {
            [DispId(2002)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2003)]
        void ClearAll();

        /// <summary>
        /// Unlike Presentations.Item, index here is a plain int and not a VARIANT.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PrintRange Item([In()] int index);

        [DispId(2004)]
        object Parent {
            [DispId(2004)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
}
