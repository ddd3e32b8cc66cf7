/*
 * Declares managed views of three COM interfaces (SlideRange, SlideShowSettings and
 * SlideShowTransition) so .NET code can drive the host application's object model through runtime
 * callable wrappers instead of implementing anything itself. Each member's DispId must match the
 * server's dispatch identifier for late-bound calls. Member order also fixes the vtable slots,
 * because no InterfaceType is given and the default dual layout applies. Objects pass between the
 * interfaces only as return values, for example a SlideRange handing out its SlideShowTransition.
 * No state lives on the managed side: every get, set or call goes to the COM server.
 */
namespace PowerPoint {
	
	
	/// <summary>
	/// ComImport means the runtime never expects a managed implementation and wraps the server's
	/// object instead. The Guid is the interface ID used when an object is cast to SlideRange, so
	/// changing it makes that cast fail. DefaultMember names Item, which matches Item's DispId of
	/// 0, so late-bound callers that index the object reach Item.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("9149346B-5A91-11CF-8700-00AA0060263B")]
	[System.Reflection.DefaultMemberAttribute("Item")]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
	public interface SlideRange : System.Collections.IEnumerable {
		
		/// <summary>
		/// Read-only and marshaled as an interface pointer, so each read returns a wrapper typed as
		/// Application around whatever the server hands back. Reading it twice still makes two COM
		/// calls.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2001)]
		Application Application {
            // The Interface return marshaling wraps the raw pointer in a runtime callable wrapper
            // for the declared type. If the server returns an object that does not support that
            // interface, the failure shows up at this call.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(2001)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
		}
		
		/// <summary>
		/// Typed only as object and marshaled as IDispatch, so the caller gets a late-bound wrapper
		/// and must cast it or use dynamic to reach its members. Which concrete interface the
		/// parent supports is decided by the server.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2002)]
		object Parent {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(2002)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
		}
		
		/// <summary>
		/// Gives access to the shapes of the slides in this range. Like the other getters here it
		/// has no setter, so assigning to it will not compile.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2003)]
		Shapes Shapes {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(2003)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
		}
		
		/// <summary>
		/// Read-only accessor for the header and footer settings object of this range, wrapped as a
		/// HeadersFooters interface.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2004)]
		HeadersFooters HeadersFooters {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(2004)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
		}
		
		/// <summary>
		/// Returns the transition object declared at the end of this file, so transition settings
		/// for these slides are changed through that object's setters rather than by replacing it
		/// here.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2005)]
		SlideShowTransition SlideShowTransition {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(2005)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
		}
		
