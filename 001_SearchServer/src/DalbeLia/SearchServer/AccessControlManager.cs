/*
 * Builds in-memory tables of user accounts and groups, keyed by SID string, either from Active
 * Directory through LDAP searches or from the local WMI Win32 account classes, and then links each
 * user to its groups. Logons run in two steps: RequestLogon queues a pending entry and returns an
 * encrypted payload, and CompleteLogon decrypts the password with that entry's session cipher,
 * verifies the credentials and adds a session under an increasing integer key. Access checks take
 * either an ADSI access control list or an array of WMI ACE objects. They collect the caller's
 * name or SID, its groups and the everyone entry, and the first matching ACE decides, with denial
 * when none matches. The constructor loads the tables only when Settings.HasLoadedData is false,
 * registers the process user as the first session and starts a one-minute timer.
 */
using System;
using System.DirectoryServices;
using System.Management;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using activedsnet;
using System.Security.Principal;
using System.Text;


namespace DalbeLia.SearchServer.ACEStructControl
{
	/// <summary>
	/// Holds the account, group, session and pending-logon tables, and the checks that read them;
	/// CheckAccess and VerifyCredentials work through the instance in Settings.glbUserACLClass.
	/// </summary>
	public class AccessControlManager
	{
		/// <summary>
		/// Resolved in the constructor through FindUser; when no table entry matches, it is the
		/// blank AccountInfo whose LName is empty.
		/// </summary>
		public AccountInfo TheSystemStarter;
		//User,die das System gestartet hat.
		[DllImport("advapi32.dll", EntryPoint="LogonUser",SetLastError=true)]
		public static extern bool LogonUser(string pszUsername,string pszDomain,string pszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken);
			
		[DllImport("kernel32.dll", CharSet=CharSet.Auto)]
		public extern static bool CloseHandle(IntPtr handle);

		[DllImport("advapi32.dll", CharSet=CharSet.Auto, SetLastError=true)]
			public extern static bool DuplicateToken(IntPtr ExistingTokenHandle,
			int SECURITY_IMPERSONATION_LEVEL, ref IntPtr DuplicateTokenHandle);

		/// <summary>
		/// LogonWithToken uses the interactive logon type when the domain is the local machine
		/// name.
		/// </summary>
		private const int LOGON32_LOGON_INTERACTIVE = 2;
		/// <summary>
		/// LogonWithToken uses the network logon type for every other domain.
		/// </summary>
		private const int LOGON32_LOGON_NETWORK = 3;
		private const int LOGON32_PROVIDER_DEFAULT = 0;

		/// <summary>
		/// Key is the group SID string; values are GroupEntry objects whose GroupUser lists hold
		/// member SIDs once the linking step has run.
		/// </summary>
		public SortedList GroupTable = new SortedList();
		/// <summary>
		/// Key is the user SID string; AD loading and WMI loading both use LSID as the key, so two
		/// accounts with the same SID make Add throw.
		/// </summary>
		public SortedList UserTable = new SortedList();
		/// <summary>
		/// Key is the integer session id; values are AclResult objects, and the constructor puts
		/// the starter under key 0.
		/// </summary>
		public SortedList SessionTable = new SortedList();
		/// <summary>
		/// Logon entries are reached by position: the count before Add is sent inside the payload
		/// and comes back in CompleteLogon as the index, so entries are not removed here.
		/// </summary>
		public ArrayList G10UserListPending = new ArrayList();

		/// <summary>
		/// Copied from Settings once at construction and used by the check and verify methods;
		/// FindUser reads Settings directly instead.
		/// </summary>
		private AccessMethod TheSystemMode = AccessMethod.Unknwown;
		private OutlookProfileKind TheServerMode = OutlookProfileKind.None;

		/// <summary>
		/// A Windows Forms timer fires on the thread that runs the message loop.
		/// </summary>
		System.Windows.Forms.Timer Manage_Users;
		
