using System;
using System.Collections;

namespace DalbeLia.SearchServer.ACEStructControl
{
	/// <summary>
	/// Wo die Konten liegen und wie Anmeldung und Dateirechte geprüft werden (Settings.AccessControl.TheSystemMode).
	/// </summary>
	public enum AccessMethod
	{
		Unknwown,
		ActiveDirectory,
		WmiNt,
		WmiNt1,
		WmiNt2,
		DirectEntry
	}

	/// <summary>
	/// Art des Outlook-Profils eines Benutzers (Registry ...\Windows Messaging Subsystem\Profiles).
	/// </summary>
	public enum OutlookProfileKind
	{
		None,
		InternetSettings,
		InternetSettingsLegacy,
		OutlookProfile
	}

	/// <summary>
	/// Die Rechte in der AccessMask eines ACE (Dateien).
	/// </summary>
	[Flags]
	public enum AccessRight : uint
	{
		ReadData = 0x1,
		WriteData = 0x2,
		AppendData = 0x4,
		ReadEa = 0x8,
		WriteEa = 0x10,
		Execute = 0x20,
		DeleteChild = 0x40,
		ReadAttributes = 0x80,
		WriteAttributes = 0x100,
		Delete = 0x10000,
		ReadControl = 0x20000,
		WriteDac = 0x40000,
		WriteOwner = 0x80000,
		Synchronize = 0x100000
	}

	/// <summary>
	/// Prüft beim Start des Servers das System: Rechner in einer Domäne = Active Directory, sonst die lokalen
	/// Konten über WMI; dazu das Outlook-Profil des Server-Benutzers. SystemReport ist der Bericht darüber.
	/// </summary>
	public class AccessControlEntries
	{
		public AccessMethod TheSystemMode = AccessMethod.WmiNt;
		public OutlookProfileKind TheServerMode = OutlookProfileKind.None;
		public string SystemReport = "";

		public AccessControlEntries()
		{
			if(Environment.UserDomainName.ToUpper() != Environment.MachineName.ToUpper())
			{
				TheSystemMode = AccessMethod.ActiveDirectory;
			}
			RegistryReader registry = new RegistryReader();
			registry.BaseRegistryKey = Microsoft.Win32.Registry.CurrentUser;
			string keyPath = @"Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles\";
			if(registry.ListSubKeyNames(keyPath + "Microsoft Outlook Internet Settings").Count > 0)
			{
				TheServerMode = OutlookProfileKind.InternetSettings;
			}
			else if(registry.ListSubKeyNames(keyPath + "Outlook").Count > 0)
			{
				TheServerMode = OutlookProfileKind.OutlookProfile;
			}

			SystemReport = "===============================================\n";
			SystemReport += "System check:\n";
			SystemReport += "===============================================\n";
			SystemReport += "Computer: " + Environment.MachineName + "\n";
			SystemReport += "Domain: " + Environment.UserDomainName + "\n";
			SystemReport += "User: " + Environment.UserName + "\n";
			SystemReport += "Access method: " + TheSystemMode.ToString() + "\n";
			SystemReport += "Outlook profile: " + TheServerMode.ToString() + "\n\n";
		}
	}
}
