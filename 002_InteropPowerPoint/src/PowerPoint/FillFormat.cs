/*
 * Declares the COM-imported interface through which managed code reads and sets a shape fill. The
 * void methods switch the fill kind (solid, patterned, gradient, preset or user texture, picture,
 * background), and the read-only properties report the current kind and its settings. Colors,
 * transparency and visibility can also be assigned directly. The interface holds no managed state:
 * every call is forwarded to the COM object identified by the Guid attribute.
 */
namespace PowerPoint
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// There is no InterfaceType attribute, so the runtime treats this interface as dual and calls
    /// members through vtable slots in declaration order. Adding, removing or reordering members
    /// misaligns every later call; the DispId values serve late-bound callers.
    /// </summary>
    [TypeLibType((short) 0x1080)]
    [Guid("9149347E-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    public interface FillFormat
    {
        /// <summary>
        /// Application and Parent come back marshaled as IDispatch, so callers get untyped objects
        /// and must cast them or use late binding.
        /// </summary>
        [DispId(0x7d1)]
        object Application { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(0x7d1)] get; }
        [DispId(0x7d2)]
        int Creator { [DispId(0x7d2)] get; }
        [DispId(1)]
        object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(1)] get; }
        [DispId(10)]
        void Background();
        /// <summary>
        /// Nothing on the managed side checks Variant or Degree; they are passed to the server
        /// unchanged.
        /// </summary>
        [DispId(11)]
        void OneColorGradient([In] Office.MsoGradientStyle Style, [In] int Variant, [In] float Degree);
        [DispId(12)]
        void Patterned([In] Office.MsoPatternType Pattern);
        [DispId(13)]
        void PresetGradient([In] Office.MsoGradientStyle Style, [In] int Variant, [In] Office.MsoPresetGradientType PresetGradientType);
        [DispId(14)]
        void PresetTextured([In] Office.MsoPresetTexture PresetTexture);
        [DispId(15)]
        void Solid();
        [DispId(0x10)]
        void TwoColorGradient([In] Office.MsoGradientStyle Style, [In] int Variant);
        /// <summary>
        /// The path is marshaled as a BSTR, and if the server returns a failing HRESULT the runtime
        /// throws it as a managed exception.
        /// </summary>
        [DispId(0x11)]
        void UserPicture([In, MarshalAs(UnmanagedType.BStr)] string PictureFile);
        [DispId(0x12)]
        void UserTextured([In, MarshalAs(UnmanagedType.BStr)] string TextureFile);
        /// <summary>
        /// Getter and setter share one DispId, as a COM property get and put do; the setter hands
        /// the ColorFormat interface pointer to the server.
        /// </summary>
        [DispId(100)]
        ColorFormat BackColor { [DispId(100)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(100)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x65)]
        ColorFormat ForeColor { [DispId(0x65)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(0x65)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x66)]
        Office.MsoGradientColorType GradientColorType { [DispId(0x66)] get; }
        [DispId(0x67)]
        float GradientDegree { [DispId(0x67)] get; }
        [DispId(0x68)]
        Office.MsoGradientStyle GradientStyle { [DispId(0x68)] get; }
        [DispId(0x69)]
        int GradientVariant { [DispId(0x69)] get; }
        [DispId(0x6a)]
        Office.MsoPatternType Pattern { [DispId(0x6a)] get; }
        [DispId(0x6b)]
        Office.MsoPresetGradientType PresetGradientType { [DispId(0x6b)] get; }
        [DispId(0x6c)]
        Office.MsoPresetTexture PresetTexture { [DispId(0x6c)] get; }
        [DispId(0x6d)]
        string TextureName { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x6d)] get; }
        [DispId(110)]
        Office.MsoTextureType TextureType { [DispId(110)] get; }
        /// <summary>
        /// Transparency is a float sent without any managed range check.
        /// </summary>
        [DispId(0x6f)]
        float Transparency { [DispId(0x6f)] get; [param: In] [DispId(0x6f)] set; }
        [DispId(0x70)]
        Office.MsoFillType Type { [DispId(0x70)] get; }
        /// <summary>
        /// Visible uses the three-valued Office MsoTriState rather than bool.
        /// </summary>
        [DispId(0x71)]
        Office.MsoTriState Visible { [DispId(0x71)] get; [param: In] [DispId(0x71)] set; }
    }
}
