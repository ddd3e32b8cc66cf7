/*
 * Reads the discretionary access list of a file or folder, and decides whether a user is named in
 * it. GetAccessControlList picks the reader from the configured access mode: an ADSI security
 * descriptor, a WMI call to the machine named in the path, or nothing. Both readers first require
 * a backslash after the leading two characters of the path, returning null otherwise. They then
 * convert the path to UNC form through FileShareHelper before querying. HasAccessForUserOrGroup
 * works separately: it gathers the user's and groups' identifiers from the AccessControlManager
 * and scans the file's entries in order.
 */
using System;
using System.Management;
using System.Collections;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using activedsnet;
using BrameRia.Fileshares;

namespace DalbeLia.SearchServer.ACEStructControl
{
    class AccessControlHelper
    {
        /// <summary>
        /// Several bits carry two or three names because a file-right bit means something different
        /// on a file, a directory or a pipe; for example, 1 is read-data on a file and
        /// list-directory on a directory.
        /// </summary>
        public const int FileReadData = 1;
        public const int FileListDirectory = 1;
        public const int FileWriteData = 2;
        public const int FileAddFile = 2;
        public const int FileAppendData = 4;
        public const int FileAddSubdirectory = 4;
        public const int FileCreatePipeInstance = 4;
        public const int FileReadEa = 8;
        public const int FileWriteEa = 16;
        public const int FileExecute = 32;
        public const int FileTraverse = 32;
        public const int FileDeleteChild = 64;
        public const int FileReadAttributes = 128;
        public const int FileWriteAttributes = 256;
        /// <summary>
        /// StandardRightsRequiredMask is 0xF0000, the four standard rights bits; adding
        /// SynchronizeRight 0x100000 gives FullControlBase 0x1F0000.
        /// </summary>
        public const long StandardRightsRequiredMask = 983040L;
        public const long ReadControlRight = 131072L;
        public const long SynchronizeRight = 1048576L;
        public const long ReadPermissionRight = 131072L;
        public const long ReadPermissionsBits = 131072L;
        public const long ReadOwnerRight = 131072L;
        public const long FullControlBase = 2031616L;
        public const long LowWordMask = 65535L;
        /// <summary>
        /// FullControlMask is FullControlBase with the nine file-specific bits 1 through 256 set:
        /// 0x1F0000 | 0x1FF = 2032127.
        /// </summary>
        public const long FullControlMask = 2032127L;
        /// <summary>
        /// Each generic mask is ReadControl plus Synchronize (0x120000) plus its own file bits:
        /// read adds 1+8+128 = 0x89, write adds 2+4+16+256 = 0x116, and execute adds 32+128 = 0xA0.
        /// </summary>
        public const long GenericReadMask = 1179785L;
        public const long GenericWriteMask = 1179926L;
        public const long GenericExecuteMask = 1179808L;
        public const int ObjectInheritFlag = 1;
        public const int ContainerInheritFlag = 2;
        public const int NoPropagateInheritFlag = 4;
        public const int AuditSuccessFlag = 1;
        public const int AuditFailureFlag = 2;
        public const int InheritOnlyFlag = 4;
        public const int InheritedFlag = 16;
        public const int AceFlag32 = 32;
        public const int AceFlag64 = 64;
        public const int AceFlag128 = 128;
        public const int AceFlag256 = 256;
        public const int AceFlag512 = 512;
        public const int AceFlag1024 = 1024;
        public const int AceFlag2048 = 2048;
        public const int AceFlag4096 = 4096;
        public const int AceFlag8192 = 8192;
        public const int AceFlag16384 = 16384;
        public const int AllowedAceType = 1;
        public const int DeniedAceType = 2;
        public const int AuditAceType = 4;
        public const int AlarmAceType = 8;
        public const int AllowedObjectAceType = 16;
        public const int DeniedObjectAceType = 32;
        public const int AuditObjectAceType = 64;
        public const int AlarmObjectAceType = 256;
        public const int SecurityDescriptorRevision = 1;
        public const int AclRevisionValue = 2;
        public const int AclRevisionDs = 3;
        public const int AclRevisionObject = 4;
        public const int ProtectedDaclFlag = 5;
        public const int NullHandleValue = -1;
        public const int InvalidValue = -1;
        public const int OwnerDefaultedFlag = 1;
        public const int GroupDefaultedFlag = 2;
        public const int DaclPresentFlag = 4;
        public const int DaclDefaultedFlag = 8;
        public const int SaclPresentFlag = 16;
        public const int SaclDefaultedFlag = 32;
        public const int ServerSecurityFlag = 64;
        public const int SelfRelativeFlag = 128;
        public const int ReservedControlFlag = 256;
        public const int DescriptorAutoInheritFlag = 32768;
        public const int AccessMaskFlag = 65536;
        public const int ExtraAccessMask = 131072;
        public const int SecurityFlagA = 262144;
        public const int SecurityFlagB = 524288;
        public const int AclSizeFlag = 2;

