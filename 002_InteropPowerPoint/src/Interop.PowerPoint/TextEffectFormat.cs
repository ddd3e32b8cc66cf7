/*
 * Declares the COM interface for the text-effect (styled text) formatting of a shape. Most members
 * are read/write properties typed with Office enums such as MsoTriState, MsoPresetTextEffect and
 * MsoPresetTextEffectShape, together with BSTR strings for FontName and Text and floats for
 * FontSize and Tracking. ToggleVerticalText is the only method. The members use their own DispIds
 * starting at 100 for formatting, separate from the 0x7d1-based block, so changes must keep each
 * DispId and the declaration order.
 */
namespace PowerPoint
{
    using Office;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("91493482-5A91-11CF-8700-00AA0060263B"), TypeLibType((short) 0x10c0), ComImport]
    public interface TextEffectFormat
    {
        /// <summary>
        /// Unlike TabStop and Table, Application is typed here as an IDispatch object, not as the
        /// Application interface, so callers need a cast to use it typed.
        /// </summary>
        [DispId(0x7d1)]
        object Application { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d1)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Creator is a read-only int with no setter, so it cannot be assigned from managed code.
        /// </summary>
        [DispId(0x7d2)]
        int Creator { [DispId(0x7d2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Parent uses DispId 1 here, not the 0x7d2 that the other interfaces in this namespace
        /// use, so late-bound callers must look up the DispId for each interface.
        /// </summary>
        [DispId(1)]
        object Parent { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Takes no argument and returns nothing, so it switches the current vertical-text state.
        /// Callers that need a specific state must know that state before they call it.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ToggleVerticalText();
        [DispId(100)]
        MsoTextEffectAlignment Alignment { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(100)] get; [DispId(100), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// MsoTriState is an enum, not a bool, so callers compare it with enum members rather than
        /// true or false. The same applies to FontItalic, KernedPairs, NormalizedHeight and
        /// RotatedChars.
        /// </summary>
        [DispId(0x65)]
        MsoTriState FontBold { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x65)] get; [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x66)]
        MsoTriState FontItalic { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x66)] get; [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// The string is marshalled as a BSTR in both directions, so the COM side receives a copy
        /// and managed code gets a new string on each read.
        /// </summary>
        [DispId(0x67)]
        string FontName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x67)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// FontSize and Tracking are floats, so values read back may differ slightly from the
        /// values set, and exact comparisons can fail.
        /// </summary>
        [DispId(0x68)]
        float FontSize { [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x69)]
        MsoTriState KernedPairs { [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x6a)]
        MsoTriState NormalizedHeight { [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// PresetShape and PresetTextEffect are separate Office enums, so a value from one cannot
        /// be assigned to the other without a cast.
        /// </summary>
        [DispId(0x6b)]
        MsoPresetTextEffectShape PresetShape { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6b)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6b)] [param: In] set; }
        [DispId(0x6c)]
        MsoPresetTextEffect PresetTextEffect { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6c)] get; [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x6d)]
        MsoTriState RotatedChars { [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6d)] [param: In] set; }
        /// <summary>
        /// Text has DispId 110, which is the hexadecimal 0x6e, so it sits in sequence right after
        /// RotatedChars (0x6d) and before Tracking (0x6f).
        /// </summary>
        [DispId(110)]
        string Text { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(110)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(110), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x6f)]
        float Tracking { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6f)] get; [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
    }
}
