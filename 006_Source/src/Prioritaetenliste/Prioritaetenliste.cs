/*
 * Keeps two two-level SortedList stores of PrioEntry values and persists them in one binary file
 * beside the executable. The outer key is the lowercased CRM_Alias and Objekt joined by "||" in
 * normal mode, or the lowercased Objekt alone when hideMode is true. The inner key is the int
 * Handle in normal mode, or the string Unique_ID in hideMode. The constructor loads both lists and
 * Save writes them back in the same order. The two Add methods first remove the entry from the
 * other list, so an entry moves between the lists.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Data.SqlClient;
using System.Collections;
using System.IO;

using Microsoft.Win32;

/*	
* \brief Funktionen für die Prioritätenliste, also der neuen Abfrage, wer alles gesehen hat
* \file Prioritaetenliste.cs
*/	

namespace BrameRia.RedDog.PrioList
{
	public class PriorityStore
	{
		
		public PriorityStore()
		{
			_sl_PriosViewed = new SortedList();
			_sl_PriosForView = new SortedList();	
			// Loading runs after both fields are set, so a missing or unreadable file still leaves
			// two usable empty lists.
			_readTable();
		}
		
		/// <summary>
		/// Outer key maps to an inner SortedList of PrioEntry values; this is the list that
		/// AddGlobalEntry fills and that FindOwner reports as -1.
		/// </summary>
		private SortedList _sl_PriosViewed;
		/// <summary>
		/// Same shape as _sl_PriosViewed; AddUserEntry fills this list, and FindOwner reports it as
		/// 1 and checks it first.
		/// </summary>
		private SortedList _sl_PriosForView;
		
		/// <summary>
		/// Replaces the whole file on every call; the file name is the product name plus ".prl" in
		/// the startup folder.
		/// </summary>
		public void Save()
		{
			// Wortendung
			string Endung = ".prl";
			
			// Exe-Dateiordner
			string filename = Application.StartupPath + "\\" +  Application.ProductName+Endung;
			
			if (File.Exists(filename))
			{
				
				File.Delete(filename);
			}
			
			//Exe-Dateiordner
				Stream stream = File.Create(filename);
				
			    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bformatter = new                     
			    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			    // The order matters: _readTable deserializes the viewed list first and the
			    // for-view list second from the same stream.
			    bformatter.Serialize(stream, _sl_PriosViewed);
			    bformatter.Serialize(stream, _sl_PriosForView);
			    stream.Close();
		}
		
		/// <summary>
		/// Only acts when the file exists; failures in OpenRead are not caught and reach the
		/// constructor's caller.
		/// </summary>
		private void _readTable()
		{
			string Endung = ".prl";
			
			// Exe-Dateiordner
			string filename = Application.StartupPath + "\\"  + Application.ProductName+Endung;
			
			
			if (File.Exists(filename))
			{
				
				Stream stream = File.OpenRead(filename);
				
				System.Runtime.Serialization.StreamingContext context = new StreamingContext(StreamingContextStates.All);
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf2 = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter(null, context);
				// The binder below decides which type names in the stream may be turned into
				// types.
				bf2.Binder = new PrioBinder();

				// If the first Deserialize fails, both lists stay empty. If only the second one
				// fails, the viewed list is loaded and the for-view list stays empty.
				try
				{ 
					_sl_PriosViewed = (SortedList)bf2.Deserialize(stream);
					_sl_PriosForView = (SortedList)bf2.Deserialize(stream);
				}

				catch(Exception ex)
				{
						Console.WriteLine("Struct not loadable.\n"+ex.Message);
				}
				
				
				// The stream is closed after the catch, so it is also closed when deserialization
				// fails.
				stream.Close();

			}
		}
		
		// Lässt beim Einlesen nur die Typen der Listen zu
		private sealed class PrioBinder : SerializationBinder
		{
			/// <summary>
			/// Compares only simple assembly names, so a version or culture in the stream does not
			/// affect the match.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				string asmName = new System.Reflection.AssemblyName(assemblyName).Name;
				
