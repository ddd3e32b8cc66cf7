// Stand-in for the third-party managed Win32 security wrapper (namespace Microsoft.Win32.Security), whose member
// names the obfuscator replaced by hashes; the comments give what each one does. Only the members the project calls.
// The DACL of a file is read through the WMI stand-in (stubs/Management):
// Win32_LogicalFileSecuritySetting.GetSecurityDescriptor, i.e. the <acl> entries of the account directory file.
using System;
using System.Collections;
using System.Management;

namespace Microsoft.Win32.Security
{
	public enum SecurityInformationFlags
	{
		Dacl = 4
	}

	public enum AceType
	{
		AccessAllowedType = 0,
		cf195415f3cf3bfb = 1	// AccessDeniedType
	}

	public class Trustee
	{
		internal string sid;

		// SID string of the trustee
		public string df0c5ed28c0531c9 { get { return sid; } }
	}

	public class AccessControlEntry
	{
		internal AceType aceType;
		internal Trustee trustee = new Trustee();

		public AceType AceType { get { return aceType; } }

		// Trustee
		public Trustee b778aece6e0f3240 { get { return trustee; } }
	}

	public class AccessControlList
	{
		internal ArrayList aces = new ArrayList();

		// AceCount
		public int f32f3532fa4e342a { get { return aces.Count; } }

		// GetAce(index)
		public AccessControlEntry bef(int index)
		{
			return (AccessControlEntry)aces[index];
		}
	}

	public class SecurityDescriptorFactory
	{
		internal AccessControlList dacl = new AccessControlList();

		// Dacl
		public AccessControlList cdc11d4df3dd280a { get { return dacl; } }

		// GetFileSecurity(path, flags)
		public static SecurityDescriptorFactory aa8ff541ce6f3296(string path, SecurityInformationFlags flags)
		{
			ManagementBaseObject outParams = new ManagementObject("Win32_LogicalFileSecuritySetting.Path='" + path + "'").InvokeMethod("GetSecurityDescriptor", null, null);
			SecurityDescriptorFactory sd = new SecurityDescriptorFactory();
			foreach (ManagementBaseObject wmiAce in (ManagementBaseObject[])((ManagementBaseObject)outParams["Descriptor"])["Dacl"])
			{
				AccessControlEntry ace = new AccessControlEntry();
				ace.aceType = (AceType)Convert.ToInt32(wmiAce["AceType"]);
				ace.trustee.sid = (string)((ManagementBaseObject)wmiAce["Trustee"])["SIDString"];
				sd.dacl.aces.Add(ace);
			}
			return sd;
		}
	}
}
