using System.Collections;
using Microsoft.Win32;

using System;

namespace DalbeLia.SearchServer.ACEStructControl
{
    /// <summary>
    /// ValueType is -1 when the value was neither read as a string nor as binary, 0 for a string
    /// and 1 for binary.
    /// </summary>
    public struct RegistryValue
    {
        public string Name;
        public int ValueType;
        public string StringValue;
        public byte[] BinaryValue;
        public RegistryValue(string Name)
        {
            this.Name = Name;// value Name
            ValueType = -1;// type of registry value, -1 until read
            StringValue = "";// for unicode type
            BinaryValue = new byte[0];// for binary type
        }
    }

    /// <summary>
    /// Reads keys under HKEY_LOCAL_MACHINE unless BaseRegistryKey is set, and that change applies
    /// to every later call.
    /// </summary>
    public class RegistryReader
    {
        bool isOpen;
        string registryPath;
        RegistryKey baseRegistryKey;
        public RegistryReader()
        {
            isOpen = false;
            registryPath = @"SOFTWARE\BrameRia\";
            baseRegistryKey = Registry.LocalMachine;
        }
        /// <summary>
        /// Fetch sub registry key names given a base registry key
        /// </summary>
        /// <param name="baseKeyString">Name of the registry key whose sub keys needs to be fetched</param>
        /// <returns>an arraylist with sub registry key names</returns>
        /// <exception cref="System.NullReferenceException">baseKeyString can't be null</exception>
        /// <exception cref="System.Security.SecurityException">User doesn't have the permissions required to view the registry key</exception>
        public ArrayList ListSubKeyNames(string baseKeyString)
        {
            ArrayList returnList = new ArrayList();
            RegistryKey BaseKey = baseRegistryKey;
            // OpenSubKey opens the key read-only. If the key is missing, an empty list is returned
            // rather than null.
            RegistryKey OpenedKey = BaseKey.OpenSubKey(baseKeyString);
            if (OpenedKey == null)
            {
                return returnList;
            }
            string[] sSubKeys = OpenedKey.GetSubKeyNames();
            for (int i = 0; i < sSubKeys.Length; i++)
            {
                returnList.Add(sSubKeys[i]);
            }
            return returnList;
        }
        /// <summary>
        /// Fetch value names and value types from a given base registry key
        /// </summary>
        /// <param name="baseKeyString">Name of the registry key whose values needs to be fetched</param> 
        /// <returns>arraylist of structures containing value names and types</returns>
        public ArrayList ReadRegistryValues(string baseKeyString)
        {
            ArrayList returnList = new ArrayList();
            RegistryKey BaseKey = baseRegistryKey;
            RegistryKey OpenedKey = BaseKey.OpenSubKey(baseKeyString);
            if (OpenedKey == null)
            {
                return returnList;
            }
            string[] sValueNames = OpenedKey.GetValueNames();
            for (int i = 0; i < sValueNames.Length; i++)
            {
                RegistryValue ra = new RegistryValue(sValueNames[i]);
                try
                {
                    // The cast throws for values that aren't strings, such as DWORD, binary or
                    // multi-string values, so the catch handles them. A value that reads as null
                    // still counts as a string.
                    ra.StringValue = (string)OpenedKey.GetValue(sValueNames[i]);
                    ra.ValueType = 0;//string value
                }
                catch
                {
                    byte[] byteSource = new byte[1024];
                    // Only byte arrays are kept. Other types leave ValueType at -1 and BinaryValue
                    // empty, but the entry is still added.
                    byteSource = OpenedKey.GetValue(sValueNames[i]) as byte[];
                    if (byteSource != null)
                    {
                        ra.BinaryValue = byteSource;
                        ra.ValueType = 1;//binary value
                    }
                }
                returnList.Add(ra);
            }
            return returnList;
        }
        /// <summary>
        /// Get value names for a given base key
        /// </summary>
        /// <param name="baseKeyString"></param>
        /// <returns>array list of value names</returns>
        public ArrayList ListValueNames(string baseKeyString)
        {
            ArrayList returnList = new ArrayList();
            RegistryKey BaseKey = baseRegistryKey;
            RegistryKey OpenedKey = BaseKey.OpenSubKey(baseKeyString);
            if (OpenedKey == null)
            {
                return returnList;
            }
            string[] sValueNames = OpenedKey.GetValueNames();
            for (int i = 0; i < sValueNames.Length; i++)
            {
                returnList.Add(sValueNames[i]);
            }
            return returnList;
        }
        public RegistryKey BaseRegistryKey { set { baseRegistryKey = value; } }
    }
}
