/*
 * Builds a freeform shape through a COM-imported interface. AddNodes appends segment nodes to the
 * COM object, and ConvertToShape returns the result as a typed Shape.
 */
namespace PowerPoint
{
    using System;
    using System.Runtime.InteropServices;

    [TypeLibType((short) 0x1080), Guid("91493478-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    public interface FreeformBuilder
    {
        [DispId(0x7d1)]
        object Application { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(0x7d1)] get; }
        [DispId(0x7d2)]
        int Creator { [DispId(0x7d2)] get; }
        [DispId(1)]
        object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(1)] get; }
        /// <summary>
        /// X2 through Y3 are optional and default to 0f, so a call that gives only X1 and Y1 sends
        /// zeros for the other two coordinate pairs.
        /// </summary>
        [DispId(10)]
        void AddNodes([In] Office.MsoSegmentType SegmentType, [In] Office.MsoEditingType EditingType, [In] float X1, [In] float Y1, [In, Optional, DefaultParameterValue(0f)] float X2, [In, DefaultParameterValue(0f), Optional] float Y2, [In, DefaultParameterValue(0f), Optional] float X3, [Optional, DefaultParameterValue(0f), In] float Y3);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(11)]
        PowerPoint.Shape ConvertToShape();
    }
}