				if (asmName == typeof(PrioEntry).Assembly.GetName().Name && typeName == typeof(PrioEntry).FullName)
				{
					return typeof(PrioEntry);
				}
				// Beyond PrioEntry, only SortedList, Comparer and System.Globalization types are
				// resolved, and only from the assembly that holds SortedList; any other name
				// throws and so aborts _readTable's load.
				if (asmName == typeof(SortedList).Assembly.GetName().Name &&
					(typeName == "System.Collections.SortedList" || typeName == "System.Collections.Comparer" || typeName.StartsWith("System.Globalization.")))
				{
					return typeof(SortedList).Assembly.GetType(typeName);
				}
				throw new SerializationException("Type not allowed: " + typeName);
			}
		}
		
		/// <summary>
		/// Returns the stored inner list itself, not a copy, so changes made by the caller go into
		/// the store and are written by the next Save. Returns null when the key is absent. In
		/// normal mode both strings must be non-null, because ToLower is called on them.
		/// </summary>
		public SortedList GetGlobalList(string CRM_Alias, string Objekt, bool hideMode)
		{

			SortedList sl = null;

			if (hideMode == false)
			{
				// Example: alias "Sales" and object "Order" give the key "sales||order".
				string a = CRM_Alias.ToLower()+"||"+Objekt.ToLower();
			
				int st = _sl_PriosViewed.IndexOfKey(a);
			
				if (st > -1)
				{
					sl = (SortedList)_sl_PriosViewed.GetByIndex(st);
				}
			}else
			{	
				// In hideMode the alias is ignored, so every alias shares one entry per object.
				string s = Objekt.ToLower();

				int st = _sl_PriosViewed.IndexOfKey(s);
				
				if (st > -1)
				{
					sl = (SortedList)_sl_PriosViewed.GetByIndex(st);
				}
				
			}
			
			return sl;
		}
		
		/// <summary>
		/// Works like GetGlobalList, but reads _sl_PriosForView.
		/// </summary>
		public SortedList GetUserList(string CRM_Alias, string Objekt, bool hideMode)
		{
			
			SortedList sl = null;
			
			if (hideMode == false)
			{
				string a = CRM_Alias.ToLower()+"||"+Objekt.ToLower();
			
			
				int st = _sl_PriosForView.IndexOfKey(a);
				if (st > -1)
				{
					sl = (SortedList)_sl_PriosForView.GetByIndex(st);
				}
			}else
			{
				string s = Objekt.ToLower();
				
				int st = _sl_PriosForView.IndexOfKey(s);
				if (st > -1)
				{
					sl = (SortedList)_sl_PriosForView.GetByIndex(st);
				}
			}
			return sl;
		}
		
		/// <summary>
		/// Returns 1 if the handle, or the Unique_ID in hideMode, is in the for-view list, -1 if it
		/// is in the viewed list, and 0 if it is in neither. Because the for-view list is checked
		/// first, an entry present in both lists gives 1.
		/// </summary>
		public int FindOwner(string CRM_Alias, string Objekt, int Handle, string Unique_ID, bool hideMode)
		{
			
			if (hideMode == false)
			{
				string _Key = CRM_Alias.ToLower()+"||"+Objekt.ToLower();
				int _st = _sl_PriosForView.IndexOfKey(_Key);
				
				if (_st > -1)
				{
					SortedList _slt = (SortedList)_sl_PriosForView.GetByIndex(_st);
					int _hdnr = _slt.IndexOfKey(Handle);
					if (_hdnr > -1) {return 1;}
				}
				
				_st = _sl_PriosViewed.IndexOfKey(_Key);
				
				if (_st > -1)
				{
					SortedList _slt = (SortedList)_sl_PriosViewed.GetByIndex(_st);
					int _hdnr = _slt.IndexOfKey(Handle);
					if (_hdnr > -1) {return -1;}
				}
			} else
			{
				string _Key = Objekt.ToLower();
				int _st = _sl_PriosForView.IndexOfKey(_Key);
				
				if (_st > -1)
				{
					SortedList _slt = (SortedList)_sl_PriosForView.GetByIndex(_st);
					int _hdnr = _slt.IndexOfKey(Unique_ID);
					if (_hdnr > -1) {return 1;}
				}
				
				_st = _sl_PriosViewed.IndexOfKey(_Key);
				
				if (_st > -1)
				{
					SortedList _slt = (SortedList)_sl_PriosViewed.GetByIndex(_st);
					int _hdnr = _slt.IndexOfKey(Unique_ID);
					if (_hdnr > -1) {return -1;}
				}
				
			}
			return 0;
		}