		public AccessControlManager(string Domain)
		{
			// When no saved data has been loaded, the server mode falls back to InternetSettings
			// instead of the saved value.
			TheSystemMode = Settings.AccessControl.TheSystemMode;
			if(Settings.HasLoadedData == false)
			{
				TheServerMode = OutlookProfileKind.InternetSettings;
			}
			else
			{
				TheServerMode = Settings.AccessControl.TheServerMode;
			}


			// Directory or WMI loading happens only on a fresh start; with loaded data the tables
			// keep their empty initial lists here.
			if(Settings.HasLoadedData == false)
			{
				if(TheSystemMode == AccessMethod.ActiveDirectory)
				{
					UserTable = GetADUserList(Domain);
					GroupTable = GetADGroupList(Domain);
					// Must follow both loads, because it swaps the distinguished names stored on
					// each side for SIDs found in the other table.
					CreateUserToGroupRelationship();
				}
				else
				{
					UserTable = GetWMIUserList();
					GroupTable = GetWMIGroupList();
					// Must follow both WMI loads, because a membership is recorded only when both
					// the user and the group are already in the tables.
					GetWMIGroupList_2();

				}
			}

			// Example: "HOST\alice" gives name "alice" and domain "HOST"; a name without a
			// backslash first becomes "MACHINE\name".
			string t1 = WindowsIdentity.GetCurrent().Name;
			if(t1.IndexOf("\\") < 0) t1 = Environment.MachineName + "\\" + t1;	//ohne Domäne (Linux): lokales Konto
			int pos = t1.IndexOf("\\");
			TheSystemStarter = FindUser(t1.Substring(pos + 1),t1.Substring(0, pos));

			// The warning appears only on a fresh start, when the tables were just loaded and
			// still hold no entry for the starter.
			if(TheSystemStarter.LName == "" && Settings.HasLoadedData == false)
			{
				System.Windows.Forms.MessageBox.Show("Es konnte kein UserProfil für den Starter des Servers ermittelt werden.\nBitte benachrichtigen Sie EVVAREL, da es hier ein Problem gibt.", "Error",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}

			Manage_Users = new System.Windows.Forms.Timer();
			Manage_Users.Interval = 60000;
			Manage_Users.Tick += new System.EventHandler(this.Manage_Users_Tick);

			// LUserGUID is SessionTable.Count, which is 0 on the new table, so the starter takes
			// key 0; CheckAccess later reads the session at index 0 to get a SID.
			AclResult TempUserObject = new AclResult(TheSystemStarter.LName, TheSystemStarter.LDomain);
			TempUserObject.LSID = TheSystemStarter.LSID;
			TempUserObject.LUserisNetwork = true;
			TempUserObject.LUser = TheSystemStarter.LName;
			TempUserObject.LUserPass = false;	//Hat kein Passwort
			TempUserObject.LUserGUID = SessionTable.Count;
			TempUserObject.LTime = DateTime.Now;
			TempUserObject.LEnableCounter = Settings.StatusMessage;
			SessionTable.Add(TempUserObject.LUserGUID,TempUserObject);
			
			// Enabled only after the starter session exists.
			Manage_Users.Enabled = true;
		}

		/// <summary>
		/// Turns a binary SID into "S-" text: byte 0 first, then bytes 1 to 6 as one value, then
		/// byte 7 as the count of 4-byte values read from offset 8. Any exception, such as a null
		/// or short array, returns the text built so far, so a null array yields just "S-".
		/// </summary>
		private string TheNewSID(byte[] ID)
		{
			StringBuilder x = new StringBuilder();
			x.Append("S-");
			try
			{
				x.Append(ID[0].ToString());
				// Part2
				if((ID[6] != 0) || (ID[5] != 0))
				{
					// Used only when byte 5 or byte 6 is non-zero; bytes 1 to 6 are then formatted
					// as hexadecimal text.
					string TPart2 = ("0x{0:2x}{1:2x}{2:2x}{3:2x}{4:2x}{5:2x}");
					TPart2 = string.Format(TPart2, (Int16)ID[1], (Int16)ID[2],(Int16)ID[3],(Int16)ID[4],(Int16)ID[5],(Int16)ID[6]); 
					x.Append("-");
					x.Append(TPart2);
				}
				else
				{
					// Example: bytes 1 to 4 of 5,0,0,0 give 5 + 0 + 0 + 0 = 5, appended as "-5".
					long Part2 = ((ID[1]) + (ID[2] << 8) + (ID[3] << 16) + (ID[4] << 24));
					x.Append("-");
					x.Append(Part2.ToString());
				}
				// Example: a count of 2 reads the values at offsets 8 and 12 with BitConverter, in
				// the machine's byte order.
				int bj = System.Convert.ToInt32(ID[7]);	//Wie viele Authoritäten
				uint Part3 = 0;
				int l = 0;
				for (int i = 0; i < bj; ++i)
				{
					l = 8 + i*4;
					Part3 = System.BitConverter.ToUInt32(ID,l);
					x.Append("-");
					x.Append(Part3.ToString());
				}
				return x.ToString();
			}
			catch
			{
				return x.ToString();
			}			
		}



		private SortedList GetADUserList(string X1)
		{
			SortedList tempADUserList = new SortedList();
			if (X1 == "")
			{
				X1 = System.Environment.UserDomainName;
			}
			string X2;
			X2 = "LDAP://" + X1;
			DirectoryEntry entry = null;
			try
			{
				entry = new DirectoryEntry(X2);
			}
			catch
			{
				return tempADUserList;
			}

			DirectorySearcher mySearcher = new DirectorySearcher(entry);
			TimeSpan T;
			try
			{
				T = new TimeSpan(0,0, 30);
				mySearcher.ClientTimeout = T;
			}
			catch
			{
				return tempADUserList;
			}

			string Test = "(objectCategory=user)";
			mySearcher.Filter = Test;
			try
			{
				foreach (SearchResult resEnt in mySearcher.FindAll()) 
				{
					string m_name = resEnt.GetDirectoryEntry().Name;
					// Drops the first three characters of the relative name, so "CN=Bob" becomes
					// "Bob"; a name shorter than three characters throws and ends the loop.
					m_name = m_name.Remove(0,3);			//Das CN= wegwerfen
					AccountInfo TempUserObject = new AccountInfo(m_name);
					TempUserObject.LUserAccountIsDisabled = false;
					DirectoryEntry r = resEnt.GetDirectoryEntry();
					TempUserObject.LUserAbsolutPath = r.Path;
					ResultPropertyCollection tempValueCollection = resEnt.Properties;
					// A property can hold several values; for single-valued fields the last value
					// seen wins.
					foreach(string propertyKey in tempValueCollection.PropertyNames)
					{
						string tempE = "";
						switch(propertyKey.ToLower())
						{
							case "objectsid":
								byte[] tByte = null;
								foreach (System.Object o in resEnt.Properties[propertyKey])	//Wird direkt in binary ausgegeben
								{
									tByte = (byte[])o;
								}
								TempUserObject.LSID = TheNewSID(tByte);
								break;
							// Any value with bit 0x0002 set marks the account disabled; otherwise
							// the flag keeps its default of false.
							case "useraccountcontrol":
								foreach (System.Object o in resEnt.Properties[propertyKey])
								{
									int i = (int)o;
									i = i & 0x0002;
									if (i == 0x0002)
									{
										TempUserObject.LUserAccountIsDisabled = true;
									}
								}
								break;
							// Holds group distinguished names at this point;
							// CreateUserToGroupRelationship later replaces them with group SIDs.
							case "memberof":
								foreach (System.Object o in resEnt.Properties[propertyKey])
								{
									TempUserObject.MemberOfGroup.Add(o.ToString());
								}
								break;
							case "displayname":
								foreach (System.Object o in resEnt.Properties[propertyKey])
								{
									tempE = o.ToString();
								}
								TempUserObject.LUserDescription = tempE;
								break;
							case "description":
								foreach (System.Object o in resEnt.Properties[propertyKey])
								{
									tempE = o.ToString();
								}
								TempUserObject.LDescription = tempE;
								break;
							case "distinguishedname":
								foreach (System.Object o in resEnt.Properties[propertyKey])
								{
									tempE = o.ToString();
								}
								TempUserObject.LDistinguishedName = tempE;
								break;
							case "samaccountname":
								foreach (System.Object o in resEnt.Properties[propertyKey])
								{
									tempE = o.ToString();
								}
								// Lowercased here; FindUser and GetSidByName compare against this
								// value.
								TempUserObject.LAccountName = tempE.ToLower();
								break;
						}
					}
					// The domain is the string used to build the LDAP path, not a value read from
					// the entry.
					TempUserObject.LDomain = X1;
					// A user without an objectSid value has no key to add, and Add then throws,
					// which ends the loop.
					tempADUserList.Add(TempUserObject.LSID,TempUserObject);
				}
			}
			catch(System.Runtime.InteropServices.COMException st)
			{
				System.Console.Write(st.Message);
				return tempADUserList;
			}
			catch(Exception v)
			{
				System.Console.Write(v.Message);
				return tempADUserList;
			}
			return tempADUserList;
		}

		/// <summary>
		/// Same search scheme as GetADUserList, but for group objects; an empty domain here falls
		/// back to the machine name.
		/// </summary>
		private SortedList GetADGroupList(string X1)
		{
			SortedList tempADGroupList = new SortedList();
			if (X1 == "")
			{
				X1 = System.Environment.MachineName;
			}
			string X2;
			X2 = "LDAP://" + X1;
			DirectoryEntry entry = null;
			try
			{
				entry = new DirectoryEntry(X2);
			}
			catch
			{
				return tempADGroupList;
			}
			DirectorySearcher mySearcher = new DirectorySearcher(entry);
			TimeSpan T;
			try
			{
				T = new TimeSpan(0,0, 30);
				mySearcher.ClientTimeout = T;
			}
			catch
			{
				return tempADGroupList;
			}
			string Test = "(objectCategory=group)";
			mySearcher.Filter = Test;
			try
			{
				foreach (SearchResult resEnt in mySearcher.FindAll()) 
				{
					string m_name = resEnt.GetDirectoryEntry().Name;
					m_name = m_name.Remove(0,3);	//Das CN= wegwerfen
					GroupEntry TempGroupObject = new GroupEntry(m_name);
					DirectoryEntry r = resEnt.GetDirectoryEntry();
					// An adspath property, when present, replaces this path.
					TempGroupObject.LGroupAbsolutPath = r.Path;
					ResultPropertyCollection tempValueCollection = resEnt.Properties;
					foreach(string propertyKey in tempValueCollection.PropertyNames)
					{
						string tempE = "";
						switch(propertyKey.ToLower())
						{
							case "objectsid":
								byte[] tByte = null;
								foreach (System.Object o in resEnt.Properties[propertyKey])
								{
									tByte = (byte[])o;
								}
								TempGroupObject.LGroupSID = TheNewSID(tByte);
								break;
							// Member distinguished names; the linking step turns them into user
							// SIDs.
							case "member":
								foreach (System.Object o in resEnt.Properties[propertyKey])
								{
									TempGroupObject.GroupUser.Add(o.ToString());
								}
								break;
							case "adspath":
								foreach (System.Object o in resEnt.Properties[propertyKey])
								{
									tempE = o.ToString();
								}
								TempGroupObject.LGroupAbsolutPath = tempE;
								break;
							case "description":
								foreach (System.Object o in resEnt.Properties[propertyKey])
								{
									tempE = o.ToString();
								}
								TempGroupObject.LDescription = tempE;
								break;
							case "distinguishedname":
								foreach (System.Object o in resEnt.Properties[propertyKey])
								{
									tempE = o.ToString();
								}
								TempGroupObject.LDistinguishedName = tempE;
								break;
						}
					}
					tempADGroupList.Add(TempGroupObject.LGroupSID,TempGroupObject);
				}
			}
			catch(System.Runtime.InteropServices.COMException st)
			{
				System.Console.Write(st.Message);
				return tempADGroupList;
			}
			catch(Exception v)
			{
				System.Console.Write(v.Message);
				return tempADGroupList;
			}
			return tempADGroupList;
		}

		/// <summary>
		/// Runs two passes. The first maps each user's group distinguished names to group SIDs; the
		/// second maps each group's member distinguished names to user SIDs. A name with no match
		/// in the other table is dropped. Example: memberOf "CN=Staff,DC=x" becomes [the SID of the
		/// group whose LDistinguishedName is "CN=Staff,DC=x"].
		/// </summary>
		private void CreateUserToGroupRelationship()
		{
			ArrayList TempList1;
			ArrayList tempList2;
			for(int i1 = 0;i1 < UserTable.Count;i1++)
			{
				ArrayList tempUserList = new ArrayList();
				AccountInfo TempUserObject1 = (AccountInfo)UserTable.GetByIndex(i1);
				tempList2 = TempUserObject1.MemberOfGroup;
				for(int i2 = 0;i2 < tempList2.Count;i2++)
				{
					string TempNTDomainGroupName = (string)tempList2[i2];
					// Linear scan of every group for each name, so the cost grows as users times
					// memberships times groups.
					for(int i3 = 0;i3 < GroupTable.Count;i3++)
					{
						GroupEntry TempGroupObject2 = (GroupEntry)GroupTable.GetByIndex(i3);
						if(TempGroupObject2.LDistinguishedName == TempNTDomainGroupName)
						{
							tempUserList.Add(TempGroupObject2.LGroupSID);
							break;
						}
					}
				}
				// Replaces the list wholesale; SetByIndex keeps the SID key in place.
				TempUserObject1.MemberOfGroup = tempUserList;
				UserTable.SetByIndex(i1,TempUserObject1);
			}

			// Compares the users' LDistinguishedName, which the first pass leaves unchanged, so
			// running the passes in this order is sound.
			for(int i4 = 0;i4 < GroupTable.Count;i4++)
			{
				GroupEntry tempGroupObject1 = (GroupEntry)GroupTable.GetByIndex(i4);
				TempList1 = tempGroupObject1.GroupUser;
				ArrayList tempUserList1 = new ArrayList();
				for(int i5 = 0;i5 < TempList1.Count;i5++)
				{
					string TempNTDomainGroupName1 = (string)TempList1[i5];
					for(int i6 = 0;i6 < UserTable.Count;i6++)
					{
						AccountInfo TempUserObject2 = (AccountInfo)UserTable.GetByIndex(i6);
						if(TempUserObject2.LDistinguishedName == TempNTDomainGroupName1)
						{
							tempUserList1.Add(TempUserObject2.LSID);
							break;
						}
					}
				}
				tempGroupObject1.GroupUser = tempUserList1;
				GroupTable.SetByIndex(i4,tempGroupObject1);
			}
		}

		/// <summary>
		/// Lists local Win32_UserAccount instances from root\cimv2 on "." (this machine). Fields
		/// are mapped as read: Caption into LDistinguishedName, FullName into LUserDescription and
		/// Status into LUserAbsolutPath.
		/// </summary>
		private SortedList GetWMIUserList()
		{
			SortedList tempWMIUserList = new SortedList();
			string t1 = ".";

			ManagementClass mc = new ManagementClass("\\\\" + t1 + "\\root\\cimv2:" + "Win32_UserAccount");
			// No try block here: a failed query, a null property hit by a value-type cast or a
			// duplicate SID propagates to the constructor.
			foreach (ManagementObject o in mc.GetInstances())
			{
				string vName = (string)o.GetPropertyValue("Name");
				AccountInfo TempUserObject = new AccountInfo(vName);
				TempUserObject.LUserAccountType = System.Convert.ToUInt32(o.GetPropertyValue("AccountType"));
				TempUserObject.LDistinguishedName = (string)o.GetPropertyValue("Caption");
				TempUserObject.LDescription = (string)o.GetPropertyValue("Description");
				TempUserObject.LUserAccountIsDisabled = (bool)o.GetPropertyValue("Disabled");
				TempUserObject.LDomain = (string)o.GetPropertyValue("Domain");
				TempUserObject.LUserDescription = (string)o.GetPropertyValue("FullName");
				TempUserObject.LAccountCreationDate = (string)o.GetPropertyValue("InstallDate");
				TempUserObject.LUserAccountIsLocal = (bool)o.GetPropertyValue(@"LocalAccount");
				TempUserObject.LUserPasswordRequired = (bool)o.GetPropertyValue(@"PasswordRequired");
				TempUserObject.LUserChangePasswordAtNextLogon = (bool)o.GetPropertyValue(@"PasswordChangeable");
				TempUserObject.LUserPasswordNeverExpires = (bool)o.GetPropertyValue(@"PasswordExpires");
				TempUserObject.LSID = (string)o.GetPropertyValue(@"SID");
				TempUserObject.LSIDTypeP = (byte)o.GetPropertyValue(@"SIDType");
				TempUserObject.LUserAbsolutPath = (string)o.GetPropertyValue(@"Status");
				tempWMIUserList.Add(TempUserObject.LSID,TempUserObject);
			}
			return tempWMIUserList;
			}

		/// <summary>
		/// Lists local Win32_Group instances the same way, keyed by group SID.
		/// </summary>
		private SortedList GetWMIGroupList()
		{
			SortedList tempWMIGroupList = new SortedList();
			string t1 = ".";

			ManagementClass mc = new ManagementClass("\\\\" + t1 + "\\root\\cimv2:" + "Win32_Group");
			foreach (ManagementObject o in mc.GetInstances())
			{
				string vName = (string)o.GetPropertyValue("Name");
				GroupEntry TempGroupObject = new GroupEntry(vName);
				TempGroupObject.LDistinguishedName = (string)o.GetPropertyValue("Caption");
				TempGroupObject.LDescription = (string)o.GetPropertyValue("Description");
				TempGroupObject.LDomain = (string)o.GetPropertyValue("Domain");
				TempGroupObject.LAccountCreationDate = (string)o.GetPropertyValue("InstallDate");
				TempGroupObject.LGroupSID = (string)o.GetPropertyValue("SID");
				TempGroupObject.LSIDTypeP = (byte)o.GetPropertyValue("SIDType");
				TempGroupObject.LGroupAbsolutPath = (string)o.GetPropertyValue("Status");
				tempWMIGroupList.Add(TempGroupObject.LGroupSID,TempGroupObject);
			}
			return tempWMIGroupList;
		}

		/// <summary>
		/// Walks the Win32_GroupUser associations, parsing both object paths into domain and name,
		/// and records each membership on both sides.
		/// </summary>
		private void GetWMIGroupList_2()
		{
			string t1 = ".";
			//Ermittelt die user, in der Standard-Gruppe sind.
			ManagementClass mc = new ManagementClass("\\\\" + t1 + "\\root\\cimv2:" + "Win32_GroupUser");
			string tem1 = "";
			string GroupDomainName = "";
			string GroupName = "";
			string UserDomainName = "";
			string UserName = "";
		
			int pos;
			foreach (ManagementObject o in mc.GetInstances())
			{
				tem1 = (string)o.GetPropertyValue(@"GroupComponent");	//Welche Gruppe
				
				// Skips the nine characters of '.Domain="'. Example:
				// 'Win32_Group.Domain="HOST",Name="Users"' leaves 'HOST",Name="Users"', and the
				// text up to the first quote is "HOST".
				pos = tem1.IndexOf(".Domain=");	 //Den Domainnamen holen
				tem1 = tem1.Substring(pos + 9);
				pos = tem1.IndexOf("\"");
				GroupDomainName = tem1.Substring(0,pos);
				pos = tem1.IndexOf(",Name=");
				// Skips the seven characters of ',Name="'; in the example above this leaves
				// 'Users"', which gives "Users".
				tem1 = tem1.Substring(pos + 7);
				pos = tem1.IndexOf("\"");
				GroupName = tem1.Substring(0,pos);

				tem1 = (string)o.GetPropertyValue(@"PartComponent");	//Welcher User
				
				pos = tem1.IndexOf(".Domain=");
				tem1 = tem1.Substring(pos + 9);
				pos = tem1.IndexOf("\"");
				UserDomainName = tem1.Substring(0,pos);
				pos = tem1.IndexOf(",Name=");
				tem1 = tem1.Substring(pos + 7);
				pos = tem1.IndexOf("\"");
				UserName = tem1.Substring(0,pos);
				
				AccountInfo MyUserObject = new AccountInfo("");
				bool TrouveUser = false;
				int FoundUserIndex = 0;
				// TrouveUser stays true only when the loop stops on a match, and FoundUserIndex
				// then points at that entry; without a match it ends false.
				for(FoundUserIndex = 0; FoundUserIndex < UserTable.Count; FoundUserIndex++)
				{
					TrouveUser = true;
					MyUserObject = (AccountInfo)UserTable.GetByIndex(FoundUserIndex);
					if(MyUserObject.LDomain == UserDomainName && MyUserObject.LName == UserName)
					{
						break;	//gefunden
					}
					else
					{
						TrouveUser = false;
					}
				}

				GroupEntry TempGroupObject = new GroupEntry("");
				bool TrouveGroup = false;
				int FoundGroupIndex = 0;
				for(FoundGroupIndex = 0; FoundGroupIndex < GroupTable.Count; FoundGroupIndex++)
				{
					TrouveGroup = true;
					TempGroupObject = (GroupEntry)GroupTable.GetByIndex(FoundGroupIndex);
					if(TempGroupObject.LDomain == GroupDomainName && TempGroupObject.LGroupName == GroupName)
					{
						break;	//gefunden
					}
					else
					{
						TrouveGroup = false;
					}
				}

				// Links are added only when both sides were found, so memberships of accounts
				// outside the two tables are skipped.
				if(TrouveUser == true)
				{
					if(TrouveGroup == true)
					{
						MyUserObject.MemberOfGroup.Add(TempGroupObject.LGroupSID);
						UserTable.SetByIndex(FoundUserIndex,MyUserObject);

						TempGroupObject.GroupUser.Add(MyUserObject.LSID);
						GroupTable.SetByIndex(FoundGroupIndex,TempGroupObject);
					}
				}
			}
		}
		
		/// <summary>
		/// Linear scan by LSID; returns "" when no user matches.
		/// </summary>
		public string GetUserNameBySid(string SID)
		{
			for(int i1 = 0;i1 < UserTable.Count;i1++)
			{
				AccountInfo TempUserObject = (AccountInfo)UserTable.GetByIndex(i1);
				if(TempUserObject.LSID == SID)
				{
					return TempUserObject.LName;
				}
			}
			return "";
		}

		/// <summary>
		/// Exact, case-sensitive comparison of name and domain, unlike FindUser.
		/// </summary>
		public bool UserExists(string L_Name,string L_Domain)
		{
			for(int i = 0 ; i < UserTable.Count ; i++)
			{
				AccountInfo TempUser = (AccountInfo)UserTable.GetByIndex(i);
				if(TempUser.LName == L_Name && TempUser.LDomain == L_Domain)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Reads the mode from Settings at call time. AD mode matches LAccountName, and the WMI
		/// modes match LName, both ignoring case. Any other mode matches nothing. Callers test the
		/// returned LName for emptiness to detect a miss.
		/// </summary>
		public AccountInfo FindUser(string L_Name,string L_Domain)
		{
			int i =0;
			AccountInfo TempUser;
			for( i = 0 ; i < UserTable.Count ; i++)
			{
				TempUser = (AccountInfo)UserTable.GetByIndex(i);
				if(Settings.AccessControl.TheSystemMode == AccessMethod.ActiveDirectory && TempUser.LAccountName.ToLower() == L_Name.ToLower() && TempUser.LDomain.ToLower() == L_Domain.ToLower())
				{
					return TempUser;	//Gefunden
				}
				if(Settings.AccessControl.TheSystemMode == AccessMethod.WmiNt || Settings.AccessControl.TheSystemMode == AccessMethod.WmiNt1 || Settings.AccessControl.TheSystemMode == AccessMethod.WmiNt2)
				{
					if(TempUser.LName.ToLower() == L_Name.ToLower() && TempUser.LDomain.ToLower() == L_Domain.ToLower())
					{
						return TempUser;	//Gefunden
					}
				}
			}
			AccountInfo TempUserObject = new AccountInfo("");
			return TempUserObject;
		}

		/// <summary>
		/// Binary search on the SID key; on a miss, Found is false and a blank AccountInfo is
		/// returned.
		/// </summary>
		public AccountInfo FindUserByKey(string SID, out bool Found)
		{
			Found = true;
			int index = UserTable.IndexOfKey(SID);
			if(index > -1)
				return (AccountInfo)UserTable.GetByIndex(index);
			else
			{
				Found = false;
				return new AccountInfo("");
			}
		}

		/// <summary>
		/// Looks up a SID by name and domain; the name ignores case, while the domain is compared
		/// exactly.
		/// </summary>
		public string GetSidByName(string XName, string XDomain, AccessMethod X)
		{
			// Suche in den eigenen Listen
			string X1 ="";
			for( int i = 0 ; i < UserTable.Count ; i++)
			{
				AccountInfo TempUser = (AccountInfo)UserTable.GetByIndex(i);
				X1 = TempUser.LName.ToLower();
				if(X == AccessMethod.ActiveDirectory)
				{
					// In AD mode the already lowercased LAccountName is used, with any text up to
					// the last backslash removed; for example "corp\bob" becomes "bob".
					X1 = TempUser.LAccountName;
					int i1 = X1.LastIndexOf('\\');
					if(i1 > -1)
					{
						X1 = X1.Substring(i1+1);
					}
				}
				if(X1 == XName.ToLower() && TempUser.LDomain == XDomain)
					return TempUser.LSID;
			}

			return "";
		}

		/// <summary>
		/// Returns the encrypted payload of a new pending entry, or "" when UserTable is empty. The
		/// match test compares an AclResult built from the arguments with those same arguments, so
		/// no table entry is consulted.
		/// </summary>
		public string RequestLogon(string L_Name,string L_Domain,string L_UserPwd,string IP)
		{
			string tempLSID = "";
		
			int i;
			AclResult TempUserObject;
			for( i = 0 ; i < UserTable.Count ; i++)
			{
				TempUserObject = new AclResult(L_Name, L_Domain);
				if(TempUserObject.LUser == L_Name && TempUserObject.LDomain == L_Domain)
				{
					TempUserObject.LUserPassword = L_UserPwd;
					TempUserObject.LUserLoginExtra = IP;
					TempUserObject.LUserPass = true;
					TempUserObject.LTime = DateTime.Now;
					// The lock keeps the count passed into the payload equal to the position at
					// which the entry is then added, even with concurrent requests.
					lock(G10UserListPending)
					{
						tempLSID = TempUserObject.LogonTicket.BuildEncryptedPayload(L_UserPwd, IP, L_Name, G10UserListPending.Count);
						G10UserListPending.Add(TempUserObject);
					}
					return tempLSID;
				}
			}
			tempLSID = "";
			return tempLSID;
		}

		/// <summary>
		/// LChecksum must hold "name||index". For example, "bob||3" gives ValX "bob" and pending
		/// index 3, and text without "||" throws in Substring.
		/// </summary>
		public AclResult CompleteLogon(string L_Name, string L_Domain, string L_Pass,string LChecksum, string T)
		{
			int i3 = LChecksum.IndexOf("||");
			string ValX = LChecksum.Substring(0,i3);
			LChecksum = LChecksum.Substring(i3 + 2);
			int L_Count = Convert.ToInt32(LChecksum);
			AclResult LTemp;
			if(L_Count < G10UserListPending.Count)
			{	//das Passwort kommt mit dem Sitzungsschlüssel der loginid verschlüsselt
				byte[] symkey = Convert.FromBase64String(L_Pass);
				L_Pass = Encoding.Unicode.GetString(((AclResult)G10UserListPending[L_Count]).LogonTicket.sessionCipher.CreateDecryptor().TransformFinalBlock(symkey, 0, symkey.Length));
			}
			bool MatchIt = VerifyCredentials(L_Domain.ToUpper(),L_Name,L_Pass);
		
			// A session is created only when verification succeeds, the index is valid, FindUser
			// finds the account and ValX equals the name exactly.
			if(MatchIt == true && L_Count < G10UserListPending.Count )
			{
				AclResult TmpUser = (AclResult)G10UserListPending[L_Count];
				AccountInfo TempUser = FindUser(L_Name,L_Domain.ToUpper());
				if(TempUser.LName.Length > 0 && ValX == L_Name)
				{
					TmpUser.LSID = TempUser.LSID;
					TmpUser.LUserisNetwork = true;
					TmpUser.LUser = L_Name;
					TmpUser.LUserPass = false;
					// SortedList keys are ascending, so the last key is the largest; example: keys
					// 0, 1 and 4 give the new id 5.
					TmpUser.LUserGUID = SessionTable.Count == 0 ? 0 : (int)SessionTable.GetKey(SessionTable.Count - 1) + 1;
					TmpUser.LTime = DateTime.Now;
					TmpUser.LEnableCounter = T;
					SessionTable.Add(TmpUser.LUserGUID,TmpUser);
					return TmpUser;
				}
			}
			// Any failure returns an AclResult with empty name and domain.
			LTemp = new AclResult("","");
			return LTemp;
		}
		

		/// <summary>
		/// Removes a session only when the name matches exactly and the domain matches ignoring
		/// case; an unknown id returns false.
		/// </summary>
		public bool RemoveSession(int xs, string L_Name, string L_Domain)
		{
			int i = SessionTable.IndexOfKey(xs);
			if(i>-1)
			{
				AclResult TempU = (AclResult)SessionTable.GetByIndex(i);
				if(TempU.LUser == L_Name && TempU.LDomain.ToUpper() == L_Domain.ToUpper())
				{
					SessionTable.RemoveAt(i);
					return true;
				}
				return false;
			}
			return false;
		}


		/// <summary>
		/// L_Name is a SID key in UserTable. The trustee names to match are the user's name, its
		/// group names (all lowercased), "jeder" and "everyone". Each SID in MemberOfGroup must be
		/// a GroupTable key, or GetByIndex(-1) throws.
		/// </summary>
		public bool CheckAdAccess(string L_Name, AccessControlList a1)
		{
			ArrayList TempStringList = new ArrayList();
			bool DebugIt = false;
			string TempName = "";
		
			bool tempFoundUser = false;
			AccountInfo TempUserObject = FindUserByKey(L_Name, out tempFoundUser);
			if(tempFoundUser == false)
			{
				return false;
			}
			if(a1 == null)
			{
				return false;
			}
			TempStringList.Add(TempUserObject.LName.ToLower());
		
			int mt4;
			for(mt4 = 0;mt4 < TempUserObject.MemberOfGroup.Count;mt4++)
			{
				string SIDGROUP = (string)TempUserObject.MemberOfGroup[mt4];
				int IndexSIDGroup = GroupTable.IndexOfKey(SIDGROUP);
				GroupEntry tempGroupObject = (GroupEntry)GroupTable.GetByIndex(IndexSIDGroup);
				TempStringList.Add(tempGroupObject.LGroupName.ToLower());
			}
			TempStringList.Add("jeder");
			TempStringList.Add("everyone");

			IADsAccessControlEntry e;
			// ACEs are read in list order and the first one naming a listed trustee decides.
			// Example: [allow Staff, deny bob] for bob in Staff returns true at the first entry.
			foreach(System.Object o in (IADsAccessControlList)a1)
			{
				e = o as IADsAccessControlEntry;
				if(DebugIt == true)
				{
					Console.WriteLine("---------ADSI  Entry ------------------------");
					Console.WriteLine("Mask: " + e.AccessMask);
					Console.WriteLine("Trustee: " + e.Trustee);
					Console.WriteLine("Flags: " + e.AceFlags);
					Console.Write("Type: " + e.AceType);
				}
				TempName = e.Trustee;
				// Only the part after the last backslash is kept and lowercased; a trustee without
				// a backslash is compared as given.
				int i2 = TempName.LastIndexOf('\\');
				if(i2 > -1)
				{
					TempName = TempName.Substring(i2+1);
					TempName = TempName.ToLower();
				}

				if(e.AceType == 1)	//ADS_ACETYPE.ADS_ACETYPE_ACCESS_DENIED
				{
					if(TempStringList.IndexOf(TempName)>-1)
					{
						if(DebugIt == true)
						{
							Console.WriteLine("Habs Denied gefunden.");
							Console.WriteLine("---------AD 2 End  ------------------------");
						}
						return false;
					}
				}
				else
				{
					if(TempStringList.IndexOf(TempName)>-1)
					{
						if(DebugIt == true)
						{
							Console.WriteLine("Habs allowed gefunden.");
							Console.WriteLine("---------AD 2 End  ------------------------");
						}
						return true;
					}
				}
			}
			if(DebugIt == true)
			{
				Console.WriteLine("---------AD 2 End  ------------------------");
				Console.WriteLine(" Nichts gefunden also Denied");
			}
			return false;
		}

		/// <summary>
		/// IP is first looked up as a key. A 48-character hexadecimal result is resolved, with the
		/// SID of the session at index 0, into the target whose ACL is read. Any other result reads
		/// the ACL of IP directly.
		/// </summary>
		public bool CheckAccess(string L_Name, string IP, string X)
		{
			//Name ist eigentlich der SID-String
			bool TempX = false;
			object ac4 = null;
			string TempE = "";
			Settings.SearchIndexer.LookupKey(IP,out TempE);
			if(TempE.Length == 48)
			{
				string FoundPort = TempE;
				System.Globalization.NumberStyles aeb = System.Globalization.NumberStyles.HexNumber;
				System.Numerics.BigInteger TempNumPort;
				if(System.Numerics.BigInteger.TryParse(FoundPort.ToString(),aeb,null,out TempNumPort))
				{
					// Index 0 is the smallest session key, which is the starter's session while
					// key 0 remains.
					AclResult XUser = (AclResult)Settings.glbUserACLClass.SessionTable.GetByIndex(0);
					string xxSID = XUser.LSID;
					string randx = Settings.SearchIndexer.ResolveKey(xxSID, X,TempE);
					// A resolved value shorter than two characters means access is refused.
					if(randx.Length < 2)
					{
						ac4 = null;
						return false;
					}
						// A null list is not tested here, but both checks return false for null
						// anyway.
						ac4 = AccessControlHelper.GetAccessControlList(randx);
						TempX = CheckAccessObject(L_Name,ac4);
				}
				else
				{
					ac4 = AccessControlHelper.GetAccessControlList(IP);
					if(ac4 == null)
					{
						return false;
					}
					TempX = CheckAccessObject(L_Name,ac4);
				}
			}
			else
			{
				ac4 = AccessControlHelper.GetAccessControlList(IP);
				if(ac4 == null)
				{
					return false;
				}
				TempX =CheckAccessObject(L_Name,ac4);
			}
			return TempX;
		}

		/// <summary>
		/// Chooses the check by the mode stored at construction; e must be an AccessControlList in
		/// AD mode and a ManagementBaseObject array in the WMI modes, and any other mode returns
		/// false.
		/// </summary>
		public bool CheckAccessObject(string L_Name, System.Object e)
		{
			bool FRight = false;
			if(TheSystemMode == AccessMethod.ActiveDirectory)
			{
				AccessControlList e1 = (AccessControlList)e;
				FRight = CheckAdAccess(L_Name,e1);
				return FRight;
			}
			else
			{
				if(TheSystemMode == AccessMethod.WmiNt || TheSystemMode == AccessMethod.WmiNt1 || TheSystemMode == AccessMethod.WmiNt2)
				{
					ManagementBaseObject[] TempBase = (ManagementBaseObject[])e;
					FRight = CheckWmiAccess(L_Name,TempBase);
					return FRight;
				}
			}
			return FRight;
		}

		/// <summary>
		/// Same first-match scheme as CheckAdAccess, but the ACE's trustee SIDString is compared
		/// exactly against the user SID, the user's group SIDs and the world SID.
		/// </summary>
		public bool CheckWmiAccess(string L_Name, ManagementBaseObject[] e)
		{
			ArrayList ALstring = new ArrayList();
			bool DebugIt = false;
			string TempName = "";

			bool TrouveUser = false;
			AccountInfo TempUserObject = FindUserByKey(L_Name, out TrouveUser);
			if(TrouveUser == false)
			{
				return false;
			}
			if(e == null)
			{
				return false;
			}

			ALstring.Add(TempUserObject.LSID);

			for(int m1 = 0;m1 < TempUserObject.MemberOfGroup.Count;m1++)
			{
				ALstring.Add((string)TempUserObject.MemberOfGroup[m1]);
			}
			ALstring.Add("S-1-1-0");	//Alle, gilt auch für anonymous, Projektion auf Jeder

			if(DebugIt == true)
			{
				Console.WriteLine("---------WMI 2  ------------------------");
			}
			foreach(ManagementBaseObject o in e)
			{
				ManagementBaseObject temp1 = (ManagementBaseObject)o["Trustee"];
				if(DebugIt == true)
				{
					Console.WriteLine("-----------  Entry --------------");
					Console.WriteLine("Domain: " + Convert.ToString(temp1.Properties["Domain"].Value.ToString()));
					Console.WriteLine("Name: " + Convert.ToString(temp1.Properties["Name"].Value.ToString()));
					Console.WriteLine("Mask: {0:X} - Flags: {1} - Type: {2}",o["AccessMask"], o["AceFlags"], o["AceType"]);
				}
				// The SID string is what is matched; the name and domain appear only in the debug
				// output.
				TempName = TempName = temp1.Properties["SIDString"].Value.ToString();
				if(Convert.ToInt32(o["AceType"]) == 1)	//Denied
				{
					if(DebugIt == true)
					{
						Console.WriteLine("DENIED ACE TYPE");
						Console.WriteLine("Name: {0} - Domain: {1} - SID {2}\n", temp1.Properties["Name"].Value,
						temp1.Properties["Domain"].Value, temp1.Properties["SIDString"].Value);
						uint ggMask = ((uint)o["AccessMask"]);
						Console.Write("Mask:  Nummer: " + ggMask.ToString() );
						Console.WriteLine(Enum.Format(typeof(AccessRight), ggMask, "g"));
					}
					if(ALstring.IndexOf(TempName)>-1)
					{
						if(DebugIt == true)
						{
							Console.WriteLine("Habs Denied gefunden.");
							Console.WriteLine("---------WMI 2 End  ------------------------");
						}
						return false;
					}
				}
				else	//Allowed
				{
					if(DebugIt == true)
					{
						Console.WriteLine("ALLOWED ACE TYPE");
						Console.WriteLine("Name: {0} - Domain: {1} - SID {2}\n", temp1.Properties["Name"].Value,
							temp1.Properties["Domain"].Value, temp1.Properties["SIDString"].Value);
						uint ggMask1 = ((uint)o["AccessMask"]);
						Console.Write("Mask:  Nummer: " + ggMask1.ToString() );
						Console.WriteLine(Enum.Format(typeof(AccessRight), ggMask1, "g"));
					} 
					if(ALstring.IndexOf(TempName)>-1)
					{
						if(DebugIt == true)
						{
							Console.WriteLine("Habs allowed gefunden.");
							Console.WriteLine("---------WMI 2 End  ------------------------");
						}
						return true;
					}
				}
			}
			if(DebugIt == true)
			{
				Console.WriteLine("---------WMI 2 End  ------------------------");
				Console.WriteLine(" Nichts gefunden also Denied");
			}
			return false;
		}

		/// <summary>
		/// The session id must exist in SessionTable; a missing id makes IndexOfKey return -1 and
		/// GetByIndex throw. The session's SID then goes through the same checks as
		/// CheckAccessObject.
		/// </summary>
		public bool CheckSessionAccess(int sessionId, object e)
		{
			bool FRight = false;
			if(TheSystemMode == AccessMethod.ActiveDirectory)
			{
				AccessControlList e1 = (AccessControlList)e;
				int n = SessionTable.IndexOfKey(sessionId);
				AclResult TempUser = (AclResult)SessionTable.GetByIndex(n);
				FRight = CheckAdAccess(TempUser.LSID,e1);
			}
			if(TheSystemMode == AccessMethod.WmiNt || TheSystemMode == AccessMethod.WmiNt1 || TheSystemMode == AccessMethod.WmiNt2)
			{
				ManagementBaseObject[] temp = (ManagementBaseObject[])e;
				int n = SessionTable.IndexOfKey(sessionId);
				AclResult TempUser = (AclResult)SessionTable.GetByIndex(n);
				FRight = CheckWmiAccess(TempUser.LSID,temp);
			}
			return FRight;
		}

		/// <summary>
		/// Runs every 60 seconds and does nothing.
		/// </summary>
		private void Manage_Users_Tick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Verifies through the instance in Settings.glbUserACLClass, which must be set. AD and
		/// DirectEntry use an authenticated LDAP bind. WmiNt tries LogonWithToken first, needs
		/// flags of 0, and otherwise falls back to the WinNT bind. WmiNt1, WmiNt2 and other modes
		/// return false.
		/// </summary>
		public bool VerifyCredentials(string L_Domain, string L_Name, string L_Pass)
		{
			bool AA;
			if(TheSystemMode == AccessMethod.ActiveDirectory)
			{
				AccessControlManager T = Settings.glbUserACLClass;
				string Y1 = L_Domain;
				string Y2 = L_Name;
				string Y3 = L_Pass;
				bool Y4 = false;
				string Y5 = null;
				AA = T.VerifyAdBinding(Y1,Y2,Y3,Y4,out Y5,true);
				if(AA)
					return true;
				return false;
			}
			if(TheSystemMode == AccessMethod.WmiNt)
			{
				int _flags = 0;
				AccessControlManager R = Settings.glbUserACLClass;
				string r = L_Domain;
				string y = L_Name;
				string u = L_Pass;
				string iop5 = null;
				bool AS = R.TryLogonWmi(r,y,u,out iop5,out _flags);
				if(AS && _flags == 0 )
					return true;
				AccessControlManager RR = Settings.glbUserACLClass;
				string rr = L_Domain;
				string yy = L_Name;
				string uu = L_Pass;
				string iop51 = null;
				AS = RR.VerifyWinNtLogon(rr,yy,uu,out iop51);
				if(AS)
					return true;
				return false;
			}
			if(TheSystemMode == AccessMethod.DirectEntry)
			{
				AccessControlManager Y = Settings.glbUserACLClass;
				string X1 = L_Domain;
				string X2 = L_Name;
				string X3 = L_Pass;
				bool X4 = true;
				string rt4 = null;
				AA = Y.VerifyAdBinding(X1,X2,X3,X4,out rt4,true);
				if(AA)
				return true;
				return false;
			}

			return false;
		}

		public bool VerifyAdBinding(string LDAP, string L_Name, string L_Password, bool Reserved, out string E, bool AuthenticateOrNot)
		{
			string MyLDAP;
			MyLDAP = LDAP;
			string MyL_Name, MyL_Password;
			MyL_Name = L_Name;
			MyL_Password = L_Password;
			E = "";
			MyLDAP = "LDAP://" + MyLDAP;
			DirectoryEntry w = null;
			try
			{
				if(AuthenticateOrNot)
				{
					w = new DirectoryEntry(MyLDAP,MyL_Name,MyL_Password);
				}
				else
				{
					w = new DirectoryEntry(MyLDAP);
				}
			}
			catch(System.Runtime.InteropServices.COMException ERR)
			{
				System.Console.Write(ERR.Message);
				return false;
			}
			
			DirectorySearcher mySearcher = new DirectorySearcher(w);
			TimeSpan T;
			try
			{
				// 20 seconds, shorter than the 30 used when loading the tables.
				T = new TimeSpan(0,0, 20);
				mySearcher.ClientTimeout = T;
			}
			catch(Exception ERR)
			{
				System.Console.Write(ERR.Message);
				return false;
			}
			try
			{
				mySearcher.FindOne();
				return true;
			}
			catch(System.Runtime.InteropServices.COMException ERR)
			{
				System.Console.Write(ERR.Message);
				return false;
			}
			catch(Exception ERR)
			{
				System.Console.Write(ERR.Message);
				return false;
			}
		}
	
		/// <summary>
		/// Wraps LogonWithToken; _flags starts at -1, and an exception is shown in a message box
		/// and returns false.
		/// </summary>
		public bool TryLogonWmi(string L_Domain, string L_Name, string L_Pass, out string E, out int _flags)
		{
			E = "";
			bool F = false;
			_flags = -1;
			try
			{
				F = LogonWithToken(L_Name,L_Domain, L_Pass, out _flags);
			}
			catch(Exception E1)
			{
				E = E + "Exception: " + E1.Message + " \n";
				MessageBox.Show("Fehler:" + E);
			}

			return F;
		}

		/// <summary>
		/// An empty password is refused at once. Otherwise a WinNT bind is made with the given
		/// credentials, and reading the entry's properties forces that bind. Selected COM error
		/// codes lead to a LogonUser fallback or to a message in E.
		/// </summary>
		public bool VerifyWinNtLogon(string L_Domain, string L_Name, string L_Pass, out string E)
		{
			E = "";
			L_Domain = L_Domain.ToUpper();
			if(L_Pass.Length < 1)
			{
				return false;
			}
			System.DirectoryServices.AuthenticationTypes at4 = System.DirectoryServices.AuthenticationTypes.ReadonlyServer;
			string LDomain = "WinNT://" + L_Domain;
			bool WZ3;
			bool W1Exist;
			using(DirectoryEntry entry = new DirectoryEntry(LDomain,L_Name,L_Pass,at4))
			{
				try
				{
					string name = entry.Name;
					object nativeObject = entry.NativeObject;
					Guid guuidd = entry.Guid;
					string nativeGuid = entry.NativeGuid;
					WZ3 = true;
				}
				catch(System.Runtime.InteropServices.COMException e1)
				{
					if(e1.ErrorCode == (-2147023570))
					{				//Login failure: unknown user name or bad password
						E = e1.Message;
						E = "No login possible!\nPlease check your loginname, password and domain.";
						WZ3 = false;
					}
					else
					{
						if(e1.ErrorCode == (-2147023511))
						{	//Could not find domain controller for this domain
							int _flags = -1;
							// The fallback accepts only a user present in UserTable (exact
							// comparison) for whom LogonWithToken also succeeds.
							W1Exist = UserExists(L_Name,L_Domain) && LogonWithToken(L_Name, L_Domain, L_Pass, out _flags);
							if(W1Exist)
							{
								WZ3 = true;
							}
							else
							{
								E = "No login possible!\nPlease check your loginname, password and domain.";
								// The second assignment replaces the first, so E carries the COM
								// message, the code and the result.
								E = e1.Message + "\n" + e1.ErrorCode + "\nuser vorhanden : " + W1Exist;
								WZ3 = false;
							}
						}
						else
						{
							if(e1.ErrorCode == (-2147023677))
							{	//The referenced account is currently locked out and may not be logged on to.
								int _flags = -1;
								// A token logon that succeeds with flags of 0 still counts as
								// success.
								WZ3 = LogonWithToken(L_Name, L_Domain, L_Pass, out _flags);
								if(WZ3 && _flags == 0)
								{
									WZ3 = true;
								}
								else
								{
									E = "No login possible!\nPlease check your loginname, password and domain.";
									E = e1.Message + "\n" + e1.ErrorCode + "\nuser vorhanden : " + WZ3;
									WZ3 = false;
								}
							}
							else
							{
								if(e1.ErrorCode == (-2147467259))
								{											// Fehler de record 80004005 E_FAIL
									E = "No login possible!\nPlease check your domain.";
									WZ3 = false;
								}
								else
								{
									E = "Unknown error!\n" + e1.Message + "\n" + e1.ErrorCode;
									WZ3 = false;
								}
							}
						}
					}
				}
				catch(Exception e1)
				{
					E = e1.Message;
					WZ3 = false;
				}
				finally
				{
					// Closes the entry whatever the outcome; the enclosing using block then
					// disposes it.
					entry.Close();
				}
			}
			return WZ3;
		}

		/// <summary>
		/// Checks credentials with LogonUser and returns the Win32 error code in g on failure, or
		/// 9999 for any other exception. The token is only a proof of success and is closed in
		/// finally. An empty domain means this machine.
		/// </summary>
		public bool LogonWithToken(string userName, string domain, string e, out int g)
		{
			g = 0;
			IntPtr s = new System.IntPtr(0);

			s = IntPtr.Zero;

			if(domain == "")
			{
				domain = System.Environment.MachineName.ToUpper();
			}
			try
			{
				int L = -1;
				// The domain is uppercased and compared with the machine name as returned, so this
				// machine gets the interactive logon and every other domain the network logon.
				if(System.Environment.MachineName == domain.ToUpper())
				{	//Der lokale Rechner = LOGON32_LOGON_INTERACTIVE
					L = LOGON32_LOGON_INTERACTIVE;
				}
				else
				{	//Domain-User (Domain,User & Password von aussen kommend) = LOGON32_LOGON_NETWORK
					L = LOGON32_LOGON_NETWORK;
				}
			
				bool t = false;
				try
				{
					t = LogonUser(userName, domain, e, L, LOGON32_PROVIDER_DEFAULT, ref s);
				}
				catch(DllNotFoundException)
				{	//ohne advapi32 (Mono): das Passwort prüft das Kontenverzeichnis, die Werte als WQL-Strings maskiert
					// Succeeds when at least one enabled account matches name, domain and
					// password.
					t = new ManagementObjectSearcher("select * from Win32_UserAccount where Name='" + WqlString(userName) + "' and Domain='" + WqlString(domain) + "' and Password='" + WqlString(e) + "' and Disabled='False'").Get().Count > 0;
				}

				if(!t)
				{
					// Read right after the failing call, because SetLastError=true keeps the code
					// only until the next failing call.
					int ret = Marshal.GetLastWin32Error();
					g = ret;
					return false;
				}
			}
			catch
			{
				g = 9999;
				return false;
			}
			finally
			{
				// Zero means LogonUser returned no token, so there is nothing to close.
				if (s != IntPtr.Zero)
				{
					CloseHandle(s);
				}
			}
			return true;
		}

		/// <summary>
		/// Backslashes are doubled before quotes are escaped; in the reverse order the backslash
		/// added before a quote would be doubled too. Example: O'Brien becomes O\'Brien, and a\b
		/// becomes a\\b.
		/// </summary>
		private static string WqlString(string value)
		{
			return value.Replace("\\", "\\\\").Replace("'", "\\'");
		}
	}

}
