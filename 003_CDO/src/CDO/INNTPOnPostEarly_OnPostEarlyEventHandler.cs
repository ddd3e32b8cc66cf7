/*
 * Delegate matching OnPostEarly's signature, hidden from COM by ComVisible(false).
 */
using System.Runtime.InteropServices;

namespace CDO
{
    [ComVisible(false)]
    public delegate void INNTPOnPostEarly_OnPostEarlyEventHandler([In, MarshalAs(UnmanagedType.Interface)] Message Msg, [In, Out] ref CdoEventStatus EventStatus);
}