		/// <summary>
		/// Moves an entry into the for-view list. It returns false when that inner key already
		/// exists, and true after inserting, creating the inner list for a new outer key.
		/// </summary>
		public bool AddUserEntry(string CRM_Alias, string Objekt, int Handle, PrioEntry PS, string _User, string Unique_ID, bool hideMode, string Template)
		{

			if (hideMode == false)
			{
				string _Key = CRM_Alias.ToLower()+"||"+Objekt.ToLower();
				// This removal happens before the duplicate check, so a false result can still
				// have removed the entry from the viewed list.
				this.RemoveGlobalEntry(CRM_Alias, Objekt, Handle, _User, Unique_ID, hideMode);
				int _st = _sl_PriosForView.IndexOfKey(_Key);
				
				if (_st > -1)
				{
					SortedList _slt = (SortedList)_sl_PriosForView.GetByIndex(_st);
					int _hdnr = _slt.IndexOfKey(Handle);
					if (_hdnr > -1) {return false;}
					// PrioEntry is a struct, so a boxed copy is stored; later changes to the
					// caller's PS do not reach the store.
					_slt.Add(Handle, PS);
					_sl_PriosForView.SetByIndex(_st, _slt);
					return true;
				}
				SortedList _sl = new SortedList();
				_sl.Add(Handle, PS);
				_sl_PriosForView.Add(_Key, _sl);

				return true;				
			} else
			{
				string _Key = Objekt.ToLower();
				this.RemoveGlobalEntry(CRM_Alias, Objekt, Handle, _User, Unique_ID, hideMode);
				int _st = _sl_PriosForView.IndexOfKey(_Key);
				
				if (_st > -1)
				{
					SortedList _slt = (SortedList)_sl_PriosForView.GetByIndex(_st);
					int _hdnr = _slt.IndexOfKey(Unique_ID);
					if (_hdnr > -1) {return false;}
					_slt.Add(Unique_ID, PS);
					_sl_PriosForView.SetByIndex(_st, _slt);
					return true;
				}
				SortedList _sl = new SortedList();
				_sl.Add(Unique_ID, PS);
				_sl_PriosForView.Add(_Key, _sl);

				return true;
			}
		}

		/// <summary>
		/// Mirror of AddUserEntry: removes the entry from the for-view list, then adds it to the
		/// viewed list, returning false if the inner key is already there.
		/// </summary>
		public bool AddGlobalEntry(string CRM_Alias, string Objekt, int Handle, PrioEntry PS, string _User, string Unique_ID, bool hideMode, string Template)
		{
			if (hideMode == false)
			{
				string _Key = CRM_Alias.ToLower()+"||"+Objekt.ToLower();
				this.RemoveUserEntry(CRM_Alias, Objekt, Handle, _User, Unique_ID, hideMode);
				int _st = _sl_PriosViewed.IndexOfKey(_Key);
				
				if (_st > -1)
				{
					SortedList _slt = (SortedList)_sl_PriosViewed.GetByIndex(_st);
					int _hdnr = _slt.IndexOfKey(Handle);
					if (_hdnr > -1) {return false;}
					_slt.Add(Handle, PS);
					_sl_PriosViewed.SetByIndex(_st, _slt);
					return true;
				}
				SortedList _sl = new SortedList();
				_sl.Add(Handle, PS);
				_sl_PriosViewed.Add(_Key, _sl);

				return true;								
			} else
			{
				string _Key = Objekt.ToLower();
				this.RemoveUserEntry(CRM_Alias, Objekt, Handle, _User, Unique_ID, hideMode);
				int _st = _sl_PriosViewed.IndexOfKey(_Key);
				
				if (_st > -1)
				{
					SortedList _slt = (SortedList)_sl_PriosViewed.GetByIndex(_st);
					int _hdnr = _slt.IndexOfKey(Unique_ID);
					if (_hdnr > -1) {return false;}
					_slt.Add(Unique_ID, PS);
					_sl_PriosViewed.SetByIndex(_st, _slt);
					return true;
				}
				SortedList _sl = new SortedList();
				_sl.Add(Unique_ID, PS);
				_sl_PriosViewed.Add(_Key, _sl);

				return true;
			}



		}



