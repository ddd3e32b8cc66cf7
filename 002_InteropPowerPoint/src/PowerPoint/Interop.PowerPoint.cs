/*
 * Declares managed views of COM objects: a document window, the collection of those windows, and a
 * set of event methods an application object raises, plus one delegate per event method. No member
 * has a body. Each is marked InternalCall on a ComImport interface, so the runtime turns every
 * call into a call on the underlying COM object, and DispIdAttribute values give the IDs used when
 * the object is reached through IDispatch. Control runs from DocumentWindows (Item, GetEnumerator)
 * to DocumentWindow, whose properties lead on to Application, Selection, View, Presentation and
 * Pane objects typed elsewhere in the namespace. Declaration order inside each interface fixes its
 * slot layout, so inserting, removing or reordering members breaks calls on live objects.
 */
namespace PowerPoint {
    using System;
    
    
    /// <summary>
    /// ComImport with a fixed GuidAttribute binds this interface to an existing COM interface ID,
    /// so the GUID must stay as written. A ComImport interface can't be created with new; a caller
    /// gets one by casting a COM object or from calls such as DocumentWindows.Item or NewWindow.
    /// DefaultMemberAttribute names Caption, which also carries DispId 0.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [global::System.Runtime.InteropServices.GuidAttribute("91493457-5A91-11CF-8700-00AA0060263B")]
    [global::System.Reflection.DefaultMemberAttribute("Caption")]
    public interface DocumentWindow {
        /// <summary>
        /// Returns the owning application object. It is marshaled as an interface pointer, so the
        /// caller receives a runtime callable wrapper holding its own COM reference, as with every
        /// Interface-marshaled return in this file.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2001)]
        PowerPoint.Application Application {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2001)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Typed only as object because it crosses as a raw IDispatch pointer. A caller must cast
        /// it or use late binding to reach whatever container owns the window.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2002)]
        object Parent {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2002)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Gives the window's current selection. It has the same Selection type that
        /// EApplication.WindowSelectionChange and the two before-click events pass, so handler code
        /// can read it the same way.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2003)]
        PowerPoint.Selection Selection {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2003)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Read-only here; the view type of the window is changed through the ViewType setter, not
        /// by replacing this object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2004)]
        PowerPoint.View View {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2004)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Links back to the presentation shown in this window. WindowActivate and WindowDeactivate
        /// pass this presentation and the window as two separate arguments, so a handler need not
        /// read this property to get it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2005)]
        PowerPoint.Presentation Presentation {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2005)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Getter and setter both carry DispId 2006, which is how one COM property is split into
        /// two accessors. The [param: In] on the setter marks the value as passed one way only, the
        /// same as on every setter below.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2006)]
        PowerPoint.PpViewType ViewType {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2006)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2006)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Uses Office.MsoTriState rather than bool, so the value crosses as that enum. Compare it
        /// against its named members rather than casting it to bool.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2007)]
        global::Office.MsoTriState BlackAndWhite {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2007)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2007)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-only: there is no setter, so making this window the active one goes through
        /// Activate instead.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2008)]
        global::Office.MsoTriState Active {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2008)]
            get;
        }
        
        /// <summary>
        /// Read and written as PpWindowState, with both accessors sharing DispId 2009 like the
        /// other read/write properties.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2009)]
        PowerPoint.PpWindowState WindowState {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2009)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2009)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0 makes Caption the default value of the window for late-bound callers, matching
        /// the DefaultMemberAttribute on the interface. It has no setter here, and the string
        /// crosses as a BSTR that the marshaler turns into a managed string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0)]
        string Caption {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Left, Top, Width and Height are floats, each with its own getter and setter. Moving and
        /// resizing a window therefore takes up to four separate COM calls, one per property set.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2010)]
        float Left {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2010)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2010)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Same float shape as Left, with its own DispId 2011 shared by both accessors.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2011)]
        float Top {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2011)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2011)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Same float shape as Left; its getter and setter share DispId 2012.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2012)]
        float Width {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2012)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2012)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Same float shape as Left; its getter and setter share DispId 2013.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2013)]
        float Height {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2013)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2013)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing, so any result shows only through later reads of
        /// properties such as Width, Height or View.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2014)]
        void FitToPage();
        
        /// <summary>
        /// Returns nothing; afterwards the Active property can be read to see the window's state.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2015)]
        void Activate();
        
        /// <summary>
        /// Every argument is optional, but Down defaults to 1 while the others default to 0.
        /// LargeScroll() sends (1, 0, 0, 0), and LargeScroll(Up: 2) sends (1, 2, 0, 0), not (0, 2,
        /// 0, 0). Pass Down: 0 explicitly when only another direction is meant.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2016)]
        void LargeScroll([global::System.Runtime.InteropServices.InAttribute()] int Down = 1, [global::System.Runtime.InteropServices.InAttribute()] int Up = 0, [global::System.Runtime.InteropServices.InAttribute()] int ToRight = 0, [global::System.Runtime.InteropServices.InAttribute()] int ToLeft = 0);
        
        /// <summary>
        /// Has the same defaults as LargeScroll, so Down is 1 unless given. For example,
        /// SmallScroll(ToRight: 3) sends (1, 0, 3, 0), and SmallScroll(0, 0, 3) sends (0, 0, 3, 0).
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2017)]
        void SmallScroll([global::System.Runtime.InteropServices.InAttribute()] int Down = 1, [global::System.Runtime.InteropServices.InAttribute()] int Up = 0, [global::System.Runtime.InteropServices.InAttribute()] int ToRight = 0, [global::System.Runtime.InteropServices.InAttribute()] int ToLeft = 0);
        
        /// <summary>
        /// Returns a second DocumentWindow wrapped in its own runtime callable wrapper. It is
        /// distinct from this one, so calling Close on one wrapper leaves the other reference to be
        /// released separately.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2018)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        PowerPoint.DocumentWindow NewWindow();
        
        /// <summary>
        /// After this call, members of this wrapper still point at the closed COM window, so
        /// further calls on it go to an object the host may no longer back.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2019)]
        void Close();
        
        /// <summary>
        /// Read-only, and the value comes back as a 32-bit int. Its getter carries a
        /// TypeLibFuncAttribute flag that the other getters in this interface do not.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2020)]
        int HWND {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
            [global::System.Runtime.InteropServices.DispIdAttribute(2020)]
            get;
        }
        
        /// <summary>
        /// Returns a single Pane object, while Panes returns the collection. Both are marshaled as
        /// interface pointers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2021)]
        PowerPoint.Pane ActivePane {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2021)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Gives the collection of panes in this window; ActivePane is the one of them currently in
        /// use.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2022)]
        PowerPoint.Panes Panes {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2022)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// A plain int property with a getter and setter sharing DispId 2023. The host interprets
        /// the value, since no range is declared here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2023)]
        int SplitVertical {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2023)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2023)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Same int shape as SplitVertical, with DispId 2024 on both accessors.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2024)]
        int SplitHorizontal {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2024)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2024)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Takes integer X and Y and returns an object marshaled as IDispatch, so the result has no
        /// static type here. Callers must test or cast it before use and should check it for null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2025)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object RangeFromPoint([global::System.Runtime.InteropServices.InAttribute()] int X, [global::System.Runtime.InteropServices.InAttribute()] int Y);
        
        /// <summary>
        /// Converts a float in points to an int in screen pixels along X. Scaling and rounding
        /// happen inside the COM object, so a point pair needs this call and PointsToScreenPixelsY,
        /// one per axis.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2026)]
        int PointsToScreenPixelsX([global::System.Runtime.InteropServices.InAttribute()] float Points);
        
        /// <summary>
        /// Y-axis partner of PointsToScreenPixelsX, with the same float-in, int-out shape and its
        /// own DispId 2027.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2027)]
        int PointsToScreenPixelsY([global::System.Runtime.InteropServices.InAttribute()] float Points);
        
        /// <summary>
        /// Takes a rectangle as Left, Top, Width and Height floats. Only Start is optional and
        /// defaults to Office.MsoTriState.msoTrue, so ScrollIntoView(0, 0, 100, 50) sends msoTrue
        /// as the fifth argument.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2028)]
        void ScrollIntoView([global::System.Runtime.InteropServices.InAttribute()] float Left, [global::System.Runtime.InteropServices.InAttribute()] float Top, [global::System.Runtime.InteropServices.InAttribute()] float Width, [global::System.Runtime.InteropServices.InAttribute()] float Height, [global::System.Runtime.InteropServices.InAttribute()] global::Office.MsoTriState Start = global::Office.MsoTriState.msoTrue);
    }
    
    /// <summary>
    /// Has the same TypeLibType flags as DocumentWindow and extends PowerPoint.Collection.
    /// DefaultMemberAttribute names Item, the method carrying DispId 0, so a late-bound
    /// default-member call on the collection reaches Item.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [global::System.Runtime.InteropServices.GuidAttribute("91493455-5A91-11CF-8700-00AA0060263B")]
    [global::System.Reflection.DefaultMemberAttribute("Item")]
    public interface DocumentWindows : PowerPoint.Collection {
        
        /// <summary>
        /// The new modifier redeclares GetEnumerator, _Index and Count here because a ComImport
        /// interface's slot layout comes only from members declared in it, not from inherited ones.
        /// The custom marshaler wraps the COM enumerator in a System.Collections.IEnumerator, so
        /// managed code can walk the windows with MoveNext and Current.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
            "a")]
        new global::System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Takes an int and returns an object marshaled as UnmanagedType.Struct, that is, a
        /// VARIANT, so the result can be any automation type. Item is the typed way to fetch a
        /// window.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object _Index([global::System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Read-only count of windows; use it to bound the index passed to Item or _Index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        int Count {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
        }
        
        /// <summary>
        /// Reuses DispId 2001 as DocumentWindow.Application does. Each interface has its own
        /// dispatch table, so the shared number does not link the two members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2001)]
        PowerPoint.Application Application {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2001)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Parent is again typed as object and marshaled as IDispatch, so it needs the same cast or
        /// late binding as DocumentWindow.Parent.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2002)]
        object Parent {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2002)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Typed accessor that takes an int index and returns the window as a DocumentWindow
        /// interface. The valid index range is set by the COM collection, not by this declaration,
        /// so check it against Count before calling.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(0)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        PowerPoint.DocumentWindow Item([global::System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// The single argument is optional: Arrange() with no argument sends
        /// PpArrangeStyle.ppArrangeTiled.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2003)]
        void Arrange([global::System.Runtime.InteropServices.InAttribute()] PowerPoint.PpArrangeStyle arrangeStyle = PowerPoint.PpArrangeStyle.ppArrangeTiled);
    }
    
    /// <summary>
    /// Has a different TypeLibType value from the two window interfaces, and no member carries
    /// DispIdAttribute, so only declaration order fixes each method's slot. Each method returns
    /// void and takes the objects its event concerns as In parameters.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [global::System.Runtime.InteropServices.GuidAttribute("914934C2-5A91-11CF-8700-00AA0060263B")]
    public interface EApplication {
        
        /// <summary>
        /// Receives only the new Selection; the window it belongs to is not passed, so a handler
        /// reaches it through the selection's own members.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WindowSelectionChange([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Selection Sel);
        
        /// <summary>
        /// Cancel is ref with both In and Out, so it arrives with the caller's value, and whatever
        /// a handler leaves in it is marshaled back on return. Leaving it untouched sends back the
        /// value that came in.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WindowBeforeRightClick([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Selection Sel, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref bool Cancel);
        
        /// <summary>
        /// Same Selection-plus-ref-Cancel shape as WindowBeforeRightClick, and the same in-and-out
        /// rule applies to Cancel.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WindowBeforeDoubleClick([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Selection Sel, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref bool Cancel);
        
        /// <summary>
        /// Takes only the Presentation being closed, as do PresentationSave, PresentationOpen,
        /// NewPresentation and PresentationPrint.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PresentationClose([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Presentation Pres);
        
        /// <summary>
        /// Single Presentation argument, the same shape as PresentationClose.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PresentationSave([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Presentation Pres);
        
        /// <summary>
        /// Single Presentation argument, the same shape as PresentationClose.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PresentationOpen([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Presentation Pres);
        
        /// <summary>
        /// Its name lacks the Presentation prefix of its neighbours, but it takes the same single
        /// Presentation argument.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void NewPresentation([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Presentation Pres);
        
        /// <summary>
        /// The only method here that takes a Slide, rather than a Presentation, window or
        /// selection.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PresentationNewSlide([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Slide Sld);
        
        /// <summary>
        /// Takes two arguments, the presentation and its window, in that order; WindowDeactivate
        /// has the same shape.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WindowActivate([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Presentation Pres, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.DocumentWindow Wn);
        
        /// <summary>
        /// Same (Presentation, DocumentWindow) order as WindowActivate.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WindowDeactivate([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Presentation Pres, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.DocumentWindow Wn);
        
        /// <summary>
        /// Takes a SlideShowWindow, as do SlideShowNextBuild and SlideShowNextSlide.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SlideShowBegin([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.SlideShowWindow Wn);
        
        /// <summary>
        /// Same single SlideShowWindow argument as SlideShowBegin.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SlideShowNextBuild([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.SlideShowWindow Wn);
        
        /// <summary>
        /// Same single SlideShowWindow argument as SlideShowBegin.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SlideShowNextSlide([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.SlideShowWindow Wn);
        
        /// <summary>
        /// Unlike the other slide-show methods, this one takes a Presentation, not a
        /// SlideShowWindow, so a handler gets no window object here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SlideShowEnd([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Presentation Pres);
        
        /// <summary>
        /// Single Presentation argument, the same shape as PresentationClose and PresentationSave.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PresentationPrint([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Presentation Pres);
    }
    
    /// <summary>
    /// ComVisibleAttribute(false) keeps each delegate out of COM exports. Each of the fifteen
    /// delegates copies the parameters and marshaling of the EApplication method named after its
    /// middle word, so a method that fits one fits the other. This one matches NewPresentation.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void EApplication_NewPresentationEventHandler([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Presentation Pres);

    /// <summary>
    /// Matches EApplication.PresentationClose: one Presentation marshaled as an interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void EApplication_PresentationCloseEventHandler([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Presentation Pres);

    /// <summary>
    /// Matches EApplication.PresentationNewSlide, which is the only delegate here whose argument is
    /// a Slide.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void EApplication_PresentationNewSlideEventHandler([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Slide Sld);

    /// <summary>
    /// Matches EApplication.PresentationOpen: one Presentation argument.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void EApplication_PresentationOpenEventHandler([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Presentation Pres);

    /// <summary>
    /// Matches EApplication.PresentationPrint: one Presentation argument.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void EApplication_PresentationPrintEventHandler([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Presentation Pres);

    /// <summary>
    /// Matches EApplication.PresentationSave: one Presentation argument.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void EApplication_PresentationSaveEventHandler([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Presentation Pres);

    /// <summary>
    /// Matches EApplication.SlideShowBegin, so its argument is a SlideShowWindow.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void EApplication_SlideShowBeginEventHandler([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.SlideShowWindow Wn);

    /// <summary>
    /// Matches EApplication.SlideShowEnd, which takes a Presentation rather than a SlideShowWindow.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void EApplication_SlideShowEndEventHandler([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Presentation Pres);

    /// <summary>
    /// Matches EApplication.SlideShowNextBuild: one SlideShowWindow argument.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void EApplication_SlideShowNextBuildEventHandler([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.SlideShowWindow Wn);

    /// <summary>
    /// Matches EApplication.SlideShowNextSlide: one SlideShowWindow argument.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void EApplication_SlideShowNextSlideEventHandler([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.SlideShowWindow Wn);

    /// <summary>
    /// Matches EApplication.WindowActivate, with Presentation first and DocumentWindow second.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void EApplication_WindowActivateEventHandler([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Presentation Pres, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.DocumentWindow Wn);

    /// <summary>
    /// Matches EApplication.WindowBeforeDoubleClick. Cancel keeps its ref, In and Out marking, so a
    /// handler's assignment to it reaches the caller.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void EApplication_WindowBeforeDoubleClickEventHandler([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Selection Sel, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref bool Cancel);

    /// <summary>
    /// Matches EApplication.WindowBeforeRightClick, with the same in-and-out Cancel as the
    /// double-click delegate.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void EApplication_WindowBeforeRightClickEventHandler([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Selection Sel, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref bool Cancel);

    /// <summary>
    /// Matches EApplication.WindowDeactivate, with the same (Presentation, DocumentWindow) order as
    /// WindowActivate.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void EApplication_WindowDeactivateEventHandler([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Presentation Pres, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.DocumentWindow Wn);

    /// <summary>
    /// Matches EApplication.WindowSelectionChange and is the last of the fifteen delegates, taking
    /// only the Selection.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void EApplication_WindowSelectionChangeEventHandler([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PowerPoint.Selection Sel);
}
