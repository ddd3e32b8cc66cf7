// Stand-in for System.Management (WMI, namespace root\cimv2), whose Mono version throws NotImplementedException.
// Only the members the project calls. The instances come from Cimv2 (Cimv2.cs): the account directory file
// named by the environment variable BRAMERIA_ACCOUNTS, and the machine's drives (DriveInfo).
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace System.Management
{
	public class InvokeMethodOptions
	{
	}

	public class ManagementScope
	{
		public ManagementScope(string path)
		{
		}
	}

	public class PropertyData
	{
		private object value;

		internal PropertyData(object value)
		{
			this.value = value;
		}

		public object Value
		{
			get { return value; }
		}
	}

	public class PropertyDataCollection
	{
		private ManagementBaseObject owner;

		internal PropertyDataCollection(ManagementBaseObject owner)
		{
			this.owner = owner;
		}

		public PropertyData this[string propertyName]
		{
			get { return new PropertyData(owner.GetPropertyValue(propertyName)); }
		}
	}

	public class ManagementBaseObject : IDisposable
	{
		internal Hashtable values = new Hashtable(StringComparer.OrdinalIgnoreCase);

		public object this[string propertyName]
		{
			get { return GetPropertyValue(propertyName); }
		}

		public PropertyDataCollection Properties
		{
			get { return new PropertyDataCollection(this); }
		}

		public object GetPropertyValue(string propertyName)
		{
			if (!values.ContainsKey(propertyName))
				throw new ArgumentException("Not found: " + propertyName);
			return values[propertyName];
		}

		public void Dispose()
		{
		}
	}

	public class ManagementObject : ManagementBaseObject
	{
		private string path;

		// path: Class.Key='Value' or Class.Key="Value"
		public ManagementObject(string path)
		{
			this.path = path;
		}

		public ManagementScope Scope
		{
			get { return scope; }
			set { scope = value; }
		}
		private ManagementScope scope;

		public void Get()
		{
			Match m = Regex.Match(path, "^([^.]+)\\.([^=]+)=[\"']?(.*?)[\"']?$");
			if (!m.Success)
				throw new ArgumentException("Invalid object path: " + path);
			ManagementBaseObject found = Cimv2.Find(m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value);
			if (found == null)
				throw new ArgumentException("Not found: " + path);
			values = found.values;
		}

		// Only Win32_LogicalFileSecuritySetting.GetSecurityDescriptor: the DACL of the path from the directory file.
		public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
		{
			Match m = Regex.Match(path, "^Win32_LogicalFileSecuritySetting\\.Path=[\"']?(.*?)[\"']?$", RegexOptions.IgnoreCase);
			if (!m.Success || methodName.ToLower() != "getsecuritydescriptor")
				throw new ArgumentException("Method not supported: " + path + " " + methodName);
			ManagementBaseObject descriptor = new ManagementBaseObject();
			descriptor.values["Dacl"] = Cimv2.Dacl(m.Groups[1].Value);
			ManagementBaseObject outParams = new ManagementBaseObject();
			outParams.values["ReturnValue"] = (uint)0;
			outParams.values["Descriptor"] = descriptor;
			return outParams;
		}
	}

	public class ManagementObjectCollection : IEnumerable
	{
		private ArrayList items;

		internal ManagementObjectCollection(ArrayList items)
		{
			this.items = items;
		}

		public int Count
		{
			get { return items.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	public class ManagementClass
	{
		private string className;

		// path: \\host\root\cimv2:ClassName
		public ManagementClass(string path)
		{
			className = path.Substring(path.LastIndexOf(':') + 1);
		}

		public ManagementObjectCollection GetInstances()
		{
			return new ManagementObjectCollection(Cimv2.Instances(className));
		}
	}

	public class ManagementObjectSearcher
	{
		private string query;

		// WQL: select * from Class [where Prop='Value' [and Prop='Value' ...]], \' and \\ escaped in a value
		public ManagementObjectSearcher(string queryString)
		{
			query = queryString;
		}

		public ManagementObjectCollection Get()
		{
			Match m = Regex.Match(query, "^\\s*select\\s+\\*\\s+from\\s+(\\w+)\\s*(?:where\\s+(.*?))?\\s*$", RegexOptions.IgnoreCase);
			if (!m.Success)
				throw new ArgumentException("Invalid query: " + query);
			ArrayList result = new ArrayList();
			foreach (ManagementObject o in Cimv2.Instances(m.Groups[1].Value))
			{
				bool match = true;
				if (m.Groups[2].Success)
				{
					foreach (string condition in Regex.Split(m.Groups[2].Value, "\\s+and\\s+", RegexOptions.IgnoreCase))
					{
						Match c = Regex.Match(condition, "^\\s*(\\w+)\\s*=\\s*(['\"])(.*)\\2\\s*$");
						if (!c.Success)
							throw new ArgumentException("Invalid query: " + query);
						// WQL compares without case; the stand-in's Password (a Windows password) with case
						StringComparison comparison = c.Groups[1].Value.ToLower() == "password" ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
						match = match && string.Equals(Convert.ToString(o.GetPropertyValue(c.Groups[1].Value)), Regex.Replace(c.Groups[3].Value, "\\\\(.)", "$1"), comparison);
					}
				}
				if (match)
					result.Add(o);
			}
			return new ManagementObjectCollection(result);
		}
	}
}
