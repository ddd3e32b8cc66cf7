using System;
using System.Collections;
using BrameRia.Connection;

namespace DalbeLia.SearchServer.ACEStructControl
{
	/// <summary>
	/// Ein Benutzerkonto aus dem Active Directory oder aus WMI (Win32_UserAccount), Schlüssel in UserTable ist LSID.
	/// </summary>
	public class AccountInfo
	{
		public string LName = "";
		public string LAccountName = "";			//sAMAccountName (AD)
		public string LDomain = "";
		public string LSID = "";
		public byte LSIDTypeP = 0;
		public string LDescription = "";
		public string LUserDescription = "";		//Anzeigename / FullName
		public string LDistinguishedName = "";		//AD: distinguishedName, WMI: Caption
		public string LUserAbsolutPath = "";		//AD: ADsPath, WMI: Status
		public string LAccountCreationDate = "";
		public uint LUserAccountType = 0;
		public bool LUserAccountIsDisabled = false;
		public bool LUserAccountIsLocal = false;
		public bool LUserPasswordRequired = false;
		public bool LUserChangePasswordAtNextLogon = false;
		public bool LUserPasswordNeverExpires = false;
		public ArrayList MemberOfGroup = new ArrayList();	//SIDs der Gruppen (AD zuerst die distinguishedNames)

		public AccountInfo(string L_Name)
		{
			LName = L_Name;
		}
	}

	/// <summary>
	/// Eine Gruppe aus dem Active Directory oder aus WMI (Win32_Group), Schlüssel in GroupTable ist LGroupSID.
	/// </summary>
	public class GroupEntry
	{
		public string LGroupName = "";
		public string LGroupSID = "";
		public string LDomain = "";
		public byte LSIDTypeP = 0;
		public string LDescription = "";
		public string LDistinguishedName = "";		//AD: distinguishedName, WMI: Caption
		public string LGroupAbsolutPath = "";		//AD: ADsPath, WMI: Status
		public string LAccountCreationDate = "";
		public ArrayList GroupUser = new ArrayList();	//SIDs der Mitglieder (AD zuerst die distinguishedNames)

		public GroupEntry(string L_GroupName)
		{
			LGroupName = L_GroupName;
		}
	}

	/// <summary>
	/// Eine Anmeldung am Server: wartend (G10UserListPending, mit dem Schlüsselpaket LogonTicket für loginid)
	/// oder als Sitzung in SessionTable unter LUserGUID.
	/// </summary>
	public class AclResult
	{
		public string LUser = "";
		public string LDomain = "";
		public string LSID = "";
		public int LUserGUID = -1;
		public bool LUserisNetwork = false;
		public bool LUserPass = false;
		public string LUserPassword = "";		//bei loginid: der öffentliche Schlüssel des Clients
		public string LUserLoginExtra = "";		//bei loginid: dessen Exponent
		public DateTime LTime = DateTime.Now;
		public string LEnableCounter = "";
		public KeyPackager LogonTicket = new KeyPackager();

		public AclResult(string L_Name, string L_Domain)
		{
			LUser = L_Name;
			LDomain = L_Domain;
		}
	}
}
