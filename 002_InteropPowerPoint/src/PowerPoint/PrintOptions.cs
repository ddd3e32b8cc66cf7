/*
 * Declares the dual COM interface over a presentation's print settings. Most properties pair a
 * getter and a setter under one DispId, because IDispatch tells a property get from a put by its
 * invoke kind and not by a separate id.
 */
namespace PowerPoint {
    using System;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("9149345D-5A91-11CF-8700-00AA0060263B")]
    public interface PrintOptions {
        /// <summary>
        /// Members of a COM-imported interface map to its slots in declaration order, so reordering
        /// or inserting members would send calls to the wrong COM method.
        /// </summary>
        [DispId(2001)]
        Application Application { [DispId(2001)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }

        [DispId(2002)]
        PpPrintColorType PrintColorType { [DispId(2002)]
        get; [DispId(2002)]
        [param: In()]
        set; }

        [DispId(2003)]
        Office.MsoTriState Collate { [DispId(2003)]
        get; [DispId(2003)]
        [param: In()]
        set; }

        [DispId(2004)]
        Office.MsoTriState FitToPage { [DispId(2004)]
        get; [DispId(2004)]
        [param: In()]
        set; }

        [DispId(2005)]
        Office.MsoTriState FrameSlides { [DispId(2005)]
        get; [DispId(2005)]
        [param: In()]
        set; }

        /// <summary>
        /// This is a plain int setter with no range check here, so any value is passed to
        /// PowerPoint as is.
        /// </summary>
        [DispId(2006)]
        int NumberOfCopies { [DispId(2006)]
        get; [DispId(2006)]
        [param: In()]
        set; }

        [DispId(2007)]
        PpPrintOutputType OutputType { [DispId(2007)]
        get; [DispId(2007)]
        [param: In()]
        set; }

        /// <summary>
        /// Parent comes back as an object wrapping IDispatch, so callers must cast it or use late
        /// binding to reach its members.
        /// </summary>
        [DispId(2008)]
        object Parent { [DispId(2008)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get; }

        [DispId(2009)]
        Office.MsoTriState PrintHiddenSlides { [DispId(2009)]
        get; [DispId(2009)]
        [param: In()]
        set; }

        [DispId(2010)]
        Office.MsoTriState PrintInBackground { [DispId(2010)]
        get; [DispId(2010)]
        [param: In()]
        set; }

        [DispId(2011)]
        PpPrintRangeType RangeType { [DispId(2011)]
        get; [DispId(2011)]
        [param: In()]
        set; }

        /// <summary>
        /// Read-only: the PrintRanges collection is fetched here, and ranges are added or cleared
        /// through it instead of being replaced.
        /// </summary>
        [DispId(2012)]
        PrintRanges Ranges { [DispId(2012)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }

        [DispId(2013)]
        Office.MsoTriState PrintFontsAsGraphics { [DispId(2013)]
        get; [DispId(2013)]
        [param: In()]
        set; }

        /// <summary>
        /// Both accessors marshal the string as a BSTR, and ActivePrinter does the same.
        /// </summary>
        [DispId(2014)]
        string SlideShowName { [DispId(2014)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; [DispId(2014)]
        [param: In()]
        [param: MarshalAs(UnmanagedType.BStr)]
        set; }

        [DispId(2015)]
        string ActivePrinter { [DispId(2015)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; [DispId(2015)]
        [param: In()]
        [param: MarshalAs(UnmanagedType.BStr)]
        set; }

        [DispId(2016)]
        PpPrintHandoutOrder HandoutOrder { [DispId(2016)]
        get; [DispId(2016)]
        [param: In()]
        set; }
    }
}
