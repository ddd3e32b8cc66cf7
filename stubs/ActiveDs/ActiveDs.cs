// Stand-in for the ADSI interop (activeds.tlb imported under the namespace activedsnet): ADsSecurityUtility,
// SecurityDescriptor, AccessControlList and AccessControlEntry. Only the members the project calls.
// The security descriptor of a file is read through the WMI stand-in (stubs/Management):
// Win32_LogicalFileSecuritySetting.GetSecurityDescriptor, i.e. the <acl> entries of the account directory file.
using System;
using System.Collections;
using System.Management;

namespace activedsnet
{
	public interface IADsAccessControlEntry
	{
		int AccessMask { get; }
		int AceType { get; }	// 0 allowed, 1 denied (ADS_ACETYPE)
		int AceFlags { get; }
		string ObjectType { get; }
		string Trustee { get; }	// DOMAIN\Name
	}

	public interface IADsAccessControlList : IEnumerable
	{
		int AceCount { get; }
	}

	public interface IADsSecurityDescriptor
	{
		int Revision { get; }
		int Control { get; }
		string Owner { get; }
		string Group { get; }
		object DiscretionaryAcl { get; }
	}

	public class AccessControlEntry : IADsAccessControlEntry
	{
		internal int accessMask, aceType, aceFlags;
		internal string trustee;

		public int AccessMask { get { return accessMask; } }
		public int AceType { get { return aceType; } }
		public int AceFlags { get { return aceFlags; } }
		public string ObjectType { get { return ""; } }
		public string Trustee { get { return trustee; } }
	}

	public class AccessControlList : IADsAccessControlList
	{
		internal ArrayList aces = new ArrayList();

		public int AceCount { get { return aces.Count; } }

		public IEnumerator GetEnumerator()
		{
			return aces.GetEnumerator();
		}
	}

	public class SecurityDescriptor : IADsSecurityDescriptor
	{
		internal AccessControlList dacl = new AccessControlList();

		public int Revision { get { return 1; } }
		public int Control { get { return 4; } }	// SE_DACL_PRESENT
		public string Owner { get { return ""; } }
		public string Group { get { return ""; } }
		public object DiscretionaryAcl { get { return dacl; } }
	}

	public class ADsSecurityUtilityClass
	{
		private int securityMask;

		public int SecurityMask
		{
			get { return securityMask; }
			set { securityMask = value; }
		}

		// varPath: file path (lPathFormat 1 = ADS_PATH_FILE); returns a SecurityDescriptor (lFormat 1 = ADS_SD_FORMAT_IID).
		public object GetSecurityDescriptor(object varPath, int lPathFormat, int lFormat)
		{
			ManagementBaseObject outParams = new ManagementObject("Win32_LogicalFileSecuritySetting.Path='" + varPath + "'").InvokeMethod("GetSecurityDescriptor", null, null);
			SecurityDescriptor sd = new SecurityDescriptor();
			foreach (ManagementBaseObject wmiAce in (ManagementBaseObject[])((ManagementBaseObject)outParams["Descriptor"])["Dacl"])
			{
				ManagementBaseObject trustee = (ManagementBaseObject)wmiAce["Trustee"];
				AccessControlEntry ace = new AccessControlEntry();
				ace.accessMask = Convert.ToInt32(wmiAce["AccessMask"]);
				ace.aceType = Convert.ToInt32(wmiAce["AceType"]);
				ace.aceFlags = Convert.ToInt32(wmiAce["AceFlags"]);
				ace.trustee = (string)trustee["Domain"] == "" ? (string)trustee["Name"] : trustee["Domain"] + "\\" + trustee["Name"];
				sd.dacl.aces.Add(ace);
			}
			return sd;
		}
	}
}
