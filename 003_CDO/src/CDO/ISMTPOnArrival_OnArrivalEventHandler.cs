/*
 * Delegate with OnArrival's signature, marked ComVisible(false) so COM does not see it.
 */
using System.Runtime.InteropServices;

namespace CDO
{
    [ComVisible(false)]
    public delegate void ISMTPOnArrival_OnArrivalEventHandler([In, MarshalAs(UnmanagedType.Interface)] Message Msg, [Out, In] ref CdoEventStatus EventStatus);
}
