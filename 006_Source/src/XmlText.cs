using System;

namespace BrameRia.RedDog
{
	/// <summary>
	/// Helpers for xml text.
	/// </summary>
	public class XmlText
	{
		/// <summary>
		/// Replaces xml-typical characters in the given string with their entities, removes control characters and returns the result.
		/// </summary>
		public static string EscapeXml(string sInput) 
		{
			string sOutput = sInput;

			char c01, c14, c1F, c15, c02, c01A, c07, c0D, c0C;
			c01 = (char) 11;
			c14 = (char) 14;
			c1F = (char) 31;
			c15 = (char) 21;
			c02 = (char) 2;
			c01A = (char) 1;
			c07 = (char) 7;
			c0D = (char) 13;
			c0C = (char) 12;

			sOutput = sOutput.Replace("&","&amp;");
			sOutput = sOutput.Replace("<","&lt;");
			sOutput = sOutput.Replace(">","&gt;");
			sOutput = sOutput.Replace("'","&apos;");
			sOutput = sOutput.Replace("\"","&quot;");

			sOutput = sOutput.Replace("\0","");

			sOutput = sOutput.Replace(c01.ToString(),"\n");

			sOutput = sOutput.Replace(c14.ToString(),"");
			sOutput = sOutput.Replace(c1F.ToString(),"");
			sOutput = sOutput.Replace(c15.ToString(),"");
			sOutput = sOutput.Replace(c02.ToString(),"");
			sOutput = sOutput.Replace(c01A.ToString(),"");
			sOutput = sOutput.Replace(c07.ToString(),"");
			sOutput = sOutput.Replace(c0D.ToString(),"");
			sOutput = sOutput.Replace(c0C.ToString(),"");

			return sOutput;
		} 

	
		/// <summary>
		/// Replaces special-character-entities in the given string with their real counterparts and returns the result.
		/// </summary>
		public static string UnescapeXml(string sInput) 
		{
			string sOutput = sInput;

			sOutput = sOutput.Replace("&nbsp;"," ");
			sOutput = sOutput.Replace("&apos;","'");
			sOutput = sOutput.Replace("&quot;","\"");
			sOutput = sOutput.Replace("&gt;",">");
			sOutput = sOutput.Replace("&lt;","<");
			sOutput = sOutput.Replace("&auml;","ä");
			sOutput = sOutput.Replace("&uuml;","ü");
			sOutput = sOutput.Replace("&ouml;","ö");
			sOutput = sOutput.Replace("&Auml;","Ä");
			sOutput = sOutput.Replace("&Uuml;","Ü");
			sOutput = sOutput.Replace("&Ouml;","Ö");
			sOutput = sOutput.Replace("&szlig;","ß");
			sOutput = sOutput.Replace("&amp;","&");

			return sOutput;
		} 

		public static string ExtractXmlElement(string sNodename, string sAXml) 
		{
			string myStr = sAXml;
			string myValue = "";
			
			// zuerst wird nach <sNodename> gesucht (also ohne Attribute)
			int iPos = myStr.IndexOf("<"+sNodename+">");
			if (iPos >- 1 )
			{
				myStr = myStr.Substring(iPos + sNodename.Length+2);
				iPos = myStr.IndexOf("</" + sNodename +">");
				if (iPos > -1) myValue = myStr.Substring(0,iPos);
				return myValue;
			}
			else
			{
				// jetzt nach <sNodename <attributname> > -> die '>'-Position muss gefunden werden
				iPos = myStr.IndexOf("<"+sNodename+" ");
				if (iPos >- 1 )
				{
					iPos = myStr.IndexOf(">",iPos+1);
					myStr = myStr.Substring(iPos+1);
		
					iPos = myStr.IndexOf("</" + sNodename+">");
					if (iPos > -1) myValue = myStr.Substring(0,iPos);
					return myValue;
				}
			}
			return myValue;
		}

	}
}
