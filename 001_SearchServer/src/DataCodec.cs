using System;
using System.Collections;
using System.Text;

namespace DalbeLia.SearchServer
{
	/// <summary>
	/// Turns a field value into the word list entries "hdl.struct.field;" of its words (SearchIndexer.LookupRecordIds).
	/// </summary>
	public class DataCodec
	{
		public string Decrypt(string value)
		{
			StringBuilder entries = new StringBuilder();
			string word = Settings.WordlistStore.Normalize(value);
			if (word.Length < 1)
			{
				return "";
			}
			int bucket = Convert.ToInt32(word[0]);
			if (bucket > 255)
			{
				bucket = 255;
			}
			if (Settings.WordlistStore.arrWords[bucket] == null)
			{
				return "";
			}
			ArrayList words = Settings.WordlistStore.Lookup(word, "=");
			for (int i = 0; i < words.Count; i++)
			{
				entries.Append(Settings.WordlistStore.GetContent(words[i].ToString()));
			}
			return entries.ToString();
		}
	}
}
