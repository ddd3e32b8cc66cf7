/*
 * Declares managed views of two COM interfaces from the PowerPoint object model, a slide shape and
 * one node of a shape's node collection, so that .NET code can drive a running PowerPoint
 * instance. Neither interface has a body: each member is marked InternalCall and carries a DispId,
 * and the runtime routes the call through a runtime callable wrapper to the COM object. A Shape
 * hands out further interfaces for its fill, line, text, table and nodes. Results typed as object
 * arrive as IDispatch pointers or VARIANTs that the caller must cast or inspect.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

#pragma warning disable 108

namespace PowerPoint
{
    // Summary:
    //     All visible objects on a slide- placeholders, embedded OLE objects, OLE
    //     controls, ActiveX controls, clip art, and drawings-are shapes.The Shape
    //     object refers to all shapes in a presentation. To perform an action on
    //     a single shape, include the Shapes collection and specify the shape index
    //     number or its name.
    [Guid("91493479-5A91-11CF-8700-00AA0060263B")]
    [TypeLibType((short)4288)]
    [ComImport()]
    public interface Shape {
        /// <summary>
        /// Marshaled as a raw IDispatch pointer and exposed only as object, so the caller gets a
        /// late-bound reference and must cast it or use dynamic dispatch to reach its members.
        /// </summary>
        [DispId(2001)]
        object Application {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(2001)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2002)]
        int Creator {
            [DispId(2002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Like Application, this is typed as object, so the concrete container interface is not
        /// fixed here and callers must test or cast before use.
        /// </summary>
        [DispId(1)]
        object Parent {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// A ComImport interface without an InterfaceType attribute is treated as dual. Early-bound
        /// calls therefore use vtable slots taken from declaration order, and inserting, removing
        /// or reordering members here would send calls to the wrong native method.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Apply();

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Delete();

        /// <summary>
        /// The In attribute marshals the value one way only, into the COM call, and nothing is
        /// copied back. A failing HRESULT from the call surfaces in managed code as an exception.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Flip([In()] Office.MsoFlipCmd FlipCmd);

        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IncrementLeft([In()] float Increment);

        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IncrementRotation([In()] float Increment);

        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IncrementTop([In()] float Increment);

        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PickUp();

        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RerouteConnections();

        /// <summary>
        /// RelativeToOriginalSize is a tri-state enum rather than a bool, so callers pass an
        /// MsoTriState value. When fScale is omitted, the C# compiler inserts msoScaleFromTopLeft
        /// at the call site.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ScaleHeight([In()] float Factor, [In()] Office.MsoTriState RelativeToOriginalSize, [In()] Office.MsoScaleFrom fScale = Office.MsoScaleFrom.msoScaleFromTopLeft);

        /// <summary>
        /// Same parameters and default as ScaleHeight. Scaling both dimensions takes two separate
        /// calls, one per axis.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ScaleWidth([In()] float Factor, [In()] Office.MsoTriState RelativeToOriginalSize, [In()] Office.MsoScaleFrom fScale = Office.MsoScaleFrom.msoScaleFromTopLeft);

        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetShapesDefaultProperties();

        /// <summary>
        /// Returns a ShapeRange instead of a Shape. The interface pointer is wrapped in a runtime
        /// callable wrapper, and members must then be reached through that range.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ShapeRange Ungroup();

        /// <summary>
        /// Takes a command enum and returns nothing. The resulting stacking position can be read
        /// back through ZOrderPosition.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ZOrder([In()] Office.MsoZOrderCmd ZOrderCmd);

        /// <summary>
        /// Each getter marked MarshalAs Interface returns a COM interface pointer that the runtime
        /// wraps. The caller receives a typed interface such as Adjustments and needs no cast.
        /// </summary>
        [DispId(100)]
        Adjustments Adjustments {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(100)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The getter and setter share one DispId. IDispatch tells property get from property put
        /// by invoke kind, not by id, so both accessors must keep the same number.
        /// </summary>
        [DispId(101)]
        Office.MsoAutoShapeType AutoShapeType {
            [DispId(101)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            [param: In()]
            set;
        }

        [DispId(102)]
        Office.MsoBlackWhiteMode BlackWhiteMode {
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            [param: In()]
            set;
        }

        [DispId(103)]
        CalloutFormat Callout {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(103)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(104)]
        int ConnectionSiteCount {
            [DispId(104)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only tri-state. It has no setter, so assigning it is rejected at compile time
        /// rather than failing at run time.
        /// </summary>
        [DispId(105)]
        Office.MsoTriState Connector {
            [DispId(105)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(106)]
        ConnectorFormat ConnectorFormat {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(106)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(107)]
        FillFormat Fill {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(107)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(108)]
        GroupShapes GroupItems {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(108)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Height, Left, Top and Width are read and written as float values. Each assignment is its
        /// own COM call, so moving and resizing a shape takes one call per property.
        /// </summary>
        [DispId(109)]
        float Height {
            [DispId(109)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(109)]
            [param: In()]
            set;
        }

        [DispId(110)]
        Office.MsoTriState HorizontalFlip {
            [DispId(110)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(111)]
        float Left {
            [DispId(111)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(111)]
            [param: In()]
            set;
        }

        [DispId(112)]
        LineFormat Line {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(112)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Uses MsoTriState rather than bool. Code that treats it as a flag must compare against
        /// the enum members and not cast to bool.
        /// </summary>
        [DispId(113)]
        Office.MsoTriState LockAspectRatio {
            [DispId(113)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(113)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Both directions marshal as BSTR. The setter's MarshalAs on the parameter converts the
        /// managed string to a BSTR for the call, and the getter converts the returned BSTR back to
        /// a string.
        /// </summary>
        [DispId(115)]
        string Name {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(115)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(115)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(116)]
        ShapeNodes Nodes {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(116)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(117)]
        float Rotation {
            [DispId(117)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(117)]
            [param: In()]
            set;
        }

        [DispId(118)]
        PictureFormat PictureFormat {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(118)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(119)]
        ShadowFormat Shadow {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(119)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(120)]
        TextEffectFormat TextEffect {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(120)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(121)]
        TextFrame TextFrame {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(121)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(122)]
        ThreeDFormat ThreeD {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(122)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(123)]
        float Top {
            [DispId(123)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(123)]
            [param: In()]
            set;
        }

        [DispId(124)]
        Office.MsoShapeType Type {
            [DispId(124)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(125)]
        Office.MsoTriState VerticalFlip {
            [DispId(125)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// UnmanagedType.Struct on an object return means the value arrives as a VARIANT. The
        /// managed object holds whatever that VARIANT carries, so callers should check its runtime
        /// type before indexing it.
        /// </summary>
        [DispId(126)]
        object Vertices {
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(126)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Visibility is a tri-state with both getter and setter. Reading it back yields the enum
        /// value, not a bool.
        /// </summary>
        [DispId(127)]
        Office.MsoTriState Visible {
            [DispId(127)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(127)]
            [param: In()]
            set;
        }

        [DispId(128)]
        float Width {
            [DispId(128)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(128)]
            [param: In()]
            set;
        }

        [DispId(129)]
        int ZOrderPosition {
            [DispId(129)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispIds in this interface do not follow declaration order. Late-bound calls depend only
        /// on the id, while early-bound calls depend only on the position, so each needs to stay
        /// consistent independently.
        /// </summary>
        [DispId(2003)]
        OLEFormat OLEFormat {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(2003)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2004)]
        LinkFormat LinkFormat {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(2004)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2005)]
        PlaceholderFormat PlaceholderFormat {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(2005)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2006)]
        AnimationSettings AnimationSettings {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(2006)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2007)]
        ActionSettings ActionSettings {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(2007)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2008)]
        Tags Tags {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(2008)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2009)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Cut();

        [DispId(2010)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Copy();

        /// <summary>
        /// When Replace is omitted, msoTrue is compiled into the caller. Passing another
        /// MsoTriState value changes how this shape's selection combines with the current one.
        /// </summary>
        [DispId(2011)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Select([In()] Office.MsoTriState Replace = Office.MsoTriState.msoTrue);

        /// <summary>
        /// Like Ungroup, this returns a new ShapeRange wrapper rather than a Shape.
        /// </summary>
        [DispId(2012)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ShapeRange Duplicate();

        [DispId(2013)]
        PpMediaType MediaType {
            [DispId(2013)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2014)]
        Office.MsoTriState HasTextFrame {
            [DispId(2014)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This getter carries a TypeLibFunc attribute that no other getter in this interface has.
        /// Apart from that it marshals like the other interface-returning properties.
        /// </summary>
        [DispId(2015)]
        SoundFormat SoundFormat {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(2015)]
            [TypeLibFunc(64)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Script comes from the Office namespace rather than this one, so this interface depends
        /// on the Office interop types being available.
        /// </summary>
        [DispId(130)]
        Office.Script Script {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(130)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Marshaled as BSTR in both directions, the same way as Name.
        /// </summary>
        [DispId(131)]
        string AlternativeText {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(131)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(131)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// HasTable is a tri-state flag that the caller can read before fetching the Table property
        /// on the next member.
        /// </summary>
        [DispId(2016)]
        Office.MsoTriState HasTable {
            [DispId(2016)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2017)]
        Table Table {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(2017)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// PathName is passed as a BSTR. The defaults for ScaleWidth, ScaleHeight (both 0) and
        /// ExportMode (ppRelativeToSlide) are baked into each caller at compile time. Changing them
        /// here only affects code that is recompiled. The ScaleWidth and ScaleHeight parameters
        /// share their names with this interface's methods, but they are plain ints.
        /// </summary>
        [DispId(2018)]
        [TypeLibFunc(64)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Export([In()][MarshalAs(UnmanagedType.BStr)] string PathName, [In()] PpShapeFormat Filter, [In()] int ScaleWidth = 0, [In()] int ScaleHeight = 0, [In()] PpExportMode ExportMode = PpExportMode.ppRelativeToSlide);
    }

    // Summary:
    //     Represents one node on the Microsoft PowerPoint Shape.Nodes collection.
    [Guid("91493487-5A91-11CF-8700-00AA0060263B")]
    [TypeLibType((short)4288)]
    [ComImport()]
    public interface ShapeNode {
        /// <summary>
        /// Late-bound IDispatch reference, returned as object like Shape.Application, so the caller
        /// must cast it.
        /// </summary>
        [DispId(2001)]
        object Application {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(2001)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2002)]
        int Creator {
            [DispId(2002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1)]
        object Parent {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only enum from the Office namespace, with no setter exposed in this interface.
        /// </summary>
        [DispId(100)]
        Office.MsoEditingType EditingType {
            [DispId(100)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returned as a VARIANT, the same way as Shape.Vertices, so the caller must inspect the
        /// runtime type of the object before reading coordinates from it.
        /// </summary>
        [DispId(101)]
        object Points {
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(101)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only. This interface exposes no setter for any of its members, so a node is only
        /// inspected through it.
        /// </summary>
        [DispId(102)]
        Office.MsoSegmentType SegmentType {
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
