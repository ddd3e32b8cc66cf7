/*
 * Declares the COM interface for one print range, which comes from PrintRanges.Add or Item. Start
 * and End are read-only, and Delete is the only member that changes anything.
 */
namespace PowerPoint {
    using System;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("9149345F-5A91-11CF-8700-00AA0060263B")]
    public interface PrintRange {
        [DispId(2001)]
        Application Application { [DispId(2001)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }

        [DispId(2002)]
        object Parent { [DispId(2002)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get; }

        [DispId(2003)]
        int Start { [DispId(2003)]
        get; }

        [DispId(2004)]
        int End { [DispId(2004)]
        get; }

        [DispId(2005)]
        void Delete();
    }
}
