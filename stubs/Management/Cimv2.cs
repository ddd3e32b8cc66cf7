// Stand-in for the WMI provider of root\cimv2 and, behind it, the Windows account directory (local accounts,
// Active Directory, NTFS file permissions). Answers the classes the project queries:
//   Win32_UserAccount, Win32_Group, Win32_GroupUser  from the account directory file,
//   Win32_LogicalFileSecuritySetting (GetSecurityDescriptor)  from the <acl> entries of that file,
//   Win32_LogicalDisk  from the machine (DriveInfo).
// The file is named by the environment variable BRAMERIA_ACCOUNTS (unset: an empty directory).
// Format: see accounts.sample.xml. The file is read again at each query.
using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace System.Management
{
	internal class Cimv2
	{
		public const string Setting = "BRAMERIA_ACCOUNTS";

		private static XmlDocument Load()
		{
			XmlDocument doc = new XmlDocument();
			string file = Environment.GetEnvironmentVariable(Setting);
			if (file == null || file == "")
				doc.LoadXml("<accounts/>");
			else
				doc.Load(file);
			return doc;
		}

		private static string Attr(XmlNode node, string name, string empty)
		{
			XmlAttribute a = node.Attributes[name];
			return a == null ? empty : a.Value;
		}

		// Local accounts carry the computer name as domain, as in Windows.
		private static string Domain(XmlNode node)
		{
			return Attr(node, "domain", Environment.MachineName.ToUpper());
		}

		public static ArrayList Instances(string className)
		{
			ArrayList list = new ArrayList();
			string host = "\\\\" + Environment.MachineName.ToUpper() + "\\root\\cimv2:";
			switch (className.ToLower())
			{
				case "win32_useraccount":
					foreach (XmlNode u in Load().SelectNodes("/accounts/user"))
					{
						ManagementObject o = new ManagementObject("Win32_UserAccount");
						o.values["Name"] = Attr(u, "name", "");
						o.values["Domain"] = Domain(u);
						o.values["Caption"] = Domain(u) + "\\" + Attr(u, "name", "");
						o.values["SID"] = Attr(u, "sid", "");
						o.values["SIDType"] = (byte)1;
						o.values["AccountType"] = (uint)512;
						o.values["FullName"] = Attr(u, "fullname", "");
						o.values["Description"] = Attr(u, "description", "");
						o.values["Disabled"] = Attr(u, "disabled", "false") == "true";
						o.values["InstallDate"] = null;
						o.values["LocalAccount"] = true;
						o.values["PasswordRequired"] = Attr(u, "password", "") != "";
						o.values["PasswordChangeable"] = true;
						o.values["PasswordExpires"] = false;
						o.values["Status"] = "OK";
						// Not in Windows' Win32_UserAccount: the password, for the stand-in of LogonUser.
						o.values["Password"] = Attr(u, "password", "");
						list.Add(o);
					}
					break;
				case "win32_group":
					foreach (XmlNode g in Load().SelectNodes("/accounts/group"))
					{
						ManagementObject o = new ManagementObject("Win32_Group");
						o.values["Name"] = Attr(g, "name", "");
						o.values["Domain"] = Domain(g);
						o.values["Caption"] = Domain(g) + "\\" + Attr(g, "name", "");
						o.values["SID"] = Attr(g, "sid", "");
						o.values["SIDType"] = (byte)2;
						o.values["Description"] = Attr(g, "description", "");
						o.values["InstallDate"] = null;
						o.values["LocalAccount"] = true;
						o.values["Status"] = "OK";
						list.Add(o);
					}
					break;
				case "win32_groupuser":
					foreach (XmlNode g in Load().SelectNodes("/accounts/group"))
					{
						foreach (XmlNode member in g.SelectNodes("member"))
						{
							ManagementObject o = new ManagementObject("Win32_GroupUser");
							o.values["GroupComponent"] = host + "Win32_Group.Domain=\"" + Domain(g) + "\",Name=\"" + Attr(g, "name", "") + "\"";
							o.values["PartComponent"] = host + "Win32_UserAccount.Domain=\"" + Attr(member, "domain", Domain(g)) + "\",Name=\"" + Attr(member, "name", "") + "\"";
							list.Add(o);
						}
					}
					break;
				case "win32_logicaldisk":
					foreach (DriveInfo d in DriveInfo.GetDrives())
					{
						ManagementObject o = new ManagementObject("Win32_LogicalDisk");
						o.values["DeviceID"] = d.Name;
						o.values["Name"] = d.Name;
						o.values["DriveType"] = (uint)d.DriveType;	// same numbers as Win32_LogicalDisk.DriveType
						list.Add(o);
					}
					break;
				default:
					throw new ArgumentException("Invalid class: " + className);
			}
			return list;
		}

		// The instance whose key property has the value. A disk that is no mount point, a drive letter ("C:", which
		// MONO_IOMAP drops) or the start of a Unix path ("/h"), is the root drive.
		public static ManagementBaseObject Find(string className, string key, string value)
		{
			foreach (ManagementBaseObject o in Instances(className))
			{
				if (string.Equals(Convert.ToString(o.GetPropertyValue(key)), value, StringComparison.OrdinalIgnoreCase))
					return o;
			}
			if (className.ToLower() == "win32_logicaldisk" && value != "/" && (value.StartsWith("/") || (value.Length == 2 && value[1] == ':')))
				return Find(className, key, "/");
			return null;
		}

		// DACL of a path (Win32_ACE objects): the <acl> entries whose path is a prefix of it, the longest prefix first.
		// Prefixes compare without case, with / and \ alike. A path that no entry covers has an empty DACL.
		public static ManagementBaseObject[] Dacl(string path)
		{
			XmlDocument doc = Load();
			string p = path.Replace('\\', '/').ToLower();
			ArrayList matches = new ArrayList();
			foreach (XmlNode acl in doc.SelectNodes("/accounts/acl"))
			{
				string prefix = Attr(acl, "path", "").Replace('\\', '/').ToLower();
				if (!p.StartsWith(prefix))
					continue;
				int at = 0;
				while (at < matches.Count && Attr((XmlNode)matches[at], "path", "").Length >= prefix.Length)
					at++;
				matches.Insert(at, acl);
			}
			ArrayList aces = new ArrayList();
			foreach (XmlNode acl in matches)
			{
				foreach (XmlNode entry in acl.ChildNodes)
				{
					if (entry.Name != "allow" && entry.Name != "deny")
						continue;
					string sid = Attr(entry, "sid", "");
					ManagementBaseObject trustee = new ManagementBaseObject();
					trustee.values["SIDString"] = sid;
					trustee.values["Domain"] = "";
					trustee.values["Name"] = sid;
					XmlNode account = doc.SelectSingleNode("/accounts/*[@sid='" + sid + "']");
					if (account != null)
					{
						trustee.values["Domain"] = Domain(account);
						trustee.values["Name"] = Attr(account, "name", "");
					}
					ManagementBaseObject ace = new ManagementBaseObject();
					ace.values["Trustee"] = trustee;
					ace.values["AceType"] = entry.Name == "allow" ? (uint)0 : (uint)1;
					ace.values["AceFlags"] = (uint)0;
					ace.values["AccessMask"] = (uint)2032127;	// full control
					aces.Add(ace);
				}
			}
			return (ManagementBaseObject[])aces.ToArray(typeof(ManagementBaseObject));
		}
	}
}
