/*
 * Declares the COM interface for the collection of open presentations, through which callers
 * count, index, enumerate, create and open Presentation objects. Item is the default member
 * through DispId 0 and DefaultMember, so indexing the collection calls it.
 */
namespace PowerPoint {
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Reflection;
    
    
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("91493462-5A91-11CF-8700-00AA0060263B")]
    [DefaultMember("Item")]
    public interface Presentations : Collection {
        
        /// <summary>
        /// This is redeclared with new because COM interop does not place base-interface methods in
        /// a derived interface's layout. The custom marshaler wraps the COM enumerator returned for
        /// DispId -4, so foreach works on the collection.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f" +
            "11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        [DispId(10)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object _Index([In()] int index);
        
        [DispId(11)]
        int Count {
            [DispId(11)]
            get;
        }
        
        [DispId(2001)]
        Application Application {
            [DispId(2001)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(2002)]
        object Parent {
            [DispId(2002)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// index travels as a VARIANT, so any boxed value can be passed, and PowerPoint decides
        /// which kinds it accepts.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Presentation Item([In()] [MarshalAs(UnmanagedType.Struct)] object index);
        
        [DispId(2003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Presentation Add([In()] Office.MsoTriState WithWindow = Office.MsoTriState.msoTrue);
        
        /// <summary>
        /// Only FileName is required. ReadOnly and Untitled default to msoFalse and WithWindow to
        /// msoTrue, which matches the default of Add.
        /// </summary>
        [DispId(2004)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Presentation Open([In()] [MarshalAs(UnmanagedType.BStr)] string FileName, [In()] Office.MsoTriState ReadOnly = Office.MsoTriState.msoFalse, [In()] Office.MsoTriState Untitled = Office.MsoTriState.msoFalse, [In()] Office.MsoTriState WithWindow = Office.MsoTriState.msoTrue);
    }
}