		/// <summary>
		/// One of the few interface-typed properties that can also be set. The setter sends a
		/// ColorScheme wrapper back to the server, so the value assigned must itself come from a
		/// COM object and not a managed class.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2006)]
		ColorScheme ColorScheme {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(2006)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The In attribute makes the argument flow one way only, so nothing is copied back
            // after the call. The getter must stay declared before the setter, because their order
            // fixes the vtable slots the dual interface uses.
            [System.Runtime.InteropServices.DispIdAttribute(2006)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
		}
		
		/// <summary>
		/// Returns a ShapeRange rather than a single shape, and is read-only on this interface.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2007)]
		ShapeRange Background {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(2007)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
		}
		
		/// <summary>
		/// Marshaled as a BSTR both ways: the marshaler copies the managed string into a new BSTR
		/// on set and converts and frees the returned BSTR on get. Any failure the server reports
		/// on set comes back as an exception.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2008)]
		string Name {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(2008)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
			[System.Runtime.InteropServices.DispIdAttribute(2008)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
		}
		
		/// <summary>
		/// Plain read-only integer. Because the signature keeps the default HRESULT translation, a
		/// server-side failure is raised as an exception and no sentinel value is returned.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2009)]
		int SlideID {
			[System.Runtime.InteropServices.DispIdAttribute(2009)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
		}
		
		/// <summary>
		/// Read-only integer whose value is computed by the server on each read. No caching happens
		/// on the managed side.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2010)]
		int PrintSteps {
			[System.Runtime.InteropServices.DispIdAttribute(2010)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
		}
		
		/// <summary>
		/// Select, Cut and Copy take no arguments and return nothing. Their only observable result
		/// on this side is whether an exception is thrown from a failing HRESULT.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2011)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Select();
		
		[System.Runtime.InteropServices.DispIdAttribute(2012)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Cut();
		
		[System.Runtime.InteropServices.DispIdAttribute(2013)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Copy();
		
		/// <summary>
		/// Enum-typed, so the value crosses as its underlying integer. The managed side does not
		/// check that an assigned value is a defined PpSlideLayout member; a value the server
		/// rejects comes back as an exception from the setter.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2014)]
		PpSlideLayout Layout {
			[System.Runtime.InteropServices.DispIdAttribute(2014)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
			[System.Runtime.InteropServices.DispIdAttribute(2014)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
		}
		
		/// <summary>
		/// Returns a new SlideRange wrapper for the copies the server creates, separate from the
		/// range this was called on.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2015)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SlideRange Duplicate();
		
		/// <summary>
		/// Asks the server to remove the slides. Afterwards the wrapper may still exist on the
		/// managed side, but further calls through it depend on what the server allows.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2016)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Delete();
		
		/// <summary>
		/// Read-only access to the Tags collection of this range, wrapped as an interface.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2017)]
		Tags Tags {
            [System.Runtime.InteropServices.DispIdAttribute(2017)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
		}
		
		/// <summary>
		/// Read-only integer. Both this and SlideNumber come from separate server calls, so the two
		/// can differ and neither is derived from the other here.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2018)]
		int SlideIndex {
			[System.Runtime.InteropServices.DispIdAttribute(2018)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
		}
		
		/// <summary>
		/// Read-only integer read from the server on each access, with no range check on the
		/// managed side.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2019)]
		int SlideNumber {
			[System.Runtime.InteropServices.DispIdAttribute(2019)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
		}
		
		
		/// <summary>
		/// Uses the tri-state enum from the Office namespace, marshaled as its underlying integer
		/// both ways. Values pass through unchecked on the managed side.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2020)]
		Office.MsoTriState DisplayMasterShapes {
            [System.Runtime.InteropServices.DispIdAttribute(2020)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
			[System.Runtime.InteropServices.DispIdAttribute(2020)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
		}
		
		/// <summary>
		/// Same tri-state pattern as DisplayMasterShapes, with the same one-way In marshaling on
		/// set.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2021)]
		Office.MsoTriState FollowMasterBackground {
            [System.Runtime.InteropServices.DispIdAttribute(2021)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
			[System.Runtime.InteropServices.DispIdAttribute(2021)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
		}
		
		/// <summary>
		/// Returns the same SlideRange interface type, so every member declared here, including
		/// NotesPage itself, is also available on the result.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2022)]
		SlideRange NotesPage {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(2022)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
		}
		
		/// <summary>
		/// Read-only access to the master object, wrapped as the Master interface.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2023)]
		Master Master {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(2023)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
		}
		
		/// <summary>
		/// Read-only access to the hyperlinks collection of this range.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2024)]
		Hyperlinks Hyperlinks {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(2024)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
		}
		
		/// <summary>
		/// Both names cross as BSTRs. ScaleWidth and ScaleHeight are C# optional parameters, so
		/// callers who omit them send 0. That default is copied into each caller when the caller is
		/// compiled, so editing it here does not change callers that are already built.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2025)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Export([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FilterName, [System.Runtime.InteropServices.InAttribute()] int ScaleWidth = 0, [System.Runtime.InteropServices.InAttribute()] int ScaleHeight = 0);

		/// <summary>
		/// DispId 0 makes Item the default member. The index is marshaled as Struct, which turns
		/// the object into a VARIANT, so a boxed integer or a string can be passed. How it is
		/// interpreted, and whether a value out of range fails, is up to the server.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(0)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Slide Item([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object index);
		
		/// <summary>
		/// DispId -4 is the standard COM enumerator slot. The custom marshaler wraps the returned
		/// IEnumVARIANT as an IEnumerator, so a foreach over a SlideRange yields each element as
		/// object, and the caller casts it to the slide interface it needs.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(-4)]
		[System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
		
		/// <summary>
		/// Takes a plain int rather than a VARIANT and returns a VARIANT converted to object, so
		/// the caller must cast the result.
		/// </summary>
		[System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
		[System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		object _Index([System.Runtime.InteropServices.InAttribute()] int index);

		/// <summary>
		/// Read-only count fetched from the server on each read. A loop that calls Count on every
		/// pass makes one COM call per check.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(11)]
		int Count {
			[System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
		}
		
		/// <summary>
		/// Returns the Scripts collection from the Office namespace rather than this one. It is the
		/// last slot in the vtable, so any new member must be added after it.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2026)]
		Office.Scripts Scripts {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(2026)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
		}
	}

	/// <summary>
	/// Separate COM interface with its own interface ID. It has no default member and no
	/// enumerator, so it is used only through its named properties and Run.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
	[System.Runtime.InteropServices.GuidAttribute("9149345A-5A91-11CF-8700-00AA0060263B")]
	public interface SlideShowSettings {
		
		/// <summary>
		/// Same Application back-reference as on SlideRange, with its own DispId slot in this
		/// interface.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2001)]
		Application Application {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(2001)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
		}
		
		/// <summary>
		/// Returned as an IDispatch-backed object, so reaching its members needs a cast or dynamic.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2002)]
		object Parent {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(2002)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
		}
		
		
		/// <summary>
		/// Read-only, returning a ColorFormat wrapper. Changes are made through that object, not by
		/// assigning this property.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2003)]
		ColorFormat PointerColor {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(2003)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
		}
		
		/// <summary>
		/// Read-only access to the NamedSlideShows collection wrapped as an interface.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2004)]
		NamedSlideShows NamedSlideShows {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(2004)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
		}
		
		/// <summary>
		/// Plain integer in both directions. The managed side does not check it against EndingSlide
		/// or the slide count; an invalid value surfaces only as an exception the server raises.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2005)]
		int StartingSlide {
			[System.Runtime.InteropServices.DispIdAttribute(2005)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
			[System.Runtime.InteropServices.DispIdAttribute(2005)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
		}
		
		/// <summary>
		/// Plain integer with the same unchecked, one-way In marshaling on set as StartingSlide.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2006)]
		int EndingSlide {
			[System.Runtime.InteropServices.DispIdAttribute(2006)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
			[System.Runtime.InteropServices.DispIdAttribute(2006)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
		}
		
		/// <summary>
		/// Enum-typed setting marshaled as its underlying integer. An undefined value is passed to
		/// the server without a managed check.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2007)]
		PpSlideShowAdvanceMode AdvanceMode {
			[System.Runtime.InteropServices.DispIdAttribute(2007)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
			[System.Runtime.InteropServices.DispIdAttribute(2007)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
		}
		
		/// <summary>
		/// Starts a show from these settings and returns the resulting SlideShowWindow wrapper. A
		/// failing HRESULT is thrown as an exception rather than returning null.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2008)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SlideShowWindow Run();
		
		/// <summary>
		/// Tri-state setting from the Office namespace, marshaled as an integer both ways.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2009)]
		Office.MsoTriState LoopUntilStopped {
            [System.Runtime.InteropServices.DispIdAttribute(2009)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
			[System.Runtime.InteropServices.DispIdAttribute(2009)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
		}
		
		/// <summary>
		/// Enum-typed setting. Like the other enum properties, its getter precedes its setter to
		/// keep the vtable order.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2010)]
		PpSlideShowType ShowType {
			[System.Runtime.InteropServices.DispIdAttribute(2010)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
			[System.Runtime.InteropServices.DispIdAttribute(2010)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
		}
		
		/// <summary>
		/// Tri-state setting with the same get and set pattern as LoopUntilStopped.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2011)]
		Office.MsoTriState ShowWithNarration {
            [System.Runtime.InteropServices.DispIdAttribute(2011)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
			[System.Runtime.InteropServices.DispIdAttribute(2011)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
		}
		
		/// <summary>
		/// Tri-state setting, read and written as an integer through the Office enum.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2012)]
		Office.MsoTriState ShowWithAnimation {
            [System.Runtime.InteropServices.DispIdAttribute(2012)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
			[System.Runtime.InteropServices.DispIdAttribute(2012)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
		}
		
		/// <summary>
		/// String setting marshaled as a BSTR both ways. The managed string is copied on set, so
		/// later changes to the caller's variable do not reach the server.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2013)]
		string SlideShowName {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(2013)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
			[System.Runtime.InteropServices.DispIdAttribute(2013)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
		}

		/// <summary>
		/// Enum-typed range selector with one-way In marshaling on set.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2014)]
		PpSlideShowRangeType RangeType {
			[System.Runtime.InteropServices.DispIdAttribute(2014)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
			[System.Runtime.InteropServices.DispIdAttribute(2014)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
		}
	}
	
	/// <summary>
	/// COM interface reached through SlideRange.SlideShowTransition. Its settings apply to whatever
	/// range returned it, and every read or write goes to the server.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("91493471-5A91-11CF-8700-00AA0060263B")]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
	public interface SlideShowTransition {
		
		/// <summary>
		/// Same Application back-reference pattern as the other two interfaces.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2001)]
		Application Application {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(2001)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
		}
		
		/// <summary>
		/// Parent object returned as IDispatch, so the caller must cast it or use dynamic.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2002)]
		object Parent {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(2002)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
		}
		
		/// <summary>
		/// Tri-state flag set and read as an integer through the Office enum, with no managed
		/// validation.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2003)]
		Office.MsoTriState AdvanceOnClick {
            [System.Runtime.InteropServices.DispIdAttribute(2003)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
			[System.Runtime.InteropServices.DispIdAttribute(2003)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
		}

		/// <summary>
		/// Tri-state flag alongside AdvanceTime below. The two are separate properties, and setting
		/// one does not change the other on the managed side.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2004)]
		Office.MsoTriState AdvanceOnTime {
            [System.Runtime.InteropServices.DispIdAttribute(2004)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
			[System.Runtime.InteropServices.DispIdAttribute(2004)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
		}
		
		/// <summary>
		/// Marshaled as a 4-byte float in both directions. Negative or very large values are passed
		/// to the server unchecked.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2005)]
		float AdvanceTime {
			[System.Runtime.InteropServices.DispIdAttribute(2005)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
			[System.Runtime.InteropServices.DispIdAttribute(2005)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
		}
		
		/// <summary>
		/// Enum-typed effect, sent as its underlying integer. A value the server rejects causes the
		/// setter to throw.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2006)]
		PpEntryEffect EntryEffect {
			[System.Runtime.InteropServices.DispIdAttribute(2006)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
			[System.Runtime.InteropServices.DispIdAttribute(2006)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
		}
		
		/// <summary>
		/// Tri-state flag with the usual getter-then-setter order, which must be kept for the
		/// vtable.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2007)]
		Office.MsoTriState Hidden {
            [System.Runtime.InteropServices.DispIdAttribute(2007)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
			[System.Runtime.InteropServices.DispIdAttribute(2007)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
		}
		
		/// <summary>
		/// Tri-state flag, read and written as an integer.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2008)]
		Office.MsoTriState LoopSoundUntilNext {
            [System.Runtime.InteropServices.DispIdAttribute(2008)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
			[System.Runtime.InteropServices.DispIdAttribute(2008)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
		}
		
		/// <summary>
		/// Read-only, returning a SoundEffect wrapper. The sound is changed through that object,
		/// not by assigning this property.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2009)]
		SoundEffect SoundEffect {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(2009)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
		}
		
		/// <summary>
		/// Enum-typed speed and the last vtable slot of this interface. Any new member must go
		/// after it so the existing slots stay in place.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2010)]
		PpTransitionSpeed Speed {
			[System.Runtime.InteropServices.DispIdAttribute(2010)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
			[System.Runtime.InteropServices.DispIdAttribute(2010)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
		}
	}
}
