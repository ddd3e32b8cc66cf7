/*
 * Exposes a text font's formatting through a COM-imported interface, with no managed state of its
 * own. Style flags, sizes and names are properties that the runtime forwards to the COM object.
 * Several flags use MsoTriState instead of bool, and font names are split by script into separate
 * BSTR properties.
 */
namespace PowerPoint
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("91493495-5A91-11CF-8700-00AA0060263B")]
    [TypeLibType((short) 0x1080)]
    [ComImport]
    public interface Font
    {
        /// <summary>
        /// Unlike FillFormat, Application here is marshaled as the typed PowerPoint.Application
        /// interface, while Parent stays an untyped IDispatch.
        /// </summary>
        [DispId(0x7d1)]
        PowerPoint.Application Application { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x7d1)] get; }
        [DispId(0x7d2)]
        object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(0x7d2)] get; }
        /// <summary>
        /// Color has only a getter, so font color is changed through the returned ColorFormat
        /// object rather than by assigning a new one.
        /// </summary>
        [DispId(0x7d3)]
        ColorFormat Color { [DispId(0x7d3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Bold through Superscript are MsoTriState enum values passed as integers, not bools, so a
        /// plain true or false cannot be assigned.
        /// </summary>
        [DispId(0x7d4)]
        Office.MsoTriState Bold { [DispId(0x7d4)] get; [param: In] [DispId(0x7d4)] set; }
        [DispId(0x7d5)]
        Office.MsoTriState Italic { [DispId(0x7d5)] get; [param: In] [DispId(0x7d5)] set; }
        [DispId(0x7d6)]
        Office.MsoTriState Shadow { [DispId(0x7d6)] get; [param: In] [DispId(0x7d6)] set; }
        [DispId(0x7d7)]
        Office.MsoTriState Emboss { [DispId(0x7d7)] get; [param: In] [DispId(0x7d7)] set; }
        [DispId(0x7d8)]
        Office.MsoTriState Underline { [DispId(0x7d8)] get; [param: In] [DispId(0x7d8)] set; }
        [DispId(0x7d9)]
        Office.MsoTriState Subscript { [DispId(0x7d9)] get; [param: In] [DispId(0x7d9)] set; }
        [DispId(0x7da)]
        Office.MsoTriState Superscript { [DispId(0x7da)] get; [param: In] [DispId(0x7da)] set; }
        [DispId(0x7db)]
        float BaselineOffset { [DispId(0x7db)] get; [param: In] [DispId(0x7db)] set; }
        /// <summary>
        /// Embedded and Embeddable have no setter and only report state.
        /// </summary>
        [DispId(0x7dc)]
        Office.MsoTriState Embedded { [DispId(0x7dc)] get; }
        [DispId(0x7dd)]
        Office.MsoTriState Embeddable { [DispId(0x7dd)] get; }
        /// <summary>
        /// Size and BaselineOffset are floats sent without any managed range check.
        /// </summary>
        [DispId(0x7de)]
        float Size { [DispId(0x7de)] get; [param: In] [DispId(0x7de)] set; }
        /// <summary>
        /// Each name property has its own DispId, so the managed side treats Name, NameFarEast,
        /// NameAscii, NameOther and NameComplexScript as independent BSTR values.
        /// </summary>
        [DispId(0x7df)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x7df)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(0x7df)] set; }
        [DispId(0x7e0)]
        string NameFarEast { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x7e0)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(0x7e0)] set; }
        [DispId(0x7e1)]
        string NameAscii { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x7e1)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(0x7e1)] set; }
        [DispId(0x7e2)]
        Office.MsoTriState AutoRotateNumbers { [DispId(0x7e2)] get; [param: In] [DispId(0x7e2)] set; }
        [DispId(0x7e3)]
        string NameOther { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x7e3)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(0x7e3)] set; }
        [DispId(0x7e4)]
        string NameComplexScript { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x7e4)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(0x7e4)] set; }
    }
}