		/// <summary>
		/// Tries the viewed list first and returns on the first removal, so an entry present in
		/// both lists is only removed from the viewed one. Returns false if nothing matched.
		/// </summary>
		public bool RemoveEntry(string CRM_Alias, string Objekt, int Handle, bool hideMode, string Unique_ID)
		{	
			if (hideMode == false)
			{
				string _Key = CRM_Alias.ToLower()+"||"+Objekt.ToLower();
				int _st = _sl_PriosViewed.IndexOfKey(_Key);
				
				if (_st > -1)
				{
					SortedList _slt = (SortedList)_sl_PriosViewed.GetByIndex(_st);
					int _hdnr = _slt.IndexOfKey(Handle);
					if (_hdnr > -1)
					{
						_slt.RemoveAt(_hdnr);
						_sl_PriosViewed.SetByIndex(_st, _slt);
						return true;			
					}
				}
				_st = _sl_PriosForView.IndexOfKey(_Key);
				if (_st > -1)
				{
					SortedList _slt = (SortedList)_sl_PriosForView.GetByIndex(_st);
					int _hdnr = _slt.IndexOfKey(Handle);
					if (_hdnr > -1)
					{
						_slt.RemoveAt(_hdnr);
						_sl_PriosForView.SetByIndex(_st, _slt);
						return true;
					}
				}
			} else
			{
				// Unique_ID
				string _Key = Objekt.ToLower();
				int _st = _sl_PriosViewed.IndexOfKey(_Key);
				
				if (_st > -1)
				{
					SortedList _slt = (SortedList)_sl_PriosViewed.GetByIndex(_st);
					int _hdnr = _slt.IndexOfKey(Unique_ID);
					if (_hdnr > -1)
					{
						_slt.RemoveAt(_hdnr);
						_sl_PriosViewed.SetByIndex(_st, _slt);
						return true;			
					}
				}
				_st = _sl_PriosForView.IndexOfKey(_Key);
				if (_st > -1)
				{
					SortedList _slt = (SortedList)_sl_PriosForView.GetByIndex(_st);
					int _hdnr = _slt.IndexOfKey(Unique_ID);
					if (_hdnr > -1)
					{
						_slt.RemoveAt(_hdnr);
						_sl_PriosForView.SetByIndex(_st, _slt);
						return true;
					}
				}
			}
			
			return false;
		}

		
		/// <summary>
		/// Removes only from the viewed list. The _User parameter does not affect the lookup.
		/// </summary>
		public bool RemoveGlobalEntry(string CRM_Alias, string Objekt, int Handle, string _User, string Unique_ID, bool hideMode)
		{
			
			if (hideMode == false)
			{
				string _Key = CRM_Alias.ToLower()+"||"+Objekt.ToLower();
				int _st = _sl_PriosViewed.IndexOfKey(_Key);
				if (_st > -1)
				{
					SortedList _slt = (SortedList)_sl_PriosViewed.GetByIndex(_st);
					int _hdnr = _slt.IndexOfKey(Handle);
					if (_hdnr > -1)
					{
						_slt.RemoveAt(_hdnr);
						_sl_PriosViewed.SetByIndex(_st, _slt);
						return true;
					}
				}
			} else
			{
				string _Key = Objekt.ToLower();
				
				int _st = _sl_PriosViewed.IndexOfKey(_Key);
				if (_st > -1)
				{
					SortedList _slt = (SortedList)_sl_PriosViewed.GetByIndex(_st);
					int _hdnr = _slt.IndexOfKey(Unique_ID);
					if (_hdnr > -1)
					{
						_slt.RemoveAt(_hdnr);
						_sl_PriosViewed.SetByIndex(_st, _slt);
						return true;
					}
				}
			}
			
			return false;
			
		}
		
