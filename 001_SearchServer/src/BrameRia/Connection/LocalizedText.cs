using System;

namespace BrameRia.Connection
{
	/// <summary>
	/// In place of the obfuscator's string decryption: the texts stand as plain strings in the code now,
	/// so the text passed in is the text (the number was the decryption key).
	/// </summary>
	public class LocalizedText
	{
		public static string cc381ffa3ede662f(string Text, int Key)
		{
			return Text;
		}

		public static string Decode(string Text, int Key)
		{
			return Text;
		}
	}
}
