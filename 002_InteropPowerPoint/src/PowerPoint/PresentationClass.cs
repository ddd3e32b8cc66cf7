/*
 * Declares the creatable COM class behind a PowerPoint presentation. Constructing it makes the
 * runtime ask COM for the object registered under the Guid. Every member is an extern internal
 * call, so no logic runs in managed code and each call goes straight to that COM object. Events
 * come from the PresEvents source interface named in ComSourceInterfaces, which the runtime
 * connects to the PresEvents_Event interface the class implements. ClassInterface is None, so no
 * class interface is generated and callers reach the members through _Presentation or
 * Presentation.
 */
namespace PowerPoint {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("91493444-5A91-11CF-8700-00AA0060263B")]
    [ComSourceInterfaces("PowerPoint.PresEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class PresentationClass : _Presentation, Presentation, PresEvents_Event {
        
        /// <summary>
        /// Each DispId names its member in the dispatch interface and must stay equal to the id
        /// PowerPoint assigns, because late-bound calls are made by this number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2006)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Master AddTitleMaster();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2007)]
        public virtual extern void ApplyTemplate([In()] [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2029)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DocumentWindow NewWindow();
        
        /// <summary>
        /// Defaults such as an empty SubAddress, NewWindow false and AddHistory true are compiled
        /// into each calling site, so changing them here only affects callers rebuilt against this
        /// class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2030)]
        public virtual extern void FollowHyperlink([In()] [MarshalAs(UnmanagedType.BStr)] string Address, [In()] [MarshalAs(UnmanagedType.BStr)] string SubAddress = "", [In()] bool NewWindow = false, [In()] bool AddHistory = true, [In()] [MarshalAs(UnmanagedType.BStr)] string ExtraInfo = "", [In()] Office.MsoExtraInfoMethod Method = Office.MsoExtraInfoMethod.msoMethodGet, [In()] [MarshalAs(UnmanagedType.BStr)] string HeaderInfo = "");
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2031)]
        public virtual extern void AddToFavorites();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(2032)]
        public virtual extern void Unused();
        
        /// <summary>
        /// From and To default to -1 and Copies to 0. These values reach PowerPoint unchanged, and
        /// PowerPoint decides what they select.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2034)]
        public virtual extern void PrintOut([In()] int From = -1, [In()] int To = -1, [In()] [MarshalAs(UnmanagedType.BStr)] string PrintToFile = "", [In()] int Copies = 0, [In()] Office.MsoTriState Collate = (Office.MsoTriState)(-99));
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2035)]
        public virtual extern void Save();
        
        /// <summary>
        /// FileName is marshaled as a BSTR, and EmbedTrueTypeFonts defaults to msoTriStateMixed,
        /// the same default that SaveCopyAs uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2036)]
        public virtual extern void SaveAs([In()] [MarshalAs(UnmanagedType.BStr)] string FileName, [In()] PpSaveAsFileType FileFormat = PpSaveAsFileType.ppSaveAsDefault, [In()] Office.MsoTriState EmbedTrueTypeFonts = Office.MsoTriState.msoTriStateMixed);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2037)]
        public virtual extern void SaveCopyAs([In()] [MarshalAs(UnmanagedType.BStr)] string FileName, [In()] PpSaveAsFileType FileFormat = PpSaveAsFileType.ppSaveAsDefault, [In()] Office.MsoTriState EmbedTrueTypeFonts = Office.MsoTriState.msoTriStateMixed);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2038)]
        public virtual extern void Export([In()] [MarshalAs(UnmanagedType.BStr)] string Path, [In()] [MarshalAs(UnmanagedType.BStr)] string FilterName, [In()] int ScaleWidth = 0, [In()] int ScaleHeight = 0);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2039)]
        public virtual extern void Close();
        
        /// <summary>
        /// Read-only: only a getter exists, and it returns the slide collection as a COM interface
        /// pointer.
        /// </summary>
        public virtual extern Slides Slides {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// FHidden keeps this out of type-library browsers, but it can still be called, and Text is
        /// passed in as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(2040)]
        public virtual extern void SetUndoText([In()] [MarshalAs(UnmanagedType.BStr)] string Text);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2046)]
        public virtual extern void UpdateLinks();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2049)]
        public virtual extern void WebPagePreview();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2055)]
        public virtual extern void ReloadAs([In()] Office.MsoEncoding cp);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(2056)]
        public virtual extern void MakeIntoTemplate([In()] Office.MsoTriState IsDesignTemplate);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2058)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void sblt([In()] [MarshalAs(UnmanagedType.BStr)] string s);
    }
}