		/// <summary>
		/// Counterpart of RemoveGlobalEntry for the for-view list.
		/// </summary>
		public bool RemoveUserEntry(string CRM_Alias, string Objekt, int Handle, string _User, string Unique_ID, bool hideMode)
		{
			
			if (hideMode == false)
			{
				string _Key = CRM_Alias.ToLower()+"||"+Objekt.ToLower();
				int _st = _sl_PriosForView.IndexOfKey(_Key);
				if (_st > -1)
				{
					SortedList _slt = (SortedList)_sl_PriosForView.GetByIndex(_st);
					int _hdnr = _slt.IndexOfKey(Handle);
					if (_hdnr > -1)
					{
						_slt.RemoveAt(_hdnr);
						_sl_PriosForView.SetByIndex(_st, _slt);
						return true;
					}
				}
			} else
			{
				string _Key = Objekt.ToLower();
				
				int _st = _sl_PriosForView.IndexOfKey(_Key);
				if (_st > -1)
				{
					SortedList _slt = (SortedList)_sl_PriosForView.GetByIndex(_st);
					int _hdnr = _slt.IndexOfKey(Unique_ID);
					if (_hdnr > -1)
					{
						_slt.RemoveAt(_hdnr);
						_sl_PriosForView.SetByIndex(_st, _slt);
						return true;
					}
				}
			}
			
			return false;
			
		}
		
		/// <summary>
		/// Empties the inner lists for the key in both stores but keeps the outer keys, so the Get
		/// methods then return empty lists rather than null. Always returns true.
		/// </summary>
		public bool ClearList (string CRM_Alias, string Objekt, bool hideMode)
		{
			if(hideMode == false)
			{
				string _Key = CRM_Alias.ToLower()+"||"+Objekt.ToLower();
				int _st1 = _sl_PriosViewed.IndexOfKey(_Key);
				if (_st1>-1)
				{
					SortedList _slt = (SortedList)_sl_PriosViewed.GetByIndex(_st1);
					_slt.Clear();
					_sl_PriosViewed.SetByIndex(_st1, _slt);
				}
			
				int _st2 = _sl_PriosForView.IndexOfKey(_Key);
				if (_st2>-1)
				{
				
					SortedList _slt = (SortedList)_sl_PriosForView.GetByIndex(_st2);
					_slt.Clear();
					_sl_PriosForView.SetByIndex(_st2, _slt);
				}
			} else
			{
				
				string _Key = Objekt.ToLower();
				int _st1 = _sl_PriosViewed.IndexOfKey(_Key);
				if (_st1 > -1)
				{
					
					
					SortedList _slt = (SortedList)_sl_PriosViewed.GetByIndex(_st1);
					_slt.Clear();
					_sl_PriosViewed.SetByIndex(_st1, _slt);
					
				}
			
				int _st2 = _sl_PriosForView.IndexOfKey(_Key);
				if (_st2 > -1)
				{
				
					SortedList _slt = (SortedList)_sl_PriosForView.GetByIndex(_st2);
					_slt.Clear();
					_sl_PriosForView.SetByIndex(_st2, _slt);
				}			
			}
			
			return true;			
		}
		
		
		/// <summary>
		/// Values of this struct are stored in the inner lists and serialized with them, and the
		/// binder resolves it by its full name.
		/// </summary>
		[Serializable]
		public struct PrioEntry
		{
			public int Handle;
			public int Structure;
			public long Ticks;
			public string Description;
			public string Label;
			public string Note;
			
			/// <summary>
			/// The constructor sets the three strings to "", while default(PrioEntry) leaves them
			/// null.
			/// </summary>
			public PrioEntry(int _Handle, int _Struktur, long _Ticks)
			{
				Handle = _Handle;
				Structure = _Struktur;
				Ticks = _Ticks;
				this.Description = "";
				this.Label = "";
				this.Note = "";
			}
		}
		

	}
}
