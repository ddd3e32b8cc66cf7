/*
 * Delegate mirroring OnPost's signature; ComVisible(false) keeps it from being exposed to COM.
 */
using System.Runtime.InteropServices;

namespace CDO
{
    [ComVisible(false)]
    public delegate void INNTPOnPost_OnPostEventHandler([MarshalAs(UnmanagedType.Interface), In] Message Msg, [In, Out] ref CdoEventStatus EventStatus);
}
