/*
 * Delegate with OnPostFinal's exact signature, kept out of COM by ComVisible(false).
 */
using System.Runtime.InteropServices;

namespace CDO
{
    [ComVisible(false)]
    public delegate void INNTPOnPostFinal_OnPostFinalEventHandler([In, MarshalAs(UnmanagedType.Interface)] Message Msg, [Out, In] ref CdoEventStatus EventStatus);
}
