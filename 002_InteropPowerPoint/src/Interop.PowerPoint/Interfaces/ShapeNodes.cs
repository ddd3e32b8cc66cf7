/*
 * Declares a COM-imported view of a collection of shape nodes. Its read-only properties expose the
 * owning objects and the node count, Item fetches a single node, and the methods edit nodes by
 * integer index. Each member carries a dispatch ID, and the runtime forwards each call to the
 * underlying COM object instead of running managed code.
 */
namespace PowerPoint {
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Instances come only from COM objects cast to this interface, because ComImport types cannot
    /// be created with new. The Guid must match the interface the COM object exposes, or the cast
    /// fails.
    /// </summary>
    [TypeLibType(((short)4288))]
    [DefaultMember("Item")]
    [Guid("91493486-5A91-11CF-8700-00AA0060263B")]
    [ComImport()]
    public interface ShapeNodes : System.Collections.IEnumerable {
        
        #region Properties
        
        [DispId(2001)]
        object Application {
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2001)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(2002)]
        int Creator {
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2002)]
            get;
        }
        
        [DispId(1)]
        object Parent {
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(2)]
        int Count {
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        
        /// <summary>
        /// This is the default member, with dispatch ID 0. The index is marshaled as a VARIANT from
        /// an object, unlike the plain int index taken by the editing methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ShapeNode Item([In()] [MarshalAs(UnmanagedType.Struct)] object index);
        
        #endregion
        
        #region Methods
        
        /// <summary>
        /// Dispatch ID -4 requests the COM enumerator. The custom marshaler wraps the returned
        /// IEnumVARIANT, so foreach over the collection works in managed code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc(((short)1024))]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
            "tomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void Delete([In()] int index);
        
        /// <summary>
        /// Only X1 and Y1 are required. If X2 through Y3 are omitted, each defaults to 0f.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void Insert([In()] int index, [In()] Office.MsoSegmentType SegmentType, [In()] Office.MsoEditingType EditingType, [In()] float X1, [In()] float Y1, [In()] float X2 = 0f, [In()] float Y2 = 0f, [In()] float X3 = 0f, [In()] float Y3 = 0f);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void SetEditingType([In()] int index, [In()] Office.MsoEditingType EditingType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void SetPosition([In()] int index, [In()] float X1, [In()] float Y1);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        void SetSegmentType([In()] int index, [In()] Office.MsoSegmentType SegmentType);
        
        #endregion
    }
}
