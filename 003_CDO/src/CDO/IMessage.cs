/*
 * Binds the message interface, which covers configuration, related parts and attachments, MHTML
 * bodies, sending, posting, replying, forwarding and stream access. Each member forwards through
 * the runtime to the COM object under its DispId. The declaration order is the slot order the
 * binding relies on, so members must not be moved.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ADODB;

namespace CDO
{
    [ComImport, Guid("CD000020-8B95-11D1-82DB-00C04FB1625D"), TypeLibType((short) 4288)]
    public interface IMessage
    {
        /// <summary>
        /// Exposed as a SpecialName method rather than a C# property, so callers invoke
        /// let_Configuration directly and pass a Configuration object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x7f)]
        void let_Configuration([MarshalAs(UnmanagedType.Interface), In] Configuration pConfiguration);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(150)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IBodyPart AddRelatedBodyPart([MarshalAs(UnmanagedType.BStr), In] string URL, [MarshalAs(UnmanagedType.BStr), In] string Reference, [In] CdoReferenceType ReferenceType, [In, MarshalAs(UnmanagedType.BStr), Optional] string UserName, [MarshalAs(UnmanagedType.BStr), Optional, In] string Password);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x97)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IBodyPart AddAttachment([MarshalAs(UnmanagedType.BStr), In] string URL, [MarshalAs(UnmanagedType.BStr), Optional, In] string UserName, [MarshalAs(UnmanagedType.BStr), In, Optional] string Password);
        /// <summary>
        /// Because of DefaultParameterValue, C# callers that omit Flags pass cdoSuppressNone.
        /// UserName and Password stay optional BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x98)]
        void CreateMHTMLBody([MarshalAs(UnmanagedType.BStr), In] string URL, [In, Optional, DefaultParameterValue(CdoMHTMLFlags.cdoSuppressNone)] CdoMHTMLFlags Flags, [In, Optional, MarshalAs(UnmanagedType.BStr)] string UserName, [MarshalAs(UnmanagedType.BStr), Optional, In] string Password);
        /// <summary>
        /// Forward, PostReply, Reply and ReplyAll each return a Message interface to the caller,
        /// while Post and Send take no arguments and return nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x99)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Message Forward();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9a)]
        void Post();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9b)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Message PostReply();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9c)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Message Reply();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9d)]
        Message ReplyAll();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9e)]
        void Send();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9f)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Stream GetStream();
        /// <summary>
        /// Uses the same DispId 160 and signature as IConfiguration.GetInterface, and the result is
        /// marshaled as IDispatch, so callers receive a late-bound object to cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(160)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetInterface([MarshalAs(UnmanagedType.BStr), In] string Interface);
    }
}