        //Get the access control list of the filename object passed
        public static object GetAccessControlList(string fileName)
        {
            // The return type is object because the branches yield different types: an ADSI
            // AccessControlList or an array of WMI Win32_ACE objects. Callers must check the
            // runtime type, and any mode other than these four gets null.
            if (Settings.AccessControl.TheSystemMode == AccessMethod.ActiveDirectory)
            {
                //Get the ACL for the folder
                AccessControlList acl = ReadAdsiAccessControlList(fileName);
                return acl;
            }
            else if (Settings.AccessControl.TheSystemMode == AccessMethod.WmiNt || Settings.AccessControl.TheSystemMode == AccessMethod.WmiNt1 || Settings.AccessControl.TheSystemMode == AccessMethod.WmiNt2)
            {
                //Get the ACL for the folder
                ManagementBaseObject[] a = ReadWmiDacl(fileName);
                return a;
            }
            else
            {
                return null;
            }
        }
        
        //Get the discretionary ACL of the filename object passed, using ADSI
        public static AccessControlList ReadAdsiAccessControlList(string fileName)
        {
            // The first two characters are skipped, so \\host\docs\a.txt gives host\docs\a.txt,
            // the first backslash is at index 3, and wes becomes host. A path shorter than two
            // characters makes Substring throw before any try block is entered.
            string wes = fileName.Substring(2);
            int pos = wes.IndexOf(@"\");
            if (pos < 0)
            {
                // Without a backslash after the prefix there is no machine segment, so null is
                // returned before ADSI is touched.
                return null;
            }
            wes = wes.Substring(0, pos);
            
            string fileNamePath = FileShareHelper.ConvertLocalPathToUNCPath(fileName);
            bool debug = false;
            string path = fileNamePath;
            SecurityDescriptor sdsx;
            AccessControlList adsx = null;
            ADsSecurityUtilityClass utilClass = new
                ADsSecurityUtilityClass();
            //Choosing OWNER and DACL security information
            utilClass.SecurityMask = 0x5;
            
            // A COM failure while fetching the descriptor is written to the console and returns
            // adsx, which is still null at that point.
            try
            {
                sdsx = utilClass.GetSecurityDescriptor(path, 1, 1) as SecurityDescriptor;
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                Console.WriteLine(e.Message);
                return adsx;
            }
            //Getting the discretionary ACL
            adsx = ((IADsSecurityDescriptor)sdsx).DiscretionaryAcl as AccessControlList;
            
            // The DACL is cast with as, so a DiscretionaryAcl that is not an AccessControlList
            // becomes null and is returned unchanged.
            if (adsx != null)
            {
                if (debug)
                {
                    Console.WriteLine("---------ADSI  ------------------------");
                    Console.WriteLine("Control: {0}", ((IADsSecurityDescriptor)sdsx).Control);
                    Console.WriteLine("Owner: {0}", ((IADsSecurityDescriptor)sdsx).Owner);
                    Console.WriteLine("Group: {0}", ((IADsSecurityDescriptor)sdsx).Group);
                    Console.WriteLine("Revision: {0}", ((IADsSecurityDescriptor)sdsx).Revision);
                    DumpAccessControlList(adsx);
                    Console.WriteLine("---------ADSI  END ---------------------");
                }
            }
            return adsx;
        }
        /// <summary>
        /// Prints the entry count, then the mask, trustee, flags, type and object type of each
        /// entry; types other than 0, 1, 5 and 6 print no label after the number.
        /// </summary>
        private static void DumpAccessControlList(IADsAccessControlList pAcl)
        {
            IADsAccessControlEntry ace = null;
            Console.WriteLine("------- No. of ACE's {0}-----------", pAcl.AceCount);
            foreach (Object obj in pAcl)
            {
                ace = obj as IADsAccessControlEntry;
                Console.WriteLine("---------ADSI  Entry ------------------------");
                Console.WriteLine("Mask: " + ace.AccessMask);
                Console.WriteLine("Trustee: " + ace.Trustee);
                Console.WriteLine("Flags: " + ace.AceFlags);
                Console.Write("Type: " + ace.AceType);
                switch (ace.AceType)
                {
                    case 0:
                        Console.WriteLine(" Allowed");
                        break;
                    case 1:
                        Console.WriteLine(" Denied");
                        break;
                    case 5:
                        Console.WriteLine(" Allowed Onject");
                        break;
                    case 6:
                        Console.WriteLine(" Denied Object");
                        break;
                }
                Console.WriteLine("OType: " + ace.ObjectType);
            }
        }
        /// <summary>
        /// Reads the DACL through WMI on the machine named in the path. It returns null when the
        /// path has no machine segment, the call reports a nonzero ReturnValue, or anything throws.
        /// </summary>
        public static ManagementBaseObject[] ReadWmiDacl(string fileName)
        {
            string wes = fileName.Substring(2);
            int pos = wes.IndexOf(@"\");
            if (pos < 0)
            {
                return null;
            }
            wes = wes.Substring(0, pos);
            string fileNamePath = FileShareHelper.ConvertLocalPathToUNCPath(fileName);

            ManagementBaseObject[] acllist = null;
            // For \\host\docs\a.txt this builds \\host\root\cimv2, the standard WMI namespace on
            // that host.
            string netWorkPath = @"\\" + wes + @"\root\cimv2";
            try
            {
                ManagementScope oMs = new ManagementScope(netWorkPath);
                using (ManagementObject classInstance = new ManagementObject("Win32_LogicalFileSecuritySetting.Path='" + fileNamePath + "'"))
                {
                    // The scope is set before InvokeMethod so that the GetSecurityDescriptor call
                    // goes to the namespace built above and not to the local default.
                    classInstance.Scope = oMs;

                    ManagementBaseObject outParams = classInstance.InvokeMethod("GetSecurityDescriptor", null, null);

                    // WMI returns ReturnValue as an unsigned 32-bit value; only 0 reads the
                    // descriptor, and any other code leaves acllist null.
                    if ((uint)(outParams.Properties["ReturnValue"].Value) == 0)
                    {
                        ManagementBaseObject securityDescriptor = (ManagementBaseObject)outParams.Properties["Descriptor"].Value;
                        acllist = (ManagementBaseObject[])securityDescriptor.Properties["Dacl"].Value;
                    }
                }
               
                return acllist;
            }
            catch (Exception e1)
            {
                // Connection, access and path errors all end here. They are logged and give null,
                // the same result a nonzero ReturnValue gives.
                Console.WriteLine("Exception GetACL_WMI:" + e1.Message);
                return null;
            }
        }
        /// <summary>
        /// Checks whether the user or one of the user's groups is a trustee in the DACL of the file.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="objectName"></param>
        /// <param name="domain"></param>
        /// <param name="userName"></param>
        /// <param name="accessManager"></param>
        /// <returns>true if a matching trustee was found and its first matching entry is not a deny entry</returns>
        public static bool HasAccessForUserOrGroup(string filePath, string objectName, string domain, string userName, AccessControlManager accessManager)
        {
            // access is used only in the catch branch; otherwise the result is bFound, which stays
            // false when no entry names the user or any of its groups.
            bool access = false;
            bool bFound = false;
            ArrayList als = new ArrayList();
            AccessControlManager eADM = accessManager;
            string strUserName = userName;
            AccountInfo m;
            int i;
            Microsoft.Win32.Security.SecurityDescriptorFactory secObj;
            bool bIsRelative = false;
            // als holds the user's LSID first and then each entry of MemberOfGroup. Trustees are
            // later matched against it by plain value through IndexOf.
            m = eADM.FindUserByKey(strUserName, out bIsRelative);
            als.Add(m.LSID);
            for (i = 0; i < m.MemberOfGroup.Count; i++)
            {
                als.Add((string)m.MemberOfGroup[i]);
            }

            try
            {
                // SecurityDescriptorFactory.aa8ff541ce6f3296 is asked for the DACL only. Any
                // exception while reading or walking it yields false, so an unreadable file counts
                // as no access.
                secObj = Microsoft.Win32.Security.SecurityDescriptorFactory.aa8ff541ce6f3296(filePath, Microsoft.Win32.Security.SecurityInformationFlags.Dacl);
                Microsoft.Win32.Security.AccessControlList rule = secObj.cdc11d4df3dd280a;
                // Entries are walked in stored order, and the first whose trustee value is in als
                // decides. For example, with [allow GroupA, deny user] and the user in GroupA, the
                // first entry matches and true is returned despite the later deny.
                for (int ii = 0; ii < rule.f32f3532fa4e342a; ii++)
                {
                    Microsoft.Win32.Security.AccessControlEntry ace = rule.bef(ii);
                    if (ace.AceType == Microsoft.Win32.Security.AceType.AccessAllowedType)
                    {
                        Console.WriteLine("AllowedType");
                    }
                    if (ace.AceType == Microsoft.Win32.Security.AceType.cf195415f3cf3bfb)
                    {
                        Console.WriteLine("AccessDeniedType");
                    }
                    Microsoft.Win32.Security.Trustee trustee = ace.b778aece6e0f3240;
                    if (als.IndexOf(trustee.df0c5ed28c0531c9) > -1)
                    {
                        // Any type other than cf195415f3cf3bfb, the type printed as
                        // AccessDeniedType above, counts as found: an allow entry gives true and
                        // that deny type gives false, and the loop stops at this first match.
                        bFound = ace.AceType != Microsoft.Win32.Security.AceType.cf195415f3cf3bfb;
                        break;
                    }     
                }
            }
            catch
            {
                access = false;
                return access;
            }
            return bFound;
        }
    }
}
