using System;
using System.IO;

namespace DalbeLia.SearchServer
{
	/// <summary>
	/// Writes a word list anew (Reorganise DB).
	/// </summary>
	public class WordlistWriter
	{
		/// <summary>
		/// ".wdl" is the list the database loads (Wordlist.SaveWordlist), any other extension a copy with the contents inline.
		/// </summary>
		public void WriteWordlist(string folder, string name, string extension, Wordlist words, bool overwrite)
		{
			if (!overwrite && File.Exists(folder + name + extension))
			{
				return;
			}
			if (extension == ".wdl")
			{
				words.SaveWordlist(folder, name, false, false);
				words.glb_WordlistHasToBeSaved = false;
			}
			else
			{
				words.SaveWordlistCopy(folder, name, false, extension);
			}
		}
	}
}
